using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.ComponentModel.Validation;

namespace Alrinor.Sprout.Windows.Components
{
    /// <summary>
    ///     Abstract base class for styleable gridview view models that are valdiating themselves.
    /// </summary>
    public abstract class ValidatingGridViewModel : DomainItemViewModel, IDataValidator
    {
        #region Member Variables

        /// <summary>
        /// Starts false, so a new instance reports no errors and GetErrors returns nothing until
        /// IsValidating is switched on.
        /// </summary>
        private bool isValidating;
        private readonly ValidationContext validationContext;
        private readonly List<ValidationRuleContainer> injectedValidationRules;

        #endregion // Member Variables

        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="ValidatingGridViewModel"/> class.
        /// </summary>
        /// <param name="context">Ths DomainItemViewModelContext.</param>
        /// <param name="domainObject">The domain object.</param>
        protected ValidatingGridViewModel(DomainItemViewModelContext context, IDomainObject domainObject) : base(context, domainObject)
        {
            // Created before the null check, so the list exists even though the constructor then
            // throws on a null context.
            injectedValidationRules = new List<ValidationRuleContainer>();

            if (context == null)
            {
                throw new ArgumentNullException(
                    "context");
            }

            // A ValidatingDomainItemViewModelContext hands over its shared ValidationContext, so
            // rules and errors are combined across the hierarchy; any other context gets a
            // private, empty one.
            this.validationContext = (context as ValidatingDomainItemViewModelContext)?.ValidationContext ??
                                     new ValidationContext();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ValidatingGridViewModel"/> class.
        /// </summary>
        /// <param name="context">Ths DomainItemViewModelContext.</param>
        /// <param name="domainObject">The Domain Object.</param>
        /// <param name="name">The Name.</param>
        protected ValidatingGridViewModel(DomainItemViewModelContext context, IDomainObject domainObject, string name) : base(context, domainObject, name)
        {
            injectedValidationRules = new List<ValidationRuleContainer>();
            // Unlike the first constructor, a null context is not rejected here; the
            // null-conditional then falls back to a new ValidationContext.
            this.validationContext = (context as ValidatingDomainItemViewModelContext)?.ValidationContext ??
                                     new ValidationContext();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ValidatingGridViewModel"/> class.
        /// </summary>
        /// <param name="context">Ths DomainItemViewModelContext.</param>
        /// <param name="domainObject">Ths Domain Object.</param>
        /// <param name="name">Ths Name.</param>
        /// <param name="toolTip">Ths ToolTip.</param>
        /// <param name="imageKey">Ths ImageKey.</param>
        /// <param name="dateTime">Ths Modified Date timestamp.</param>
        protected ValidatingGridViewModel(DomainItemViewModelContext context, IDomainObject domainObject, string name, string toolTip, string imageKey, DateTime dateTime) : base(context, domainObject, name, toolTip, imageKey, dateTime)
        {
            injectedValidationRules = new List<ValidationRuleContainer>();
            this.validationContext = (context as ValidatingDomainItemViewModelContext)?.ValidationContext ??
                                     new ValidationContext();
        }

        #endregion // Constructors

        #region IDataValidator Members

        /// <summary>
        /// Occurs if the entered value does not comply with the validation rules.
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        /// <summary>
        /// A value specifying whether the entered value has validation errors.
        /// </summary>
        public virtual bool HasErrors
        {
            get
            {
                // If class is not validating itself, we cannot be faulty.
                if (!this.isValidating)
                {
                    return false;
                }

                // The context is asked for errors only while validating, so rules can stay
                // registered while the row is switched off.
                return ValidationContext.HasValidationErrors(this);
            }
        }

        /// <summary>
        /// Returns true if the entered values are validated.
        /// </summary>
        public bool IsValidating
        {
            get
            {
                return isValidating;
            }

            set
            {
                // Setting the same value again returns early and raises no ErrorsChanged events.
                if (isValidating == value)
                {
                    return;
                }

                // The field changes before the events fire, so handlers that call GetErrors or
                // HasErrors see the new state.
                isValidating = value;

                // Notify that error states have been changed.
                foreach (var property in this.ValidationContext.GetValidatedProperties(this))
                {
                    // One event per validated property lets bound controls refresh: switching off
                    // clears shown errors, switching on reveals them.
                    RaiseErrorsChanged(property);
                }
            }
        }

        /// <summary>
        /// Gets the combined validation context of the hierarchy.
        /// </summary>
        public ValidationContext ValidationContext => this.validationContext;
        protected List<ValidationRuleContainer> InjectedValidationRules => this.injectedValidationRules;

        /// <summary>
        /// Gets the validation errors for a specified property or for the entire entity.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns>A sequence of errors.</returns>
        public virtual IEnumerable GetErrors(string propertyName)
        {
            // If class is not validating, do not return errors
            if (!this.isValidating)
            {
                // A typed empty sequence is returned, not null, so callers can enumerate without a
                // null check.
                return Enumerable.Empty<string>();
            }

            return ValidationContext.GetValidationErrors(this, propertyName);
        }

        /// <summary>
        /// Rase the error changed event for the specified property.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        public void NotifyOfErrorChange(string propertyName)
        {
            RaiseErrorsChanged(propertyName);
        }

        #endregion // IDataValidator Members

        #region Protected Members

        /// <summary>
        /// Clears all injected validation rules.
        /// </summary>
        protected void ClearInjectedValidationRules()
        {
            foreach (var validationRule in this.InjectedValidationRules)
            {
                // Only rules this instance injected are removed; rules already in a shared context
                // stay.
                ValidationContext.ValidationRules.Remove(validationRule);

                // update listening
                validationRule.ValidationTargets.SelectMany(t => t.TargetProperties).ForEach(NotifyOfErrorChange);
            }

            // Cleared after the loop, because clearing the list inside the foreach would break the
            // enumeration.
            this.InjectedValidationRules.Clear();
        }

        /// <summary>
        /// Adds a rule for one property on this object. Calling it twice adds two separate rules;
        /// both are removed only by ClearInjectedValidationRules.
        /// </summary>
        protected void InjectValidationRule(object validationRoot, Func<string> validationMethod, string propertyName)
        {
            if (validationRoot == null)
            {
                throw new ArgumentNullException(
                    "validationRoot");
            }

            if (validationMethod == null)
            {
                throw new ArgumentNullException(
                    "validationMethod");
            }

            // ObjectPath.Self ties the rule's target to this instance itself, with propertyName as
            // the only validated property.
            var validationTarget = new ValidationTargetPath(ObjectPath.Self);
            validationTarget.AddProperty(propertyName);

            var validationRule = new ValidationRuleContainer(validationRoot, validationMethod, new[] { validationTarget });

            // Inject the validation rule and notify about the changed error state.
            ValidationContext.ValidationRules.Add(validationRule);
            // The rule is also tracked locally so ClearInjectedValidationRules can take exactly
            // these rules back out of a context that may be shared.
            InjectedValidationRules.Add(validationRule);

            // Announced right away so an error produced by the new rule shows without waiting for
            // a value change.
            NotifyOfErrorChange(propertyName);
        }

        /// <summary>
        /// Raises ErrorsChanged event for the specified property.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected void RaiseErrorsChanged(string propertyName)
        {
            // The handler is copied first so a subscriber leaving between the null check and the
            // call cannot cause a null invocation.
            var handler = this.ErrorsChanged;
            if (handler != null)
            {
                handler(this, new DataErrorsChangedEventArgs(propertyName));
            }
        }

        #endregion // Protected Members
    }
}
