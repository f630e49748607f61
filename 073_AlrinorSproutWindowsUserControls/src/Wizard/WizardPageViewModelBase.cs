using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using Caliburn.Micro;

using Alrinor.Sprout.ComponentModel.Validation;

namespace Alrinor.Sprout.Windows.UserControls.Wizard
{
    /// <summary>
    ///     Base class for wizard pages.
    /// </summary>
    public abstract partial class WizardPageViewModelBase : Screen, IDataValidator, IValidationRuleProvider
    {
        private readonly ValidationContext validationContext;
        private bool isPageCompleted;
        private bool isPageVisible;
        private bool isValidating;

        /// <summary>
        ///     Initializes a new instance of the <see cref="WizardPageViewModelBase"/> class.
        /// </summary>
        protected WizardPageViewModelBase()
        {
            validationContext = new ValidationContext();
            // Pages start visible; only the IsPageVisible setter can hide them, and never the
            // welcome or last page.
            isPageVisible = true;

            // The page registers itself as a validation rule source, so GetValidationRules
            // overrides take effect through this context.
            validationContext.TryAddValidationRule(this);

            DisplayImageKey = "Error20";
            // Summary is created last because its constructor subscribes to this page's
            // PropertyChanged event.
            Summary = new WizardPageSummaryViewModel(this);
        }

        /// <summary>
        ///     Occurs when the validation errors have changed for a property or for the entire object.
        /// </summary>
        /// <remarks>Normally implemented via <see cref="NotifyOfErrorChange"/>.</remarks>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged = (sender, args) => { };

        /// <summary>
        ///     Gets a value indicating whether the entity has validation errors.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance has errors; otherwise, <c>false</c>.
        /// </value>
        public bool HasErrors
        {
            get
            {
                // While validating mode is on, errors are reported as absent so the view shows
                // none until validation mode is left.
                if (isValidating)
                {
                    return false;
                }

                return validationContext.HasValidationErrors(this);
            }
        }

        /// <summary>
        ///     Gets a value indicating whether this is the last page.
        /// </summary>
        public virtual bool IsLastPage
        {
            get { return false; }
        }

        /// <summary>
        ///     Gets a value indicating whether this instance is page completed.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is page completed; otherwise, <c>false</c>.
        /// </value>
        public virtual bool IsPageCompleted
        {
            get { return isPageCompleted; }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether this instance is page visible.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is page visible; otherwise, <c>false</c>.
        /// </value>
        public virtual bool IsPageVisible
        {
            get { return isPageVisible; }
            set
            {
                // Welcome and last pages ignore visibility changes and raise no notification, so
                // they always stay visible.
                if (IsWelcomePage || IsLastPage)
                {
                    return;
                }

                isPageVisible = value;
                NotifyOfPropertyChange("IsPageVisible");
            }
        }

        /// <summary>
        ///     Gets a value indicating whether this instance is the welcome page.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is the welcome page; otherwise, <c>false</c>.
        /// </value>
        public virtual bool IsWelcomePage
        {
            get { return false; }
        }

        /// <summary>
        ///     Gets a value indicating whether this page is considered finished.
        /// </summary>
        /// <remarks>
        ///     A page that does not indicate it's finished despite the user navigating to it will not be considered when
        ///     calculating the progress.
        /// </remarks>
        public virtual bool PageFinished
        {
            get { return true; }
        }

        /// <summary>
        ///     Gets the page summary.
        /// </summary>
        public WizardPageSummaryViewModel Summary { get; private set; }

        /// <summary>
        ///     Gets the validation context.
        /// </summary>
        /// <value>
        ///     The validation context.
        /// </value>
        public ValidationContext ValidationContext
        {
            get { return validationContext; }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether this instance is in "validating" mode.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance is in "validating" mode; otherwise, <c>false</c>.
        /// </value>
        bool IDataValidator.IsValidating
        {
            get { return isValidating; }
            set
            {
                // Repeated assignments of the same value return early so ErrorsChanged is not
                // raised for every property again.
                if (isValidating == value)
                {
                    return;
                }

                isValidating = value;

                // Each validated property gets an ErrorsChanged event so bound controls re-query
                // GetErrors and pick up the new mode.
                foreach (string property in validationContext.GetValidatedProperties(this))
                {
                    ErrorsChanged(this, new DataErrorsChangedEventArgs(property));
                }
            }
        }

        /// <summary>
        ///     Determines whether this page will permit an "Next" action.
        /// </summary>
        /// <returns>
        /// <c>true</c> if this permits a "Next" action.
        /// </returns>
        public virtual bool CanGoNext()
        {
            return true;
        }

        /// <summary>
        /// Returns a list of all additional validation rules for this object.
        /// </summary>
        public virtual IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            yield break;
        }

        /// <summary>
        ///     Notifies about the error change.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        public void NotifyOfErrorChange(string propertyName)
        {
            // The event starts with an empty handler, so the null check never triggers; it only
            // guards against a later assignment of null.
            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
        }


        /// <summary>
        ///     Gets the validations errors for a specified property or for the entire entity.
        /// </summary>
        /// <remarks>Normally implemented via ValidationContext.GetValidationErrors.</remarks>
        IEnumerable INotifyDataErrorInfo.GetErrors(string propertyName)
        {
            if (isValidating)
            {
                // Same rule as HasErrors: no errors are shown while validating mode is on.
                return Enumerable.Empty<string>();
            }

            // A null property name is turned into an empty string, which the INotifyDataErrorInfo
            // contract uses to ask for entity-level errors.
            return validationContext.GetValidationErrors(this, propertyName ?? string.Empty);
        }

        /// <summary>
        ///     Gets additional buttons to show, if any.
        /// </summary>
        protected internal virtual IEnumerable<WizardButtonViewModel> GetButtons()
        {
            // Null means no extra buttons; callers must handle null rather than an empty sequence.
            return null;
        }

        /// <summary>
        ///     Called when activating.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();
            // Validation is disabled on each activation, so a freshly shown page does not
            // immediately display errors.
            ValidationContext.DisableValidation();
        }

        /// <summary>
        ///     Called when deactivating.
        /// </summary>
        /// <param name="close">Inidicates whether this instance will be closed.</param>
        protected override void OnDeactivate(bool close)
        {
            base.OnDeactivate(close);
            // A page counts as completed once it has been left, even if it was never valid; the
            // flag is never reset to false.
            isPageCompleted = true;
            NotifyOfPropertyChange("IsPageCompleted");
        }
    }
}
