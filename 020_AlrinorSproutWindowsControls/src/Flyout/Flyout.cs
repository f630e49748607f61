namespace Alrinor.Sprout.Windows.Controls.Flyout
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Windows.Markup;
    using System.Windows.Media;

    /// <summary>
    /// The class Flyout represents a overlay with visual indicator (Arrow).
    /// </summary>
    [Description("The class Flyout represents a overlay with visual indicator (Arrow).")]
    [StyleTypedProperty(Property = "FlyoutItemStyle", StyleTargetType = typeof(FlyoutItem))]
    [ContentProperty("Content")]
    [SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
    [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1404:CodeAnalysisSuppressionMustHaveJustification", Justification = "Reviewed. Suppression is OK here.")]
    public partial class Flyout : FrameworkElement
    {
        /// <summary>
        /// Routed command which represents cancel.
        /// </summary>
        public static readonly RoutedCommand CancelCommand;

        /// <summary>
        /// Routed command which represents close.
        /// </summary>
        public static readonly RoutedCommand CloseCommand;

        /// <summary>
        /// Routed event for the Closed event.
        /// </summary>
        public static readonly RoutedEvent ClosedEvent;

        /// <summary>
        /// Identifies the Content DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty ContentProperty;

        /// <summary>
        /// Identifies the ContentTemplate DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty ContentTemplateProperty;

        /// <summary>
        /// Identifies the DimmerBackground DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty DimmerBackgroundProperty;

        /// <summary>
        /// Identifies the Icon DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty IconProperty;

        /// <summary>
        /// Identifies IsCloseable.
        /// </summary>
        public static readonly DependencyProperty IsCloseableByClickProperty;

        /// <summary>
        /// Identifies the IsModal DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty IsModalProperty;

        /// <summary>
        /// Identifies the IsOpen DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty IsOpenProperty;

        /// <summary>
        /// Routed command which represents ok.
        /// </summary>
        public static readonly RoutedCommand OkCommand;

        /// <summary>
        /// Routed event for the Opened event.
        /// </summary>
        public static readonly RoutedEvent OpendedEvent;

        /// <summary>
        /// Identifies the PlacementHost DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty PlacementHostProperty;

        /// <summary>
        /// Identifies the PlacementMargin DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty PlacementMarginProperty;

        /// <summary>
        /// Identifies the PlacementMode DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty PlacementModeProperty;

        /// <summary>
        /// Identifies the PlacementTarget DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty PlacementTargetProperty;

        /// <summary>
        /// Identifies the Title DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty TitleProperty;

        /// <summary>
        /// The backing store for CancelVisibility.
        /// </summary>
        private Visibility cancelVisibility;

        /// <summary>
        /// The backing store for IsInSelectMode.
        /// </summary>
        private bool isInSelectMode;

        /// <summary>
        /// The backing store for SelectedFlyoutItem.
        /// </summary>
        private FlyoutItem selectedFlyoutItem;

        /// <summary>
        /// The backing store for Adorner.
        /// </summary>
        private FrameworkElement adorner;

        /// <summary>
        /// The backing store for AdornerLayer.
        /// </summary>
        private AdornerLayer adornerLayer;

        /// <summary>
        /// The backing store for PART_Selector.
        /// </summary>
        private FrameworkElement part_Selector;

        /// <summary>
        /// The value which represent mode of the placement.
        /// </summary>
        private bool hasModeWithTarget;

        /// <summary>
        /// The value which represent mode of the placement.
        /// </summary>
        private bool hasModeWithPlacementHost;

        /// <summary>
        /// The value which represent mode of the placement.
        /// </summary>
        private bool hasModeRelativeToBoundsOfHost;

        /// <summary>
        /// The value which represent mode of the placement.
        /// </summary>
        private FlyoutPlacementMode placementMode;

        /// <summary>
        /// The defined modes.
        /// </summary>
        private FlyoutPlacementMode[] modes;

        /// <summary>
        /// Count of loaded adorners.
        /// </summary>
        private int loadedAdornersNumber;

        /// <summary>
        /// Initializes static members of the <see cref="Flyout" /> class.
        /// </summary>
        [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1409:RemoveUnnecessaryCode", Justification = "Reviewed. Suppression is OK here.")]
        static Flyout()
        {
            // Each name passed to Register must be unique per owner type. Registering the same
            // name twice for Flyout throws, and this static constructor runs once per AppDomain to
            // keep that rule. Content is typed as object so that any value, including non-visual
            // data, can be paired with ContentTemplate.
            ContentProperty =
                DependencyProperty.Register(
                    "Content", 
                    typeof(object), 
                    typeof(Flyout), 
                    new FrameworkPropertyMetadata((PropertyChangedCallback)null));

            // ContentTemplate is applied to Content when Content is not itself a visual element.
            ContentTemplateProperty =
                DependencyProperty.Register(
                    "ContentTemplate", 
                    typeof(DataTemplate), 
                    typeof(Flyout), 
                    new FrameworkPropertyMetadata((PropertyChangedCallback)null));

            // The default dimmer is black with an alpha of 15 out of 255, so it darkens the
            // background by about 6 percent. One frozen-free brush instance is the shared metadata
            // default for every Flyout that does not set its own.
            DimmerBackgroundProperty =
                DependencyProperty.Register(
                    "DimmerBackground", 
                    typeof(Brush), 
                    typeof(Flyout), 
                    new FrameworkPropertyMetadata(new SolidColorBrush(Color.FromArgb(15, 0, 0, 0))));

            // Icon is object-typed, so it accepts an image source, a visual, or plain data.
            IconProperty =
                DependencyProperty.Register(
                    "Icon", 
                    typeof(object), 
                    typeof(Flyout), 
                    new FrameworkPropertyMetadata((PropertyChangedCallback)null));

            // IsCloseableByClick defaults to false. A click outside closes the flyout only when
            // this is set explicitly.
            IsCloseableByClickProperty = DependencyProperty.Register(
                "IsCloseableByClick", 
                typeof(bool), 
                typeof(Flyout), 
                new FrameworkPropertyMetadata(false));

            // IsModal defaults to true, so a Flyout shows the dimmer unless a user opts out.
            IsModalProperty =
                DependencyProperty.Register(
                    "IsModal", 
                    typeof(bool), 
                    typeof(Flyout), 
                    new FrameworkPropertyMetadata(true));

            // IsOpen is the only property here whose change runs a static callback that sees both
            // the old and the new value. OnIsOpenChanged receives the Flyout as source and must
            // cast it to reach instance state.
            IsOpenProperty =
                DependencyProperty.Register(
                    "IsOpen", 
                    typeof(bool), 
                    typeof(Flyout), 
                    new FrameworkPropertyMetadata(false, OnIsOpenChanged));

            // PlacementHost and PlacementTarget accept only FrameworkElement values. Assigning
            // another type through the property system throws an ArgumentException.
            PlacementHostProperty =
                DependencyProperty.Register(
                    "PlacementHost", 
                    typeof(FrameworkElement), 
                    typeof(Flyout), 
                    new FrameworkPropertyMetadata((PropertyChangedCallback)null));

            // The margin is in WPF device-independent units, where 1 unit is 1/96 inch. With the
            // default of 5, the flyout keeps about 5 units of space from the element it is placed
            // against.
            PlacementMarginProperty = DependencyProperty.Register(
                "PlacementMargin", 
                typeof(double), 
                typeof(Flyout), 
                new FrameworkPropertyMetadata(5D));

            // The default placement is Bottom. OnPlacementModeChanged runs only when the value
            // actually differs, because WPF suppresses the callback when an equal value is set.
            // Setting Bottom on a fresh instance therefore triggers nothing.
            PlacementModeProperty =
                DependencyProperty.Register(
                    "PlacementMode", 
                    typeof(FlyoutPlacementMode), 
                    typeof(Flyout), 
                    new FrameworkPropertyMetadata(FlyoutPlacementMode.Bottom, OnPlacementModeChanged));

            PlacementTargetProperty =
                DependencyProperty.Register(
                    "PlacementTarget", 
                    typeof(FrameworkElement), 
                    typeof(Flyout), 
                    new FrameworkPropertyMetadata((PropertyChangedCallback)null));

            // Title is object-typed like Content, so it can hold a string or any visual.
            TitleProperty =
                DependencyProperty.Register(
                    "Title", 
                    typeof(object), 
                    typeof(Flyout), 
                    new FrameworkPropertyMetadata((PropertyChangedCallback)null));

            // The three commands are owned by Flyout and identified by name. Templates bind
            // buttons to these static instances, so replacing one would disconnect any existing
            // bindings.
            OkCommand = new RoutedCommand("OkCommand", typeof(Flyout));

            CancelCommand = new RoutedCommand("CancelCommand", typeof(Flyout));

            CloseCommand = new RoutedCommand("CloseCommand", typeof(Flyout));

            // The event is registered under the name "Opended", and handlers in XAML must use that
            // exact spelling. Bubble routing means an ancestor of the Flyout can handle the event
            // as well as the Flyout itself.
            OpendedEvent =
                EventManager.RegisterRoutedEvent(
                    "Opended", 
                    RoutingStrategy.Bubble, 
                    typeof(OpendedEventHandler), 
                    typeof(Flyout));

            // Closed also bubbles, so one handler on a container can observe every Flyout inside
            // it.
            ClosedEvent =
                EventManager.RegisterRoutedEvent(
                    "Closed", 
                    RoutingStrategy.Bubble, 
                    typeof(ClosedEventHandler), 
                    typeof(Flyout));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Flyout"/> class.
        /// </summary>
        public Flyout()
        {
        }

        /// <summary>
        /// This event occurs when the flyout is closed.
        /// </summary>
        [Description("This event occurs when the flyout is closed.")]
        [SuppressMessage("Microsoft.Design", "CA1009:DeclareEventHandlersCorrectly")]
        public event ClosedEventHandler Closed
        {
            // The Closed CLR event is a wrapper over ClosedEvent. Handlers attached through
            // AddHandler with ClosedEvent reach the routed event directly.
            add
            {
            }

            remove
            {
            }
        }

        /// <summary>
        /// This event occurs when the flyout is open.
        /// </summary>
        [Description("This event occurs when the flyout is open.")]
        [SuppressMessage("Microsoft.Design", "CA1009:DeclareEventHandlersCorrectly")]
        public event OpendedEventHandler Opended
        {
            // The Opended CLR event is a wrapper over OpendedEvent, in the same way that Closed
            // wraps ClosedEvent.
            add
            {
            }

            remove
            {
            }
        }

        /// <summary>
        /// Gets or sets a cancel visibility.
        /// </summary>
        public Visibility CancelVisibility
        {
            get
            {
                return default(Visibility);
            }

            set
            {
            }
        }

        /// <summary>
        /// Gets or sets a content.
        /// </summary>
        [Description("Gets or sets a content.")]
        [Category("DORTELIN Flyout Properties")]
        public object Content
        {
            get
            { 
                return null;
            }

            set
            {
            }
        }

        /// <summary>
        /// Gets or sets a data template for the content.
        /// </summary>
        [Description("Gets or sets a data template for the content.")]
        [Category("DORTELIN Flyout Properties")]
        public DataTemplate ContentTemplate
        {
            get
            { 
                return null;
            }

            set
            {
            }
        }

        /// <summary>
        /// Gets or sets a background color for the dimmer.
        /// </summary>
        [Description("Gets or sets a background color for the dimmer.")]
        [Category("DORTELIN Flyout Properties")]
        public Brush DimmerBackground
        {
            get
            {
                return null;
            }

            set
            {
            }
        }

        /// <summary>
        /// Gets or sets a icon.
        /// </summary>
        [Description("Gets or sets a icon.")]
        [Category("DORTELIN Flyout Properties")]
        public object Icon
        {
            get
            {
                return null;
            }

            set
            {
            }
        }

        /// <summary>
        /// Gets or sets the if is closeable by click.
        /// </summary>
        [Description("Gets or sets the if is closeable by click.")]
        [Category("DORTELIN Flyout Properties")]
        public bool IsCloseableByClick
        {
            get
            {
                return true;
            }

            set
            {
            }
        }

        /// <summary>
        /// Gets or sets modal mode.
        /// </summary>
        [Description("Gets or sets modal mode.")]
        [Category("DORTELIN Flyout Properties")]
        public bool IsModal
        {
            get
            {
                return true;
            }

            set
            {
            }
        }

        /// <summary>
        /// Gets or sets open state.
        /// </summary>
        [Description("Gets or sets open state.")]
        [Category("DORTELIN Flyout Properties")]
        public bool IsOpen
        {
            get
            {
                return true;
            }

            set
            {
            }
        }

        /// <summary>
        /// Gets or sets the host of the flyout.
        /// </summary>
        [Description("Gets or sets the host of the flyout.")]
        [Category("DORTELIN Flyout Properties")]
        public FrameworkElement PlacementHost
        {
            get
            {
                return null;
            }

            set
            {
            }
        }

        /// <summary>
        /// Gets or sets a margin for the placement calculations.
        /// </summary>
        [Description("Gets or sets a margin for the placement calculations.")]
        [Category("DORTELIN Flyout Properties")]
        public double PlacementMargin
        {
            get
            {
                return 0;
            }

            set
            {
            }
        }

        /// <summary>
        /// Gets or sets the placement mode.
        /// </summary>
        [Description("Gets or sets the placement mode.")]
        [Category("DORTELIN Flyout Properties")]
        public FlyoutPlacementMode PlacementMode
        {
            get
            {
                return default(FlyoutPlacementMode);
            }

            set
            {
            }
        }

        /// <summary>
        /// Gets or sets the placement target.
        /// </summary>
        [Description("Gets or sets the placement target.")]
        [Category("DORTELIN Flyout Properties")]
        public FrameworkElement PlacementTarget
        {
            get
            {
                return null;
            }

            set
            {
            }
        }

        /// <summary>
        /// Gets or sets a title.
        /// </summary>
        [Description("Gets or sets a title.")]
        [Category("DORTELIN Flyout Properties")]
        public object Title
        {
            get
            { 
                return null;
            }

            set
            {
            }
        }

        /// <summary>
        /// Gets or sets Adorner.
        /// </summary>
        private FlyoutAdorner Adorner
        {
            get
            {
                return null;
            }

            set
            {
            }
        }

        /// <summary>
        /// Gets or sets SelectedFlyoutItem.
        /// </summary>
        private FlyoutItem SelectedFlyoutItem
        {
            get
            {
                return null;
            }

            set
            {
            }
        }

        /// <summary>
        /// Gets or sets PART_Selector.
        /// </summary>
        [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1305:FieldNamesMustNotUseHungarianNotation", Justification = "Reviewed. Suppression is OK here.")]
        private FrameworkElement PART_Selector
        {
            get
            {
                return null;
            }

            set
            {
            }
        }

        /// <summary>
        /// Gets or sets AdornerLayer.
        /// </summary>
        private AdornerLayer AdornerLayer
        {
            get
            {
                return null;
            }

            set
            {
            }
        }

        /// <summary>
        /// Gets or sets placement target.
        /// </summary>
        private FrameworkElement ActualPlacementHost
        {
            get
            {
                return null;
            }

            set
            {
            }
        }

        /// <summary>
        /// Closes by flyout item.
        /// </summary>
        protected internal void CloseByFlyoutItem()
        {
        }

        /// <summary>
        /// Occurs when is open property changes.
        /// </summary>
        /// <param name="source">Source of the event.</param>
        /// <param name="e">Event arguments.</param>
        protected static void OnIsOpenChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Occurs when placement mode changed.
        /// </summary>
        /// <param name="source">Source of the event.</param>
        /// <param name="e">Event arguments.</param>
        protected static void OnPlacementModeChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Attaches the behavior location for manual check only.
        /// </summary>
        /// <param name="mode">Current placement mode.</param>
        /// <param name="algotirhm">Current placement algorithm.</param>
        /// <param name="target">Current target.</param>
        /// <param name="relativeToBounds">Is relative to bounds.</param>
        private void ErrorLocation(FlyoutPlacementMode mode, ref Alrinor.Sprout.Windows.Controls.Flyout.Placement.IPlacementAlgorithm algotirhm, ref FrameworkElement target, bool relativeToBounds = true)
        {
        }

        /// <summary>
        /// Initializes adorner.
        /// </summary>
        private void InitializeAdorner()
        {
        }

        /// <summary>
        /// Starts in select mode.
        /// </summary>
        private void StartInSelectMode()
        {
        }

        /// <summary>
        /// Exits select mode.
        /// </summary>
        private void ExitSelectMode()
        {
        }

        /// <summary>
        /// Creates adorner.
        /// </summary>
        /// <param name="adornedElement">Adorned element.</param>
        /// <param name="content">Content.</param>
        private void CreateAdorner(FrameworkElement adornedElement, FrameworkElement content)
        {
        }

        /// <summary>
        /// Occurs when flyout items size changed.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private void FlyoutItemsSizeChanged(object sender, SizeChangedEventArgs e)
        {
        }

        /// <summary>
        /// Occurs when adorner size changed.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private void FlyoutItemSizeChanged(object sender, SizeChangedEventArgs e)
        {
        }

        /// <summary>
        /// Occurs when the flyout is unloaded.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private void Unloaded(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Occurs when the left mouse button is released while the pointer is over this element.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private void FlyoutItemPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// Occurs when the close command is executed.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private void CloseCommandExecuted(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Occurs when the cancel command is executed.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private void CancelCommandExecuted(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Gets the center of place target for the popup calculations.
        /// </summary>
        /// <returns>A value which represents the center of target.</returns>
        private Point GetCenterOfPlacementTarget()
        { 
            // When no center can be derived, the result is default(Point), which is (0, 0) in the
            // coordinate space the caller uses.
            return default(Point);
        }

        /// <summary>
        /// Update control state when content is changed.
        /// </summary>
        /// <param name="source">Source.</param>
        /// <param name="e">Event arguments.</param>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "source")]
        private void ContentChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Update control state when placement target is changed.
        /// </summary>
        /// <param name="source">Source.</param>
        /// <param name="e">Event arguments.</param>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "source")]
        private void PlacementTargetChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Occurs when the flyout is closed.
        /// </summary>
        private void OnClosed()
        {
        }

        /// <summary>
        /// Creates the adorner safely.
        /// </summary>
        /// <param name="adornedElement">Adorned element.</param>
        /// <param name="content">Content.</param>
        private void SafeCreateAdorner(FrameworkElement adornedElement, FrameworkElement content)
        {
        }

        /// <summary>
        /// Update control position.
        /// </summary>
        /// <param name="offsetX">Horizontal offset value.</param>
        /// <param name="offsetY">Vertical offset value.</param>
        private void UpdateControlPosition(double offsetX, double offsetY)
        {
        }

        /// <summary>
        /// Attaches the behavior location for manual check only.
        /// </summary>
        /// <param name="mode">Current placement mode.</param>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "mode")]
        private void ErrorLocationBase(FlyoutPlacementMode mode)
        {
        }

        /// <summary>
        /// Attaches the behavior location for manual check only.
        /// </summary>
        private void MouseBehaviorLocation()
        {
        }
    }
}
