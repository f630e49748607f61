namespace Alrinor.Sprout.Windows.Components.Wizards.GeoreferencingWizard.ViewModels
{
    using System;
    using System.Windows.Input;
    using Alrinor.Sprout.Windows.Components.Wizards.ViewModels;
    using Telerik.Windows.Controls;

    /// <summary>
    /// ViewModel for the extended control point pair grid.
    /// </summary>
    public sealed class PickLocationViewModel : Caliburn.Micro.PropertyChangedBase
    {
        /// <summary>
        /// Local marker state; unlike the source position it is not written to the grid view model.
        /// </summary>
        private double centerX;

        private double centerY;

        private ICommand doNotUseCommand;

        private ICommand removeCommand;

        private ICommand useCommand;

        private double x;

        private double y;

        private readonly ExtendedControlPointPairGridViewModel controlPointPairGridViewModel;

        /// <summary>
        /// Initializes a new instance of the PickLocationViewModel class.
        /// </summary>
        /// <param name="controlPointPairGridViewModel">ViewModel for the extended control point pair grid.</param>
        internal PickLocationViewModel(ExtendedControlPointPairGridViewModel controlPointPairGridViewModel)
        {
            // Every derived property (Id, Label, ImageKey, source position, Can flags) reads
            // through this reference, so a null would fail on first binding rather than here.
            if (controlPointPairGridViewModel == null)
            {
                throw new ArgumentNullException(nameof(controlPointPairGridViewModel));
            }

            this.controlPointPairGridViewModel = controlPointPairGridViewModel;
        }

        /// <summary>
        /// Occurs when remove changed.
        /// </summary>
        internal event EventHandler<EventArgs> RemoveChanged = (sender, e) => { };
        #region Properties

        /// <summary>
        /// Gets a value indicating whether the can do not use.
        /// </summary>
        public bool CanDoNotUse => this.ControlPointPairGridViewModel.IsActive;

        /// <summary>
        /// Gets a value indicating whether the can use.
        /// </summary>
        public bool CanUse => !this.ControlPointPairGridViewModel.IsActive;

        /// <summary>
        /// Gets or sets the center x.
        /// </summary>
        /// <value>
        /// The center x.
        /// </value>
        public double CenterX
        {
            get
            {
                return this.centerX;
            }

            set
            {
                // CenterX, CenterY, X and Y are plain fields that raise no change notification; a
                // view bound to them reads them only once unless something else refreshes it.
                this.centerX = value;
            }
        }

        /// <summary>
        /// Gets or sets the center y.
        /// </summary>
        /// <value>
        /// The center y.
        /// </value>
        public double CenterY
        {
            get
            {
                return this.centerY;
            }

            set
            {
                this.centerY = value;
            }
        }

        /// <summary>
        /// Gets the do not use command.
        /// </summary>
        /// <value>
        /// The do not use command.
        /// </value>
        public ICommand DoNotUseCommand
        {
            get
            {
                // The command is created on first read and then reused, so every binding shares
                // one instance.
                return this.doNotUseCommand ?? (this.doNotUseCommand = new DelegateCommand(this.DoNotUse));
            }
        }

        /// <summary>
        /// Gets the ID.
        /// </summary>
        public string Id => this.ControlPointPairGridViewModel.Id;

        /// <summary>
        /// Gets the image key.
        /// </summary>
        public string ImageKey => this.ControlPointPairGridViewModel.DestinationImageKey;

        /// <summary>
        /// Gets the label.
        /// </summary>
        public string Label => this.ControlPointPairGridViewModel.DestinationPointId;

        /// <summary>
        /// Gets the remove command.
        /// </summary>
        /// <value>
        /// The remove command.
        /// </value>
        public ICommand RemoveCommand
        {
            get
            {
                return this.removeCommand ?? (this.removeCommand = new DelegateCommand(this.Remove));
            }
        }

        /// <summary>
        /// Gets or sets the source position X.
        /// </summary>
        /// <value>
        /// The source position X.
        /// </value>
        public double SourcePositionX
        {
            get
            {
                return this.ControlPointPairGridViewModel.SourcePositionX;
            }

            set
            {
                // Equals compares the boxed doubles, so NaN equals NaN and an unchanged NaN is not
                // written back; 0.0 and -0.0 compare equal and a sign-only change is skipped.
                if (Equals(this.ControlPointPairGridViewModel.SourcePositionX, value))
                {
                    return;
                }

                // The value is stored only in the grid view model and no change notification is
                // raised from this class, so bindings to SourcePositionX here refresh only when
                // this object re-raises the property.
                this.ControlPointPairGridViewModel.SourcePositionX = value;
            }
        }

        /// <summary>
        /// Gets or sets the source position Y.
        /// </summary>
        /// <value>
        /// The source position Y.
        /// </value>
        public double SourcePositionY
        {
            get
            {
                return this.ControlPointPairGridViewModel.SourcePositionY;
            }

            set
            {
                // Same rule as SourcePositionX: an equal value is not written back to the grid
                // view model.
                if (Equals(this.ControlPointPairGridViewModel.SourcePositionY, value))
                {
                    return;
                }

                this.ControlPointPairGridViewModel.SourcePositionY = value;
            }
        }

        /// <summary>
        /// Gets the use command.
        /// </summary>
        /// <value>
        /// The use command.
        /// </value>
        public ICommand UseCommand
        {
            get
            {
                return this.useCommand ?? (this.useCommand = new DelegateCommand(this.Use));
            }
        }

        /// <summary>
        /// Gets or sets the x.
        /// </summary>
        /// <value>
        /// The x.
        /// </value>
        public double X
        {
            get
            {
                return this.x;
            }

            set
            {
                this.x = value;
            }
        }

        /// <summary>
        /// Gets or sets the y.
        /// </summary>
        /// <value>
        /// The y.
        /// </value>
        public double Y
        {
            get
            {
                return this.y;
            }

            set
            {
                this.y = value;
            }
        }

        internal ExtendedControlPointPairGridViewModel ControlPointPairGridViewModel => this.controlPointPairGridViewModel;

        #endregion Properties

        /// <summary>
        /// Handler method for a do not use.
        /// </summary>
        /// <param name="obj">The object.</param>
        private void DoNotUse(object obj)
        {
            // Use and DoNotUse both flip the shared grid view model's IsActive, so CanUse and
            // CanDoNotUse must be re-raised together, or the view keeps stale button states; they
            // are computed from IsActive and store nothing of their own.
            this.ControlPointPairGridViewModel.IsActive = false;
            this.NotifyOfPropertyChange(() => this.CanDoNotUse);
            this.NotifyOfPropertyChange(() => this.CanUse);
        }

        /// <summary>
        /// Handler method for a remove.
        /// </summary>
        /// <param name="obj">The object.</param>
        private void Remove(object obj)
        {
            // Removal is only announced here; whoever subscribed to RemoveChanged must take this
            // marker and its grid row out of their collections. The event starts with an empty
            // handler, so raising it with no subscribers does not throw.
            this.RemoveChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Handler method for a use.
        /// </summary>
        /// <param name="obj">The object.</param>
        private void Use(object obj)
        {
            // Mirror of DoNotUse: after this call CanUse is false and CanDoNotUse is true until
            // IsActive is changed again.
            this.ControlPointPairGridViewModel.IsActive = true;
            this.NotifyOfPropertyChange(() => this.CanDoNotUse);
            this.NotifyOfPropertyChange(() => this.CanUse);
        }
    }
}
