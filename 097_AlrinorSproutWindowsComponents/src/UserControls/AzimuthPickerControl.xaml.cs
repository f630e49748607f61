using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.UserControls
{
    /// <summary>
    /// Interaction logic for AzimuthPickerControl.xaml
    /// </summary>
    public partial class AzimuthPickerControl : UserControl, INotifyPropertyChanged
    {
        #region Dependencies properties
        /// <summary>
        /// Define the Azimuth property.
        /// </summary>
        public static readonly DependencyProperty AzimuthProperty;

        /// <summary>
        /// Define the document context property.
        /// </summary>
        public static readonly DependencyProperty DocumentContextProperty;

        /// <summary>
        /// Define the flyout display name property.
        /// </summary>
        public static readonly DependencyProperty FlyoutDisplayNameProperty;

        /// <summary>
        /// Define the placement target property.
        /// </summary>
        public static readonly DependencyProperty PlacementTargetProperty;

        /// <summary>
        /// Define the technical point property.
        /// </summary>
        public static readonly DependencyProperty TechnicalPointProperty;

        /// <summary>
        /// Define the can pick values property.
        /// </summary>
        public static readonly DependencyProperty CanPickValuesProperty;

        /// <summary>
        /// Define the is read-only property.
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty;
        #endregion Dependencies properties

        #region Private Members
        /// <summary>
        /// Is the flyout currently visible.
        /// </summary>
        private bool isFlyoutOpen = false;
        #endregion Private Members

        #region Public Constructor
        /// <summary>
        /// Default constructor. Creates the view components and view model for the control.
        /// </summary>
        public AzimuthPickerControl()
        {
            // create the view bindings
            this.FlyoutViewModel = new ComputeOrientationAzimuthFlyoutViewModel();
            // Commands are created before InitializeComponent so XAML bindings to them find
            // non-null values when the view is built.
            this.AcceptFlyoutCommand = new DelegateCommand(OnAcceptFlyout);
            this.CancelFlyoutCommand = new DelegateCommand(OnCancelFlyout);

            // Runs after the view model and commands exist, since the XAML may bind to them while
            // loading.
            InitializeComponent();
        }
        #endregion Public Constructor

        #region Public Events
        /// <summary>
        /// Notification that a property has changed
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion Public Events

        #region Public Commands
        /// <summary>
        /// Command to be executed when the accept flyout button has been pressed.
        /// </summary>
        public ICommand AcceptFlyoutCommand { get; }

        /// <summary>
        /// Command to be executed when the cancel flyout button has been pressed.
        /// </summary>
        public ICommand CancelFlyoutCommand { get; }
        #endregion Public Commands

        #region Public Properties

        /// <summary>
        /// azimuth value
        /// </summary>
        public double Azimuth
        {
            get 
            { 
                // The cast assumes AzimuthProperty is registered with a double default; a null
                // value would throw here.
                return (double)GetValue(AzimuthProperty); 
            }

            set 
            {
                SetValue(AzimuthProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether values can be picked.
        /// </summary>
        public bool CanPickValues
        {
            // Cast to bool relies on the property always holding a boolean value.
            get { return (bool)GetValue(CanPickValuesProperty); }

            set { SetValue(CanPickValuesProperty, value); }
        }

        /// <summary>
        /// Gets or sets the DocumentContext.
        /// </summary>
        public IDocumentContext DocumentContext
        {
            get { return (IDocumentContext)GetValue(DocumentContextProperty); }

            set
            {
                SetValue(DocumentContextProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the flyout display name.
        /// </summary>
        public string FlyoutDisplayName
        {
            get { return (string)GetValue(FlyoutDisplayNameProperty); }

            set
            {
                SetValue(FlyoutDisplayNameProperty, value);
            }
        }

        /// <summary>
        /// Gets the view model for the flyout.
        /// </summary>
        public ComputeOrientationAzimuthFlyoutViewModel FlyoutViewModel { get; }

        /// <summary>
        /// Gets or sets a value indicating whether the flyout is currently open.
        /// </summary>
        public bool IsFlyoutOpen
        {
            get { return isFlyoutOpen; }

            set
            {
                // Only a real change runs the activate/deactivate step, so setting the same value
                // twice neither reactivates the flyout view model nor raises a second change
                // notification.
                if (!Equals(isFlyoutOpen, value))
                {
                    isFlyoutOpen = value;

                    if (FlyoutViewModel != null)
                    {
                        // The view model is activated when the flyout opens and deactivated
                        // without closing (false) when it shuts, so it can be reopened later.
                        if (isFlyoutOpen)
                        {
                            (FlyoutViewModel as IActivate).Activate();
                        }
                        else
                        {
                            (FlyoutViewModel as IDeactivate).Deactivate(false);
                        }
                    }

                    // IsFlyoutOpen is a plain property, not a dependency property, so bindings
                    // only see changes through this notification.
                    NotifyOfPropertyChange("IsFlyoutOpen");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the control is read-only.
        /// </summary>
        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }

            set
            {
                SetValue(IsReadOnlyProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the flyout placement target.
        /// </summary>
        public UIElement PlacementTarget
        {
            get { return (UIElement)GetValue(PlacementTargetProperty); }

            set
            {
                SetValue(PlacementTargetProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the point which is used to compute orientation origin and orientation end.
        /// </summary>
        public ITechnicalPoint TechnicalPoint
        {
            get { return (ITechnicalPoint)GetValue(TechnicalPointProperty); }

            set
            {
                SetValue(TechnicalPointProperty, value);
            }
        }

        /// <summary>
        /// Convenience property to get unit settings.
        /// </summary>
        public IUnitSettings UnitSettings
        {
            get
            {
                var unitSettings =
                    this.DocumentContext != null && this.DocumentContext.UnitSettings != null
                        ? this.DocumentContext.UnitSettings.Current
                        : null;

                // Never returns null: with no document context, no unit settings source or no
                // current settings, a default UnitSettings is built, and a fresh instance is
                // created on every such read.
                return unitSettings ?? new UnitSettings();
            }
        }
        #endregion Public Properties

        #region Public Methods
        /// <summary>
        /// Notification of property change.
        /// </summary>
        /// <param name="propertyName">Name of property that has changed.</param>
        protected void NotifyOfPropertyChange(string propertyName)
        {
            // The handler is copied to a local first so a subscriber removed on another thread
            // between the check and the call cannot cause a null invocation.
            var handler = this.PropertyChanged;

            if (handler == null)
                return;

            handler(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion Public Methods

        #region Private Methods
        /// <summary>
        /// DocumentContext changed event handler; sets the document context of the fly out view model.
        /// </summary>
        /// <param name="d">Dependency Object</param>
        /// <param name="e">Dependency Property Change Arguments</param>
        private static void OnDocumentContextChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            // Called for any DependencyObject; anything other than this control is ignored.
            var data = d as AzimuthPickerControl;
            if (data == null)
                return;

            // The flyout view model exists from construction, so it can be handed the context here
            // without a null check.
            data.FlyoutViewModel.DocumentContext = data.DocumentContext;

            // UnitSettings is computed from DocumentContext, so its change is announced by hand
            // whenever the context changes.
            data.NotifyOfPropertyChange("UnitSettings");
        }

        /// <summary>
        /// technical point changed event handler; sets the setup of the fly out view model to the current tachymeter.
        /// </summary>
        /// <param name="d">Dependency Object</param>
        /// <param name="e">Dependency Property Change Arguments</param>
        private static void OnPointChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            // Ignores senders that are not this control, matching the document context handler.
            var data = d as AzimuthPickerControl;

            if (data == null)
                return;

            // The flyout computes its orientation from this point, so each new TechnicalPoint
            // replaces the flyout's setup directly.
            data.FlyoutViewModel.Setup = data.TechnicalPoint;
        }

        /// <summary>
        /// Handler for command to execute when the flyout has been accepted.
        /// </summary>
        /// <param name="obj"></param>
        private void OnAcceptFlyout(object obj)
        {
            // Azimuth is written before the flyout closes, so the grid bearing is read while the
            // view model is still active.
            Azimuth = FlyoutViewModel.GridBearing;

            // Cancel differs from accept only in skipping the Azimuth update; both close the
            // flyout through IsFlyoutOpen so deactivation always happens.
            IsFlyoutOpen = false;
        }

        /// <summary>
        /// Handler for command to execute when the flyout has been cancelled.
        /// </summary>
        /// <param name="obj"></param>
        private void OnCancelFlyout(object obj)
        {
            IsFlyoutOpen = false;
        }
        #endregion Private Methods
    }
}
