/*
 * WPF code-behind for a histogram chart that shows a list of bucket view models on the
 * CartesianChart element and offers copy-to-clipboard and save-as-PNG of that chart. Dependency
 * property callbacks push settings into the chart: ChartBackground goes to the control's
 * Background, and ShowLabels goes to the histogram series. ShowScrollBars adds or removes the
 * pan-and-zoom behavior, and Unit or Precision changes re-run Update, which rewrites the
 * horizontal axis unit text. Mouse overrides give double-click zoom reset and middle-button
 * panning. Keyboard shortcuts and a context menu, filled when the chart loads, reach the same copy
 * and save methods.
 */
namespace Alrinor.Sprout.Windows.Components.Meshing.Tools
{
    using System.Windows.Media.Imaging;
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
    using Caliburn.Micro;
    using Alrinor.Sprout;
    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Utility.Caching;
    using Alrinor.Sprout.Windows.Components.ViewModels;
    using Alrinor.Sprout.Windows.Components.Meshing.Properties;
    using Alrinor.Sprout.Windows.Controls.Primitives;
    using Alrinor.Sprout.Windows.Controls.Telerik;
    using Alrinor.Sprout.Windows.UserControls.TaskDialog;
    using Alrinor.Sprout.Windows.ViewModels;
    using NLog;
    using Telerik.Windows.Controls;
    using Telerik.Windows.Controls.ChartView;
    using Telerik.Windows.Media.Imaging;
    using DelegateCommand = Alrinor.Sprout.Windows.DelegateCommand;

    /// <summary>
    /// Cut/Fill map histogram chart, with methods for saving images and copying the chart to the clipboard as an image.
    /// </summary>
    public partial class CutFillMapHistogram
    {
        /// <summary>
        /// Default value registered for PrecisionProperty below.
        /// </summary>
        public const int DefaultPrecision = 6;

        /// <summary>
        /// The ChartBackground property.
        /// </summary>
        public static readonly DependencyProperty ChartBackgroundProperty
            = DependencyProperty.Register(
                "ChartBackground",
                typeof(Brush),
                typeof(CutFillMapHistogram),
                new PropertyMetadata(OnChartBackgroundPropertyChanged));

        /// <summary>
        /// The Highlight property.
        /// </summary>
        public static readonly DependencyProperty HighlightProperty
            = DependencyProperty.Register(
                "Highlight",
                typeof(Brush),
                typeof(CutFillMapHistogram));

        /// <summary>
        /// The ItemsSource property.
        /// </summary>
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(IList<BucketDataViewModel>), typeof(CutFillMapHistogram));

        /// <summary>
        /// The ShowLabels property.
        /// </summary>
        public static readonly DependencyProperty ShowLabelsProperty =
           DependencyProperty.Register("ShowLabels", typeof(bool), typeof(CutFillMapHistogram), new PropertyMetadata(OnShowLabelsPropertyChanged));

        /// <summary>
        /// The ShowTitle property.
        /// </summary>
        public static readonly DependencyProperty ShowTitleProperty =
            DependencyProperty.Register("ShowTitle", typeof(bool), typeof(CutFillMapHistogram), new PropertyMetadata(false));

        /// <summary>
        /// The ShowScrollBars property.
        /// </summary>
        public static readonly DependencyProperty ShowScrollBarsProperty =
            DependencyProperty.Register("ShowScrollBars", typeof(bool), typeof(CutFillMapHistogram), new PropertyMetadata(true, OnShowScrollBarsPropertyChanged));

        /// <summary>
        /// The Title property.
        /// </summary>
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(
           "Title",
           typeof(string),
           typeof(CutFillMapHistogram),
           new PropertyMetadata(string.Empty));

        /// <summary>
        /// The Unit property.
        /// </summary>
        public static readonly DependencyProperty UnitProperty
            = DependencyProperty.Register(
                "Unit",
                typeof(LinearUnit),
                typeof(CutFillMapHistogram),
                new PropertyMetadata(LinearUnit.Meter, OnUnitPropertyPropertyChanged));

        /// <summary>
        /// The Precision property.
        /// </summary>
        public static readonly DependencyProperty PrecisionProperty
            = DependencyProperty.Register(
                "Precision",
                typeof(int),
                typeof(CutFillMapHistogram),
                new PropertyMetadata(DefaultPrecision, OnPrecisionPropertyPropertyChanged));

        /// <summary>
        /// Used only by SaveToImage to record a failed file write.
        /// </summary>
        private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Built in the constructor with HasData as the second argument and handed to the context
        /// menu item for copying.
        /// </summary>
        private readonly DelegateCommand chartCopyCommand;

        /// <summary>
        /// Built the same way as chartCopyCommand and handed to the context menu item for saving.
        /// </summary>
        private readonly DelegateCommand chartSaveCommand;

        /// <summary>
        /// Read once from the shared Generic.xaml resources and shown only while a middle-button
        /// pan is in progress.
        /// </summary>
        private readonly Cursor panningCursor;

        /// <summary>
        /// The same instance is exposed through ChartMenuItems and refilled by
        /// InitializeContextMenuItems on every chart Loaded event.
        /// </summary>
        private readonly BindableCollection<ContextMenuItemViewModel> chartMenuItems = new BindableCollection<ContextMenuItemViewModel>();

        /// <summary>
        /// True from a middle-button press in OnMouseDown until the middle-button release in
        /// OnMouseUp; OnMouseMove pans only while it is set.
        /// </summary>
        private bool isDragging = false;

        /// <summary>
        /// Chart pan offset captured when the drag starts, so OnMouseMove can compute an absolute
        /// offset instead of adding small deltas.
        /// </summary>
        private Point startPanOffset;

        /// <summary>
        /// Pointer position, relative to CartesianChart, captured when the drag starts.
        /// </summary>
        private Point startPosition;

        public CutFillMapHistogram()
        {
            // Must run first, because the following lines use the named elements CartesianChart
            // and Histogram that it creates.
            this.InitializeComponent();

            this.chartCopyCommand = new DelegateCommand(this.ChartCopy, this.HasData);
            this.chartSaveCommand = new DelegateCommand(this.ChartSave, this.HasData);

            // The panning cursor is taken from the element stored under "cursorPanning" in the
            // controls assembly's Generic.xaml, loaded by relative pack URI.
            var genericResources = new SharedResourceDictionary();
            genericResources.Source = new Uri("/Alrinor.Sprout.Windows.Controls;component/Themes/Generic.xaml", UriKind.Relative);
            this.panningCursor = ((FrameworkElement)genericResources["cursorPanning"]).Cursor;

            this.Histogram.Cursor = Cursors.Arrow;

            // The context menu is filled on Loaded rather than here.
            this.CartesianChart.Loaded += this.OnLoaded;

            // Key handling is on the chart itself, which is why OnMouseEnter moves keyboard focus
            // to it.
            this.CartesianChart.KeyDown += this.OnKeyDown;
        }

        public Brush ChartBackground
        {
            get { return (Brush)this.GetValue(ChartBackgroundProperty); }
            set { this.SetValue(ChartBackgroundProperty, value); }
        }

        public BindableCollection<ContextMenuItemViewModel> ChartMenuItems => this.chartMenuItems;

        public FrameworkElement CurrentChartElement => this.CartesianChart;

        public Brush Highlight
        {
            get { return (Brush)this.GetValue(HighlightProperty); }
            set { this.SetValue(HighlightProperty, value); }
        }

        public IList<BucketDataViewModel> ItemsSource
        {
            get { return (IList<BucketDataViewModel>)this.GetValue(ItemsSourceProperty); }
            set { this.SetValue(ItemsSourceProperty, value); }
        }

        public int Precision
        {
            get { return (int)this.GetValue(PrecisionProperty); }
            set { this.SetValue(PrecisionProperty, value); }
        }

        public bool ShowLabels
        {
            get { return (bool)this.GetValue(ShowLabelsProperty); }
            set { this.SetValue(ShowLabelsProperty, value); }
        }

        public bool ShowScrollBars
        {
            get { return (bool)this.GetValue(ShowScrollBarsProperty); }
            set { this.SetValue(ShowScrollBarsProperty, value); }
        }

        public bool ShowTitle
        {
            get { return (bool)this.GetValue(ShowTitleProperty); }
            set { this.SetValue(ShowTitleProperty, value); }
        }

        public string Title
        {
            get { return (string)this.GetValue(TitleProperty); }
            set { this.SetValue(TitleProperty, value); }
        }

        public LinearUnit Unit
        {
            get { return (LinearUnit)this.GetValue(UnitProperty); }
            set { this.SetValue(UnitProperty, value); }
        }

        /// <summary>
        /// A double click of any button resets the zoom to 1 by 1 and returns early, so the second
        /// press of a middle double click does not start a pan.
        /// </summary>
        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            if (e.ClickCount == 2)
            {
                this.CartesianChart.Zoom = new System.Windows.Size(1, 1);

                return;
            }

            // Capturing the mouse on the chart keeps move and up events arriving while the pointer
            // is dragged outside the control, so the pan can finish in OnMouseUp.
            if (e.ChangedButton == MouseButton.Middle)
            {
                this.Cursor = this.panningCursor;

                Mouse.Capture(this.CartesianChart, System.Windows.Input.CaptureMode.Element);

                this.isDragging = true;
                this.startPanOffset = this.CartesianChart.PanOffset;
                this.startPosition = e.GetPosition(this.CartesianChart);
            }
        }

        /// <summary>
        /// Focusing the chart on hover lets the Ctrl shortcuts in OnKeyDown work without a click
        /// first; when focus is already inside the chart it is left alone.
        /// </summary>
        protected override void OnMouseEnter(MouseEventArgs e)
        {
            if (this.CartesianChart.IsKeyboardFocusWithin)
            {
                return;
            }

            this.CartesianChart.Focus();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (this.isDragging)
            {
                var position = e.GetPosition(this);
                var endx = position.X;
                var endy = position.Y;

                // New offset equals start offset plus pointer travel: with start offset (10, 0),
                // start position (100, 50) and current position (130, 40), the offset becomes (40,
                // -10).
                var panOffset = new Point(
                    this.startPanOffset.X + (endx - this.startPosition.X),
                    this.startPanOffset.Y + (endy - this.startPosition.Y));

                this.CartesianChart.PanOffset = panOffset;
            }
        }

        protected override void OnMouseUp(MouseButtonEventArgs e)
        {
            // The drag ends only when the middle button is the one released and is no longer down;
            // releasing other buttons leaves the pan running.
            if (e.MiddleButton != MouseButtonState.Pressed && e.ChangedButton == MouseButton.Middle)
            {
                if (this.isDragging)
                {
                    // CaptureMode.None releases the capture taken in OnMouseDown.
                    Mouse.Capture(this.CartesianChart, System.Windows.Input.CaptureMode.None);

                    this.isDragging = false;

                    this.Cursor = Cursors.Arrow;
                }
            }
        }

        /// <summary>
        /// Renders the element to PNG in a memory stream, then places it on the clipboard under the
        /// "PNG" format. Passing true asks the clipboard to keep the data after the application
        /// exits. The stream is disposed in finally even if the export or clipboard call throws;
        /// the argument must be a FrameworkElement or the cast throws.
        /// </summary>
        private static void CopyToClipboard(object frameworkElement)
        {
            MemoryStream stream = null;

            try
            {
                stream = new MemoryStream();
                ((FrameworkElement)frameworkElement).ExportToImage(stream, new PngBitmapEncoder());
                var obj = new System.Windows.DataObject("PNG", stream);
                System.Windows.Clipboard.SetDataObject(obj, true);
            }
            finally
            {
                if (stream != null)
                {
                    stream.Dispose();
                }
            }
        }

        /// <summary>
        /// A null new value is ignored, so clearing ChartBackground keeps whatever Background was
        /// last applied.
        /// </summary>
        private static void OnChartBackgroundPropertyChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            var chart = d as CutFillMapHistogram;

            if (chart == null)
            {
                return;
            }

            Brush value = e.NewValue as Brush;

            if (value != null)
            {
                chart.Background = value;
            }
        }

        /// <summary>
        /// Any change to Precision re-runs Update.
        /// </summary>
        private static void OnPrecisionPropertyPropertyChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            if (d is CutFillMapHistogram x)
            {
                x.Update();
            }
        }

        /// <summary>
        /// Non-bool values are ignored; true or false is copied straight to the histogram series.
        /// </summary>
        private static void OnShowLabelsPropertyChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            var chart = d as CutFillMapHistogram;

            if (chart == null)
            {
                return;
            }

            if (e.NewValue is bool)
            {
                chart.HistogramSeries.ShowLabels = (bool)e.NewValue;
            }
        }

        /// <summary>
        /// WPF does not raise this callback for the registered default of true, so the initial set
        /// of chart behaviors comes from the markup until the property actually changes.
        /// </summary>
        private static void OnShowScrollBarsPropertyChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            var chart = d as CutFillMapHistogram;

            if (chart == null)
            {
                return;
            }

            if (e.NewValue is bool)
            {
                chart.UpdateShowScrollBars((bool)e.NewValue);
            }
        }

        /// <summary>
        /// Called when Unit changes from its Meter default, refreshing the axis unit text.
        /// </summary>
        private static void OnUnitPropertyPropertyChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            if (d is CutFillMapHistogram x)
            {
                x.Update();
            }
        }

        /// <summary>
        /// Opens a save dialog owned by the main window, preselecting the path cached under
        /// "CutFillMapCalculationTool", but only if that file still exists. On confirmation the
        /// path is cached with no expiry before writing. A failed write therefore still changes the
        /// remembered path.
        /// </summary>
        private static void SaveToImage(object frameworkElement)
        {
            SaveFileLocationPicker fileLocationPicker = new SaveFileLocationPicker();
            fileLocationPicker.FileSystemTreeCustomizer = new FileSystemTreeCustomizer(nameof(Tools));
            UserFileSystemCache fileSystemCache = UserFileSystemCache.Default;
            var cachedFilePath = fileSystemCache.Get("CutFillMapCalculationTool") as string;
            fileLocationPicker.ExtensionFilters.Add(new ExtensionFilter(Properties.Resources.Chart_ImageFormat_PNG, new[] { "png" }));

            if (cachedFilePath != null)
            {
                if (File.Exists(cachedFilePath))
                {
                    fileLocationPicker.SelectedFile = cachedFilePath;
                }
            }

            fileLocationPicker.AttachFeedback();

            bool? result = fileLocationPicker.ShowDialog(Application.Current.MainWindow);

            if (result?.Equals(true) == true)
            {
                fileSystemCache.Set("CutFillMapCalculationTool", fileLocationPicker.SelectedFile, ObjectCache.InfiniteAbsoluteExpiration);

                try
                {
                    // FileMode.Create overwrites an existing file; any exception from opening or
                    // exporting is logged and shown to the user with the chosen file name.
                    using (var fileStream = File.Open(fileLocationPicker.SelectedFile, FileMode.Create))
                    {
                        ((FrameworkElement)frameworkElement).ExportToImage(fileStream, new PngBitmapEncoder());
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error(ex, Properties.Resources.Chart_CouldNotSaveChartAs);

                    TaskDialog.ShowInfo(string.Format(CultureInfo.CurrentCulture, Properties.Resources.Chart_CouldNotSaveChartAs, fileLocationPicker.SelectedFile));
                }
            }
        }

        private void ChartCopy(object obj)
        {
            // A chart that is collapsed or hidden is not copied.
            if (this.CartesianChart.Visibility != Visibility.Visible)
            {
                return;
            }

            CopyToClipboard(this.CartesianChart);
        }

        private void ChartSave(object obj)
        {
            // A chart that is collapsed or hidden is not saved.
            if (this.CartesianChart.Visibility != Visibility.Visible)
            {
                return;
            }

            SaveToImage(this.CartesianChart);
        }

        /// <summary>
        /// Returns false when the chart has no series collection or an empty one, true otherwise.
        /// </summary>
        private bool HasData(object obj)
        {
            if (this.CartesianChart.Series == null)
            {
                return false;
            }

            return this.CartesianChart.Series.Count > 0;
        }

        /// <summary>
        /// Clears the collection and adds the Copy and Save items through the appender, then
        /// returns the same instance it was given. Because of the Clear, repeated Loaded events
        /// rebuild two items instead of adding duplicates.
        /// </summary>
        private BindableCollection<ContextMenuItemViewModel> InitializeContextMenuItems(BindableCollection<ContextMenuItemViewModel> contextMenuItems)
        {
            using (var appender = new BindableCollectionAppender<ContextMenuItemViewModel>(contextMenuItems))
            {
                appender.Clear();
                appender.Add(new ContextMenuItemViewModel(Properties.Resources.Chart_Copy, "Chart_Copy", "Chart_Copy_Tooltip", this.chartCopyCommand));
                appender.Add(new ContextMenuItemViewModel(Properties.Resources.Chart_Save, "Chart_Save", "Chart_Save_Tooltip", this.chartSaveCommand));
            }

            return contextMenuItems;
        }

        /// <summary>
        /// The modifiers must be exactly Control, so Ctrl+Shift+S and similar combinations do
        /// nothing. These shortcuts call ChartSave and ChartCopy directly, without consulting
        /// HasData. Ctrl+L flips the series' label flag without changing the ShowLabels property.
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.S && e.KeyboardDevice.Modifiers == ModifierKeys.Control)
            {
                this.ChartSave(null);
            }

            if (e.Key == Key.C && e.KeyboardDevice.Modifiers == ModifierKeys.Control)
            {
                this.ChartCopy(null);
            }

            if (e.Key == Key.L && e.KeyboardDevice.Modifiers == ModifierKeys.Control)
            {
                this.HistogramSeries.ShowLabels = !this.HistogramSeries.ShowLabels;
            }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Runs on every Loaded of the chart, reattaching the refilled menu collection.
            this.PART_ChartContextMenu.ItemsSource = this.InitializeContextMenuItems(this.ChartMenuItems);
        }

        private void Update()
        {
            // The axis text is the unit's abbreviation wrapped in parentheses.
            string unitAbbreviation = $"({Abbreviation.Get(this.Unit)})";

            this.UnitHorizontalAxis.Text = unitAbbreviation;
        }

        private void UpdateShowScrollBars(bool showScrollBars)
        {
            // Adds a pan-and-zoom behavior on both axes only when none exists, so repeated true
            // values do not stack behaviors; false removes every such behavior.
            if (showScrollBars)
            {
                if (!this.CartesianChart.Behaviors.Any(b => b is ChartPanAndZoomBehavior))
                {
                    var zoom = new ChartPanAndZoomBehavior();
                    zoom.ZoomMode = ChartPanZoomMode.Both;
                    zoom.DragMode = ChartDragMode.Pan;
                    zoom.PanMode = ChartPanZoomMode.Both;
                    this.CartesianChart.Behaviors.Add(zoom);
                }
            }
            else
            {
                this.CartesianChart.Behaviors.RemoveWhere(b => b is ChartPanAndZoomBehavior);
            }
        }
    }
}
