using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Controls;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Tools.RenameTool.ViewModels
{
    /// <summary>
    /// Abstract view model representing a item in the rename tool data source view.
    /// </summary>
    public abstract class RenameToolDataSourceItem : DomainItemViewModel, IDataValidator, INotifyDataErrorInfoEx
    {
        #region fields.....................................................

        private readonly ValidationContext validationContext;

        private bool isValidating;

        private string renamedValue;
        private string sourceValue;

        #endregion

        #region constructors...............................................

        /// <summary>
        /// Initializes a new instance of the <see cref="RenameToolDataSourceItem"/> class.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="item">
        /// The item.
        /// </param>
        protected RenameToolDataSourceItem(DomainItemViewModelContext context, Entity item)
            : base(context, item)
        {
            validationContext = new ValidationContext();
            // The item registers itself as the rule provider, so its own rules and those of the
            // wrapped view model feed this context.
#if OTHER_DOMAIN_VERSION
            validationContext.TryAddValidationRule(this);
#endif
            // Items are sorted by their current name, not by their new name.
#if OTHER_DOMAIN_VERSION
            SetSorting(CompareTo);
#endif
        }

        #endregion

        #region methods....................................................

        private int CompareTo(RenameToolDataSourceItem other)
        {
            // Natural comparison orders names with embedded numbers by their numeric value, so
            // "Item2" sorts before "Item10".
            return StringUtils.CompareNatural(SourceValue, other.SourceValue);
        }

        private string ValidateRenamedValue()
        {
            string ret = null;

            // An empty string counts as unset just like null, so clearing the new name reports the
            // error.
            if (string.IsNullOrEmpty(RenamedValue))
            {
                ret = Alrinor.Sprout.ComponentModel.Properties.Resources.ValidationRule_Must_Be_Set;
            }

            return ret;
        }

        #endregion

        #region properties.................................................

        /// <summary>
        /// Gets the display type of the export item.
        /// </summary>
        /// <value>The type of the display.</value>
        public abstract string DisplayTypeName { get; }

        /// <summary>
        /// Gets or sets the source value.
        /// </summary>
        /// <value>The source value.</value>
        public string SourceValue
        {
            get
            {
                return sourceValue;
            }

            set
            {
                if (sourceValue != value)
                {
                    sourceValue = value;
                    NotifyOfPropertyChange("SourceValue");
                }
            }
        }

        /// <summary>
        /// Gets or sets the renamed value.
        /// </summary>
        /// <value>The renamed value.</value>
        public string RenamedValue
        {
            get
            {
                return renamedValue;
            }

            set
            {
                if (renamedValue != value)
                {
                    renamedValue = value;

                    NotifyOfPropertyChange("RenamedValue");
                    // ErrorsChanged is raised alongside the property change so the "must be set"
                    // rule is re-evaluated as soon as the new name is edited.
                    RaiseErrorsChanged("RenamedValue");
                }
            }
        }

        #endregion

        #region IDataValidator

        /// <summary>
        /// Gets or sets a value indicating whether validation errors are reported.
        /// </summary>
        public bool IsValidating
        {
            get { return isValidating; }

            set
            {
                if (isValidating != value)
                {
                    isValidating = value;

                    // Toggling IsValidating changes what GetErrors and HasErrors return without
                    // any property changing, so ErrorsChanged must be raised for every validated
                    // property of this item and of the wrapped domain view model, or bound
                    // controls would keep showing stale errors.
                    foreach (var property in validationContext.GetValidatedProperties(this))
                    {
                        RaiseErrorsChanged(property);
                    }

                    // The wrapped view model's properties are raised on this item too, because its
                    // rules are also yielded by GetValidationRules and its errors count towards
                    // HasErrors.
                    foreach (var property in validationContext.GetValidatedProperties(DomainViewModel))
                    {
                        RaiseErrorsChanged(property);
                    }
                }
            }
        }

        #endregion

        #region IMetadataProvider

        /// <summary>
        /// Gets the id of the item.
        /// </summary>
        public virtual string ItemId { get { return DomainViewModel.Id(); } }

        #endregion

        #region IValidationAggregator

        /// <summary>
        /// Gets the validation context.
        /// </summary>
        public ValidationContext ValidationContext { get { return validationContext; } }

        #endregion

        #region INotifyDataErrorInfoEx

        /// <summary>
        /// Gets the validation errors for a specified property or for the entire entity.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns>
        /// The validation errors for the property or entity.
        /// </returns>
        /// <remarks>
        /// https://msdn.microsoft.com/en-us/library/ee204847(v=vs.110).aspx
        /// </remarks>
        public IEnumerable GetErrors(string propertyName)
        {
            // While validation is off this returns no errors for any property, even if rules
            // currently fail, so the UI shows nothing until IsValidating is switched on.
            return IsValidating ? validationContext.GetValidationErrors(this, propertyName) : Enumerable.Empty<string>();
        }

        /// <summary>
        /// Notifies the aggregated provider of a change to validation errors.
        /// </summary>
        /// <param name="propertyName">The provider can specify <see cref="NotifyDataErrorsChangedAll"/> to force a full update.</param>
        /// <remarks>
        /// https://msdn.microsoft.com/en-us/library/ee204847(v=vs.110).aspx
        /// </remarks>
        public void NotifyOfErrorChange(string propertyName)
        {
            RaiseErrorsChanged(propertyName);
        }

        #endregion

        #region INotifyDataErrorInfoEx Implementation

        /// <summary>
        /// Occurs when the validation errors have changed for a property or for the entire entity.
        /// </summary>
        /// <remarks>
        /// https://msdn.microsoft.com/en-us/library/ee204847(v=vs.110).aspx
        /// </remarks>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged = delegate { };

        /// <summary>
        /// Raises the errors changed event.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected void RaiseErrorsChanged(string propertyName)
        {
            ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Gets a value that indicates whether the entity has validation errors.
        /// </summary>
        /// <value><c>true</c> if this instance has errors; otherwise, <c>false</c>.</value>
        public bool HasErrors
        {
            get
            {
                // Errors on the wrapped domain view model also make this item invalid, but only
                // while validation is on.
                return IsValidating && (validationContext.HasValidationErrors(this) || validationContext.HasValidationErrors(DomainViewModel));
            }
        }

        #endregion

        #region IValidationRuleProvider Implementation

        /// <summary>
        /// Provides the validation rules for the type.
        /// </summary>
        public IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            // The rename rule comes first, followed by any rules of the wrapped view model when it
            // provides them; if it does not, only the rename rule applies.
            yield return ValidationRuleContainer.Simple(this, () => RenamedValue, ValidateRenamedValue);

            var provider = DomainViewModel as IValidationRuleProvider;
            if (provider != null)
            {
                foreach (var rule in provider.GetValidationRules())
                {
                    yield return rule;
                }
            }
        }

        #endregion

        /// <summary>
        /// Commits the changes.
        /// </summary>
        public abstract IEnumerable<ISproutDomainViewModel> Commit();

        /// <summary>
        /// Determines whether [[is] [the specified source items]] is compatible to this.
        /// </summary>
        /// <param name="sourceItems">The source items.</param>
        /// <returns>
        ///   <c>true</c> if [is] [the specified source items] [is compatible to this]; otherwise, <c>false</c>.
        /// </returns>
        public abstract bool IsCompatible(System.Collections.Specialized.OrderedDictionary sourceItems);
    }
}
