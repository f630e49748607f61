/*
 * A WPF editor control that shows a brush for a color ramp and opens an edit flyout backed by a
 * view model. Changing ColorRamp, ColorMode, ColorDistributionKind or DocumentContext runs the
 * static Reset. When both the ramp and the document context are set, Reset builds a flyout view
 * model chosen by ColorMode, recomputes Brush from it and raises change notifications. Accepting
 * the flyout copies the view model's ramp back into ColorRamp and resets again, while cancelling
 * only closes it. Brush, FlyoutViewModel and IsFlyoutOpen are plain properties reported through
 * INotifyPropertyChanged, not dependency properties.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;

namespace Alrinor.Sprout.Windows.Components.UserControls
{
    public partial class ColorRampEditorControl : INotifyPropertyChanged
    {
        /// <summary>
        /// Its change callback runs Reset, so the view model is first built once this and ColorRamp
        /// are both non-null.
        /// </summary>
        public static readonly DependencyProperty DocumentContextProperty = DependencyProperty.Register(nameof(DocumentContext), typeof(IDocumentContext), typeof(ColorRampEditorControl), new PropertyMetadata(OnSelectedDocumentContextChanged));
        public static readonly DependencyProperty FlyoutDisplayNameProperty = DependencyProperty.Register(nameof(FlyoutDisplayName), typeof(string), typeof(ColorRampEditorControl));

        /// <summary>
        /// Has no change callback and defaults to null.
        /// </summary>
        public static readonly DependencyProperty PlacementTargetProperty=DependencyProperty.Register(nameof(PlacementTarget), typeof(UIElement), typeof(ColorRampEditorControl), new PropertyMetadata(default(UIElement)));
        /// <summary>
        /// Registered with a literal name, which must stay equal to the ColorRamp wrapper property
        /// for bindings to resolve.
        /// </summary>
        public static readonly DependencyProperty ColorRampProperty = DependencyProperty.Register("ColorRamp", typeof(ColorRamp), typeof(ColorRampEditorControl), new PropertyMetadata(OnSelectedColorRampChanged));
        /// <summary>
        /// The default value is default(ColorMode), which Reset maps to the default flyout view
        /// model.
        /// </summary>
        public static readonly DependencyProperty ColorModeProperty = DependencyProperty.Register("ColorMode", typeof(ColorMode), typeof(ColorRampEditorControl), new PropertyMetadata(OnSelectedColorModeChanged));
        public static readonly DependencyProperty ColorDistributionKindProperty = DependencyProperty.Register("ColorDistributionKind", typeof(ColorDistributionKind), typeof(ColorRampEditorControl), new PropertyMetadata(OnSelectedColorDistributionKindChanged));
        /// <summary>
        /// Has no change callback, so replacing the list alone does not rebuild the view model. The
        /// list reaches a view model only at the next Reset.
        /// </summary>
        public static readonly DependencyProperty ColorRampsProperty = DependencyProperty.Register("ColorRamps", typeof(IList<ColorRamp>), typeof(ColorRampEditorControl));
        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register(nameof(IsReadOnly), typeof(bool), typeof(ColorRampEditorControl), new PropertyMetadata(false));

        private bool isFlyoutOpen;
        /// <summary>
        /// Backing delegate for the custom PropertyChanged accessors, read by
        /// NotifyOfPropertyChange.
        /// </summary>
        private PropertyChangedEventHandler propertyChanged;
        private readonly ICommand acceptFlyoutCommand;
        private Brush brush;
        private readonly ICommand cancelFlyoutCommand;
        private EditColorRampDefaultFlyoutViewModel flyoutViewModel;

        public ColorRampEditorControl()
        {
            // Both commands are created once, before InitializeComponent, so they already exist
            // when the XAML is loaded.
            this.acceptFlyoutCommand = new DelegateCommand(this.OnAcceptFlyout);
            this.cancelFlyoutCommand = new DelegateCommand(this.OnCancelFlyout);
            this.InitializeComponent();
        }

        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                var handler = this.propertyChanged;
                PropertyChangedEventHandler newHandler;

                do
                {
                    newHandler = (PropertyChangedEventHandler)Delegate.Combine(handler, value);
                    handler = Interlocked.CompareExchange(ref this.propertyChanged, newHandler, handler);
                }
                while (handler != newHandler);
            }
            remove
            {
                var handler = this.propertyChanged;
                PropertyChangedEventHandler newHandler;

                do
                {
                    newHandler = (PropertyChangedEventHandler)Delegate.Remove(handler, value);
                    handler = Interlocked.CompareExchange(ref this.propertyChanged, newHandler, handler);
                }
                while (handler != newHandler);
            }
        }

        public ICommand AcceptFlyoutCommand => this.acceptFlyoutCommand;

        /// <summary>
        /// Only Reset sets this, and it raises the change notification itself because the setter
        /// does not.
        /// </summary>
        public Brush Brush
        {
            get => this.brush;
            private set => this.brush = value;
        }

        public ICommand CancelFlyoutCommand => this.cancelFlyoutCommand;

        public ColorDistributionKind ColorDistributionKind
        {
            get => (ColorDistributionKind)this.GetValue(ColorDistributionKindProperty);
            set => this.SetValue(ColorDistributionKindProperty, value);
        }

        public ColorMode ColorMode
        {
            get => (ColorMode)this.GetValue(ColorModeProperty);
            set => this.SetValue(ColorModeProperty, value);
        }

        public ColorRamp ColorRamp
        {
            get => (ColorRamp)this.GetValue(ColorRampProperty);
            set => this.SetValue(ColorRampProperty, value);
        }

        public IList<ColorRamp> ColorRamps
        {
            get => (IList<ColorRamp>)this.GetValue(ColorRampsProperty);
            set => this.SetValue(ColorRampsProperty, value);
        }

        public IDocumentContext DocumentContext
        {
            get => (IDocumentContext)this.GetValue(DocumentContextProperty);
            set => this.SetValue(DocumentContextProperty, value);
        }

        public string FlyoutDisplayName
        {
            get => (string)this.GetValue(FlyoutDisplayNameProperty);
            set => this.SetValue(FlyoutDisplayNameProperty, value);
        }

        /// <summary>
        /// Typed as the default view model, but it holds the cut-fill subtype when ColorMode is
        /// CutFillMapTolerance.
        /// </summary>
        public EditColorRampDefaultFlyoutViewModel FlyoutViewModel
        {
            get => this.flyoutViewModel;
            private set => this.flyoutViewModel = value;
        }

        public bool IsFlyoutOpen
        {
            get => this.isFlyoutOpen;
            set
            {
                // Setting the same value returns early, so listeners never get a duplicate
                // notification.
                if (Equals(this.isFlyoutOpen, value))
                {
                    return;
                }

                this.isFlyoutOpen = value;
                this.NotifyOfPropertyChange(nameof(this.IsFlyoutOpen));
            }
        }

        public bool IsReadOnly
        {
            get => (bool)this.GetValue(IsReadOnlyProperty);
            set => this.SetValue(IsReadOnlyProperty, value);
        }

        public UIElement PlacementTarget
        {
            get => (UIElement)this.GetValue(PlacementTargetProperty);
            set => this.SetValue(PlacementTargetProperty, value);
        }

        /// <summary>
        /// Opening the flyout needs a view model produced by Reset. Until ColorRamp and
        /// DocumentContext are both set, FlyoutViewModel is null and the flyout stays closed.
        /// </summary>
        public void OnOpenFlyout(object sender, RoutedEventArgs routedEventArgs)
        {
            if (this.FlyoutViewModel == null)
            {
                return;
            }

            this.IsFlyoutOpen = true;
            ((Caliburn.Micro.IActivate)this.FlyoutViewModel).Activate();
        }

        protected void NotifyOfPropertyChange(string propertyName)
        {
            // Copied to a local so that the null check and the invoke use the same delegate
            // instance.
            var handler = this.propertyChanged;
            if (handler == null)
            {
                return;
            }

            handler.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Each of the four change callbacks passes d through an as cast, so a sender of another
        /// type becomes null and Reset returns without doing anything.
        /// </summary>
        private static void OnSelectedColorDistributionKindChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            Reset(d as ColorRampEditorControl);
        }

        private static void OnSelectedColorModeChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            Reset(d as ColorRampEditorControl);
        }

        private static void OnSelectedColorRampChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            Reset(d as ColorRampEditorControl);
        }

        private static void OnSelectedDocumentContextChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            Reset(d as ColorRampEditorControl);
        }

        /// <summary>
        /// Returns early if the control, ColorRamp or DocumentContext is null. In that case the
        /// previous FlyoutViewModel and Brush are left in place, not cleared. So clearing ColorRamp
        /// keeps the old view model, and the flyout can still open with it.
        /// </summary>
        private static void Reset(object control)
        {
            if (control == null)
            {
                return;
            }

            var colorRamp = ((ColorRampEditorControl)control).ColorRamp;
            if (colorRamp == null)
            {
                return;
            }

            if (((ColorRampEditorControl)control).DocumentContext == null)
            {
                return;
            }

            var colorMode = ((ColorRampEditorControl)control).ColorMode;
            // CutFillMapTolerance gets the tolerance view model, default(ColorMode) gets the
            // default one, and any other mode throws. Every branch receives the same four inputs
            // read from the control at this moment.
            if (colorMode == ColorMode.CutFillMapTolerance)
            {
                ((ColorRampEditorControl)control).FlyoutViewModel = new EditColorRampCutFillMapToleranceFlyoutViewModel(((ColorRampEditorControl)control).DocumentContext, ((ColorRampEditorControl)control).ColorRamp, ((ColorRampEditorControl)control).ColorDistributionKind, ((ColorRampEditorControl)control).ColorRamps);
            }
            else if (colorMode == default(ColorMode))
            {
                ((ColorRampEditorControl)control).FlyoutViewModel = new EditColorRampDefaultFlyoutViewModel(((ColorRampEditorControl)control).DocumentContext, ((ColorRampEditorControl)control).ColorRamp, ((ColorRampEditorControl)control).ColorDistributionKind, ((ColorRampEditorControl)control).ColorRamps);
            }
            else
            {
                // The exception is thrown from inside a dependency-property change callback, so it
                // surfaces from whatever setter changed ColorMode or the other inputs.
                throw new ArgumentOutOfRangeException();
            }

            ((ColorRampEditorControl)control).Brush = ((EditColorRampDefaultFlyoutViewModel)((ColorRampEditorControl)control).FlyoutViewModel).CreateBrush(((ColorRampEditorControl)control).ColorRamp, false);
            ((ColorRampEditorControl)control).NotifyOfPropertyChange(nameof(Brush));
            ((ColorRampEditorControl)control).NotifyOfPropertyChange(nameof(FlyoutViewModel));
        }

        /// <summary>
        /// Runs the view model's accept logic, then writes its ColorRamp back into the control. If
        /// that value differs from the current one, the change callback already runs Reset.
        /// </summary>
        private void OnAcceptFlyout(object obj)
        {
            var activatedViewModel = this.FlyoutViewModel;
            if (this.FlyoutViewModel != null)
            {
                this.FlyoutViewModel.OnAccept(obj);
                // If the ramp value is unchanged, no change callback fires. The explicit Reset
                // below still rebuilds the view model and recomputes Brush in every case, so an
                // accept can reset twice.
                this.ColorRamp = this.FlyoutViewModel.ColorRamp;
            }

            Reset(this);
            // By the time the deactivate call below runs, FlyoutViewModel may already be the new
            // instance created by Reset, so the instance captured on entry is deactivated instead.
            this.IsFlyoutOpen = false;
            ((Caliburn.Micro.IDeactivate)activatedViewModel)?.Deactivate(true);
        }

        /// <summary>
        /// Leaves ColorRamp untouched and does not call Reset, so the next open reuses this same
        /// view model instance after it has been deactivated.
        /// </summary>
        private void OnCancelFlyout(object obj)
        {
            this.FlyoutViewModel?.OnCancel(obj);
            this.IsFlyoutOpen = false;
            ((Caliburn.Micro.IDeactivate)this.FlyoutViewModel).Deactivate(true);
        }
    }
}
