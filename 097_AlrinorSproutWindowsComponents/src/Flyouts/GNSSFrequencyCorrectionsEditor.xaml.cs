/*
 * Displays a two-dimensional corrections array both as a grid of millimeter cells and as a 3D
 * surface chart, and lets the chart be copied or saved as a PNG. Setting Corrections caches the
 * array in values; if the control is already loaded, UpdateCorrections queues UpdateTable and then
 * UpdatePlot on the UI thread, otherwise OnLoaded queues them once loading finishes. The first
 * index of the array is the azimuth row and the second is the zenith column; row 0 gets the Dash
 * resource title in the grid and is plotted only when it is the sole row. AzimuthInterval and
 * ZenithInterval hold raw angles and are read only during those rebuilds.
 */
namespace Alrinor.Sprout.Windows.Components.Flyouts
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Runtime.Caching;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using System.Windows.Media.Media3D;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Utility.Caching;
    using Alrinor.Sprout.Windows.Controls.Telerik;
    using Alrinor.Sprout.Windows.Controls.Telerik.Columns;
    using Alrinor.Sprout.Windows.UserControls.Chart3D;
    using Alrinor.Sprout.Windows.UserControls.TaskDialog;
    using Alrinor.Sprout.Windows.ViewModels;
    using NLog;
    using Telerik.Windows.Controls;
    using Telerik.Windows.Controls.GridView;
    using Telerik.Windows.Data;
    using Telerik.Windows.Media.Imaging;
    using Caliburn.Micro;
    public partial class GNSSFrequencyCorrectionsEditor : UserControl
    {
        #region Public static fields

        /// <summary>
        /// Backing store for the AzimuthInterval dependency property.
        /// </summary>
        public static readonly System.Windows.DependencyProperty AzimuthIntervalProperty =
            System.Windows.DependencyProperty.Register(nameof(AzimuthInterval), typeof(double), typeof(GNSSFrequencyCorrectionsEditor),
                new System.Windows.PropertyMetadata(360.0.ToRawAngle(AngularUnit.DecimalDegrees)));

        /// <summary>
        /// Backing store for the Corrections dependency property.
        /// </summary>
        public static readonly System.Windows.DependencyProperty CorrectionsProperty =
            System.Windows.DependencyProperty.Register(nameof(Corrections), typeof(double[,]), typeof(GNSSFrequencyCorrectionsEditor),
                new System.Windows.PropertyMetadata(null, OnCorrectionsPropertyChanged));

        /// <summary>
        /// Backing store for the IsReadOnly dependency property.
        /// </summary>
        public static readonly System.Windows.DependencyProperty IsReadOnlyProperty =
            System.Windows.DependencyProperty.Register(nameof(IsReadOnly), typeof(bool), typeof(GNSSFrequencyCorrectionsEditor),
                new System.Windows.PropertyMetadata(true));

        /// <summary>
        /// Backing store for the ZenithInterval dependency property.
        /// </summary>
        public static readonly System.Windows.DependencyProperty ZenithIntervalProperty =
            System.Windows.DependencyProperty.Register(nameof(ZenithInterval), typeof(double), typeof(GNSSFrequencyCorrectionsEditor),
                new System.Windows.PropertyMetadata(5.0.ToRawAngle(AngularUnit.DecimalDegrees)));

        #endregion

        #region Private fields

        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        private readonly DelegateCommand chartCopyCommand;
        private readonly DelegateCommand chartSaveCommand;

        /// <summary>
        /// Row model handed to the grid; it is replaced with a new MatrixItem each time UpdateTable
        /// runs.
        /// </summary>
        private MatrixItem<double> source;
        /// <summary>
        /// Latest Corrections array, cached by the change callback even before the control is
        /// loaded so OnLoaded can render it; when null, both updaters return without touching the
        /// grid or the chart.
        /// </summary>
        private double[,] values;

        #endregion

        #region Public properties

        /// <summary>
        /// Raw angle between successive azimuth rows, used for the row titles and the chart's X
        /// positions, with a default of 360 degrees. No change callback is registered, so a new
        /// value appears only after the next table or plot rebuild.
        /// </summary>
        public double AzimuthInterval
        {
            get
            {
                return (double)this.GetValue(AzimuthIntervalProperty);
            }

            set
            {
                this.SetValue(AzimuthIntervalProperty, value);
            }
        }

        /// <summary>
        /// Correction matrix indexed [azimuth row, zenith column]; the plot multiplies its values
        /// by 1000 for the chart's millimeter Z axis.
        /// </summary>
        public double[,] Corrections
        {
            get
            {
                return (double[,])this.GetValue(CorrectionsProperty);
            }

            set
            {
                this.SetValue(CorrectionsProperty, value);
            }
        }

        /// <summary>
        /// Copied into each value column's IsReadOnly when UpdateTable builds the columns, so a
        /// later change takes effect only on the next rebuild; the Azimuth label column is
        /// read-only regardless.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return (bool)this.GetValue(IsReadOnlyProperty);
            }

            set
            {
                this.SetValue(IsReadOnlyProperty, value);
            }
        }

        /// <summary>
        /// Raw angle between zenith columns. Column y gets the header y times this interval, and
        /// the chart plots it as an elevation of 90 degrees minus that angle; the default is 5
        /// degrees.
        /// </summary>
        public double ZenithInterval
        {
            get
            {
                return (double)this.GetValue(ZenithIntervalProperty);
            }

            set
            {
                this.SetValue(ZenithIntervalProperty, value);
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Renders the element to PNG in memory and puts it on the clipboard under the format name
        /// from Chart_ImageClipboardFormat_PNG; the true argument keeps the data on the clipboard
        /// after the application exits.
        /// </summary>
        private static void CopyToClipboard(object frameworkElement)
        {
            using (var memoryStream = new MemoryStream())
            {
                ((FrameworkElement)frameworkElement).ExportToImage(memoryStream, new PngBitmapEncoder());

                Clipboard.SetDataObject(new DataObject(Properties.Resources.Chart_ImageClipboardFormat_PNG, memoryStream), true);
            }
        }

        /// <summary>
        /// Runs on every Corrections change. The array is cached first so OnLoaded can pick it up
        /// later, and the table and plot are rebuilt here only when the control is already loaded.
        /// </summary>
        private static void OnCorrectionsPropertyChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as GNSSFrequencyCorrectionsEditor;
            if (control is null)
            {
                return;
            }

            control.CacheValues(e);

            if (!control.IsLoaded)
            {
                return;
            }

            control.UpdateCorrections();
        }

        /// <summary>
        /// Asks for a target file with a PNG-only picker, writes the element as a PNG, and stores
        /// the chosen path in the user file-system cache with no expiry; that path is preselected
        /// next time only if the file still exists.
        /// </summary>
        private static void SaveToImage(object frameworkElement)
        {
            var picker = new SaveFileLocationPicker();
            picker.FileSystemTreeCustomizer = new FileSystemTreeCustomizer(Properties.Resources.Chart_ImageFormat_PNG);
            picker.ExtensionFilters.Add(new ExtensionFilter(Properties.Resources.Chart_ImageFormat_PNG, new[] { Properties.Resources.Chart_ImageFormat_PNG_Extension }));

            var cache = UserFileSystemCache.Default;
            var lastSelectedFile = cache.Get(Properties.Resources.Chart_ImageSelectedFile) as string;
            if (lastSelectedFile != null && File.Exists(lastSelectedFile))
            {
                picker.SelectedFile = lastSelectedFile;
            }

            FeedbackProvider.AttachFeedback(picker);

            var result = picker.ShowDialog(Application.Current.MainWindow);
            // ShowDialog returns a nullable bool, so both a cancelled dialog and a null result
            // skip the save.
            if (result == true)
            {
                try
                {
                    // FileMode.Create overwrites any existing file at that path.
                    using (var stream = File.Open(picker.SelectedFile, FileMode.Create))
                    {
                        ((FrameworkElement)frameworkElement).ExportToImage(stream, new PngBitmapEncoder());
                    }
                }
                catch (Exception ex)
                {
                    // A failure is logged and reported in an info dialog naming the file; the
                    // dialog's task is discarded, so this method does not wait for it.
                    Logger.Error(ex, "Could not save the chart as image.");
                    _ = TaskDialog.ShowInfo(string.Format(CultureInfo.CurrentCulture, Properties.Resources.Chart_CouldNotSaveChartAs, picker.SelectedFile));
                }

                // The path is remembered even when writing failed, because this step follows the
                // try/catch.
                cache.Set(Properties.Resources.Chart_ImageSelectedFile, picker.SelectedFile, ObjectCache.InfiniteAbsoluteExpiration);
            }
        }

        private void CacheValues(DependencyPropertyChangedEventArgs e)
        {
            this.values = e.NewValue as double[,];
        }

        private void ChartCopy(object obj)
        {
            CopyToClipboard(this.Chart3D);
        }

        private void ChartSave(object obj)
        {
            SaveToImage(this.Chart3D);
        }

        /// <summary>
        /// Resets the fixed chart layout before every plot: azimuth runs from 0 to 360 on X with
        /// ticks every 60, elevation runs from 0 to 90 on Y with ticks every 30, fonts and colors
        /// come from the chart control, and the view sits at 25 degrees elevation and -30 degrees
        /// azimuth.
        /// </summary>
        private void InitializeChart()
        {
            this.Chart3D.Draw3DChart.IsLineColorMatch = true;
            ((DataSeriesLine3D)this.Chart3D.DataSeries).LineColor = Brushes.DimGray;
            ((DataSeriesLine3D)this.Chart3D.DataSeries).LineThickness = 0.5;
            this.Chart3D.Draw3DChart.NumberContours = 10;

            this.Chart3D.ChartStyle.Xmin = 0.0;
            this.Chart3D.ChartStyle.Xmax = 360.0;
            this.Chart3D.ChartStyle.Ymin = 0.0;
            this.Chart3D.ChartStyle.Ymax = 90;
            this.Chart3D.ChartStyle.XTick = 60.0;
            this.Chart3D.ChartStyle.YTick = 30.0;
            this.Chart3D.ChartStyle.ZTick = 5.0;
            this.Chart3D.ChartStyle.GridlineColor = Brushes.DimGray;
            this.Chart3D.ChartStyle.ZTick = 5.0;

            this.Chart3D.ChartStyle.XLabel = Properties.Resources.Flyout_GNSSAntennaCalibration_Azimuth;
            this.Chart3D.ChartStyle.XLabelUnit = Properties.Resources.Flyout_GNSSAntennaCalibration_Abbreviation_Degree;
            this.Chart3D.ChartStyle.YLabel = Properties.Resources.Flyout_GNSSAntennaCalibration_Elevation;
            this.Chart3D.ChartStyle.YLabelUnit = Properties.Resources.Flyout_GNSSAntennaCalibration_Abbreviation_Degree;
            this.Chart3D.ChartStyle.ZLabel = Properties.Resources.Flyout_GNSSAntennaCalibration_PCV;
            this.Chart3D.ChartStyle.ZLabelUnit = Properties.Resources.Flyout_GNSSAntennaCalibration_Abbreviation_Millimeter;

            this.Chart3D.ChartStyle.LabelFont = this.Chart3D.FontFamily;
            this.Chart3D.ChartStyle.LabelFontSize = this.Chart3D.FontSize;
            this.Chart3D.ChartStyle.LabelColor = this.Chart3D.Foreground;
            this.Chart3D.ChartStyle.TitleFont = this.Chart3D.FontFamily;
            this.Chart3D.ChartStyle.TitleFontSize = this.Chart3D.FontSize;
            this.Chart3D.ChartStyle.TitleColor = this.Chart3D.Foreground;

            this.Chart3D.ChartStyle.TickFont = this.Chart3D.FontFamily;
            this.Chart3D.ChartStyle.TickFontSize = this.Chart3D.FontSize;
            this.Chart3D.ChartStyle.TickColor = this.Chart3D.Foreground;

            this.Chart3D.ChartStyle.Elevation = 25;
            this.Chart3D.ChartStyle.Azimuth = -30;

            // Aligns the data series' lower limits with the axis minima, so the series and the
            // axes share the same lower bounds.
            this.Chart3D.DataSeries.XLimitMin = this.Chart3D.ChartStyle.Xmin;
            this.Chart3D.DataSeries.YLimitMin = this.Chart3D.ChartStyle.Ymin;
        }

        private System.Collections.Generic.IEnumerable<ContextMenuItemViewModel> InitializeContextMenuItems()
        {
            return new List<ContextMenuItemViewModel>
            {
                new ContextMenuItemViewModel(
                    Properties.Resources.Chart_Copy,
                    "CopyToClipboard",
                    "Ctrl+C",
                    this.chartCopyCommand),
                new ContextMenuItemViewModel(
                    Properties.Resources.Chart_Save,
                    "SaveToImage",
                    "Ctrl+S",
                    this.chartSaveCommand),
            };
        }

        /// <summary>
        /// Handles Ctrl+C for copy and Ctrl+S for save; the modifier test is an exact match, so
        /// Ctrl+Shift+C or Ctrl+Alt+S does nothing.
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.C && e.KeyboardDevice.Modifiers == ModifierKeys.Control)
            {
                CopyToClipboard(this.Chart3D);
            }
            else if (e.Key == Key.S && e.KeyboardDevice.Modifiers == ModifierKeys.Control)
            {
                SaveToImage(this.Chart3D);
            }
        }

        /// <summary>
        /// Renders a Corrections value that arrived before loading; when no array is cached, the
        /// grid and chart stay empty.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (this.values is null)
            {
                return;
            }

            Execute.OnUIThreadAsync(this.UpdateTable);
            Execute.OnUIThreadAsync(this.UpdatePlot);
        }

        /// <summary>
        /// Moves keyboard focus into the chart when the pointer enters it, unless focus is already
        /// inside, so keyboard input reaches the chart without a click.
        /// </summary>
        private void OnMouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (!this.Chart3D.IsKeyboardFocusWithin)
            {
                this.Chart3D.Focus();
            }
        }

        /// <summary>
        /// Execute.OnUIThreadAsync posts both rebuilds to the UI thread, with the table queued
        /// before the plot.
        /// </summary>
        private void UpdateCorrections()
        {
            BusyManager.Instance.MarkBusyUntilIdle(typeof(GNSSFrequencyCorrectionsEditor), GetType().Name);

            Execute.OnUIThreadAsync(this.UpdateTable);
            Execute.OnUIThreadAsync(this.UpdatePlot);
        }

        /// <summary>
        /// Builds the surface from values, turning each sampled row into an azimuth position and
        /// each column into an elevation; the busy indicator stays on while the points are
        /// computed.
        /// </summary>
        private void UpdatePlot()
        {
            if (this.values is null)
            {
                return;
            }

            BusyManager.Instance.MarkBusyUntilIdle(typeof(GNSSFrequencyCorrectionsEditor), GetType().Name);

            this.BusyIndicatorChart3D.DisplayAfter = TimeSpan.Zero;
            this.BusyIndicatorChart3D.IsBusy = true;

            var xCount = this.values.GetLength(0);
            var yCount = this.values.GetLength(1);
            var isAzimuthIndependent = false;
            // A single-row array has no azimuth dependence. xCount becomes 74, so the loop makes
            // 73 points at 5 degree steps from 0 to 360 inclusive, all reading row 0.
            if (xCount == 1)
            {
                xCount = 74;
                isAzimuthIndependent = true;
            }

            this.InitializeChart();

            ((DataSeriesSurface)this.Chart3D.DataSeries).XNumber = xCount - 1;
            ((DataSeriesSurface)this.Chart3D.DataSeries).YNumber = yCount;

            // Starting the extremes at -1 and 1 makes the Z range at least 2 wide, even for
            // all-zero data.
            var zMin = -1.0;
            var zMax = 1.0;
            ((DataSeriesSurface)this.Chart3D.DataSeries).PointArray = new Point3D[xCount - 1, yCount];

            // The loop starts at 1 because row 0 is not a sampled azimuth outside the single-row
            // case. With a 5 degree AzimuthInterval and 74 rows, row i lands at (i - 1) * 5,
            // giving 0 to 360.
            for (var i = 1; i < xCount; i++)
            {
                var x = (i - 1) * (isAzimuthIndependent ? 5.0 : this.AzimuthInterval.ToAngleInUnit(AngularUnit.DecimalDegrees));
                for (var j = 0; j < yCount; j++)
                {
                    // Converts zenith to elevation, with π/2 standing for 90 degrees: when
                    // ZenithInterval is 5 degrees, j = 2 gives 90 minus 10, which is 80 degrees.
                    var y = (Math.PI / 2.0 - (j * this.ZenithInterval)).ToRawAngleInUnit(AngularUnit.DecimalDegrees);
                    // Scaled by 1000 to match the millimeter Z label.
                    var z = this.values[isAzimuthIndependent ? 0 : i, j] * 1000.0;

                    var newValue = new Point3D(x, y, z);
                    ((DataSeriesSurface)this.Chart3D.DataSeries).PointArray[i - 1, j] = newValue;

                    if (z > zMax)
                    {
                        zMax = z;
                    }

                    if (z < zMin)
                    {
                        zMin = z;
                    }
                }
            }

            // Pads the Z axis by a third of the data span, rounded. For z from -1 to 5, the span
            // is 6 and the padding is 2, giving Zmin -3 and Zmax 7; the minimum span of 2 still
            // yields a padding of 1, since 0.67 rounds to 1.
            this.Chart3D.ChartStyle.Zmin = zMin - Math.Round((zMax - zMin) / 3.0);
            this.Chart3D.ChartStyle.Zmax = zMax + Math.Round((zMax - zMin) / 3.0);

            this.Chart3D.Refresh();

            this.BusyIndicatorChart3D.IsBusy = false;
        }

        /// <summary>
        /// Rebuilds the grid from values. Each azimuth row gets a title: the Dash resource for row
        /// 0, and (x - 1) times AzimuthInterval in whole degrees for the rest. A read-only label
        /// column comes first, then one value column per zenith index.
        /// </summary>
        private void UpdateTable()
        {
            if (this.values is null)
            {
                return;
            }

            BusyManager.Instance.MarkBusyUntilIdle(typeof(GNSSFrequencyCorrectionsEditor), GetType().Name);

            this.PART_BusyIndicatorRadGridView.IsBusy = true;

            var xCount = this.values.GetLength(0);
            var yCount = this.values.GetLength(1);

            var headersTitle = new List<string> { Properties.Resources.Dash };
            for (var x = 1; x < xCount; x++)
            {
                headersTitle.Add(((x - 1) * this.AzimuthInterval).ToRawAngleString(AngularUnit.DecimalDegrees, 0));
            }

            this.source = new MatrixItem<double>(this.values, headersTitle);

            // The columns are cleared and recreated on every rebuild because their count follows
            // the array's second dimension.
            this.RadGridView.Columns.Clear();
            {
                var labelColumn = new LabelColumn
                {
                    DataMemberBinding = new Binding(nameof(MatrixItemRow<double>.Title)),
                    Header = Properties.Resources.Azimuth,
                    IsReadOnly = true,
                    IsSortable = false,
                };
                this.RadGridView.Columns.Add(labelColumn);
            }

            for (var y = 0; y < yCount; y++)
            {
                // Binds to the row property named Column plus the index, for example Column0 for y
                // = 0.
                var yItemTitle = nameof(MatrixItemRow<double>.Column) + y;

                var millimeterColumn = new MillimeterColumn
                    {
                        DataMemberBinding = new Binding(yItemTitle),
                        Header = (y * this.ZenithInterval).ToRawAngleString(AngularUnit.DecimalDegrees, 0),
                        EditTriggers = GridViewEditTriggers.CurrentCellClick,
                        Precision = 2,
                        IsReadOnly = this.IsReadOnly,
                    };
                this.RadGridView.Columns.Add(millimeterColumn);
            }

            this.RadGridView.ItemsSource = this.source.Rows;
            this.PART_BusyIndicatorRadGridView.IsBusy = false;
        }
        #endregion
    }
}
