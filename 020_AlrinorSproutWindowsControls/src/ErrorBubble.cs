namespace Alrinor.Sprout.Windows.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Interop;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using System.Windows.Threading;
    using NLog;

    /// <summary>
    ///     Error bubble shown in a popup, that can be placed outside its parent container.
    /// </summary>
    public class ErrorBubble : Control
    {
        /// <summary>
        ///     Identifies the <see cref="IsOpen"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsOpenProperty = DependencyProperty.Register("IsOpen",
            typeof(bool),
            typeof(ErrorBubble),
            new PropertyMetadata(false));

        /// <summary>
        ///     Identifies the <see cref="Message" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty MessageProperty = DependencyProperty.Register(
            "Message",
            typeof(string),
            typeof(ErrorBubble),
            new PropertyMetadata(null));

        /// <summary>
        ///     Identifies the <see cref="OpenAnimationDuraction" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty OpenAnimationDuractionProperty = DependencyProperty.Register(
            "OpenAnimationDuraction",
            typeof(double),
            typeof(ErrorBubble),
            new PropertyMetadata(0.5));

        /// <summary>
        ///     Identifies the <see cref="Placement" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty PlacementProperty = DependencyProperty.Register(
            "Placement",
            typeof(FlyoutPlacement),
            typeof(ErrorBubble),
            new PropertyMetadata(FlyoutPlacement.Bottom, OnPlacementPropertyChanged));

        /// <summary>
        ///     Identifies the <see cref="PlacementTarget" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty PlacementTargetProperty = DependencyProperty.Register(
            "PlacementTarget",
            typeof(UIElement),
            typeof(ErrorBubble),
            new PropertyMetadata(null, OnPlacementTargetChanged));

        /// <summary>
        ///     The delegate that updates the popup's position.
        /// </summary>
        private static readonly Action<Popup> UpdatePositionAction;

        /// <summary>
        ///     The logger for this class.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        ///     The filter for window and application messages that may close the popup when necessary.
        /// </summary>
        private readonly FlyoutMessageFilter messageFilter;

        /// <summary>
        ///     The parent scrollviewers.
        /// </summary>
        private readonly List<ScrollViewer> parentScroolViewer;

        /// <summary>
        ///     The parent windows.
        /// </summary>
        private readonly List<Window> parentWindows;

        /// <summary>
        ///     The flyout border.
        /// </summary>
        private FlyoutBorder flyoutBorder;

        /// <summary>
        ///     The popup is used to show the flyout on top of the window.
        /// </summary>
        private Popup popup;

        /// <summary>
        ///     Indicates whether the indicator orientation must be set.
        /// </summary>
        private bool setIndicatorPending;

        /// <summary>
        ///     Initializes static members of the <see cref="ErrorBubble" /> class.
        /// </summary>
        static ErrorBubble()
        {
            // Popup has no public way to move an open popup, so its non-public UpdatePosition
            // method is looked up once by reflection. If the lookup finds nothing,
            // UpdatePositionAction stays null.
            var popupUpdateMethod = typeof(Popup).GetMethod("UpdatePosition", BindingFlags.Instance | BindingFlags.NonPublic);
            if (popupUpdateMethod != null)
            {
                // Errors thrown while repositioning are logged as warnings and not rethrown,
                // because this runs from scroll, move and size handlers where an exception would
                // tear down the event chain.
                UpdatePositionAction = p =>
                {
                    try
                    {
                        // Invoke wraps anything thrown inside UpdatePosition in a
                        // TargetInvocationException, so the logged message is the wrapper's and
                        // the real error is its inner exception.
                        popupUpdateMethod.Invoke(p, new object[0]);
                    }
                    catch (Exception ex)
                    {
                        Logger.Warn(ex, ex.Message);
                    }
                };
            }
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="ErrorBubble" /> class.
        /// </summary>
        public ErrorBubble()
        {
            this.parentScroolViewer = new List<ScrollViewer>();

            this.parentWindows = new List<Window>();

            // The filter closes the bubble by setting IsOpen to false. Moving or resizing the
            // target is allowed so that dragging the window does not dismiss the bubble.
            this.messageFilter = new FlyoutMessageFilter()
            {
                CloseFlyout = this.CloseFlyout,
                AllowTargetMoveAndResize = true
            };
            // Every automatic close trigger is switched off here. An error bubble stays open until
            // IsOpen is cleared, so the Escape handler below does nothing unless CloseOnEscape is
            // turned on later.
            this.SetMessageFiler();

            this.KeyDown += this.ErrorBubbleKeyDown;
        }

        /// <summary>
        ///     Gets or sets a value indicating whether the <see cref="ErrorBubble" />is open.
        /// </summary>
        public bool IsOpen
        {
            get
            {
                return (bool)this.GetValue(IsOpenProperty);
            }

            set
            {
                this.SetValue(IsOpenProperty, value);
            }
        }

        /// <summary>
        ///     Gets or sets the message for the error bubble.
        /// </summary>
        public string Message
        {
            get
            {
                return (string)this.GetValue(MessageProperty);
            }
            set
            {
                this.SetValue(MessageProperty, value);
            }
        }

        /// <summary>
        ///     Gets or sets the duraction of fly out animation.
        /// </summary>
        public double OpenAnimationDuraction
        {
            get
            {
                return (double)this.GetValue(OpenAnimationDuractionProperty);
            }

            set
            {
                this.SetValue(OpenAnimationDuractionProperty, value);
            }
        }

        /// <summary>
        ///     Gets or sets the position of the flyout.
        /// </summary>
        public FlyoutPlacement Placement
        {
            get
            {
                return (FlyoutPlacement)this.GetValue(PlacementProperty);
            }

            set
            {
                this.SetValue(PlacementProperty, value);
            }
        }

        /// <summary>
        ///     Gets or sets the <see cref="UIElement" /> with which the <see cref="ErrorBubble" /> is associated.
        /// </summary>
        public UIElement PlacementTarget
        {
            get
            {
                return (UIElement)this.GetValue(PlacementTargetProperty);
            }

            set
            {
                this.SetValue(PlacementTargetProperty, value);
            }
        }

        /// <summary>
        ///     Gets the flyout border.
        /// </summary>
        internal FlyoutBorder Border
        {
            get
            {
                return this.flyoutBorder;
            }
        }

        /// <summary>
        ///     Gets the placement target which can be set by a popup or the user.
        /// </summary>
        internal UIElement InternalPlacementTarget
        {
            get
            {
                // An explicit PlacementTarget wins. Otherwise the logical parent is used, and this
                // is null when the parent is not a UIElement.
                return this.PlacementTarget ?? this.Parent as UIElement;
            }
        }

        /// <summary>
        ///     Gets a value indicating whether the UpdatePosition delegate could be created.
        /// </summary>
        internal bool IsUpdateDelegateCreated
        {
            get
            {
                return UpdatePositionAction != null;
            }
        }

        /// <summary>
        ///     Gets the parent popup control.
        /// </summary>
        internal Popup Popup
        {
            get
            {
                return this.popup;
            }
        }

        /// <summary>
        ///     When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call
        ///     <see cref="M:System.Windows.Controls.Control.ApplyTemplate" />. In simplest terms, this means the method is called just before a UI element displays in an
        ///     application. For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Handlers and the callback are detached from the previous template's popup so that an
            // old popup does not keep this control alive or keep firing events after the template
            // is reapplied.
            if (this.popup != null)
            {
                this.popup.Opened -= this.WindowedFlyoutOpened;
                this.popup.PlacementTarget = null;
                this.popup.CustomPopupPlacementCallback = null;
            }

            this.popup = (Popup)this.GetTemplateChild("PART_Popup");

            this.flyoutBorder = (FlyoutBorder)this.GetTemplateChild("PART_FlyoutBorder");

            if (this.popup != null)
            {
                this.popup.Opened += this.WindowedFlyoutOpened;
                // Only Custom placement makes WPF call CustomPopupPlacementCallback, so setting
                // Placement to Custom is what makes the Placement property take effect.
                this.popup.PlacementTarget = this.InternalPlacementTarget;
                this.popup.CustomPopupPlacementCallback = this.CustomPopupPlacementCallback;
                this.popup.Placement = PlacementMode.Custom;
                // The filter gets the popup from the current template so it acts on the popup that
                // is actually shown.
                this.messageFilter.Popup = this.popup;
            }
        }

        /// <summary>
        ///     On Placement property changed.
        /// </summary>
        /// <param name="d">
        ///     The d.
        /// </param>
        /// <param name="e">
        ///     The e.
        /// </param>
        private static void OnPlacementPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ErrorBubble)d).OnPlacementPropertyChanged(e);
        }

        /// <summary>
        ///     On Placement target changed.
        /// </summary>
        /// <param name="d">
        ///     The d.
        /// </param>
        /// <param name="e">
        ///     The e.
        /// </param>
        private static void OnPlacementTargetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ErrorBubble)d).OnPlacementTargetChanged(e);
        }

        /// <summary>
        ///     The callback method which determines the placement of the popup.
        /// </summary>
        /// <param name="popupSize">
        ///     The size of the popup.
        /// </param>
        /// <param name="targetSize">
        ///     The size of the target of this popup.
        /// </param>
        /// <param name="offset">
        ///     The offset. (unused)
        /// </param>
        /// <returns>
        ///     An array of CustomPopupPlacement values.
        /// </returns>
        private CustomPopupPlacement[] CustomPopupPlacementCallback(Size popupSize, Size targetSize, Point offset)
        {
            // WPF may call the placement callback several times per layout pass. This flag lets
            // only one SetIndicator run per burst, and it runs at Render priority after the popup
            // has its final screen position.
            if (!this.setIndicatorPending)
            {
                this.setIndicatorPending = true;
                this.popup.Dispatcher.BeginInvoke(new Action(this.SetIndicator), DispatcherPriority.Render);
            }

            // The names do not match the positions. "right" is centred horizontally and 1 px below
            // the target, and "left" is centred 1 px above it. For example, a 100x20 target with a
            // 60x30 popup gives (20, 21) for "right" and (20, -31) for "left".
            var right = new CustomPopupPlacement(new Point((targetSize.Width / 2) - (popupSize.Width / 2), targetSize.Height + 1), PopupPrimaryAxis.Horizontal);

            var left = new CustomPopupPlacement(new Point((targetSize.Width / 2) - (popupSize.Width / 2), 0 - popupSize.Height - 1), PopupPrimaryAxis.Horizontal);

            // "top" sits 1 px to the left of the target, centred vertically, and "bottom" sits 1
            // px to its right. With the sizes above, "top" is (-61, -5).
            var top = new CustomPopupPlacement(new Point(0 - popupSize.Width - 1, (targetSize.Height / 2) - (popupSize.Height / 2)), PopupPrimaryAxis.Vertical);

            var bottom = new CustomPopupPlacement(new Point(targetSize.Width + 1, (targetSize.Height / 2) - (popupSize.Height / 2)), PopupPrimaryAxis.Vertical);

            // The array gives the order of preference. WPF takes the first entry that fits on
            // screen and falls back to the later ones, so the first element decides where the
            // bubble normally appears.
            switch (this.Placement)
            {
                case FlyoutPlacement.Top:
                    return new[]
                    {
                        left, right, bottom, top
                    };

                case FlyoutPlacement.Bottom:
                    return new[]
                    {
                        right, left, bottom, top
                    };

                case FlyoutPlacement.Right:
                    return new[]
                    {
                        bottom, top, left, right
                    };

                case FlyoutPlacement.Left:
                    return new[]
                    {
                        top, bottom, left, right
                    };

                // Any unknown placement value behaves like Top.
                default:
                    return new[]
                    {
                        left, right, bottom, top
                    };
            }
        }

        /// <summary>
        ///     Closes the flyout when user presses escape key.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The <see cref="KeyEventArgs" /> instance containing the event data.
        /// </param>
        private void ErrorBubbleKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape && this.messageFilter.CloseOnEscape)
            {
                this.messageFilter.CloseFlyout();
            }
        }

        /// <summary>
        ///     A callback method executed when the Placement property changed.
        /// </summary>
        /// <param name="e">
        ///     Contains old and new value.
        /// </param>
        private void OnPlacementPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            // A closed popup has no position to update, and UpdatePosition would return early
            // anyway.
            if (!this.IsOpen)
            {
                return;
            }

            this.UpdatePosition();
        }

        /// <summary>
        ///     A callback method executed when the PlacementTarget has changed.
        /// </summary>
        /// <param name="e">
        ///     Contains old and new value.
        /// </param>
        private void OnPlacementTargetChanged(DependencyPropertyChangedEventArgs e)
        {
            if (this.popup != null)
            {
                // This reads e.NewValue, not InternalPlacementTarget, so clearing PlacementTarget
                // sets the popup's target to null instead of falling back to the parent.
                this.popup.PlacementTarget = (UIElement)e.NewValue;
            }

            // UpdatePosition returns early while the popup is closed or missing, so calling it
            // here is harmless before the template is applied.
            this.UpdatePosition();
        }

        /// <summary>
        ///     An event, that occurs when the parent scrollviewer scrolls.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The <see cref="ScrollChangedEventArgs" /> instance containing the event data.
        /// </param>
        private void ParentScrollViewerScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            this.UpdatePosition();
        }

        /// <summary>
        ///     An event that occurs when the popup is closed.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The <see cref="EventArgs" /> instance containing the event data.
        /// </param>
        private void PopupClosed(object sender, EventArgs e)
        {
            // This reverses WindowedFlyoutOpened. Every window that received handlers and a
            // message hook when the popup opened has them removed here, so closed bubbles do not
            // keep windows referencing them.
            foreach (Window wnd in this.parentWindows)
            {
                wnd.LocationChanged -= this.WindowPositionOrSizeChange;
                wnd.SizeChanged -= this.WindowPositionOrSizeChange;
                // Closed was subscribed once for each tracked window, so it is also removed once
                // per window to balance the subscriptions.
                this.popup.Closed -= this.PopupClosed;
                var windowHandle = new WindowInteropHelper(wnd);
                HwndSource source = HwndSource.FromHwnd(windowHandle.Handle);

                if (source != null)
                {
                    source.RemoveHook(this.messageFilter.WndProc);
                }
            }

            this.parentWindows.Clear();

            foreach (ScrollViewer scrollviewer in this.parentScroolViewer)
            {
                scrollviewer.ScrollChanged -= this.ParentScrollViewerScrollChanged;
            }

            this.parentScroolViewer.Clear();
        }

        /// <summary>
        ///     Sets the indicator position.
        /// </summary>
        private void SetIndicator()
        {
            // The flag is cleared first so that the next placement callback can schedule another
            // update, even if this one returns early below.
            this.setIndicatorPending = false;
            var border = this.flyoutBorder;
            var control = this.InternalPlacementTarget as FrameworkElement;
            // PointToScreen throws when an element is not connected to a PresentationSource. This
            // can happen while the popup or target is being loaded or unloaded, so the method
            // returns early in that case.
            if (border == null || control == null || !control.IsLoaded || PresentationSource.FromVisual(border) == null || PresentationSource.FromVisual(control) == null)
            {
                return;
            }

            Point borderPosition = border.PointToScreen(new Point(0, 0));
            Point controlPosition = control.PointToScreen(new Point(0, 0));
            var borderBound = new Rect(borderPosition, new Size(border.ActualWidth, border.ActualHeight));
            var controlBound = new Rect(controlPosition, new Size(control.ActualWidth, control.ActualHeight));

            // The arrow points toward the target. The vertical cases are checked first, so a
            // bubble above or below uses Down or Up even when it also overlaps horizontally.
            if (borderBound.Bottom < controlBound.Top)
            {
                this.flyoutBorder.PointerDirection = PointerDirection.Down;
            }
            else if (borderBound.Top > controlBound.Bottom)
            {
                this.flyoutBorder.PointerDirection = PointerDirection.Up;
            }
            else if (controlBound.Left < borderBound.Right)
            {
                this.flyoutBorder.PointerDirection = PointerDirection.Left;
            }
            else if (borderBound.Left < controlBound.Right)
            {
                this.flyoutBorder.PointerDirection = PointerDirection.Right;
            }
            else
            {
                this.flyoutBorder.PointerDirection = PointerDirection.None;
            }
        }

        /// <summary>
        ///     Sets the message filer.
        /// </summary>
        private void SetMessageFiler()
        {
            this.messageFilter.CloseAnTargetClick = false;
            this.messageFilter.CloseOnEscape = false;
            this.messageFilter.FilterTargetClicks = false;
            this.messageFilter.CloseAndTargetDeactivated = false;
        }

        /// <summary>
        ///     Updates the position of the popup.
        /// </summary>
        private void UpdatePosition()
        {
            if (this.popup == null || !this.popup.IsOpen)
            {
                return;
            }

            // This relies on the static constructor having found Popup.UpdatePosition. When the
            // lookup failed, UpdatePositionAction is null, and calling it on an open popup throws.
            UpdatePositionAction(this.popup);
        }

        /// <summary>
        ///     An even that occurs when the parent Window position or size changes.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The <see cref="EventArgs" /> instance containing the event data.
        /// </param>
        private void WindowPositionOrSizeChange(object sender, EventArgs e)
        {
            this.UpdatePosition();
        }

        /// <summary>
        ///     Am event, that occurs when popup is open.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The <see cref="EventArgs" /> instance containing the event data.
        /// </param>
        private void WindowedFlyoutOpened(object sender, EventArgs e)
        {
            double duraction = this.OpenAnimationDuraction;
            // A duration of zero or less skips the fade-in, so the bubble appears at full opacity
            // immediately.
            if (duraction > 0)
            {
                this.flyoutBorder.BeginAnimation(OpacityProperty, new DoubleAnimation(0, 1, new Duration(TimeSpan.FromSeconds(duraction))));
            }

            Window wnd = Window.GetWindow(this.InternalPlacementTarget);
            // The chain of owning windows is collected again on every open. PopupClosed undoes
            // each entry, which keeps subscriptions from piling up across repeated opens.
            this.parentWindows.Clear();

            // This walks the logical Parent chain of windows and ends when a parent is not a
            // Window. Each window gets move and size handlers and a message hook so the bubble can
            // follow it and the filter can see its messages.
            while (wnd != null)
            {
                wnd.LocationChanged += this.WindowPositionOrSizeChange;
                wnd.SizeChanged += this.WindowPositionOrSizeChange;
                this.popup.Closed += this.PopupClosed;
                var windowHandle = new WindowInteropHelper(wnd);
                HwndSource source = HwndSource.FromHwnd(windowHandle.Handle);
                if (source != null)
                {
                    source.AddHook(this.messageFilter.WndProc);
                }

                this.parentWindows.Add(wnd);
                wnd = wnd.Parent as Window;
            }

            // The main window is also tracked, unless the chain already contains it, because
            // moving it can move the target as well.
            Window mainWindow = Application.Current.MainWindow;
            if (mainWindow != null && !this.parentWindows.Contains(mainWindow))
            {
                mainWindow.LocationChanged += this.WindowPositionOrSizeChange;
                mainWindow.SizeChanged += this.WindowPositionOrSizeChange;
                this.popup.Closed += this.PopupClosed;
                var windowHandle = new WindowInteropHelper(mainWindow);
                HwndSource source = HwndSource.FromHwnd(windowHandle.Handle);
                if (source != null)
                {
                    source.AddHook(this.messageFilter.WndProc);
                }

                this.parentWindows.Add(mainWindow);
            }

            this.parentScroolViewer.Clear();

            // This collects every ScrollViewer above the target in the visual tree, so that
            // scrolling any of them moves the bubble along with the field. The walk stops at the
            // first ancestor that is not a FrameworkElement.
            var parent = this.InternalPlacementTarget as FrameworkElement;
            while (parent != null)
            {
                if (parent is ScrollViewer scrollviewer)
                {
                    this.parentScroolViewer.Add(scrollviewer);
                    scrollviewer.ScrollChanged += this.ParentScrollViewerScrollChanged;
                }

                parent = VisualTreeHelper.GetParent(parent) as FrameworkElement;
            }
        }

        /// <summary>
        ///     Closes the flyout.
        /// </summary>
        private void CloseFlyout()
        {
            this.IsOpen = false;
        }
    }
}
