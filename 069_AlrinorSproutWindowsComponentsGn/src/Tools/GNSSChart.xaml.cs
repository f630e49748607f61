using Caliburn.Micro;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Windows.UserControls.Chart3D;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Windows.Controls.Primitives;
using Alrinor.Sprout.Windows.ViewModels;
using NLog;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    /// <summary>
    /// Interaction logic for GNSSChart.xaml
    /// </summary>
    public partial class GNSSChart : UserControl
    {
        public static readonly DependencyProperty ContainedInProperty = DependencyProperty.Register("ContainedIn",
            typeof(IGNSSKernelResult),
            typeof(GNSSChart),
            new PropertyMetadata((d, e) => OnContainedInPropertyChanged(d, e)));

        public static readonly DependencyProperty DateTimeFormatProperty =
            DependencyProperty.Register("DateTimeFormat",
            typeof(DateTimeFormat),
            typeof(GNSSChart));

        public static readonly DependencyProperty TwoLineDateTimeFormatProperty =
            DependencyProperty.Register("TwoLineDateTimeFormat",
            typeof(DateTimeFormat),
            typeof(GNSSChart));

        public static readonly DependencyProperty GNSSKernelResultProperty = DependencyProperty.Register("GNSSKernelResult",
            typeof(IGNSSKernelResult),
            typeof(GNSSChart));

        /// <summary>
        /// Off by default, so the chart does not initialize on its own unless asked.
        /// </summary>
        public static readonly DependencyProperty InitializeOnDefaultProperty = DependencyProperty.Register("InitializeOnDefault",
            typeof(bool),
            typeof(GNSSChart),
            new PropertyMetadata(false));

        /// <summary>
        /// Categorized is on by default.
        /// </summary>
        public static readonly DependencyProperty IsCategorizedProperty = DependencyProperty.Register("IsCategorized",
            typeof(bool),
            typeof(GNSSChart),
            new PropertyMetadata(true));

        public static readonly DependencyProperty IsLegendVisibleProperty = DependencyProperty.Register("IsLegendVisible",
            typeof(bool),
            typeof(GNSSChart),
            new PropertyMetadata(true));

        public static readonly DependencyProperty ShowScrollBarsProperty = DependencyProperty.Register("ShowScrollBars",
            typeof(bool),
            typeof(GNSSChart),
            new PropertyMetadata(true));

        public static readonly DependencyProperty LinearUnitProperty = DependencyProperty.Register("LinearUnit",
            typeof(LinearUnit),
            typeof(GNSSChart));

        public static readonly DependencyProperty HighlightProperty = DependencyProperty.Register("Highlight",
            typeof(System.Windows.Media.Brush),
            typeof(GNSSChart));

        public static readonly DependencyProperty TitlePrefixProperty = DependencyProperty.Register("TitlePrefix",
            typeof(string),
            typeof(GNSSChart));

        public static readonly DependencyProperty TitleSufixProperty = DependencyProperty.Register("TitleSufix",
            typeof(string),
            typeof(GNSSChart));

        static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        readonly DelegateCommand calculateDoubleDifferencesCommand;
        readonly DelegateCommand calculateTripleDifferencesCommand;
        readonly DelegateCommand chartChangeKindCommand;
        readonly DelegateCommand chartCopyCommand;
        readonly DelegateCommand chartSaveCommand;
        readonly DelegateCommand chartSaveDataCommand;
        readonly DelegateCommand chartZoomAllCommand;
        /// <summary>
        /// 128 colour steps from red to green in HSV.
        /// </summary>
        readonly ColormapBrush colormap = new ColormapBrush(128, ColormapKind.RedToGreenHsv);
        /// <summary>
        /// Names of data item collections hidden by the user; a set keeps each name once.
        /// </summary>
        readonly HashSet<string> hiddenChartDataItemCollections = new HashSet<string>();
        readonly Cursor panningCursor;

        ChartItem activeItem;
        IGNSSKernelResult containedInGNSSKernelResultCache;
        bool isDragging;
        bool isUpdating;
        /// <summary>
        /// Starts undefined until a reference satellite is chosen.
        /// </summary>
        GNSSSatelliteId referenceSatelliteId = ChartUtility.UndefinedGNSSSatelliteId;
        Point startPanOffset;
        Point startPosition;

        /// <summary>
        /// The main chart item is created once with the Main template kind and is exposed read-only
        /// through ChartItem.
        /// </summary>
        readonly ChartItem chartItem = new ChartItem { Template = new ChartTemplate { Kind = ChartTemplateKind.Main } };
        IGNSSKernelResult gNSSKernelResultCache;
        /// <summary>
        /// Built once from the resource format string, so a later change of the resource does not
        /// affect this instance.
        /// </summary>
        readonly string labelDateTimeFormat = MathTimeFormat.ToFormatStringPattern(Properties.Resources.LabelDateTimeFormat, 0);
        LinearUnit linearUnitCache;
        readonly BindableCollection<NodeViewModel<ContextMenuItemViewModel>> menuCartesian = new BindableCollection<NodeViewModel<ContextMenuItemViewModel>>();
        readonly BindableCollection<NodeViewModel<ContextMenuItemViewModel>> menuPolar = new BindableCollection<NodeViewModel<ContextMenuItemViewModel>>();

        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSChart"/> class.
        /// </summary>
        public GNSSChart()
        {
            this.InitializeComponent();

            // The shared dictionary supplies the panning cursor; the key "PanningCursor" must
            // exist and be a FrameworkElement, or the cast in the next line fails.
            var resources = new SharedResourceDictionary
            {
                Source = new Uri("pack://application:,,,/Alrinor.Sprout.Windows.Components.Gnss;component/Tools/GNSSChartResources.xaml")
            };
            this.panningCursor = ((FrameworkElement)resources["PanningCursor"]).Cursor;
            this.Cursor = Cursors.Arrow;

            // The polar chart gets only KeyDown while the cartesian chart and this control get
            // both KeyDown and KeyUp.
            this.PART_RadCartesianChart.KeyDown += this.OnKeyDown;
            this.PART_RadCartesianChart.KeyUp += this.OnKeyUp;
            this.PART_RadPolarChart.KeyDown += this.OnKeyDown;
            this.KeyDown += this.OnKeyDown;
            this.KeyUp += this.OnKeyUp;

            this.chartChangeKindCommand = new DelegateCommand(this.ChartChangeKind);
            // Zoom, copy, save and data-save are enabled only when HasData holds; kind change and
            // the difference calculations are always enabled.
            this.chartZoomAllCommand = new DelegateCommand(this.ChartZoomAll, this.HasData);
            this.chartCopyCommand = new DelegateCommand(this.ChartCopy, this.HasData);
            this.chartSaveCommand = new DelegateCommand(this.ChartSave, this.HasData);
            this.chartSaveDataCommand = new DelegateCommand(this.ChartSaveData, this.HasData);
            this.calculateDoubleDifferencesCommand = new DelegateCommand(this.CalculateDoubleDifferences);
            this.calculateTripleDifferencesCommand = new DelegateCommand(this.CalculateTripleDifferences);

            this.IsVisibleChanged += this.OnVisibleChanged;
            // Load, size, pan and unload handlers are attached to the cartesian chart only, so the
            // polar chart does not raise them.
            this.PART_RadCartesianChart.Loaded += this.OnLoaded;
            this.PART_RadCartesianChart.SizeChanged += this.OnSizeChanged;
            this.PART_RadCartesianChart.PanOffsetChanged += this.OnPanOffsetChanged;
            this.PART_RadCartesianChart.Unloaded += this.OnUnloaded;
            this.DataContextChanged += this.OnGNSSChartDataContextChanged;
        }

        /// <summary>
        /// Occurs when data item visibility changed.
        /// </summary>
        public event EventHandler<ChartDataItemVisibilityChangedEventArgs> ChartDataItemVisibilityChanged =
            (o, e) => { };

        /// <summary>
        /// Gets or sets the active item.
        /// </summary>
        /// <value>The active item.</value>
        public ChartItem ActiveItem
        {
            get
            {
                return this.activeItem;
            }
            set
            {
                // Equals avoids reassigning the same item; no change notification is raised either
                // way.
                if (!Equals(this.activeItem, value))
                {
                    this.activeItem = value;
                }
            }
        }

        /// <summary>
        /// Gets the chart item.
        /// </summary>
        /// <value>The chart item.</value>
        public ChartItem ChartItem
        {
            get
            {
                return this.chartItem;
            }
        }

        /// <summary>
        /// Gets or sets the Contained In property.
        /// </summary>
        /// <value>The contained in.</value>
        public IGNSSKernelResult ContainedIn
        {
            get
            {
                return (IGNSSKernelResult)GetValue(GNSSChart.ContainedInProperty);
            }
            set
            {
                SetValue(GNSSChart.ContainedInProperty, value);
            }
        }

        /// <summary>
        /// Gets the radiagram control.
        /// </summary>
        /// <value>The radiagram control.</value>
        public FrameworkElement CurrentChartElement
        {
            get
            {
                // Visibility of the cartesian chart decides which chart is current; whenever it is
                // not Visible, the polar chart is returned even if it is hidden too.
                if (this.PART_RadCartesianChart.Visibility == System.Windows.Visibility.Visible)
                {
                    return this.PART_RadCartesianChart;
                }

                return this.PART_RadPolarChart;
            }
        }

        /// <summary>
        /// Gets or sets the DateTime formatter to be used to format the datetime value.
        /// </summary>
        /// <value>The DateTime formatter</value>
        public DateTimeFormat DateTimeFormat
        {
            get
            {
                return (DateTimeFormat)GetValue(GNSSChart.DateTimeFormatProperty);
            }
            set
            {
                SetValue(GNSSChart.DateTimeFormatProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the children results of the signal to plot.
        /// </summary>
        /// <value>The children results of the signal.</value>
        public IGNSSKernelResult GNSSKernelResult
        {
            get
            {
                return (IGNSSKernelResult)GetValue(GNSSChart.GNSSKernelResultProperty);
            }
            set
            {
                SetValue(GNSSChart.GNSSKernelResultProperty, value);
            }
        }


        /// <summary>
        /// Gets or sets the GNSS kernel result. Null by default.
        /// </summary>
        /// <value>The GNSS kernel result.</value>
        public IGNSSKernelResult GNSSKernelResultCache
        {
            get
            {
                return this.gNSSKernelResultCache;
            }
            private set
            {
                this.gNSSKernelResultCache = value;
            }
        }


        /// <summary>
        /// Gets or sets the item's highlight.
        /// </summary>
        /// <value>The highlight.</value>
        public System.Windows.Media.Brush Highlight
        {
            get
            {
                return (System.Windows.Media.Brush)GetValue(GNSSChart.HighlightProperty);
            }
            set
            {
                SetValue(GNSSChart.HighlightProperty, value);
            }
        }


        /// <summary>
        /// Gets or sets a value indicating whether to automatically initialize or not.
        /// </summary>
        /// <value>True to automatically initialize; otherwise, false.</value>
        public bool InitializeOnDefault
        {
            get
            {
                return (bool)GetValue(GNSSChart.InitializeOnDefaultProperty);
            }
            set
            {
                SetValue(GNSSChart.InitializeOnDefaultProperty, value);
            }
        }


        /// <summary>
        /// Gets or sets a value indicating whether this instance is categorized.
        /// </summary>
        /// <value><c>true</c> if this instance is categorized; otherwise, <c>false</c>.</value>
        public bool IsCategorized
        {
            get
            {
                return (bool)GetValue(GNSSChart.IsCategorizedProperty);
            }
            set
            {
                SetValue(GNSSChart.IsCategorizedProperty, value);
            }
        }


        /// <summary>
        /// Gets or sets a value indicating whether is legend visible.
        /// </summary>
        /// <value>True if is legend visible, false if not.</value>
        public bool IsLegendVisible
        {
            get
            {
                return (bool)GetValue(GNSSChart.IsLegendVisibleProperty);
            }
            set
            {
                SetValue(GNSSChart.IsLegendVisibleProperty, value);
            }
        }

        /// <summary>
        /// Gets the label date time format.
        /// </summary>
        /// <value>The label date time format.</value>
        public string LabelDateTimeFormat
        {
            get
            {
                return this.labelDateTimeFormat;
            }
        }


        /// <summary>
        /// Gets or sets the Distance output linear unit to used to format position in this dialog.
        /// </summary>
        /// <value>The Distance linear unit to be displayed.</value>
        public LinearUnit LinearUnit
        {
            get
            {
                return (LinearUnit)GetValue(GNSSChart.LinearUnitProperty);
            }
            set
            {
                SetValue(GNSSChart.LinearUnitProperty, value);
            }
        }


        /// <summary>
        /// Gets or sets the distance linear unit cache.
        /// </summary>
        /// <value>The distance linear unit cache.</value>
        public LinearUnit LinearUnitCache
        {
            get
            {
                return this.linearUnitCache;
            }
            private set
            {
                this.linearUnitCache = value;
            }
        }


        /// <summary>
        /// Gets the Cartesian menu.
        /// </summary>
        /// <value>The Cartesian menu.</value>
        public BindableCollection<NodeViewModel<ContextMenuItemViewModel>> RadCartesianChartMenuItems
        {
            get
            {
                return this.menuCartesian;
            }
        }

        /// <summary>
        /// Gets the Polar menu.
        /// </summary>
        /// <value>The Polar menu.</value>
        public BindableCollection<NodeViewModel<ContextMenuItemViewModel>> RadPolarChartMenuItems
        {
            get
            {
                return this.menuPolar;
            }
        }


        /// <summary>
        /// Gets or sets a value indicating whether to show scroll bars or not.
        /// </summary>
        /// <value>True to show scroll bars; otherwise, false.</value>
        public bool ShowScrollBars
        {
            get
            {
                return (bool)GetValue(GNSSChart.ShowScrollBarsProperty);
            }
            set
            {
                SetValue(GNSSChart.ShowScrollBarsProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the title prefix (left side or legend).
        /// </summary>
        /// <value>The title prefix.</value>
        public string TitlePrefix
        {
            get
            {
                return (string)GetValue(GNSSChart.TitlePrefixProperty);
            }
            set
            {
                SetValue(GNSSChart.TitlePrefixProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the title sufix (left side or legend).
        /// </summary>
        /// <value>The title sufix.</value>
        public string TitleSufix
        {
            get
            {
                return (string)GetValue(GNSSChart.TitleSufixProperty);
            }
            set
            {
                SetValue(GNSSChart.TitleSufixProperty, value);
            }
        }


        /// <summary>
        /// Gets or sets the DateTime formatter to be used to format the datetime value.
        /// </summary>
        /// <value>The DateTime formatter</value>
        public DateTimeFormat TwoLineDateTimeFormat
        {
            get
            {
                return (DateTimeFormat)GetValue(GNSSChart.TwoLineDateTimeFormatProperty);
            }
            set
            {
                SetValue(GNSSChart.TwoLineDateTimeFormatProperty, value);
            }
        }


        /// <summary>
        /// Raises the MouseDown event.
        /// </summary>
        /// <param name="e">The data for the event.</param>
        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Middle)
            {
                if (e.ClickCount == 2)
                {
                    //Reset the zoom of the chart
                    this.PART_RadCartesianChart.Zoom = new Size(1, 1);
                    return;
                }

                // Capture keeps MouseMove and MouseUp arriving while the pointer is outside the
                // chart, so the pan can always end and reset the cursor.
                this.PART_RadCartesianChart.CaptureMouse();

                this.isDragging = true;
                // The pan start offset and the start position are stored together; each move
                // applies the total distance from the start, not an increment, so small errors do
                // not add up.
                this.startPanOffset = this.PART_RadCartesianChart.PanOffset;
                this.startPosition = e.GetPosition(this.PART_RadCartesianChart);

                this.Cursor = this.panningCursor;
                return;
            }

            // Left double-click is the only other gesture handled here; single clicks and other
            // buttons pass without effect.
            if (e.ChangedButton != MouseButton.Left)
            {
                return;
            }

            if (e.ClickCount != 2)
            {
                return;
            }

            //Toggle the size of the detail row
            if (this.PART_Grid.RowDefinitions[2].Height == GridLengthExtensions.GetMinimumSize())
            {
                this.PART_Grid.RowDefinitions[2].Height = new GridLength(0);
            }
            else
            {
                this.PART_Grid.RowDefinitions[2].Height = GridLengthExtensions.GetMinimumSize();
            }
        }

        /// <summary>
        /// Raises the MouseEnter event.
        /// </summary>
        /// <param name="e">The data for the event.</param>
        protected override void OnMouseEnter(MouseEventArgs e)
        {
            this.ForceFocusCharts();
        }

        /// <summary>
        /// Raises the MouseMove event.
        /// </summary>
        /// <param name="e">The data for the event.</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // The position is taken relative to the cartesian chart, the same element used for
            // startPosition, so the difference does not depend on where this control sits.
            Point endPosition = e.GetPosition(this.PART_RadCartesianChart);

            if (this.isDragging)
            {
                // Example: with start offset (10, 0), start position (100, 50) and the pointer now
                // at (130, 40), the new offset is (40, -10).
                this.PART_RadCartesianChart.PanOffset = new System.Windows.Point(
                    this.startPanOffset.X + (endPosition.X - this.startPosition.X),
                    this.startPanOffset.Y + (endPosition.Y - this.startPosition.Y)
                    );
            }

            // Focus is forced on every move as well as on enter, so key handlers on the charts
            // receive input while the pointer is over the control.
            this.ForceFocusCharts();
        }

        /// <summary>
        /// Raises the MouseUp event.
        /// </summary>
        /// <param name="e">The data for the event.</param>
        protected override void OnMouseUp(MouseButtonEventArgs e)
        {
            // Only a release of the middle button ends a pan; releasing any other button leaves
            // the drag, the capture and the cursor unchanged.
            if (e.ButtonState != MouseButtonState.Released)
            {
                return;
            }

            if (e.ChangedButton != MouseButton.Middle)
            {
                return;
            }

            // Capture is released only when a drag is active, because a middle release can arrive
            // without a matching press that started a pan.
            if (this.isDragging)
            {
                this.PART_RadCartesianChart.ReleaseMouseCapture();

                this.isDragging = false;
                this.Cursor = Cursors.Arrow;
            }
        }
        /// <summary>
        /// True when the double lies within the range of System.Decimal, so a conversion to decimal
        /// does not overflow. NaN fails both comparisons and returns false.
        /// </summary>
        static bool IsWithinDecimalRange(Double val)
        {
            if (val >= (double)Decimal.MinValue && val <= (double)Decimal.MaxValue)
                return true;

            return false;
        }
        /// <summary>
        /// Static callback registered in the ContainedIn metadata. d is the object whose value
        /// changed; any other type is ignored.
        /// </summary>
        private static void OnContainedInPropertyChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            var source = d as GNSSChart;
            if (source != null)
            {
                // The current GNSSKernelResult is passed together with the new ContainedIn value,
                // so both inputs reach the update when only ContainedIn changes.
                source.UpdateGNSSKernelResult(source.GNSSKernelResult, e.NewValue as IGNSSKernelResult);
            }
        }
    }
}
