namespace Alrinor.Sprout.ComponentModel.Validation
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Caliburn.Micro;

    /// <summary>
    /// Base class for all screens that implement <see cref="INotifyPropertyChanged"/> and <see cref="INotifyDataErrorInfo"/>.
    /// </summary>
    public abstract class ValidatingScreen : Screen, IDataValidator, INotifyDataErrorInfoEx, INotifyDataErrorInfo, IValidationAggregator
    {
        [SuppressMessage("Microsoft.Reliability", "CA2213:DisposableFieldsShouldBeDisposed", Justification = "Disposal is handled in the ValidationContext itself.")]
        private readonly ValidationContext validationContext;
        private bool isValidating = false;
        private EventHandler<DataErrorsChangedEventArgs> errorsChanged;

        /// <summary>
        /// Initializes a new instance of the <see cref="ValidatingScreen"/> class.
        /// </summary>
        protected ValidatingScreen()
        {
            // Starting with an empty handler means RaiseErrorsChanged can invoke the delegate
            // without a null check, even when nobody has subscribed.
            errorsChanged = (sender, args) => { };
            validationContext = new ValidationContext();
            // The cast gives null when this screen does not implement IValidationRuleProvider, and
            // the TryAdd call is expected to handle that case.
            validationContext.TryAddValidationRule(this as IValidationRuleProvider);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ValidatingScreen"/> class.
        /// </summary>
        /// <param name="validationAggregator">The validation aggregator.</param>
        /// <exception cref="ArgumentNullException">The validation aggregator must not be null.</exception>
        protected ValidatingScreen(IValidationAggregator validationAggregator)
        {
            // This is assigned before the null check so the delegate is never null, even on the
            // path that throws.
            errorsChanged = (sender, args) => { };

            if (validationAggregator == null)
            {
                throw new ArgumentNullException(nameof(validationAggregator));
            }

            // Screens built with this constructor share the aggregator's context, so rules from
            // every screen that shares it are gathered into one context.
            validationContext = validationAggregator.ValidationContext;
            validationContext.TryAddValidationRule(this as IValidationRuleProvider);
        }

        /// <summary>
        /// Occurs when the validation errors have changed for a property or for the entire entity.
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged
        {
            // Handlers are combined into the one delegate that RaiseErrorsChanged calls.
            add => errorsChanged += value;
            remove => errorsChanged -= value;
        }

        /// <summary>
        /// Gets a value indicating whether the entity has validation errors.
        /// </summary>
        bool INotifyDataErrorInfo.HasErrors => isValidating && validationContext.HasValidationErrors(this);

        /// <summary>
        /// Gets or sets a value indicating whether this instance is validating.
        /// </summary>
        bool IDataValidator.IsValidating
        {
            get => isValidating;
            [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Nature of the beast. Properties need to be updated to update the view.")]
            set
            {
                // Setting the same value again raises no events.
                if (isValidating == value)
                {
                    return;
                }

                // The flag has to be set before the events are raised, because handlers call
                // GetErrors and HasErrors, and both read it.
                isValidating = value;

                // Required to update the UI.
                foreach (var propertyName in validationContext.GetValidatedProperties(this))
                {
                    RaiseErrorsChanged(propertyName);
                }
            }
        }

        /// <summary>
        /// Gets the validation context.
        /// </summary>
        ValidationContext IValidationAggregator.ValidationContext => validationContext;

        /// <summary>
        /// Gets the validation errors for a specified property or for the entire entity.
        /// </summary>
        /// <param name="propertyName">Name of the property to retrieve validation errors for, or <c>null</c> or <see cref="F:System.String.Empty"/> to retrieve entity-level errors.</param>
        /// <returns>The validation errors for the property or entity.</returns>
        IEnumerable INotifyDataErrorInfo.GetErrors(string propertyName)
        {
            // While validation is off, the UI sees no errors at all, even if the context holds
            // some.
            return isValidating ? validationContext.GetValidationErrors(this, propertyName) : Enumerable.Empty<string>();
        }

        /// <summary>
        /// Notifies UI subscribers that validation errors have changed.
        /// </summary>
        /// <param name="propertyName">Name of the property that had validation errors changed.</param>
        void INotifyDataErrorInfoEx.NotifyOfErrorChange(string propertyName)
        {
            RaiseErrorsChanged(propertyName);
        }

        protected void RaiseErrorsChanged(string propertyName)
        {
            errorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
        }
    }
}
