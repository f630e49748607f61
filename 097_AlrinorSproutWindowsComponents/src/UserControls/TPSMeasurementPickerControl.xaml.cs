using System;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Windows.Components.UserControls
{
    /// <summary>
    /// Interaction logic for TPSMeasurementPickerControl.xaml
    /// </summary>
    public partial class TPSMeasurementPickerControl : UserControl, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Identifies the PlacementTarget dependency property.
        /// </summary>
        public static readonly DependencyProperty PlacementTargetProperty = DependencyProperty.Register(
            nameof(PlacementTarget),
            typeof(UIElement),
            typeof(TPSMeasurementPickerControl),
            new PropertyMetadata(null));

        /// <summary>
        /// Identifies the DocumentContext dependency property.
        /// </summary>
        public static readonly DependencyProperty DocumentContextProperty = DependencyProperty.Register(
            nameof(DocumentContext),
            typeof(IDocumentContext),
            typeof(TPSMeasurementPickerControl),
            new PropertyMetadata(OnDocumentContextChanged));

        /// <summary>
        /// Identifies the FlyoutDisplayName dependency property.
        /// </summary>
        public static readonly DependencyProperty FlyoutDisplayNameProperty = DependencyProperty.Register(
            nameof(FlyoutDisplayName),
            typeof(string),
            typeof(TPSMeasurementPickerControl));

        /// <summary>
        /// Identifies the TPSMeasurement dependency property.
        /// </summary>
        public static readonly DependencyProperty TPSMeasurementProperty = DependencyProperty.Register(
            nameof(TPSMeasurement),
            typeof(IMeasurement),
            typeof(TPSMeasurementPickerControl),
            new PropertyMetadata(OnSelectedTPSMeasurementChanged));

        /// <summary>
        /// Identifies the MeasurementFilter dependency property.
        /// </summary>
        /// <remarks>
        /// Changing the filter does not affect the currently selected measurement.
        /// Thus it is very important to ensure this one returns true for the selected measurement as well.
        /// </remarks>
        public static readonly DependencyProperty MeasurementFilterProperty = DependencyProperty.Register(
            nameof(MeasurementFilter),
            typeof(Func<ITPSMeasurement, bool>),
            typeof(TPSMeasurementPickerControl),
            new PropertyMetadata(OnMeasurementFilterChanged));

        /// <summary>
        /// Identifies the IsReadOnly dependency property.
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register(
            nameof(IsReadOnly),
            typeof(bool),
            typeof(TPSMeasurementPickerControl),
            new PropertyMetadata(false));

        /// <summary>
        /// Plain field, not a dependency property; IsFlyoutOpen raises PropertyChanged itself so
        /// the view can bind to it.
        /// </summary>
        private bool isFlyoutOpen;
        private readonly ICommand acceptFlyoutCommand;
        private readonly ICommand cancelFlyoutCommand;
        /// <summary>
        /// This view model is the only flyout instance for the control's lifetime; DocumentContext
        /// and MeasurementFilter changes are pushed into it, and IsFlyoutOpen activates and
        /// deactivates it.
        /// </summary>
        private readonly SelectTPSMeasurementFlyoutViewModel flyoutViewModel;

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets the command that is executed when the flyout is accepted.
        /// </summary>
        public ICommand AcceptFlyoutCommand
        {
            get { return acceptFlyoutCommand; }
        }

        /// <summary>
        /// Gets the command that is executed when the flyout is canceled.
        /// </summary>
        public ICommand CancelFlyoutCommand
        {
            get { return cancelFlyoutCommand; }
        }

        /// <summary>
        /// Gets or sets the document context that is hosting the picker control.
        /// </summary>
        public IDocumentContext DocumentContext
        {
            get { return (IDocumentContext)GetValue(DocumentContextProperty); }
            set { SetValue(DocumentContextProperty, value); }
        }

        /// <summary>
        /// Gets or sets the display name of the flyout view.
        /// </summary>
        public string FlyoutDisplayName
        {
            get { return (string)GetValue(FlyoutDisplayNameProperty); }
            set { SetValue(FlyoutDisplayNameProperty, value); }
        }

        /// <summary>
        /// Gets the flyout view model.
        /// </summary>
        public SelectTPSMeasurementFlyoutViewModel FlyoutViewModel
        {
            get { return flyoutViewModel; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this Flyout is open.
        /// </summary>
        public bool IsFlyoutOpen
        {
            get { return isFlyoutOpen; }
            set
            {
                // Repeated writes of the same value return here, so the view model is never
                // activated or deactivated twice in a row and no redundant notification is raised.
                if (Equals(isFlyoutOpen, value)) return;
                isFlyoutOpen = value;

                // Opening activates the flyout view model and closing deactivates it without
                // closing it (false), so the same instance is reused on every open.
                if (isFlyoutOpen)
                {
                    ((IActivate) FlyoutViewModel).Activate();
                }
                else
                {
                    ((IDeactivate) FlyoutViewModel).Deactivate(false);
                }
                
                NotifyOfPropertyChange(nameof(IsFlyoutOpen));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this control is read only.
        /// </summary>
        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

        /// <summary>
        /// Gets or sets the measurement filter of this control.
        /// </summary>
        public Func<ITPSMeasurement, bool> MeasurementFilter
        {
            get { return (Func<ITPSMeasurement, bool>)GetValue(MeasurementFilterProperty); }
            set { SetValue(MeasurementFilterProperty, value); }
        }

        /// <summary>
        /// Gets or sets the placement target of this control.
        /// </summary>
        public UIElement PlacementTarget
        {
            get { return (UIElement)GetValue(PlacementTargetProperty); }
            set { SetValue(PlacementTargetProperty, value); }
        }

        /// <summary>
        /// Gets the representation of the currently selected measurement.
        /// </summary>
        public EntityRepresentation Representation
        {
            // Computed on each read from TPSMeasurement; it relies on
            // OnSelectedTPSMeasurementChanged to tell the view to re-read it.
            get { return GetRepresentation(); }
        }

        /// <summary>
        /// Gets the selected TPS measurement.
        /// </summary>
        public IMeasurement TPSMeasurement
        {
            get { return (IMeasurement)GetValue(TPSMeasurementProperty); }
            set
            {
                // Setting the dependency property from code only raises the WPF change callback;
                // PropertyChanged is raised here too so that INotifyPropertyChanged listeners also
                // see it. A binding that writes the dependency property directly bypasses this
                // setter, and only the Representation notification follows.
                SetValue(TPSMeasurementProperty, value);
                NotifyOfPropertyChange(nameof(TPSMeasurement));
            }
        }

        /// <summary>
        /// Notifies the view binding that the specified property has changed its value.
        /// </summary>
        /// <param name="propertyName">The property that has changed its value.</param>
        protected void NotifyOfPropertyChange(string propertyName)
        {
            // Copying the delegate first means a handler removed on another thread after the null
            // check cannot cause a null call.
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Something has changed with the dependency property called <c>DocumentContextProperty</c>.
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="e">The event argument of the changed dependency property.</param>
        private static void OnDocumentContextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var tpsMeasurementPickerControl = d as TPSMeasurementPickerControl;
            if (tpsMeasurementPickerControl != null)
            {
                // The flyout lists candidates from this context; a null or non-IDocumentContext
                // value clears it on the view model.
                tpsMeasurementPickerControl.FlyoutViewModel.DocumentContext = e.NewValue as IDocumentContext;
            }
        }

        /// <summary>
        /// Something has changed with the dependency property called <c>MeasurementFilterProperty</c>.
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="e">The event argument of the changed dependency property.</param>
        private static void OnMeasurementFilterChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var tpsMeasurementPickerControl = d as TPSMeasurementPickerControl;
            if (tpsMeasurementPickerControl != null)
            {
                // The filter is forwarded as is, including null. The selected measurement is not
                // re-checked here, so a filter that rejects it leaves it selected but absent from
                // the candidates.
                tpsMeasurementPickerControl.FlyoutViewModel.MeasurementFilter = tpsMeasurementPickerControl.MeasurementFilter;
            }
        }

        /// <summary>
        /// Something has changed with the dependency property called <c>TPSMeasurementProperty</c>.
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="e">The event argument of the changed dependency property.</param>
        private static void OnSelectedTPSMeasurementChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var tpsMeasurementPickerControl = d as TPSMeasurementPickerControl;
            // Representation has no backing value of its own, so every change of the selected
            // measurement, including one made through a binding, must announce it here.
            if (d is TPSMeasurementPickerControl)
                tpsMeasurementPickerControl.NotifyOfPropertyChange(nameof(Representation));
        }

        /// <summary>
        /// Gets the representation of the currently selected measurement.
        /// </summary>
        /// <returns>The requested <see cref="EntityRepresentation"/>.</returns>
        private EntityRepresentation GetRepresentation()
        {
            // With no selection, Undefined is returned instead of calling Representation on null.
            if (TPSMeasurement != null)
            {
                return TPSMeasurement.Representation();
            }

            return EntityRepresentation.Undefined;
        }

        /// <summary>
        /// The accept flyout.
        /// </summary>
        /// <param name="obj">The command argument.</param>
        private void OnAcceptFlyout(object obj)
        {
            // The selection is copied back only on accept, and before the flyout closes, because
            // deactivating it afterwards may act on the view model's state. SelectedMeasurement
            // may be null, which clears the picked measurement.
            TPSMeasurement = FlyoutViewModel.SelectedMeasurement;
            IsFlyoutOpen = false;
        }

        /// <summary>
        /// The cancel flyout.
        /// </summary>
        /// <param name="obj">The command argument.</param>
        private void OnCancelFlyout(object obj)
        {
            // Cancelling closes without touching TPSMeasurement, so the previous choice is kept.
            IsFlyoutOpen = false;
        }
    }
}
