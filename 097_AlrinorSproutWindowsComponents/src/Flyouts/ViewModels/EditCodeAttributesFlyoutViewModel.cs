/*
 * Keeps a copy of the container's code-instance attributes so that an edit can be undone.
 * OnActivate takes the copy and turns validation off. The accept command turns validation on. The
 * cancel command replaces the container's code instance with a new one built from that copy.
 * OnActivate must run before cancel can be used, because the restore reads the copy.
 */
using System.Collections.Generic;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Windows.Components.Contracts;
using System.Windows.Input;
using Alrinor.Sprout.Dom.Windows.Coding;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
    public sealed class EditCodeAttributesFlyoutViewModel : Caliburn.Micro.Screen, IConditionalAcceptFlyoutViewModel
    {
        #region private

        private bool isValidationEnabled;
        /// <summary>
        /// Copy of the attributes taken on activation; only ResetAttributes reads it, and it never
        /// hands this dictionary to the code instance itself.
        /// </summary>
        private Dictionary<string, object> originalCodeInstance;
        private readonly ICommand acceptCommand;
        private readonly ICommand cancellationCommand;
        private readonly ICodeContainer codeContainer;
        private bool hasErrors;

        #endregion

        #region public

        /// <summary>
        /// Edits the attributes of the container's code instance; accepting turns validation on,
        /// cancelling restores the attributes the instance had on activation.
        /// </summary>
        public EditCodeAttributesFlyoutViewModel(ICodeContainer codeContainer)
        {
            this.codeContainer = codeContainer;
            this.acceptCommand = new DelegateCommand(this.OnOk);
            this.cancellationCommand = new DelegateCommand(this.OnCancel);
        }

        public ICommand AcceptCommand { get { return this.acceptCommand; } }

        public ICommand CancellationCommand { get { return this.cancellationCommand; } }

        public ICodeContainer CodeContainer { get { return this.codeContainer; } }

        public bool HasErrors { get { return this.hasErrors; } set { this.hasErrors = value; } }

        public bool IsValidationEnabled
        {
            get { return this.isValidationEnabled; }

            set
            {
                // Raises the change notification only when the value really changes.
                if (!Equals(this.isValidationEnabled, value))
                {
                    this.isValidationEnabled = value;
                    NotifyOfPropertyChange(() => IsValidationEnabled);
                }
            }
        }

        public void OnCancel(object o)
        {
            this.ResetAttributes();
        }

        public void OnOk(object o)
        {
            this.IsValidationEnabled = true;
        }
        #endregion

        #region private
        private void ResetAttributes()
        {
            // Read before the container is cleared, so the CodeId given to the replacement comes
            // from the instance being replaced.
            var codeInstance = this.CodeContainer.CodeInstance;

            this.CodeContainer.CodeInstanceContainer.Clear();

            // The replacement gets a fresh dictionary copied from the stored attributes. Later
            // edits therefore leave the stored copy untouched, and cancelling again still restores
            // the same values.
            this.CodeContainer.CodeInstanceContainer.Add(((ISproutDomainViewModel)this.CodeContainer).TryBoxAdditional<Dom.Coding.ICodeInstance>(
                new CodeInstance(codeInstance.CodeId)
                {
                    Attributes = new Dictionary<string, object>(this.originalCodeInstance)
                }));

            ((INotifyPropertyChangedEx)this.CodeContainer).NotifyOfPropertyChange(nameof(CodeContainer));
        }
        #endregion

        #region protected

        protected override void OnActivate()
        {
            base.OnActivate();

            // Copies the attributes rather than keeping a reference, so edits made in the flyout
            // do not reach the stored copy. A null container, instance or attribute map gives an
            // empty copy.
            this.originalCodeInstance = this.CodeContainer?.CodeInstance?.Attributes == null
                ? new Dictionary<string, object>()
                : new Dictionary<string, object>(this.CodeContainer.CodeInstance.Attributes);

            // Each activation starts with validation off.
            this.IsValidationEnabled = false;
        }
        #endregion
    }
}
