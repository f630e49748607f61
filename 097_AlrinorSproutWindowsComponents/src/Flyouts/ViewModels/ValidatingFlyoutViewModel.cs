namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
    using System.Windows.Input;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Telerik.Windows.Controls;
    using ComponentModel.Validation;

    /// <summary>
    /// Base for flyouts whose accept runs validation; derived types override OnAccept or OnCancel
    /// to add their own handling.
    /// </summary>
    public abstract class ValidatingFlyoutViewModel : ValidatingScreen, IConditionalAcceptFlyoutViewModel
    {
        private readonly ICommand acceptCommand;
        private readonly ICommand cancelCommand;

        /// <summary>
        /// Default Ctrs
        /// </summary>
        protected ValidatingFlyoutViewModel()
        {
            acceptCommand = new DelegateCommand(Accept);
            cancelCommand = new DelegateCommand(Cancel);
        }

        /// <summary>
        /// Initilize properties
        /// </summary>
        /// <param name="validationAggregator"></param>
        protected ValidatingFlyoutViewModel(IValidationAggregator validationAggregator)
            : base(validationAggregator)
        {
            acceptCommand = new DelegateCommand(Accept);
            cancelCommand = new DelegateCommand(Cancel);
        }

        /// <summary>
        /// Gets command to accept changes
        /// </summary>
        public ICommand AcceptCommand
        {
            get { return acceptCommand; }
        }

        /// <summary>
        /// Gets command to cancel changes
        /// </summary>
        public ICommand CancellationCommand
        {
            get { return cancelCommand; }
        }

        /// <summary>
        /// Checks data validation state
        /// </summary>
        /// <returns>Returns true if has any error</returns>
        public bool HasErrors
        {
            get { return ((System.ComponentModel.INotifyDataErrorInfo)this).HasErrors; }
        }

        /// <summary>
        /// Gets validation data state.
        /// </summary>
        public ValidationContext ValidationContext
        {
            get { return ((IValidationAggregator)this).ValidationContext; }
        }

        /// <summary>
        /// handles command accept validation
        /// </summary>
        /// <param name="o">command params</param>
        /// <returns>Returns true if has no error otherwise false</returns>
        public virtual bool OnAccept(object o)
        {
            // Validation is switched on only at accept time, so errors are not shown while the
            // user is still typing.
            ValidationContext.EnableValidation();
            // On errors validation stays enabled and false is returned, so the flyout stays open
            // and shows the messages.
            if (ValidationContext.HasAnyErrors)
            {
                return false;
            }

            // Switched off again after a clean accept, so a reused flyout starts without error
            // display.
            ValidationContext.DisableValidation();
            return true;
        }

        /// <summary>
        /// Handles command cancel
        /// </summary>
        /// <param name="o">command params</param>
        public virtual void OnCancel(object o)
        {
            // Cancel never checks errors; it only turns validation off so leftover messages are
            // not shown next time.
            ValidationContext.DisableValidation();
        }

        void Accept(object obj)
        {
            // The command ignores the result; the interface caller decides on closing through
            // OnAccept itself.
            OnAccept(obj);
        }

        void Cancel(object obj)
        {
            OnCancel(obj);
        }
    }
}
