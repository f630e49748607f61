/*
 * Shows time-series point results in a Telerik cartesian chart inside a WPF user control. The
 * control exposes dependency properties for the date format, document context, kernel result,
 * legend visibility, linear unit, highlight brush and title parts, and each property's change
 * callback hands the new value to an instance method. The constructor computes the colormap, chart
 * item and label format, loads a panning cursor from a shared theme dictionary, builds the chart
 * commands and subscribes to chart and control events. The mouse overrides implement middle-button
 * panning under mouse capture, a zoom reset on middle double-click, and a left double-click that
 * shows or hides the legend column.
 */
using Alrinor.Sprout.Dom.Analysis;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.UserControls.Chart3D;
using NLog;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Telerik.Windows.Controls.ChartView;
using Telerik.Windows.Controls;
using Telerik.Windows.Media.Imaging;
using Alrinor.Sprout.Windows;
using Caliburn.Micro;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Math.Units;
using System.Windows.Controls;
using System.Windows.Media.TextFormatting;
using System.Windows.Media.Effects;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Windows.Controls.Primitives;
using Alrinor.Sprout.Branding;
using Telerik.Charting;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    /// <summary>
    /// Interaction logic for TimeSeriesPointChartView.xaml
    /// </summary>
    public partial class TimeSeriesPointChart : UserControl
    {
        #region Static Fields

        private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Built once by CreateTimeSeriesResultKinds when the type is initialized and shared by
        /// every instance.
        /// </summary>
        private static readonly List<TimeSeriesResultKind> TimeSeriesResultKinds = CreateTimeSeriesResultKinds();

        /// <summary>
        /// The default is null, because the callback's 'as' cast shows DateTimeFormat is a
        /// reference type; each change is routed through OnDateTimeFormatPropertyChanged to
        /// UpdateDateTimeFormat.
        /// </summary>
        public static readonly DependencyProperty DateTimeFormatProperty =
            DependencyProperty.Register(
                nameof(DateTimeFormat),
                typeof(DateTimeFormat),
                typeof(TimeSeriesPointChart),
                new PropertyMetadata(default(DateTimeFormat), OnDateTimeFormatPropertyChanged));

        /// <summary>
        /// The change callback forwards the full event args, so the instance handler sees both the
        /// old and the new context.
        /// </summary>
        public static readonly DependencyProperty DocumentContextProperty =
            DependencyProperty.Register(
                nameof(DocumentContext),
                typeof(IDocumentContext),
                typeof(TimeSeriesPointChart),
                new PropertyMetadata(default(IDocumentContext), OnDocumentContextChanged));

        /// <summary>
        /// Defaults to true and has no change callback, so a new value takes effect only where the
        /// property is read.
        /// </summary>
        public static readonly DependencyProperty InitializeOnDefaultProperty =
            DependencyProperty.Register(
                nameof(InitializeOnDefault),
                typeof(bool),
                typeof(TimeSeriesPointChart),
                new PropertyMetadata(true));

        public static readonly DependencyProperty TimeSeriesPointKernelResultProperty =
            DependencyProperty.Register(
                nameof(TimeSeriesPointKernelResult),
                typeof(ITimeSeriesPointKernelResult),
                typeof(TimeSeriesPointChart),
                new PropertyMetadata(default(ITimeSeriesPointKernelResult), OnTimeSeriesPointKernelResultPropertyChanged));

        /// <summary>
        /// Defaults to false, and WPF does not run the callback for a default value, so grid column
        /// 2 keeps its XAML width until the property actually changes.
        /// </summary>
        public static readonly DependencyProperty IsLegendVisibleProperty =
            DependencyProperty.Register(
                nameof(IsLegendVisible),
                typeof(bool),
                typeof(TimeSeriesPointChart),
                new PropertyMetadata(default(bool), OnIsLegendVisibleChanged));

        /// <summary>
        /// Has no change callback; the value matters only where it is read.
        /// </summary>
        public static readonly DependencyProperty ShowScrollBarsProperty =
            DependencyProperty.Register(
                nameof(ShowScrollBars),
                typeof(bool),
                typeof(TimeSeriesPointChart),
                new PropertyMetadata(false));

        public static readonly DependencyProperty LinearUnitProperty =
            DependencyProperty.Register(
                nameof(LinearUnit),
                typeof(LinearUnit),
                typeof(TimeSeriesPointChart),
                new PropertyMetadata(default(LinearUnit), OnLinearUnitPropertyPropertyChanged));

        public static readonly DependencyProperty HighlightProperty =
            DependencyProperty.Register(
                nameof(Highlight),
                typeof(Brush),
                typeof(TimeSeriesPointChart),
                new PropertyMetadata(default(Brush), OnHighlightPropertyChanged));

        /// <summary>
        /// TitlePrefix and TitleSufix share OnTitlePropertyChanged, so a change to either part runs
        /// the same handler.
        /// </summary>
        public static readonly DependencyProperty TitlePrefixProperty =
            DependencyProperty.Register(
                nameof(TitlePrefix),
                typeof(string),
                typeof(TimeSeriesPointChart),
                new PropertyMetadata(null, OnTitlePropertyChanged));

        public static readonly DependencyProperty TitleSufixProperty =
            DependencyProperty.Register(
                nameof(TitleSufix),
                typeof(string),
                typeof(TimeSeriesPointChart),
                new PropertyMetadata(null, OnTitlePropertyChanged));


        #endregion

        #region Fields

        /// <summary>
        /// Command for changing the chart Kind.
        /// </summary>
        private readonly DelegateCommand chartChangeKindCommand;

        /// <summary>
        /// Command for copying the chart.
        /// </summary>
        private readonly DelegateCommand chartCopyCommand;

        /// <summary>
        /// Command for saving the chart.
        /// </summary>
        private readonly DelegateCommand chartSaveCommand;

        /// <summary>
        /// Command for saving the chart data.
        /// </summary>
        private readonly DelegateCommand chartSaveDataCommand;

        /// <summary>
        /// Command for zooming the chart.
        /// </summary>
        private readonly DelegateCommand chartZoomAllCommand;

        /// <summary>
        /// <see cref="ChartItem"/>.
        /// </summary>
        private readonly ChartItem chartItem;

        /// <summary>
        /// Colormap for time.
        /// </summary>
        private readonly ColormapBrush colormap;

        /// <summary>
        /// Computed once in the constructor and readonly, so later changes to DateTimeFormat leave
        /// this pattern unchanged.
        /// </summary>
        private readonly string labelDateTimeFormat;

        /// <summary>
        /// Cache for storing unit state.
        /// </summary>
        private LinearUnit linearUnitCache;

        /// <summary>
        /// Menu items.
        /// </summary>
        private readonly BindableCollection<NodeViewModel<ContextMenuItemViewModel>> menuItems = new BindableCollection<NodeViewModel<ContextMenuItemViewModel>>();

        /// <summary>
        /// Cache for storing time series state.
        /// </summary>
        private ITimeSeriesPointKernelResult timeSeriesPointKernelResultCache;

        #endregion

        #region Instance Fields

        /// <summary>
        /// A HashSet, so adding the same key twice stores it once.
        /// </summary>
        private readonly HashSet<string> hiddenChartDataItemCollections = new HashSet<string>();

        /// <summary>
        /// Read from the shared theme dictionary in the constructor and shown only while a
        /// middle-button drag is in progress.
        /// </summary>
        private readonly Cursor panningCursor;

        private ChartItem activeItem;

        /// <summary>
        /// When this field is non-null, the DateTimeFormat getter returns it instead of the
        /// dependency property value.
        /// </summary>
        private DateTimeFormat dateTimeFormat;

        private IDocumentContext documentContext;

        /// <summary>
        /// Set on a middle-button press and cleared on the middle-button release; OnMouseMove pans
        /// only while it is true.
        /// </summary>
        private bool isDragging = false;

        /// <summary>
        /// Enable or disable all components while updating.
        /// </summary>
        private bool isUpdating;

        /// <summary>
        /// The pan offset captured when the drag starts; each move recomputes the offset from this
        /// value instead of adding deltas, so errors do not accumulate.
        /// </summary>
        private Point startPanOffset;

        /// <summary>
        /// The pointer position relative to the chart when the drag starts, used as the origin of
        /// the drag delta.
        /// </summary>
        private Point startPosition;

        #endregion

        /// <summary>
        /// Starts as an empty delegate, so the field is never null, invocation needs no null check,
        /// and Delegate.Combine in the add accessor always has a base.
        /// </summary>
        private EventHandler<ChartDataItemVisibilityChangedEventArgs> chartDataItemVisibilityChangedEventArgs = delegate { };

        #region Constructors

        /// <summary>
        /// The PART_ elements exist only after InitializeComponent, so every chart access and event
        /// hookup must follow that call.
        /// </summary>
        public TimeSeriesPointChart()
        {
            this.colormap = new ColormapBrush(128) { ColormapBrushType = ColormapKind.Flood };

            this.chartItem = new ChartItem { ChartTemplate = new ChartTemplate { Kind = ChartTemplateKind.Main } };
            // Converts the label pattern from the resources into a format string, passing 0 as the
            // second argument.
            this.labelDateTimeFormat = Alrinor.Sprout.Math.MathTimeFormat.ToFormatStringPattern(Properties.Resources.LabelDateTimeFormat, 0);

            InitializeComponent();

            // The cast throws if the "PanningCursor" entry is missing or is not a
            // FrameworkElement, which would abort construction.
            var sharedDictionary = new SharedResourceDictionary { Source = new Uri(@"/Alrinor.Sprout.Windows.Controls;component/Themes/Generic.xaml", UriKind.Relative) };
            this.panningCursor = ((FrameworkElement)sharedDictionary["PanningCursor"]).Cursor;
            // Arrow is set explicitly because it is the cursor that OnMouseUp restores after a
            // drag.
            this.Cursor = Cursors.Arrow;

            // Copy, save, save-data and zoom-all can run only while HasData returns true;
            // change-kind has no CanExecute predicate, so it is always enabled.
            this.chartCopyCommand = new DelegateCommand(this.ChartCopy, this.HasData);
            this.chartSaveCommand = new DelegateCommand(this.ChartSave, this.HasData);
            this.chartSaveDataCommand = new DelegateCommand(this.ChartSaveData, this.HasData);
            this.chartZoomAllCommand = new DelegateCommand(this.ChartZoomAll, this.HasData);
            this.chartChangeKindCommand = new DelegateCommand(this.ChartChangeKind);

            this.PART_RadCartesianChart.SizeChanged += this.OnSizeChanged;
            this.PART_RadCartesianChart.PanOffsetChanged += this.OnPanOffsetChanged;

            this.DataContextChanged += this.OnTimeSeriesPointDataContextChanged;

            // KeyDown bubbles from the chart to this control, so without Handled set OnKeyDown can
            // run twice for one keystroke and must tolerate that.
            this.KeyDown += this.OnKeyDown;
            this.PART_RadCartesianChart.KeyDown += this.OnKeyDown;
            this.IsVisibleChanged += this.OnVisibleChanged;
            
            this.PART_RadCartesianChart.KeyUp += this.OnKeyUp;
            this.KeyUp += this.OnKeyUp;
            // Loaded and Unloaded are tracked on the chart element, not on the user control
            // itself.
            this.PART_RadCartesianChart.Loaded += OnLoaded;
            this.PART_RadCartesianChart.Unloaded += OnUnloaded;

        }

        #endregion

        #region Properties
        
        /// <summary>
        /// Occurs when the visibility of a chart data item collection changes.
        /// </summary>
        public event EventHandler<ChartDataItemVisibilityChangedEventArgs> ChartDataItemVisibilityChanged
        {
            // A lock-free subscribe that reads the current delegate, combines the new handler and
            // swaps the result in only if the field still holds the value read; otherwise it
            // retries with the newer value, so concurrent subscriptions are not lost.
            add
            {
                EventHandler<ChartDataItemVisibilityChangedEventArgs> handler;
                EventHandler<ChartDataItemVisibilityChangedEventArgs> currentHandler = this.chartDataItemVisibilityChangedEventArgs;
                do
                {
                    handler = currentHandler;
                    EventHandler<ChartDataItemVisibilityChangedEventArgs> newHandler = (EventHandler<ChartDataItemVisibilityChangedEventArgs>)Delegate.Combine(handler, value);
                    currentHandler = Interlocked.CompareExchange(ref this.chartDataItemVisibilityChangedEventArgs, newHandler, handler);
                }
                while (!ReferenceEquals(currentHandler, handler));
            }

            // Mirrors add with Delegate.Remove; removing a handler that was never added leaves the
            // invocation list unchanged.
            remove
            {
                EventHandler<ChartDataItemVisibilityChangedEventArgs> handler;
                EventHandler<ChartDataItemVisibilityChangedEventArgs> currentHandler = this.chartDataItemVisibilityChangedEventArgs;
                do
                {
                    handler = currentHandler;
                    EventHandler<ChartDataItemVisibilityChangedEventArgs> newHandler = (EventHandler<ChartDataItemVisibilityChangedEventArgs>)Delegate.Remove(handler, value);
                    currentHandler = Interlocked.CompareExchange(ref this.chartDataItemVisibilityChangedEventArgs, newHandler, handler);
                }
                while (!ReferenceEquals(currentHandler, handler));
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="ChartItem"/> that is currently in focus.
        /// </summary>
        public ChartItem ActiveItem
        {
            get => this.activeItem;
            // A plain field-backed property, not a dependency property, so assigning it raises no
            // change notification.
            set
            {
                if (this.activeItem != value)
                {
                    this.activeItem = value;
                }
            }
        }

        /// <summary>
        /// Gets the <see cref="ChartItem" />.
        /// </summary>
        public ChartItem ChartItem => this.chartItem;

        /// <summary>
        /// Gets the current visible chart.
        /// </summary>
        /// <value>
        /// The current visible chart.
        /// </value>
        public FrameworkElement CurrentChartElement
        {
            get
            {
                // Always returns the cartesian chart, whatever chart kind is selected.
                return this.PART_RadCartesianChart;
            }
        }

        public DateTimeFormat DateTimeFormat
        {
            // A non-null backing field masks the dependency property here, so a value set through
            // SetValue is returned only while the field is null.
            get => this.dateTimeFormat ?? (DateTimeFormat)this.GetValue(DateTimeFormatProperty);
            set => this.SetValue(DateTimeFormatProperty, value);
        }

        /// <summary>
        /// Gets or sets the document context.
        /// </summary>
        public IDocumentContext DocumentContext
        {
            get => (IDocumentContext)this.GetValue(DocumentContextProperty);
            set => this.SetValue(DocumentContextProperty, value);
        }

        /// <summary>
        /// Gets or sets the selection highlight brush.
        /// </summary>
        public Brush Highlight
        {
            get => (Brush)this.GetValue(HighlightProperty);
            set => this.SetValue(HighlightProperty, value);
        }

        public bool InitializeOnDefault
        {
            get => (bool)this.GetValue(InitializeOnDefaultProperty);
            set => this.SetValue(InitializeOnDefaultProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether legend is visible.
        /// </summary>
        public bool IsLegendVisible
        {
            get => (bool)this.GetValue(IsLegendVisibleProperty);
            set => this.SetValue(IsLegendVisibleProperty, value);
        }

        public string LabelDateTimeFormat => this.labelDateTimeFormat;

        public LinearUnit LinearUnit
        {
            get => (LinearUnit)this.GetValue(LinearUnitProperty);
            set => this.SetValue(LinearUnitProperty, value);
        }

        /// <summary>
        /// Unit cache.
        /// </summary>
        public LinearUnit LinearUnitCache
        {
            get => this.linearUnitCache;
            // Compares references, so assigning the same instance again does nothing.
            private set
            {
                if (!ReferenceEquals(this.linearUnitCache, value))
                {
                    this.linearUnitCache = value;
                }
            }
        }

        /// <summary>
        /// Exposes the menu collection directly; callers change it in place rather than replacing
        /// it.
        /// </summary>
        public BindableCollection<NodeViewModel<ContextMenuItemViewModel>> RadCartesianChartMenuItems => this.menuItems;

        public bool ShowScrollBars
        {
            get => (bool)this.GetValue(ShowScrollBarsProperty);
            set => this.SetValue(ShowScrollBarsProperty, value);
        }

        public ITimeSeriesPointKernelResult TimeSeriesPointKernelResult
        {
            get => (ITimeSeriesPointKernelResult)this.GetValue(TimeSeriesPointKernelResultProperty);
            set => this.SetValue(TimeSeriesPointKernelResultProperty, value);
        }

        public ITimeSeriesPointKernelResult TimeSeriesPointKernelResultCache
        {
            get => this.timeSeriesPointKernelResultCache;
            private set
            {
                // Compares references, so assigning the same result instance again leaves the
                // cache untouched.
                if (!ReferenceEquals(this.timeSeriesPointKernelResultCache, value))
                {
                    this.timeSeriesPointKernelResultCache = value;
                }
            }
        }

        public string TitlePrefix
        {
            get => (string)this.GetValue(TitlePrefixProperty);
            set => this.SetValue(TitlePrefixProperty, value);
        }

        public string TitleSufix
        {
            get => (string)this.GetValue(TitleSufixProperty);
            set => this.SetValue(TitleSufixProperty, value);
        }

        #endregion

        #region

        /// <inheritdoc />
        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            // The middle button drives panning and the zoom reset; other buttons fall through to
            // the left-button check.
            if (e.ChangedButton == MouseButton.Middle)
            {
                // In a middle double-click, the first press (ClickCount 1) starts a drag and its
                // release ends it; the second press (ClickCount 2) resets the zoom to 1×1 and
                // returns before a new drag can begin.
                if (e.ClickCount == 2)
                {
                    this.PART_RadCartesianChart.Zoom = new Size(1, 1);
                    return;
                }

                // Capturing the mouse on the chart keeps move and release events arriving while
                // the pointer is outside it, and they bubble up to these overrides, so the drag
                // ends cleanly.
                System.Windows.Input.Mouse.Capture(this.PART_RadCartesianChart, CaptureMode.Element);
                this.isDragging = true;
                this.startPanOffset = this.PART_RadCartesianChart.PanOffset;
                this.startPosition = e.GetPosition(this.PART_RadCartesianChart);
                this.Cursor = this.panningCursor;
                return;
            }

            if (e.ChangedButton == MouseButton.Left)
            {
                if (e.ClickCount == 2)
                {
                    // Column 2 is the same column that IsLegendVisible sizes; this toggles between
                    // Auto and zero width and leaves the IsLegendVisible value as it was.
                    var columnDefinition = this.PART_Grid.ColumnDefinitions[2];
                    columnDefinition.Width = columnDefinition.Width.Equals(GridLength.Auto)
                                                 ? new GridLength(0)
                                                 : GridLength.Auto;
                    return;
                }
            }
        }

        /// <summary>
        /// Calls ForceFocusCharts when the pointer enters; OnMouseMove repeats the call on every
        /// move.
        /// </summary>
        protected override void OnMouseEnter(MouseEventArgs e)
        {
            this.ForceFocusCharts();
        }

        /// <inheritdoc />
        protected override void OnMouseMove(MouseEventArgs e)
        {
            var mousePosition = e.GetPosition(this.PART_RadCartesianChart);

            if (this.isDragging)
            {
                // Example: a start offset of (10,0), a start position of (100,50) and a current
                // position of (130,40) give a pan offset of (40,-10).
                this.PART_RadCartesianChart.PanOffset =
                    new Point(this.startPanOffset.X + (mousePosition.X - this.startPosition.X),
                              this.startPanOffset.Y + (mousePosition.Y - this.startPosition.Y));
            }

            this.ForceFocusCharts();
        }

        /// <inheritdoc />
        protected override void OnMouseUp(MouseButtonEventArgs e)
        {
            // Events where the button is still pressed are ignored, so only a real release can end
            // a drag.
            if (e.ButtonState != MouseButtonState.Released)
            {
                return;
            }

            if (e.ChangedButton == MouseButton.Middle)
            {
                // Capture is released and the cursor restored only if a drag was started, so a
                // middle release without a matching press changes nothing.
                if (this.isDragging)
                {
                    // Capture with CaptureMode.None releases the capture taken when the drag
                    // started.
                    System.Windows.Input.Mouse.Capture(this.PART_RadCartesianChart, CaptureMode.None);
                    this.isDragging = false;
                    this.Cursor = Cursors.Arrow;
                }
            }
        }

        private static void OnDateTimeFormatPropertyChanged(
            DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Returns without action if the property is attached to any other type, which keeps
            // the cast below safe.
            if (!(d is TimeSeriesPointChart chart))
            {
                return;
            }

            // The 'as' cast yields null when the value is cleared, so UpdateDateTimeFormat can
            // receive null.
            chart.UpdateDateTimeFormat(e.NewValue as DateTimeFormat);
        }

        private static void OnDocumentContextChanged(
            DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is TimeSeriesPointChart chart))
            {
                return;
            }

            chart.OnDocumentContextChanged(e);
        }

        /// <summary>
        /// Callback triggered when value of <see cref="IsLegendVisible"/> is changed.
        /// </summary>
        /// <param name="d"><see cref="TimeSeriesPointChart"/>.</param>
        /// <param name="e"><see cref="DependencyPropertyChangedEventArgs"/>.</param>
        private static void OnIsLegendVisibleChanged(
            DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var chart = d as TimeSeriesPointChart;
            if (chart == null)
            {
                return;
            }

            // True sizes column 2 to fit the legend (Auto); false collapses it to zero width,
            // which hides it without removing it from the grid.
            if ((bool)e.NewValue)
            {
                chart.PART_Grid.ColumnDefinitions[2].Width = GridLength.Auto;
                return;
            }

            chart.PART_Grid.ColumnDefinitions[2].Width = new GridLength(0);
        }

        private static void OnLinearUnitPropertyPropertyChanged(
            DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is TimeSeriesPointChart chart))
            {
                return;
            }

            // Forwards the full event args, so UpdateLinearUnit can compare the old and new units.
            chart.UpdateLinearUnit(e);
        }

        #endregion
    }
}
