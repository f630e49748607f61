namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
    using System;
    using System.Windows.Input;
    using Caliburn.Micro;
    using Alrinor.Sprout.Dom.Windows;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Telerik.Windows.Controls;

    /// <summary>
    /// View model to edit the annotations of a point.
    /// </summary>
    public sealed class EditPointAnnotationsFlyoutViewModel : Screen, IConditionalAcceptFlyoutViewModel
    {
        private bool isValidationEnabled;

        private string originalAnnotation1;

        private string originalAnnotation2;

        private string originalAnnotation3;

        private string originalAnnotation4;

        private readonly ICommand acceptCommand;

        private readonly ICommand cancellationCommand;

        private bool hasErrors;

        private readonly TechnicalPointViewModel technicalPoint;

        /// <summary>
        /// Initializes a new instance of the <see cref="EditPointAnnotationsFlyoutViewModel"/> class.
        /// </summary>
        public EditPointAnnotationsFlyoutViewModel(TechnicalPointViewModel technicalPoint)
        {
            this.acceptCommand = new DelegateCommand(this.OnOk);
            this.cancellationCommand = new DelegateCommand(this.OnCancel);

            this.technicalPoint = technicalPoint;
        }

        /// <summary>
        /// Gets the command that is invoked when the user accepts something.
        /// </summary>
        public ICommand AcceptCommand
        {
            get { return this.acceptCommand; }
        }

        /// <summary>
        /// Gets the command that is invoked when the user cancels something.
        /// </summary>
        public ICommand CancellationCommand
        {
            get { return this.cancellationCommand; }
        }

        /// <summary>
        /// Gets a value indicating whether has erroneous values.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                return this.hasErrors;
            }
            // Set without change notification, so bindings see a new value only after another
            // refresh such as the one raised by Reset.
            private set
            {
                this.hasErrors = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether external validation is enabled.
        /// </summary>
        public bool IsValidationEnabled
        {
            get
            {
                return this.isValidationEnabled;
            }

            set
            {
                // Guard against re-raising when OnOk is pressed repeatedly, since the value would
                // not change.
                if (this.isValidationEnabled == value)
                {
                    return;
                }

                this.isValidationEnabled = value;
                this.NotifyOfPropertyChange("IsValidationEnabled");
            }
        }

        /// <summary>
        /// Gets the point whose annotations should be edited.
        /// </summary>
        public TechnicalPointViewModel Point
        {
            get
            {
                return this.technicalPoint;
            }
        }

        /// <summary>
        /// Run on cancellation.
        /// </summary>
        /// <param name="o">Object.</param>
        public void OnCancel(object o)
        {
            // Revert changes when cancelled.
            this.Reset();
        }

        /// <summary>
        /// Run on accept.
        /// </summary>
        /// <param name="o">Object.</param>
        public void OnOk(object o)
        {
            // Accepting does not copy anything; the annotations were already edited in place on
            // the point. It only turns on validation, which the view is expected to react to.
            this.IsValidationEnabled = true;
        }

        /// <summary>
        /// Initialize this instance.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();

            if (this.Point != null)
            {
                this.originalAnnotation1 = this.Point.Annotation1;
                // Snapshot taken on every activation, so a reactivated flyout can only revert to
                // the values shown at that activation, not to those from first opening.
                this.originalAnnotation2 = this.Point.Annotation2;
                this.originalAnnotation3 = this.Point.Annotation3;
                this.originalAnnotation4 = this.Point.Annotation4;
            }
        }

        private void Reset()
        {
            if (this.Point == null)
            {
                return;
            }

            // Assigns the snapshot straight back onto the point, so edits already made through
            // bindings are undone. If the flyout was never activated, this writes null into all
            // four annotations.
            this.Point.Annotation1 = this.originalAnnotation1;
            this.Point.Annotation2 = this.originalAnnotation2;
            this.Point.Annotation3 = this.originalAnnotation3;
            this.Point.Annotation4 = this.originalAnnotation4;

            // Empty name refreshes every binding on this view model.
            this.NotifyOfPropertyChange(string.Empty);
        }
    }
}
