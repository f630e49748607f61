/*
 * A WPF user control that plots a level line as height against cumulative distance and keeps the
 * chart's point selection in step with the document's selection manager. Setting
 * LevelLineApplication or DocumentContext, changing Unit, or receiving a model-change message from
 * the event aggregator all lead to UpdateChartView. That method rebuilds the list of
 * LevelChartData points and recomputes the axis ranges, tick step, title and unit labels. The
 * points come from the application's level setups, or from its start and end points when there are
 * no setups. Subscriptions to the aggregator and the selection manager are made on Loaded and
 * dropped on Unloaded, and the documentContext and levelLineApplication fields hold the state
 * these paths share. A middle-button drag pans the chart, a middle double-click resets zoom, and
 * Ctrl+C, Ctrl+S and Ctrl+L copy the chart, save it or toggle the labels.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Caching;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Caliburn.Micro;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Level.Properties;
using Alrinor.Sprout.Windows.Controls.Telerik;
using Alrinor.Sprout.Windows.UserControls.TaskDialog;
using Alrinor.Sprout.Windows.ViewModels;
using NLog;
using Alrinor.Sprout.Dom.Windows.Level.Applications;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Utility.Caching;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Workspace;
using Telerik.Charting;
using Telerik.Windows.Controls.ChartView;
using Telerik.Windows.Media.Imaging;
using SelectionChangedEventArgs = Alrinor.Sprout.Windows.Components.Contracts.SelectionChangedEventArgs;

namespace Alrinor.Sprout.Windows.Components.Level.Tools
{
    /// <summary>
    /// Interaction logic for LevelLineChart.xaml
    /// </summary>
    public partial class LevelLineChart : IHandle<ModelChangedEventArgs>
    {
        #region fields

        /// <summary>
        ///   Chart background property.
        /// </summary>
        public static readonly DependencyProperty ChartBackgroundProperty =
            DependencyProperty.Register("ChartBackground", typeof(Brush), typeof(LevelLineChart),
                                                          new PropertyMetadata(OnChartBackgroundPropertyChanged));

        /// <summary>
        ///  Fill property.
        /// </summary>
        public static readonly DependencyProperty FillProperty =
            DependencyProperty.Register("Fill", typeof(Brush), typeof(LevelLineChart),
                                                          new PropertyMetadata(OnFillPropertyChanged));

        /// <summary>
        /// Highlight property.
        /// </summary>
        public static readonly DependencyProperty HighlightProperty =
            DependencyProperty.Register("Highlight", typeof(Brush), typeof(LevelLineChart));

        /// <summary>
        /// LevelLineApplication property.
        /// </summary>
        public static readonly DependencyProperty LevelLineApplicationProperty =
            DependencyProperty.Register("LevelLineApplication", typeof(ILevelLineApplication), typeof(LevelLineChart),
                                                                                        new PropertyMetadata(null, OnLevelLineApplicationPropertyChanged));
        /// <summary>
        /// Precision property.
        /// </summary>
        public static readonly DependencyProperty PrecisionProperty =
            DependencyProperty.Register("Precision", typeof(int), typeof(LevelLineChart), new PropertyMetadata(DefaultPrecision));

        /// <summary>
        /// ShowLabels property.
        /// </summary>
        public static readonly DependencyProperty ShowLabelsProperty =
            DependencyProperty.Register("ShowLabels", typeof(bool), typeof(LevelLineChart), new PropertyMetadata(false, OnShowLabelsPropertyChanged));

        /// <summary>
        /// ShowTitle property.
        /// </summary>
        public static readonly DependencyProperty ShowTitleProperty =
            DependencyProperty.Register("ShowTitle", typeof(bool), typeof(LevelLineChart), new PropertyMetadata(false));
        
        /// <summary>
        /// ShowScrollBars property.
        /// </summary>
        public static readonly DependencyProperty ShowScrollBarsProperty =
            DependencyProperty.Register("ShowScrollBars", typeof(bool), typeof(LevelLineChart), new PropertyMetadata(true, OnShowScrollBarsPropertyChanged));

        /// <summary>
        ///   Stroke property.
        /// </summary>
        public static readonly DependencyProperty StrokeProperty =
            DependencyProperty.Register("Stroke", typeof (Brush), typeof (LevelLineChart),
                                        new PropertyMetadata(OnStrokePropertyChanged));
        
        /// <summary>
        /// StrokeThickness property.
        /// </summary>
        public static readonly DependencyProperty StrokeThicknessProperty =
                        DependencyProperty.Register("StrokeThickness", typeof(double), typeof(LevelLineChart),
                            new PropertyMetadata(OnStrokeThicknessPropertyChanged));
        
        /// <summary>
        /// Title property.
        /// </summary>
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(string), typeof(LevelLineChart), new PropertyMetadata(string.Empty));

        /// <summary>
        /// Unit property.
        /// </summary>
        public static readonly DependencyProperty UnitProperty =
                        DependencyProperty.Register("Unit", typeof(LinearUnit), typeof(LevelLineChart),
                                                    new PropertyMetadata(LinearUnit.Meter, OnUnitPropertyPropertyChanged));

        /// <summary>
        /// Document context property.
        /// </summary>
        public static readonly DependencyProperty DocumentContextProperty =
            DependencyProperty.Register("DocumentContext", typeof(IDocumentContext), typeof(LevelLineChart), new PropertyMetadata(null, OnDocumentContextChanged));
        
        /// <summary>
        /// Default Precision is 6
        /// </summary>
        public const int DefaultPrecision = 6;

        /// <summary>
        /// Class-wide logger, used for the warning when a perspective is disposed while points are
        /// built and for failed image saves.
        /// </summary>
        private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Commands behind the Copy and Save context-menu entries; they wrap ChartCopy and
        /// ChartSave, which the keyboard shortcuts also call directly.
        /// </summary>
        private readonly DelegateCommand chartCopyCommand;
        private readonly DelegateCommand chartSaveCommand;
        /// <summary>
        /// Resolved once in the constructor; this control is subscribed to it only between Loaded
        /// and Unloaded.
        /// </summary>
        private readonly IEventAggregator eventAggregator;
        /// <summary>
        /// Cursor shown during middle-button panning; the constructor sets it to the arrow, the
        /// same cursor OnMouseUp restores.
        /// </summary>
        private readonly Cursor panningCursor;
        /// <summary>
        /// Backing list for ChartMenuItems; InitializeContextMenuItems refills it with Copy and
        /// Save on every Loaded, and Clear empties it when the DataContext changes.
        /// </summary>
        private readonly BindableCollection<ContextMenuItemViewModel> chartMenuItems = new BindableCollection<ContextMenuItemViewModel>();
        /// <summary>
        /// The context this control is attached to, kept apart from the DocumentContext property
        /// because OnDocumentContextChanged replaces it only with a non-null value, or drops it
        /// when the old perspective is disposed.
        /// </summary>
        private IDocumentContext documentContext;
        /// <summary>
        /// True from a middle-button press that captured the mouse until the matching release;
        /// OnMouseMove pans only while it is set.
        /// </summary>
        private bool isDragging;
        /// <summary>
        /// The application last drawn. Only UpdateLevelLineApplication writes it, and never with
        /// null, so clearing the dependency property keeps the previous value here.
        /// </summary>
        private ILevelLineApplication levelLineApplication;
        /// <summary>
        /// PanOffset and mouse position recorded at the press; each move computes the offset afresh
        /// from these rather than adding to the last move, so small errors do not build up.
        /// </summary>
        private Point startPanOffset;
        private Point startPosition;

        #endregion fields

        #region Constructors and Destructor

        /// <summary>
        ///   Initializes a new instance of the LevelLineChart class.
        /// </summary>
        public LevelLineChart()
        {
            chartCopyCommand = new DelegateCommand(ChartCopy);
            chartSaveCommand = new DelegateCommand(ChartSave);
            // Creates the named elements (CartesianChart, LevelTargetSeries, the axes, the context
            // menu) that every handler and property callback below reaches into.
            InitializeComponent();
            Loaded += OnLoaded;
            KeyDown += OnKeyDown;
            Unloaded += OnUnloaded;
            SizeChanged += OnSizeChanged;
            panningCursor = Cursors.Arrow;
            // Taken from the current service provider's export, so that provider must be set up
            // before any instance of this control is constructed.
            eventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;
            // A DataContext change empties the series and the menu; the chart stays blank until
            // the next UpdateChartView or Loaded.
            DataContextChanged += OnLevelChartDataContextChanged;
        }
        #endregion

        #region Properties

        /// <summary>
        ///   Gets or sets the background color of the chart.
        /// </summary>
        public Brush ChartBackground
        {
            get { return (Brush)GetValue(ChartBackgroundProperty); }
            set
            {
                // The change callback copies a non-null brush to the control's own Background.
                SetValue(ChartBackgroundProperty, value);
            }
        }

        /// <summary>
        ///   Gets ChartMenuItems collection.
        /// </summary>
        public BindableCollection<ContextMenuItemViewModel> ChartMenuItems
        {
            get
            {
                // Same instance for the control's lifetime; it is emptied and refilled in place,
                // never replaced.
                return chartMenuItems;
            }
        }

        public FrameworkElement CurrentChartElement
        {
            // The chart element itself, the same element that Copy and Save render to PNG.
            get { return CartesianChart; }
        }

        /// <summary>
        /// DocumentContext property.
        /// </summary>
        public IDocumentContext DocumentContext
        {
            get { return (IDocumentContext)GetValue(DocumentContextProperty); }
            set
            {
                // Setting this re-attaches the selection handler and redraws from the current
                // LevelLineApplication.
                SetValue(DocumentContextProperty, value);
            }
        }

        /// <summary>
        /// Fill property.
        /// </summary>
        public Brush Fill
        {
            get
            {
                return (Brush)GetValue(FillProperty);
            }
            set
            {
                // The change callback applies a 40 percent opacity copy of the brush to the series
                // fill, not the brush itself.
                SetValue(FillProperty, value);
            }
        }

        /// <summary>
        ///   Gets or sets the highlight color.
        /// </summary>
        public Brush Highlight
        {
            get { return (Brush)GetValue(HighlightProperty); }
            set
            {
                // Has no change callback, and no code in this class reads it.
                SetValue(HighlightProperty, value);
            }
        }

        /// <summary>
        ///   Gets or sets the level line application.
        /// </summary>
        public ILevelLineApplication LevelLineApplication
        {
            get { return (ILevelLineApplication)GetValue(LevelLineApplicationProperty); }
            set
            {
                // A non-null value replaces the drawn application and redraws; null is ignored and
                // the old chart stays.
                SetValue(LevelLineApplicationProperty, value);
            }
        }

        /// <summary>
        ///   Gets or sets the precision.
        /// </summary>
        public int Precision
        {
            // Default is DefaultPrecision (6); there is no change callback and this class never
            // reads it.
            get { return (int)GetValue(PrecisionProperty); }
            set { SetValue(PrecisionProperty, value); }
        }

        /// <summary>
        ///   Gets or sets the ShowLabels property value.
        /// </summary>
        /// <value>
        ///   A value indicating whether to ShowLabels.
        /// </value>
        public bool ShowLabels
        {
            get
            {
                return (bool)GetValue(ShowLabelsProperty);
            }
            set
            {
                // The callback swaps the series point template between the labeled and the plain
                // scatter template.
                SetValue(ShowLabelsProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the ShowScrollBars.
        /// </summary>
        /// <value>
        /// Property returns true or false if we want to display scroll bars for the chart data.
        /// </value>
        public bool ShowScrollBars
        {
            get
            {
                return (bool)GetValue(ShowScrollBarsProperty);
            }
            set
            {
                // True, the default, adds a pan-and-zoom behavior to the chart; false removes it.
                SetValue(ShowScrollBarsProperty, value);
            }
        }

        /// <summary>
        ///   Gets or sets the visibility of title.
        /// </summary>
        public bool ShowTitle
        {
            get { return (bool)GetValue(ShowTitleProperty); }
            set { SetValue(ShowTitleProperty, value); }
        }

        /// <summary>
        ///   Gets or sets the stroke color.
        /// </summary>
        public Brush Stroke
        {
            // A null brush is ignored by the change callback, so the series keeps its previous
            // stroke.
            get { return (Brush)GetValue(StrokeProperty); }
            set
            {
                SetValue(StrokeProperty, value);
            }
        }

        /// <summary>
        ///   Gets or sets the stroke thickness.
        /// </summary>
        public double StrokeThickness
        {
            get
            {
                return (double)GetValue(StrokeThicknessProperty);
            }
            set
            {
                // Written straight to the series stroke thickness on change.
                SetValue(StrokeThicknessProperty, value);
            }
        }

        /// <summary>
        ///   Gets or sets the title.
        /// </summary>
        public string Title
        {
            // UpdateChartView overwrites this whenever the application has a line id and a defined
            // date.
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        /// <summary>
        /// Unit property.
        /// </summary>
        public LinearUnit Unit
        {
            get
            {
                return (LinearUnit) GetValue(UnitProperty);
            }
            set
            {
                // Undefined is drawn as meters; a change redraws only when an application, context
                // and perspective are all present.
                SetValue(UnitProperty, value);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Messages can arrive on any thread, so the check is queued to the UI thread, where the
        /// chart and the cached fields may be touched.
        /// </summary>
        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs modelChangedEventArgs)
        {
            Execute.BeginOnUIThread(() => CheckModelChangedEventArgs(modelChangedEventArgs));
        }

        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            // Only the middle button pans or resets; left and right clicks fall through to the
            // chart's own handling.
            if (e.ChangedButton != MouseButton.Middle)
            {
                return;
            }

            // A middle double-click resets zoom to 1:1 and starts no drag.
            if (e.ClickCount == 2)
            {
                CartesianChart.Zoom = new System.Windows.Size(1, 1);
                return;
            }

            // Capturing on the chart keeps MouseMove and MouseUp arriving while the pointer is
            // outside the control during a drag.
            Mouse.Capture(CartesianChart, CaptureMode.Element);
            isDragging = true;
            startPanOffset = CartesianChart.PanOffset;
            startPosition = e.GetPosition(CartesianChart);
            Cursor = panningCursor;
        }

        protected override void OnMouseEnter(MouseEventArgs e)
        {
            // Moving the pointer over the control gives the chart keyboard focus, so the Ctrl
            // shortcuts in OnKeyDown work without a click first.
            if (!CartesianChart.IsKeyboardFocusWithin)
            {
                CartesianChart.Focus();
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (!isDragging)
            {
                return;
            }

            // Position is taken relative to the chart, the same frame as startPosition.
            var mousePosition = e.GetPosition(CartesianChart);

            // Example: pressed at (100, 50) with PanOffset (0, 0), now at (130, 40), gives
            // PanOffset (30, -10).
            CartesianChart.PanOffset = new Point(
                startPanOffset.X + (mousePosition.X - startPosition.X),
                startPanOffset.Y + (mousePosition.Y - startPosition.Y));
        }

        protected override void OnMouseUp(MouseButtonEventArgs e)
        {
            // A drag ends only when the middle button is up, the released button is the middle
            // one, and a drag is active; releasing another button mid-drag leaves the pan running.
            if (e.MiddleButton != MouseButtonState.Released)
            {
                return;
            }

            if (e.ChangedButton != MouseButton.Middle)
            {
                return;
            }

            if (!isDragging)
            {
                return;
            }

            // CaptureMode.None releases the capture taken in OnMouseDown.
            Mouse.Capture(CartesianChart, CaptureMode.None);
            isDragging = false;
            Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Renders the element to PNG in memory and puts the stream on the clipboard under the
        /// resource-defined format name; passing true to SetDataObject keeps the data after the
        /// application exits.
        /// </summary>
        private static void CopyToClipboard(object frameworkElement)
        {
            using (var outputStream = new MemoryStream())
            {
                try
                {
                    ((FrameworkElement)frameworkElement).ExportToImage(outputStream, new PngBitmapEncoder());
                    Clipboard.SetDataObject(new DataObject(Properties.Resources.Chart_ImageFormat_PNG, outputStream), true);
                }
                finally
                {
                    if (outputStream != null)
                    {
                        outputStream.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Arguments arrive as object and are cast inside. The result is an empty list when there
        /// is no application or perspective, when the perspective is disposed, or when it gets
        /// disposed while the points are built.
        /// </summary>
        private static IEnumerable<LevelChartData> GetLevelChartData(object levelLineApplication,
                                                                    LinearUnit linearUnit, object perspective)
        {
            if (levelLineApplication == null ||
                perspective == null ||
                ((IPerspective) perspective).IsDisposed)
            {
                return new List<LevelChartData>();
            }

            try
            {
                // Undefined falls back to meters, the same fallback the callers use.
                linearUnit = linearUnit == LinearUnit.Undefined ? LinearUnit.Meter : linearUnit;
                // With no setups the line is drawn from its start and end points alone; otherwise
                // it is drawn setup by setup.
                if (((ILevelLineApplication) levelLineApplication).LevelSetups.Count == 0)
                {
                    return GetLevelTargetsWhenLevelSetupsCollectionIsEmpty(levelLineApplication, linearUnit, perspective);
                }
                return GetLevelTargetsFromLevelSetupsCollection(levelLineApplication, linearUnit, perspective);
            }
            catch (ObjectDisposedException objectDisposedException)
            {
                Logger.Warn(objectDisposedException, "Perspective was disposed");
                return new List<LevelChartData>();
            }
        }

        /// <summary>
        /// Produces at most one point per setup at its foresight distance, plus a leading backsight
        /// point for the first setup. Setups that lack usable backsights or foresights, and any
        /// point whose height is NaN, are skipped, so the list can be shorter than the setup count.
        /// </summary>
        private static List<LevelChartData> GetLevelTargetsFromLevelSetupsCollection(object levelLineApplication,
                                                                                     LinearUnit linearUnit,
                                                                                     object perspective)
        {
            IPerspective internalPerspective = (IPerspective)perspective;
            // The application may be the model or a view model wrapping it; references are built
            // against the model, and when neither cast works each point's ObjectReference stays
            // null.
            LevelLineApplication internalLineApp = levelLineApplication as LevelLineApplication;

            if (internalLineApp == null)
            {
                LevelLineApplicationViewModel internalLineAppViewModel =
                    levelLineApplication as LevelLineApplicationViewModel;
                if (internalLineAppViewModel != null)
                {
                    internalLineApp = internalLineAppViewModel.BoxedObject as LevelLineApplication;
                }
            }

            List<LevelChartData> levelTargets = new List<LevelChartData>();

            for (int levelSetupCount = 0; levelSetupCount < ((ILevelLineApplication) levelLineApplication).LevelSetups.Count; levelSetupCount++)
            {
                ILevelSetup levelSetup=  ((ILevelLineApplication) levelLineApplication).LevelSetups[levelSetupCount];
                IList<ILevelMeasurement> backsightMeasurements = new List<ILevelMeasurement>();
                IList<ILevelMeasurement> foresightMeasurements = new List<ILevelMeasurement>();

                // Positions of the first backsight and first foresight in Measurements, used as
                // indexes in the ObjectReference paths; -1 until one is found.
                int indexBacksightMeasurement = -1;
                int indexForesightMeasurement = -1;

                for (int measurementIndex=0; measurementIndex < levelSetup.Measurements.Count; measurementIndex++)
                {
                    ILevelMeasurement levelMeasurement = levelSetup.Measurements[measurementIndex];
                    // A measurement counts as backsight or foresight, never both; any other kind
                    // is ignored.
                    if (levelMeasurement.IsBacksightMeasurement())
                    {
                        backsightMeasurements.Add(levelMeasurement);
                        if (indexBacksightMeasurement < 0)
                            indexBacksightMeasurement=measurementIndex;
                    }
                    else if (levelMeasurement.IsForesightMeasurement())
                    {
                        foresightMeasurements.Add(levelMeasurement);
                        if (indexForesightMeasurement < 0)
                            indexForesightMeasurement = measurementIndex;
                    }
                }

                // A setup missing either side adds no point at all, not even the start point when
                // it is the first setup.
                if (backsightMeasurements.Count == 0 || foresightMeasurements.Count == 0)
                {
                    continue;
                }

                // The first backsight whose target resolves to a technical point; it gives the
                // label and image of the first setup's start point when StartPoint is null.
                ILevelMeasurement backsightMeasurement =
                    backsightMeasurements.FirstOrDefault(lm => lm.TargetTechnicalPoint() != null);

                if (backsightMeasurement == null)
                {
                    continue;
                }

                // Despite the name, this is the mean orthometric height of the backsight targets.
                // A measurement without a target position is left out of the mean.
                var averageBacksightDistance = backsightMeasurements.Where(m => m.TargetPosition() != null && m.TargetTechnicalPoint() != null).Select(m => m.TargetTechnicalPoint().GetOrthometricHeight(internalPerspective)).DefaultIfEmpty(double.NaN).Average();

                // Cumulative distance where this setup begins. Example: TotalDistance 120 and
                // StationDistance 40 place the backsight at 80.
                double totalDistanceUntilBacksight = levelSetup.Result.TotalDistance - levelSetup.Result.StationDistance;

                ILevelMeasurement foresightMeasurement =
                    foresightMeasurements.FirstOrDefault(lm => lm.TargetTechnicalPoint() != null);

                if (foresightMeasurement == null)
                {
                    continue;
                }

                // Mean height of the foresight targets that have both a position and a technical
                // point; NaN when none do.
                var averageForesightDistance= foresightMeasurements.Where(m => m.TargetPosition() != null && m.TargetTechnicalPoint() != null).Select(m => m.TargetTechnicalPoint().GetOrthometricHeight(internalPerspective)).DefaultIfEmpty(double.NaN).Average();

                // The foresight sits at the setup's cumulative total, so consecutive setups line
                // up along the distance axis.
                double totalDistanceUntilForesight = levelSetup.Result.TotalDistance;

                // The for-loop variable is shared by all iterations, so this per-iteration copy is
                // what the ObjectReference lambdas capture to keep their own setup index.
                var setupIndex = levelSetupCount;

                // Only the first setup adds a backsight point; later backsights are not plotted.
                if (setupIndex == 0)
                {
                    var levelTarget = ((ILevelLineApplication) levelLineApplication).StartPoint ??
                                      backsightMeasurement.TargetTechnicalPoint();

                    // A StartPoint's height takes precedence over the backsight mean; a NaN height
                    // drops the point.
                    var height = ((ILevelLineApplication)levelLineApplication).StartPoint != null ? ((ILevelLineApplication) levelLineApplication).StartPoint.GetOrthometricHeight((IPerspective)perspective) : averageBacksightDistance;
                    if (!double.IsNaN(height))
                        levelTargets.Add(new LevelChartData { Distance = totalDistanceUntilBacksight, Height = height, Label = levelTarget.PointId(), LinearUnit = linearUnit, ImageKey=((IPerspective)perspective).RepresentationProvider.GetRepresentation(levelTarget).ImageKey, ObjectReference = internalLineApp == null ? null : ObjectReference.Create(internalLineApp, (ls => ls.LevelSetups[setupIndex].Measurements[indexBacksightMeasurement].Target))});
                }


                // The foresight point defaults to the foresight target's id and image and to the
                // mean foresight height.
                var levelData = new LevelChartData
                                   {
                                       Distance = totalDistanceUntilForesight,
                                       Height = averageForesightDistance,
                                       LinearUnit = linearUnit,
                                       Label=foresightMeasurement.TargetPointId(),
                                       ImageKey=((IPerspective)perspective).RepresentationProvider.GetRepresentation(foresightMeasurement.TargetTechnicalPoint()).ImageKey,
                                       ObjectReference = internalLineApp == null ? null : ObjectReference.Create(internalLineApp, (ls => ls.LevelSetups[setupIndex].Measurements[indexForesightMeasurement].Target))
                                    };

                // On the last setup a defined EndPoint supplies the label, image and height
                // instead of the foresight data.
                if (setupIndex == ((ILevelLineApplication) levelLineApplication).LevelSetups.Count - 1 &&
                    ((ILevelLineApplication) levelLineApplication).EndPoint != null)
                {
                    levelData.Label = ((ILevelLineApplication) levelLineApplication).EndPoint.PointId();
                    levelData.ImageKey = ((IPerspective)perspective).RepresentationProvider.GetRepresentation(((ILevelLineApplication) levelLineApplication).EndPoint).ImageKey;
                    levelData.Height = ((ILevelLineApplication) levelLineApplication).EndPoint.GetOrthometricHeight((IPerspective) perspective);

                }
                // NaN heights are left out so the axis min and max computed later stay finite.
                if (!double.IsNaN(levelData.Height))
                    levelTargets.Add(levelData);
            }
            return levelTargets;
        }

        /// <summary>
        /// Draws at most two points: the start point at distance 0 and the end point at the
        /// application's Distance. Both points must be set, or the list stays empty; each point is
        /// also dropped on its own if its height is NaN.
        /// </summary>
        private static List<LevelChartData> GetLevelTargetsWhenLevelSetupsCollectionIsEmpty(object levelLineApplication,
                                                                                            LinearUnit linearUnit,
                                                                                            object perspective)
        {
            var levelTargets = new List<LevelChartData>();

            ITechnicalPoint startPoint = ((ILevelLineApplication) levelLineApplication).StartPoint;
            ITechnicalPoint endPoint = ((ILevelLineApplication) levelLineApplication).EndPoint;

            if (startPoint == null ||
                endPoint == null)
            {
                return levelTargets;
            }

            // Unwraps a view model to its model point so the ObjectReference targets the model; if
            // neither cast works the reference is null.
            TechnicalPoint internalStartPoint = startPoint as TechnicalPoint;
            if (internalStartPoint == null)
            {
                TechnicalPointViewModel internalstartPointViewModel = startPoint as TechnicalPointViewModel;
                if (internalstartPointViewModel != null)
                {
                    internalStartPoint = internalstartPointViewModel.BoxedObject as TechnicalPoint;
                }
            }

            var heightFromStartPoint = startPoint.GetOrthometricHeight((IPerspective) perspective);
            if (!double.IsNaN(heightFromStartPoint))
            {
                levelTargets.Add(new LevelChartData
                    {
                        Distance = 0,
                        Height = heightFromStartPoint,
                        Label = startPoint.PointId(),
                        LinearUnit = linearUnit,
                        ImageKey = ((IPerspective) perspective).RepresentationProvider.GetRepresentation(startPoint).ImageKey,
                        ObjectReference = internalStartPoint == null ? null : ObjectReference.Create(internalStartPoint)
                    });
            }

            TechnicalPoint internalEndPoint = endPoint as TechnicalPoint;
            if (internalEndPoint == null)
            {
                TechnicalPointViewModel internalEndPointViewModel = endPoint as TechnicalPointViewModel;
                if (internalEndPointViewModel != null)
                {
                    internalEndPoint = internalEndPointViewModel.BoxedObject as TechnicalPoint;
                }
            }

            // The end point's height is read through the same perspective as the start point's.
            var heightFromEndPoint = endPoint.GetOrthometricHeight((IPerspective) perspective);

            if (!double.IsNaN(heightFromEndPoint))
            {
                // The end point is placed at the application's Distance, not at a sum of setup
                // distances.
                levelTargets.Add(new LevelChartData
                    {
                        Distance = ((ILevelLineApplication) levelLineApplication).Distance,
                        Height = heightFromEndPoint,
                        Label = endPoint.PointId(),
                        LinearUnit = linearUnit,
                        ImageKey = ((IPerspective) perspective).RepresentationProvider.GetRepresentation(endPoint).ImageKey,
                        ObjectReference = internalEndPoint == null ? null : ObjectReference.Create(internalEndPoint)
                    });
            }
            return levelTargets;
        }

        private static void OnChartBackgroundPropertyChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            LevelLineChart control = d as LevelLineChart;
            if (control == null)
            {
                return;
            }

            // A null or non-brush value is ignored, and the previous Background stays.
            var chartBackground = e.NewValue as Brush;
            if (chartBackground == null)
            {
                return;
            }

            control.Background = chartBackground;
        }

        private static void OnDocumentContextChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            LevelLineChart control = d as LevelLineChart;
            if (control == null)
            {
                return;
            }

            control.OnDocumentContextChanged(e);
        }

        private static void OnFillPropertyChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            // The new fill is named highlight here, but it is the Fill value.
            var highlight = e.NewValue as Brush;

            if (highlight == null)
            {
                return;
            }

            LevelLineChart chart = d as LevelLineChart;

            if (chart == null)
            {
                return;
            }

            // Cloning gives a modifiable copy, so the caller's brush, which may be frozen or
            // shared, keeps full opacity.
            highlight = highlight.Clone();
            highlight.Opacity = 0.4;
            chart.LevelTargetSeries.Fill = highlight;
        }

        private static void OnLevelLineApplicationPropertyChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            LevelLineChart levelLineChart = d as LevelLineChart;
            if (levelLineChart == null)
            {
                return;
            }

            levelLineChart.UpdateLevelLineApplication(e);
        }

        private static void OnShowLabelsPropertyChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            LevelLineChart chart = d as LevelLineChart;

            if (chart == null)
            {
                return;
            }

            if (!(e.NewValue is bool))
            {
                return;
            }

            // The type check guards the unboxing cast.
            chart.UpdateShowLabels((bool)e.NewValue);
        }

        private static void OnShowScrollBarsPropertyChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            LevelLineChart chart = d as LevelLineChart;
            if (chart == null)
            {
                return;
            }
            if (!(e.NewValue is bool))
            {
                return;
            }
            chart.UpdateShowScrollBars((bool)e.NewValue);
        }

        private static void OnStrokePropertyChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            LevelLineChart chart = d as LevelLineChart;

            if (chart == null)
            {
                return;
            }

            var stroke = e.NewValue as Brush;

            if (stroke == null)
            {
                return;
            }

            // Applied directly to the series; no clone is made.
            chart.LevelTargetSeries.Stroke = stroke;
        }

        private static void OnStrokeThicknessPropertyChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            LevelLineChart control = d as LevelLineChart;
            if (control == null)
            {
                return;
            }

            // The type check guards the unboxing cast; other values leave the thickness unchanged.
            if (!(e.NewValue is Double))
            {
                return;
            }

            control.LevelTargetSeries.StrokeThickness = (double)e.NewValue;
        }

        private static void OnUnitPropertyPropertyChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            var levelLineChart = d as LevelLineChart;

            if (levelLineChart == null)
            {
                return;
            }
            levelLineChart.UpdateUnit(e);
        }

        /// <summary>
        /// Rounds to the nearest multiple of 10 with Math.Round's default to-even rule. Examples:
        /// 34 gives 3.4, then 3, then 30; 35 gives 3.5, then 4, then 40; 25 gives 2.5, then 2, then
        /// 20.
        /// </summary>
        private static double RoundOff(double value)
        {
            var roundedValue = (int)System.Math.Round(value / 10.0) * 10;
            return roundedValue;
        }

        private static void SaveToImage(object frameworkElement)
        {
            // The dialog is limited to PNG files and preselects the last saved path when that file
            // still exists.
            SaveFileLocationPicker imageFileDialog = new SaveFileLocationPicker();
            FileSystemTreeCustomizer treecustomizer = new FileSystemTreeCustomizer(".png");
            imageFileDialog.FileSystemTreeCustomizer = treecustomizer;
            imageFileDialog.ExtensionFilters.Add(new ExtensionFilter(Properties.Resources.Chart_ImageFormat_PNG, new[] { Properties.Resources.Chart_ImageFormat_PNG_Extension }));
           UserFileSystemCache userFileSystemCache = UserFileSystemCache.Default;
           // Cache key under which the last chosen image path is remembered across uses.
           var currentPath = userFileSystemCache.Get(@"Latest/LogFileImage/") as string;
           if (currentPath != null)
           {
               if (File.Exists(currentPath))
               {
                   imageFileDialog.SelectedFile = currentPath;
               }
           }
           FeedbackProvider.AttachFeedback(imageFileDialog);
           var dialogResult = imageFileDialog.ShowDialog(System.Windows.Application.Current.MainWindow);
           // ShowDialog returns a nullable bool; only an explicit true writes the file.
           if (dialogResult == true)
            {
                try
                {
                    // Create truncates an existing file, so no old tail bytes remain.
                    using (var fileStream = File.Open(imageFileDialog.SelectedFile, FileMode.Create))
                    {
                        try
                        {
                            ((FrameworkElement)frameworkElement).ExportToImage(fileStream, new PngBitmapEncoder());
                        }
                        finally
                        {
                            if (fileStream != null)
                            {
                                fileStream.Dispose();
                            }
                        }
                    };
                }
                catch (Exception exception)
                {
                    // A failed write is logged and reported to the user; the method does not
                    // rethrow.
                    Logger.Error(exception, string.Format(CultureInfo.CurrentCulture, Properties.Resources.Chart_CouldNotSaveChartAs, imageFileDialog.SelectedFile));
                    TaskDialog.ShowInfo(string.Format(
                             CultureInfo.CurrentCulture,
                             Properties.Resources.Chart_CouldNotSaveChartAs,
                             imageFileDialog.SelectedFile));
                }

                // Runs after the try, so the chosen path is remembered without expiry even when
                // the write failed.
                userFileSystemCache.Set(@"Latest/LogFileImage/", imageFileDialog.SelectedFile, ObjectCache.InfiniteAbsoluteExpiration);
            }
        }

        /// <summary>
        /// The command parameter is ignored; the chart itself is what gets copied.
        /// </summary>
        private void ChartCopy(object obj)
        {
            // do nothing, if the chart is hidden
            if (CartesianChart.Visibility != Visibility.Visible)
            {
                return;
            }

            CopyToClipboard(CartesianChart);
        }
        
        /// <summary>
        /// The command parameter is ignored; the chart itself is what gets saved.
        /// </summary>
        private void ChartSave(object obj)
        {
            // do nothing, if the chart is hidden
            if (CartesianChart.Visibility != Visibility.Visible)
            {
                return;
            }

            SaveToImage(CartesianChart);
        }

        private void CheckModelChangedEventArgs(ModelChangedEventArgs modelChangedEventArgs)
        {
            // Without a live perspective no heights can be read, so the message is dropped.
            if (documentContext?.Perspective == null ||
                    documentContext.Perspective.IsDisposed)
            {
                return;
            }

            // When any level line application changed, the TechnicalPoint changes in the same
            // message are not examined.
            if (modelChangedEventArgs.AnyChangesOfType<LevelLineApplication>())
            {
                foreach (LevelLineApplication modifiedLevelLineApplication in modelChangedEventArgs.ModifiedEntitiesOfType<LevelLineApplication>())
                {
                    // Only the application currently drawn is redrawn; IsIdentical compares it
                    // with the modified entity.
                    if (modifiedLevelLineApplication.IsIdentical(levelLineApplication))
                    {
                        Execute.OnUIThreadAsync(() => UpdateLevelLineApplication((ILevelLineApplication)modifiedLevelLineApplication));
                    }
                }
                return;
            }

            if (modelChangedEventArgs.AnyChangesOfType<TechnicalPoint>())
            {
                foreach (TechnicalPoint point in modelChangedEventArgs.ModifiedEntitiesOfType<TechnicalPoint>())
                {
                    // The query cache maps a point to the applications that use it, so editing a
                    // point redraws the line that references it.
                    foreach (LevelLineApplication modifiedLevelLineApplication in documentContext.QueryCache.TechnicalPointToLevelLineApplication[point])
                    {
                        if (modifiedLevelLineApplication.IsIdentical(levelLineApplication))
                        {
                            Execute.OnUIThreadAsync(() => UpdateLevelLineApplication((ILevelLineApplication)modifiedLevelLineApplication));
                        }
                    }
                }
            }
         }

        private void Clear()
        {
            LevelTargetSeries.ItemsSource = null;
            ChartMenuItems.Clear();
        }

        private Boolean HasData(object obj)
        {
            // True when the chart holds any series, whatever their item count.
            return CartesianChart.Series == null ? false : CartesianChart.Series.Count > 0;
        }

        private BindableCollection<ContextMenuItemViewModel> InitializeContextMenuItems(BindableCollection<ContextMenuItemViewModel> contextMenuItems)
        {
            // Clearing first means repeated Loaded events still leave just the Copy and Save
            // entries.
            using (var contextMenuItemsAppender = new BindableCollectionAppender<ContextMenuItemViewModel>(contextMenuItems))
            {
                contextMenuItemsAppender.Clear();
                contextMenuItemsAppender.Add(new ContextMenuItemViewModel(Properties.Resources.Chart_Copy, null, "CopyIcon", chartCopyCommand));
                contextMenuItemsAppender.Add(new ContextMenuItemViewModel(Properties.Resources.Chart_Save, null, "SaveIcon", chartSaveCommand));
            }

            return contextMenuItems;
        }

        /// <summary>
        /// A non-null context replaces the current one and moves the selection handler to its
        /// manager. A null value drops the old context only if its perspective is disposed;
        /// otherwise the old context stays in use. A redraw from LevelLineApplication follows in
        /// every case.
        /// </summary>
        private void OnDocumentContextChanged(DependencyPropertyChangedEventArgs e)
        {
            var newDocumentContext = e.NewValue as IDocumentContext;
            if (newDocumentContext != null)
            {
                // The handler is unhooked from the old manager first so that manager no longer
                // drives this chart.
                if (documentContext != null)
                {
                    var documentContextSelectionManager = documentContext.SelectionManager as ISelectionManager;
                    if (documentContextSelectionManager != null)
                    {
                        documentContextSelectionManager.SelectionChanged -= OnSelectionManagerSelectionChanged;
                    }
                }

                documentContext = newDocumentContext;

                var newSelectionManager = documentContext.SelectionManager as ISelectionManager;
                if (newSelectionManager != null)
                {
                    newSelectionManager.SelectionChanged += OnSelectionManagerSelectionChanged;
                }
            }
            else if (documentContext?.Perspective != null && documentContext.Perspective.IsDisposed)
            {
                var documentContextSelectionManager = documentContext.SelectionManager as ISelectionManager;
                if (documentContextSelectionManager != null)
                {
                    documentContextSelectionManager.SelectionChanged -= OnSelectionManagerSelectionChanged;
                }

                documentContext = null;
            }

            // Redraws with the new perspective; a null application leaves the chart as it was.
            UpdateLevelLineApplication(LevelLineApplication);
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Requires Control alone; Ctrl+Shift or Ctrl+Alt combinations are ignored.
            if (e.KeyboardDevice.Modifiers == ModifierKeys.Control)
            {
                if (e.Key == Key.C)
                {
                    ChartCopy(null);
                }
                else if (e.Key == Key.S)
                {
                    ChartSave(null);
                }
                else if (e.Key == Key.L)
                {
                    // Toggles the series directly, so the ShowLabels dependency property keeps its
                    // old value.
                    UpdateShowLabels(!LevelTargetSeries.ShowLabels);
                }
            }
        }
        
        private void OnLevelChartDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Any DataContext change empties the plot and the menu, even if the application is the
            // same.
            Clear();
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (documentContext != null)
            {
                var documentContextSelectionManager = documentContext.SelectionManager as ISelectionManager;
                if (documentContextSelectionManager != null)
                {
                    // Unhooking before hooking keeps the handler attached once even if Loaded
                    // fires again without an Unloaded in between.
                    documentContextSelectionManager.SelectionChanged -= OnSelectionManagerSelectionChanged;
                    documentContextSelectionManager.SelectionChanged += OnSelectionManagerSelectionChanged;
                }
            }

            eventAggregator.Subscribe(this);
            // The menu is rebuilt and bound on each load because a DataContext change clears it.
            PART_ChartContextMenu.ItemsSource = InitializeContextMenuItems(ChartMenuItems);
        }

        /// <summary>
        /// Forwards chart point selection to the document: references of deselected points are
        /// removed from the selection first, then references of newly selected points are selected
        /// with this control as the source. Points without an ObjectReference are skipped, and
        /// nothing is sent without a document context.
        /// </summary>
        private void OnSelectionChanged(object sender, ChartSelectionChangedEventArgs e)
        {
            List<SelectedItem> autoSelectedList;
            if (e.RemovedPoints != null)
            {
                autoSelectedList = new List<SelectedItem>();
                foreach (DataPoint dataPoint in e.RemovedPoints)
                {
                    LevelChartData data = dataPoint.DataItem as LevelChartData;
                    if (data != null && data.ObjectReference != null)
                        autoSelectedList.Add(new SelectedItem(data.ObjectReference));
                }
            }
            else
            {
                autoSelectedList = new List<SelectedItem>();
            }

            if (autoSelectedList.Count > 0)
            {
                if (documentContext != null)
                {
                    ((ISelectionManager)documentContext.SelectionManager).RemoveSelection(autoSelectedList);
                }
            }


            List<SelectedItem> selectionList;
            if (e.AddedPoints != null)
            {
                selectionList = new List<SelectedItem>();
                foreach (DataPoint dataPoint in e.AddedPoints)
                {
                    LevelChartData data = dataPoint.DataItem as LevelChartData;
                    if ((data == null) || (data.ObjectReference == null))
                    {
                        continue;
                    }

                    selectionList.Add(new SelectedItem(data.ObjectReference));
                }
            }
            else
            {
                selectionList = new List<SelectedItem>();
            }

            if (selectionList.Count > 0)
            {
                if (documentContext != null)
                {
                    ((ISelectionManager)documentContext.SelectionManager).Select(this, selectionList);
                }
            }
        }

        private void OnSelectionManagerSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Anything other than the list built by UpdateChartView, or an empty list, means there
            // is nothing to mark.
            IList<LevelChartData> levelChartData =
                LevelTargetSeries.ItemsSource as IList<LevelChartData>;
            if (levelChartData == null || levelChartData.Count == 0)
            {
                return;
            }

            // Get hold of last object within the combined selection
            IObjectReference objRef = e.SelectedEntityReferences.LastOrDefault();
            if (levelLineApplication != null && objRef != null &&
                typeof(ILevelLineApplication).IsAssignableFrom(objRef.RootType))
            {
                // A selected measurement highlights every point whose resolved target is the same
                // instance as that measurement's target.
                if (typeof(IMeasurement).IsAssignableFrom(objRef.LeafType))
                {
                    IMetadataProvider metadataValue;
                    if (objRef.TryGetLeaf(levelLineApplication as LevelLineApplication, out metadataValue))
                    {
                        var measurement = metadataValue as ILevelMeasurement;
                        if (measurement != null)
                        {
                            foreach (var data in levelChartData)
                            {
                                IMetadataProvider foundProvider;
                                // A point whose reference no longer resolves against the current
                                // application is shown unselected.
                                if (!data.ObjectReference.TryGetLeaf(levelLineApplication as LevelLineApplication, out foundProvider))
                                {
                                    data.IsSelected = false;
                                    continue;
                                }

                                var levelTarget = foundProvider as ILevelTarget;
                                data.IsSelected = ReferenceEquals(measurement.Target, levelTarget);
                            }

                            // Returning here skips the reset below, which would clear the marks
                            // just set.
                            return;
                        }
                    }
                }
                else if (typeof(ILevelTarget).IsAssignableFrom(objRef.LeafType))
                {
                    IMetadataProvider metadataValue;
                    if (objRef.TryGetLeaf(levelLineApplication as LevelLineApplication, out metadataValue))
                    {
                        var target = metadataValue as ILevelTarget;
                        if (target != null)
                        {
                            foreach (var data in levelChartData)
                            {
                                IMetadataProvider foundProvider;
                                if (!data.ObjectReference.TryGetLeaf(levelLineApplication as LevelLineApplication, out foundProvider))
                                {
                                    data.IsSelected = false;
                                    continue;
                                }
                                var levelTarget = foundProvider as ILevelTarget;
                                data.IsSelected = ReferenceEquals(target, levelTarget);
                            }

                            return;
                        }
                    }
                }
            }

            // Any other selection, such as one from a different application or of another type,
            // clears every mark.
            foreach (var data in levelChartData)
            {
                data.IsSelected = false;
            }
        }

        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The tick step depends on the plot's pixel height, so it is recomputed from the
            // current axis range on every resize.
            UpdateVerticalAxisMajorStep(VerticalAxis.ActualRange.Minimum, VerticalAxis.ActualRange.Maximum);
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            if (documentContext != null)
            {
                var documentContextSelectionManager = documentContext.SelectionManager as ISelectionManager;
                if (documentContextSelectionManager != null)
                {
                    // Mirrors OnLoaded, so an unloaded control reacts to neither selection changes
                    // nor model messages.
                    documentContextSelectionManager.SelectionChanged -= OnSelectionManagerSelectionChanged;
                }
            }

            eventAggregator.Unsubscribe(this);
        }

        private void UpdateChartView(LinearUnit linearUnit)
        {
            // A null document context passes a null perspective, which yields an empty list.
            List<LevelChartData> levelChartData = GetLevelChartData(levelLineApplication, linearUnit, documentContext?.Perspective).ToList();

            // Assigned even when empty so stale points disappear; the axes then keep their
            // previous ranges.
            LevelTargetSeries.ItemsSource = levelChartData;

            if (levelChartData.Count == 0)
            {
                return;
            }

            // One tenth of the line length in the display unit, capped at 10. Example: 250 m gives
            // 25, capped to 10; 40 m gives 4.
            double horizontalInterval =
                System.Math.Min((System.Math.Abs(levelLineApplication.Distance).ToDistanceInUnit(linearUnit)) / 10,
                         10);

            // Example: 250 m gives 25, which RoundOff turns into 20; 40 m gives 4, which rounds to
            // 0.
            double maxOffset = RoundOff(levelLineApplication.Distance.ToDistanceInUnit(linearUnit) * 0.1);

            // The horizontal axis starts left of zero by the larger of the two values: -20 for 250
            // m and -4 for 40 m.
            HorizontalAxis.Minimum = maxOffset > horizontalInterval ? -maxOffset : -horizontalInterval;

            // Heights are taken in stored units and converted to the display unit in the steps
            // below.
            double minHeight = levelChartData.Min(data => data.Height);
            double maxHeight = levelChartData.Max(data => data.Height);

            double heightRange = System.Math.Abs(maxHeight - minHeight);
            // Margin used when an extreme sits near zero: a fifth of the height range, at most
            // 0.5.
            double minOffset = System.Math.Min(heightRange.ToDistanceInUnit(linearUnit) / 5, 0.5);
            // A fifth of the range, rounded to 0.05 and then to one decimal. Example: a range of
            // 2.0 gives 0.4.
            double heightOffset = System.Math.Round(
                System.Math.Round(heightRange.ToDistanceInUnit(linearUnit) * 0.2 * 20, MidpointRounding.AwayFromZero) / 20, 1);

            // When the lowest height is near zero the axis starts one margin below zero, and
            // TickOrigin 0 keeps a tick on zero.
            if (MathPrecision.AlmostZero(minHeight))
            {
                VerticalAxis.Minimum = heightOffset > minOffset ? -heightOffset : -minOffset;
                VerticalAxis.TickOrigin = 0.0m;
            }
            else
            {
                // Otherwise the margin is at least 0.5. Example: min 100 with heightOffset 0.4
                // gives 100 - 0.5 = 99.5, which stays 99.5 after rounding to 0.05 and to one
                // decimal.
                VerticalAxis.Minimum = System.Math.Round(
                    System.Math.Round((minHeight.ToDistanceInUnit(linearUnit) - (heightOffset < 0.5 ? 0.5 : heightOffset)) * 20,
                                      MidpointRounding.AwayFromZero) / 20, 1);
            }

            // A NaN bound is replaced with an infinite one rather than passed on to the axis.
            if (double.IsNaN(VerticalAxis.Minimum))
            {
                VerticalAxis.Minimum = double.NegativeInfinity;
            }

            if (MathPrecision.AlmostZero(maxHeight))
            {
                VerticalAxis.Maximum = heightOffset > minOffset ? heightOffset : minOffset;
                VerticalAxis.TickOrigin = 0.0m;
            }
            else
            {
                // Example: max 102 with heightOffset 0.4 gives 102 + 0.5 = 102.5.
                VerticalAxis.Maximum = System.Math.Round(
                    System.Math.Round((maxHeight.ToDistanceInUnit(linearUnit) + (heightOffset < 0.5 ? 0.5 : heightOffset)) * 20,
                                      MidpointRounding.AwayFromZero) / 20, 1);
            }

            if (double.IsNaN(VerticalAxis.Maximum))
            {
                VerticalAxis.Maximum = double.PositiveInfinity;
            }

            // Uses the new bounds, since the chart's actual range may not have updated yet.
            UpdateVerticalAxisMajorStep(VerticalAxis.Minimum, VerticalAxis.Maximum);

            // The title changes only when both the id and the date are defined; otherwise the
            // previous title stays.
            if (!string.IsNullOrEmpty(levelLineApplication.LineId) && !DateTimeFormatter.IsUndefined(levelLineApplication.DateTime))
            {
                // The id and the formatted date are joined with no separator between them.
                Title = string.Format(CultureInfo.InvariantCulture, "{0}{1}",
                     levelLineApplication.LineId,
                     DateTimeFormatter.Default.ToString(levelLineApplication.DateTime));
            }

            string unitString = "[" + Abbreviation.Get(linearUnit) + "]";

            // Both axes show the same unit, since distances and heights share the display unit.
            UnitVerticalAxis.Text = unitString;
            UnitHorizontalAxis.Text = unitString;
        }

        private void UpdateLevelLineApplication(ILevelLineApplication newlevelLineApplication)
        {
            // Null is ignored, so the chart keeps showing the last application.
            if (newlevelLineApplication == null)
            {
                return;
            }

            levelLineApplication = newlevelLineApplication;

            // Undefined Unit draws in meters.
            UpdateChartView(Unit == LinearUnit.Undefined ? LinearUnit.Meter : Unit);
        }

        private void UpdateLevelLineApplication(DependencyPropertyChangedEventArgs e)
        {
            // Non-application values become null and are ignored by the overload above.
            UpdateLevelLineApplication(e.NewValue as ILevelLineApplication);
        }

        private void UpdateShowLabels(bool showLabels)
        {
            LevelTargetSeries.ShowLabels = showLabels;

            if (showLabels)
            {
                // Templates are looked up by key in the chart's resources; a missing key leaves
                // PointTemplate null.
                LevelTargetSeries.PointTemplate = CartesianChart.FindResource("LabeledScatterTemplate") as DataTemplate;
                return;
            }

            LevelTargetSeries.PointTemplate = CartesianChart.FindResource("ScatterPointTemplate") as DataTemplate;
        }

        private void UpdateShowScrollBars(bool showScrollBars)
        {
            if (showScrollBars)
            {
                // Returning early keeps the chart to a single pan-and-zoom behavior.
                if (CartesianChart.Behaviors.Any(behavior => behavior is ChartPanAndZoomBehavior))
                {
                    return;
                }

                CartesianChart.Behaviors.Add(new ChartPanAndZoomBehavior
                {
                    ZoomMode = ChartPanZoomMode.Both,
                    DragMode = ChartDragMode.Zoom,
                    PanMode = ChartPanZoomMode.Both,
                });
                return;
            }

            // Removes every pan-and-zoom behavior the chart holds.
            CartesianChart.Behaviors.RemoveWhere(a => a is ChartPanAndZoomBehavior);
        }

        private void UpdateUnit(DependencyPropertyChangedEventArgs e)
        {
            LinearUnit linearUnit;
            // The type check guards the unboxing cast below.
            if (!(e.NewValue is LinearUnit))
            {
                return;
            }
            linearUnit = (LinearUnit)e.NewValue;
            // With no application, context or perspective there is nothing to redraw; the new unit
            // takes effect on the next update.
            if (levelLineApplication == null)
            {
                return;
            }

            var documentContext = this.documentContext;
            if (documentContext == null)
            {
                return;
            }
            var perspective = documentContext.Perspective;
            if (perspective == null)
            {
                return;
            }

            // Undefined is drawn as meters, as elsewhere.
            UpdateChartView(linearUnit == LinearUnit.Undefined ? LinearUnit.Meter : linearUnit);
        }

        private void UpdateVerticalAxisMajorStep(double minValue, double maxValue)
        {
            double range = System.Math.Abs(maxValue - minValue);

            // Infinite or NaN bounds, as set by UpdateChartView's fallbacks, leave the current
            // step in place.
            if (double.IsNaN(range) || double.IsInfinity(range))
            {
                return;
            }

            double height = CartesianChart.ActualHeight;

            // Before the first layout the height is zero, so no step is set yet; OnSizeChanged
            // sets it later.
            if (double.IsNaN(height) || height == 0)
            {
                return;
            }

            // One major step per 50 pixels of plot height. Example: a range of 12 over a 300-pixel
            // chart gives 12 / 6 = 2. A chart below 50 pixels counts as one step.
            double majorStep = range / System.Math.Max(1, (int)(height / 50));
            // Rounds the step to 0.05, then to one decimal. Example: 0.42 becomes 8.4, then 8,
            // then 0.4.
            majorStep = System.Math.Round(System.Math.Round(majorStep * 20, MidpointRounding.AwayFromZero) / 20, 1);
            // Steps below 0.05 round to 0, so a floor of 0.01 keeps the step positive and the
            // division below finite.
            majorStep = majorStep < 0.01 ? 0.01 : majorStep;

            // Caps the tick count at DesiredTickCount. Example: a range of 12 with step 0.1 would
            // give 120 ticks, so with a desired count of 10 the step becomes 1.2.
            if (range / majorStep > VerticalAxis.DesiredTickCount)
            {
                majorStep = range / VerticalAxis.DesiredTickCount;
            }

            VerticalAxis.MajorStep = majorStep;
        }

        #endregion
    }
}
