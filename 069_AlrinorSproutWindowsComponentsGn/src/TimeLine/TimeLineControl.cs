/*
 * Defines a WPF timeline control whose look and behavior are set through dependency properties:
 * the full and visible time periods, item, tooltip and satellite templates, header, selection,
 * windowing, reference and time-indicator brushes, and a linked tree-list grid. Each public
 * property is a thin wrapper that reads or writes its registered dependency property, so values
 * can come from bindings, styles or direct assignment. The constructor builds a bracketed
 * date-time format string and subscribes to the Loaded event. OnApplyTemplate resolves the slider,
 * row canvas and header canvas from the control template and rejects a template that lacks any of
 * them. It then wires canvas resizing and runs the header, time indicator and expander setup,
 * while template-part references, mouse-move and windowing state, and the visible range after
 * time-system conversion live in private fields.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Shapes;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using NLog;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Alrinor.Sprout.Windows.Components.Gnss.TimeLine
{
    /// <summary>
    /// Represents a Gantt-chart style control for time ranges.
    /// Supports multiple tracks.
    /// </summary>
    public sealed partial class TimelineControl : Control
    {
        /// <summary>
        /// Each registration names the wrapper property of the same name, which XAML bindings and
        /// styles rely on to find it; default(...) makes value types start at zero or
        /// DateTime.MinValue and reference types at null.
        /// </summary>
        public static readonly DependencyProperty DateTimeFormatProperty = DependencyProperty.Register(
            "DateTimeFormat", typeof(DateTimeFormat), typeof(TimelineControl), new PropertyMetadata(default(DateTimeFormat)));

        public static readonly DependencyProperty HeaderBackgroundBrushProperty = DependencyProperty.Register(
            "HeaderBackgroundBrush", typeof(Brush), typeof(TimelineControl), new PropertyMetadata(default(Brush)));

        public static readonly DependencyProperty HeaderBorderBrushProperty = DependencyProperty.Register(
            "HeaderBorderBrush", typeof(Brush), typeof(TimelineControl), new PropertyMetadata(default(Brush)));

        public static readonly DependencyProperty IconizedItemTemplateProperty =
            DependencyProperty.Register(
                "IconizedItemTemplate", typeof(DataTemplate), typeof(TimelineControl), new PropertyMetadata(null));

        /// <summary>
        /// Defaults to 0 because only default(double) is given; any positive width must come from a
        /// style, binding or assignment.
        /// </summary>
        public static readonly DependencyProperty IconizeWidthProperty = DependencyProperty.Register(
            "IconizeWidth", typeof(double), typeof(TimelineControl), new PropertyMetadata(default(double)));

        public static readonly DependencyProperty ItemTemplateProperty = DependencyProperty.Register(
            "ItemTemplate", typeof(DataTemplate), typeof(TimelineControl), new PropertyMetadata(default(DataTemplate)));

        public static readonly DependencyProperty ItemTooltipDataTemplateProperty =
            DependencyProperty.Register(
                "ItemTooltipDataTemplate", typeof(DataTemplate), typeof(TimelineControl), new PropertyMetadata(null));

        /// <summary>
        /// Unset, the start is DateTime.MinValue, the default of DateTime.
        /// </summary>
        public static readonly DependencyProperty PeriodStartProperty = DependencyProperty.Register(
            "PeriodStart", typeof(DateTime), typeof(TimelineControl), new PropertyMetadata(default(DateTime)));

        public static readonly DependencyProperty SatelliteDataTemplateProperty =
            DependencyProperty.Register(
                "SatelliteDataTemplate", typeof(DataTemplate), typeof(TimelineControl), new PropertyMetadata(null));

        public static readonly DependencyProperty SelectedBackgroundProperty = DependencyProperty.Register(
            "SelectedBackground", typeof(Brush), typeof(TimelineControl), new PropertyMetadata(default(Brush)));

        public static readonly DependencyProperty VerticalPositionOffsetProperty =
            DependencyProperty.Register(
                "VerticalPositionOffset", typeof(double), typeof(TimelineControl), new PropertyMetadata(default(double)));

        public static readonly DependencyProperty WindowingBackgroundOpacityProperty =
            DependencyProperty.Register(
                "WindowingBackgroundOpacity", typeof(double), typeof(TimelineControl), new PropertyMetadata(default(double)));

        public static readonly DependencyProperty WindowingBackgroundProperty = DependencyProperty.Register(
            "WindowingBackground", typeof(Brush), typeof(TimelineControl), new PropertyMetadata(default(Brush)));

        public static readonly DependencyProperty VisiblePeriodStartProperty = DependencyProperty.Register(
            "VisiblePeriodStart", typeof(DateTime), typeof(TimelineControl), new PropertyMetadata(default(DateTime)));

        public static readonly DependencyProperty VisiblePeriodEndProperty = DependencyProperty.Register(
            "VisiblePeriodEnd", typeof(DateTime), typeof(TimelineControl), new PropertyMetadata(default(DateTime)));

        public static readonly DependencyProperty PeriodEndProperty = DependencyProperty.Register(
            "PeriodEnd", typeof(DateTime), typeof(TimelineControl), new PropertyMetadata(default(DateTime)));

        /// <summary>
        /// Typed as RadTreeListView, so only that grid type or null can be assigned.
        /// </summary>
        public static readonly DependencyProperty GridProperty = DependencyProperty.Register(
            "Grid", typeof(RadTreeListView), typeof(TimelineControl), new PropertyMetadata(default(RadTreeListView)));

        public static readonly DependencyProperty ReferenceBackgroundBrushProperty =
            DependencyProperty.Register(
                "ReferenceBackgroundBrush", typeof(Brush), typeof(TimelineControl), new PropertyMetadata(default(Brush)));

        public static readonly DependencyProperty ReferenceBackgroundOpacityProperty =
            DependencyProperty.Register(
                "ReferenceBackgroundOpacity", typeof(double), typeof(TimelineControl), new PropertyMetadata(default(double)));

        /// <summary>
        /// Typed as the IGNSSSettingsStorage interface, so any implementation of it can be
        /// supplied.
        /// </summary>
        public static readonly DependencyProperty SettingsStorageProperty = DependencyProperty.Register(
            "SettingsStorage", typeof(IGNSSSettingsStorage), typeof(TimelineControl), new PropertyMetadata(default(IGNSSSettingsStorage)));

        public static readonly DependencyProperty TimeIndicatorBackgroundProperty =
            DependencyProperty.Register(
                "TimeIndicatorBackground", typeof(Brush), typeof(TimelineControl), new PropertyMetadata(null));

        /// <summary>
        /// Transparent, so rows painted with it let whatever lies beneath show through.
        /// </summary>
        private static readonly Brush AlternatingMarkerBackGround = Brushes.Transparent;
        /// <summary>
        /// Set once in the constructor and read-only afterwards.
        /// </summary>
        private readonly string verticalTimeIndicatorFormat;
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Looked up when the type is first initialized, so Application.Current must exist by then.
        /// TryFindResource yields null rather than throwing when the key is missing, and casting
        /// that null to Brush leaves the field null.
        /// </summary>
        private static readonly Brush MarkerBackGround = (Brush)Application.Current.TryFindResource("BackgroundBrush");
        /// <summary>
        /// Null until BusyManagerInstance is first read.
        /// </summary>
        private BusyManager busyManager;
        /// <summary>
        /// Null until OnApplyTemplate assigns it from the template.
        /// </summary>
        private Canvas? canvas;
        private DateTimeFormat dateTimeFormat;
        private GridViewScrollViewer? gridScrollViewer;
        private Canvas? headerCanvas;
        private bool isInWindowMode;
        private Point? moveByMouseStartPosition;
        private DateTime moveByMouseStartStartVisibleDate;
        private Point? moveByMouseVerticalPostion;
        /// <summary>
        /// Lazy defers building the array until Value is first read and then caches it; getting a
        /// fresh array means replacing the Lazy, not reading it again.
        /// </summary>
        private Lazy<TimeWindow[]> referenceWindows;
        private RadSlider? slider;
        private Border? startTimeIndicatorBox;
        private Line? startTimeIndicatorLine;
        private TextBlock? startTimeIndicatorTextBlock;
        private UIElement? timeIndicatorBox;
        private Line? timeIndicatorLine;
        private TextBlock? timeIndicatorTextBlock;
        private bool updateVisibleRangeByUser;
        private Point windowingModeStartPosition;
        private Rectangle? windowingRectangle;
        /// <summary>
        /// Backing fields for the private properties below; they are plain fields, not dependency
        /// properties, so no binding is notified when they change.
        /// </summary>
        private DateTime visiblePeriodEndWithAppliedTimeSystem;
        private DateTime visiblePeriodStartWithAppliedTimeSystem;

        public TimelineControl()
        {
            // Concatenates the MathTimeFormat date pattern and full-time pattern with a hyphen
            // between them and square brackets around both. It is computed once per instance.
            this.verticalTimeIndicatorFormat = "[" + MathTimeFormat.DateFormat + "-" + MathTimeFormat.FullTime + "]";
            // WPF can raise Loaded more than once, for example when the control is re-added to the
            // visual tree, so the handler may run repeatedly for the same instance.
            this.Loaded += this.OnLoaded;
        }

        /// <summary>
        /// The type is fully qualified because the property shares its name with its type.
        /// </summary>
        public Alrinor.Sprout.Math.Units.DateTimeFormat DateTimeFormat
        {
            // Unboxes the stored value; when nothing was set this is default(DateTimeFormat) from
            // the registration.
            get { return (Alrinor.Sprout.Math.Units.DateTimeFormat)this.GetValue(DateTimeFormatProperty); }
            set { this.SetValue(DateTimeFormatProperty, value); }
        }

        /// <summary>
        /// Reference to the grid to examine the positions of the rows.
        /// </summary> 
        public RadTreeListView Grid
        {
            get { return (RadTreeListView)this.GetValue(GridProperty); }
            set { this.SetValue(GridProperty, value); }
        }

        /// <summary>
        /// Indicates wether the timeline has data bound.
        /// </summary>
        public bool HasData
        {
            get
            {
                // Before OnApplyTemplate has run there is no canvas, so the property reports false
                // instead of throwing.
                if (this.canvas == null)
                {
                    return false;
                }

                // Counts every child element of the row canvas, so any element on it makes this
                // true.
                return this.canvas.Children.Count > 0;
            }
        }

        public Brush HeaderBackgroundBrush
        {
            get { return (Brush)this.GetValue(HeaderBackgroundBrushProperty); }
            set { this.SetValue(HeaderBackgroundBrushProperty, value); }
        }

        public Brush HeaderBorderBrush
        {
            get { return (Brush)this.GetValue(HeaderBorderBrushProperty); }
            set { this.SetValue(HeaderBorderBrushProperty, value); }
        }

        public DataTemplate IconizedItemTemplate
        {
            get { return (DataTemplate)this.GetValue(IconizedItemTemplateProperty); }
            set { this.SetValue(IconizedItemTemplateProperty, value); }
        }

        /// <summary>
        /// The maximum witdh of an iconized item.
        /// </summary>
        public double IconizeWidth
        {
            get { return (double)this.GetValue(IconizeWidthProperty); }
            set { this.SetValue(IconizeWidthProperty, value); }
        }

        /// <summary>
        /// Use this template to render timeline items.
        /// </summary>
        public DataTemplate ItemTemplate
        {
            get { return (DataTemplate)this.GetValue(ItemTemplateProperty); }
            set { this.SetValue(ItemTemplateProperty, value); }
        }

        public DataTemplate ItemTooltipDataTemplate
        {
            get { return (DataTemplate)this.GetValue(ItemTooltipDataTemplateProperty); }
            set { this.SetValue(ItemTooltipDataTemplateProperty, value); }
        }

        /// <summary>
        /// The end of the time range to display.
        /// </summary>
        public DateTime PeriodEnd
        {
            get { return (DateTime)this.GetValue(PeriodEndProperty); }
            set { this.SetValue(PeriodEndProperty, value); }
        }

        /// <summary>
        /// The start of the time range to display.
        /// </summary> 
        public DateTime PeriodStart
        {
            get { return (DateTime)this.GetValue(PeriodStartProperty); }
            set { this.SetValue(PeriodStartProperty, value); }
        }

        public Brush ReferenceBackgroundBrush
        {
            get { return (Brush)this.GetValue(ReferenceBackgroundBrushProperty); }
            set { this.SetValue(ReferenceBackgroundBrushProperty, value); }
        }

        public double ReferenceBackgroundOpacity
        {
            get { return (double)this.GetValue(ReferenceBackgroundOpacityProperty); }
            set { this.SetValue(ReferenceBackgroundOpacityProperty, value); }
        }

        public DataTemplate SatelliteDataTemplate
        {
            get { return (DataTemplate)this.GetValue(SatelliteDataTemplateProperty); }
            set { this.SetValue(SatelliteDataTemplateProperty, value); }
        }

        public Brush SelectedBackground
        {
            get { return (Brush)this.GetValue(SelectedBackgroundProperty); }
            set { this.SetValue(SelectedBackgroundProperty, value); }
        }

        public IGNSSSettingsStorage SettingsStorage
        {
            get
            {
                return (IGNSSSettingsStorage)this.GetValue(SettingsStorageProperty);
            }
            set
            {
                this.SetValue(SettingsStorageProperty, value);
            }
        }

        public Brush TimeIndicatorBackground
        {
            get { return (Brush)this.GetValue(TimeIndicatorBackgroundProperty); }
            set { this.SetValue(TimeIndicatorBackgroundProperty, value); }
        }

        /// <summary>
        /// Property to vertically move the items at runtime.
        /// </summary> 
        public double VerticalPositionOffset
        {
            get { return (double)this.GetValue(VerticalPositionOffsetProperty); }
            set { this.SetValue(VerticalPositionOffsetProperty, value); }
        }

        public DateTime VisiblePeriodEnd
        {
            get { return (DateTime)this.GetValue(VisiblePeriodEndProperty); }
            set { this.SetValue(VisiblePeriodEndProperty, value); }
        }

        /// <summary>
        /// The start of the time range to render.
        /// </summary>
        public DateTime VisiblePeriodStart
        {
            get { return (DateTime)this.GetValue(VisiblePeriodStartProperty); }
            set { this.SetValue(VisiblePeriodStartProperty, value); }
        }

        public Brush WindowingBackground
        {
            get { return (Brush)this.GetValue(WindowingBackgroundProperty); }
            set { this.SetValue(WindowingBackgroundProperty, value); }
        }

        public double WindowingBackgroundOpacity
        {
            get { return (double)this.GetValue(WindowingBackgroundOpacityProperty); }
            set { this.SetValue(WindowingBackgroundOpacityProperty, value); }
        }

        internal BusyManager BusyManagerInstance
        {
            // The first read caches BusyManager.Instance in the field. Later reads return that
            // cached object even if Instance changes afterwards.
            get { return this.busyManager ?? (this.busyManager = BusyManager.Instance); }
        }

        /// <summary>
        /// Each read calls TryCheckOut again rather than caching the result.
        /// </summary>
        private bool HasGnssLicense
        {
            get
            {
                // The dual feature is tried first, and the single feature is tried only if that
                // check-out fails. The property is true when either succeeds and false only when
                // both fail.
                if (Alrinor.Sprout.Windows.Components.LicenseMonitor.Instance.TryCheckOut(Product.Features.Processing_GNSS_Dual))
                {
                    return true;
                }

                return Alrinor.Sprout.Windows.Components.LicenseMonitor.Instance.TryCheckOut(Product.Features.Processing_GNSS_Single);
            }
        }

        /// <summary>
        /// The end of the visible time range after the time system has been applied.
        /// </summary>
        private DateTime VisiblePeriodEndWithAppliedTimeSystem
        {
            // Plain get and set with no validation, clamping or change notification.
            get { return this.visiblePeriodEndWithAppliedTimeSystem; }
            set
            {
                this.visiblePeriodEndWithAppliedTimeSystem = value;
            }
        }

        /// <summary>
        /// The start of the visible time range after the time system has been applied.
        /// </summary>
        private DateTime VisiblePeriodStartWithAppliedTimeSystem
        {
            // Same as the end value: no checks, so the caller keeps start and end consistent.
            get { return this.visiblePeriodStartWithAppliedTimeSystem; }
            set
            {
                this.visiblePeriodStartWithAppliedTimeSystem = value;
            }
        }

        public void ForceUpdate()
        {
            // Runs the three steps in sequence, so the reference-window calculation completes
            // before the item redraw and the background redraw.
            this.CalculateReferenceWindows();
            this.RedrawItems();
            this.RedrawBackground();
        }

        /// <summary>
        /// when the template is applied, set references to template parts
        /// </summary>
        public override void OnApplyTemplate()
        {
            // GetTemplateChild returns null for an absent part, and casting null leaves null, so a
            // missing part reaches the checks below. A part that exists with the wrong type throws
            // InvalidCastException here instead.
            this.slider = (RadSlider)this.GetTemplateChild("PART_RadSliderVertical");
            this.canvas = (Canvas)this.GetTemplateChild("PART_RowCanvas");
            this.headerCanvas = (Canvas)this.GetTemplateChild("PART_HeaderCanvas");

            // The parts are checked in turn and the first missing one throws, so a template that
            // lacks the slider reports only that even if the canvases are also absent.
            if (this.slider == null)
            {
                throw new InvalidOperationException("Missing slider in default template.");
            }

            if (this.canvas == null)
            {
                throw new InvalidOperationException("Missing row canvas in default tamplate");
            }

            if (this.headerCanvas == null)
            {
                throw new InvalidOperationException("Missing header canvas in default template.");
            }

            // Subscribed only after all three parts are confirmed. Each template application adds
            // the handler to the canvas that is current at that time.
            this.canvas.SizeChanged += this.CanvasSizeChanged;
            // These setup calls come after the part fields are assigned and checked.
            this.SetHeaderHeight();
            this.AddTimeIndicator();
            this.SetExpanderState();
        }
    }
}
