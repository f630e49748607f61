/*
 * Shows a GNSS obstruction as an editable polar chart, with an area series bound to the data
 * item's Vertices and a point series bound to its Items. Setting GNSSObstruction wraps it in a
 * GNSSObstructionDataItem, and setting that item binds both series and keeps a copy that Reset
 * restores from. Mouse handlers convert chart positions into an (azimuth, elevation) point.
 * Left-dragging a point moves it, Ctrl+left-click adds points, and a right-click records the
 * position and point that the context menu commands then act on. The context menu is rebuilt when
 * the chart loads and each time the menu opens, so the command parameters it captures are current.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Windows.Components.Gnss.Properties;
using Alrinor.Sprout.Windows.Controls.Telerik;
using Alrinor.Sprout.Windows.ViewModels;
using Telerik.Charting;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.ChartView;
using Ellipse = System.Windows.Shapes.Ellipse;
using Point = System.Windows.Point;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    public partial class GNSSObstructionControl
    {
        /// <summary>
        /// Written by OnRadPolarChartMouseMove on every move over the chart; it holds NaN
        /// coordinates when the cursor is outside the plotted elevation range.
        /// </summary>
        public static readonly DependencyProperty MousePositionProperty = DependencyProperty.Register(
            nameof(MousePosition),
            typeof(IPoint2),
            typeof(GNSSObstructionControl),
            new PropertyMetadata(null));

        /// <summary>
        /// Changing this replaces GNSSObstructionDataItem, which in turn rebinds the chart series.
        /// </summary>
        public static readonly DependencyProperty GNSSObstructionProperty = DependencyProperty.Register(
            nameof(GNSSObstruction),
            typeof(IGNSSObstruction),
            typeof(GNSSObstructionControl),
            new PropertyMetadata(null, OnGNSSObstructionChanged));

        /// <summary>
        /// Changing this rebinds both chart series and refreshes gnssObstructionDataItemCache.
        /// </summary>
        public static readonly DependencyProperty GNSSObstructionDataItemProperty = DependencyProperty.Register(
            nameof(GNSSObstructionDataItem),
            typeof(GNSSObstructionDataItem),
            typeof(GNSSObstructionControl),
            new PropertyMetadata(null, OnGNSSObstructionDataItemChanged));

        public static readonly DependencyProperty ExportCommandProperty = DependencyProperty.Register(
            nameof(ExportCommand),
            typeof(ICommand),
            typeof(GNSSObstructionControl),
            new PropertyMetadata(null));

        public static readonly DependencyProperty ImportCommandProperty = DependencyProperty.Register(
            nameof(ImportCommand),
            typeof(ICommand),
            typeof(GNSSObstructionControl),
            new PropertyMetadata(null));

        public static readonly DependencyProperty PrecisionProperty = DependencyProperty.Register(
            nameof(Precision),
            typeof(int),
            typeof(GNSSObstructionControl),
            new PropertyMetadata(2));

        public static readonly DependencyProperty UnitProperty = DependencyProperty.Register(
            nameof(Unit),
            typeof(AngularUnit),
            typeof(GNSSObstructionControl),
            new PropertyMetadata(AngularUnit.Grads));

        /// <summary>
        /// Parameter is the chart position captured at the last right-click; enabled only by
        /// CanAddNewPointDataItem.
        /// </summary>
        private readonly DelegateCommand addNewPointDataItemCommand;
        private readonly DelegateCommand chartCopyCommand;
        /// <summary>
        /// Copy, save and clear-all share HasData, so they are disabled until the data item holds
        /// at least one point.
        /// </summary>
        private readonly DelegateCommand chartSaveCommand;
        private readonly DelegateCommand clearAllCommand;
        private readonly DelegateCommand deleteCommand;
        private readonly DelegateCommand resetCommand;
        /// <summary>
        /// Point being moved by a left-drag; set by OnPointDataItemMouseDown and cleared on mouse
        /// up, on mouse leave and on a right press over a point.
        /// </summary>
        private GNSSObstructionPointDataItem draggedItem;
        /// <summary>
        /// Snapshot taken when GNSSObstructionDataItem is assigned; Reset rebuilds the live items
        /// from it.
        /// </summary>
        private GNSSObstructionDataItem gnssObstructionDataItemCache;
        /// <summary>
        /// Point under the last right-click, passed to the Delete menu item; null when the
        /// right-click missed every point, which disables Delete.
        /// </summary>
        private GNSSObstructionPointDataItem selectedItem;

        /// <summary>
        /// Chart position (azimuth, elevation) of the last right press; passed to the New menu item
        /// as its parameter.
        /// </summary>
        private IPoint2 selectedMousePosition;

        public GNSSObstructionControl()
        {
            // Must run first, because the PART_ chart fields used below are created by it.
            this.InitializeComponent();

            this.RadPolarChartMenuItems =
                new BindableCollection<Sprout.Windows.ViewModels.NodeViewModel<ContextMenuItemViewModel>>();
            this.chartCopyCommand = new DelegateCommand(this.ChartCopy, this.HasData);
            this.chartSaveCommand = new DelegateCommand(this.ChartSave, this.HasData);
            this.clearAllCommand = new DelegateCommand(this.ClearAll, this.HasData);
            this.deleteCommand = new DelegateCommand(this.Delete, CanDelete);
            this.resetCommand = new DelegateCommand(this.Reset, this.CanReset);
            this.addNewPointDataItemCommand = new DelegateCommand(this.AddNewPointDataItem, this.CanAddNewPointDataItem);

            // Handled on both the chart and the control; OnKeyDown marks the shortcuts handled so
            // a bubbling key press is not acted on twice.
            this.PART_RadPolarChart.KeyDown += this.OnKeyDown;
            this.KeyDown += this.OnKeyDown;

            // The context menu is built on load and torn down on unload of the chart, not of the
            // control.
            this.PART_RadPolarChart.Loaded += this.OnLoaded;
            this.PART_RadPolarChart.Unloaded += this.OnUnloaded;
        }

        public FrameworkElement CurrentChartElement => this.PART_RadPolarChart;

        public ICommand ExportCommand
        {
            get => (ICommand)this.GetValue(ExportCommandProperty);
            set => this.SetValue(ExportCommandProperty, value);
        }

        public GNSSObstruction GNSSObstruction
        {
            get => (GNSSObstruction)this.GetValue(GNSSObstructionProperty);
            set => this.SetValue(GNSSObstructionProperty, value);
        }

        public GNSSObstructionDataItem GNSSObstructionDataItem
        {
            get => (GNSSObstructionDataItem)this.GetValue(GNSSObstructionDataItemProperty);
            set => this.SetValue(GNSSObstructionDataItemProperty, value);
        }

        public ICommand ImportCommand
        {
            get => (ICommand)this.GetValue(ImportCommandProperty);
            set => this.SetValue(ImportCommandProperty, value);
        }

        public IPoint2 MousePosition
        {
            get => (IPoint2)this.GetValue(MousePositionProperty);
            set => this.SetValue(MousePositionProperty, value);
        }

        public int Precision
        {
            get => (int)this.GetValue(PrecisionProperty);
            set => this.SetValue(PrecisionProperty, value);
        }

        public BindableCollection<Sprout.Windows.ViewModels.NodeViewModel<ContextMenuItemViewModel>>
            RadPolarChartMenuItems { get; }

        public AngularUnit Unit
        {
            get => (AngularUnit)this.GetValue(UnitProperty);
            set => this.SetValue(UnitProperty, value);
        }

        private static bool CanDelete(object obj) => obj is GNSSObstructionPointDataItem;

        /// <summary>
        /// Converts the mouse position into Point2(azimuth, elevation). The chart's angle is
        /// shifted by StartAngle so azimuth is measured from the chart's zero direction. Both
        /// values go through ToAngle, and the radial value is then compared with π/2, so any
        /// position whose converted radial value exceeds a quarter turn gives Point2.NaN, as do a
        /// null chart and non-numeric data.
        /// </summary>
        private static IPoint2 GetMousePosition(RadPolarChart radPolarChart, MouseEventArgs e)
        {
            if (radPolarChart is null)
            {
                return Point2.NaN;
            }

            var data = radPolarChart.ConvertPointToData(e.GetPosition(radPolarChart));

            if (!(data.FirstValue is double item1) || !(data.SecondValue is double item2))
            {
                return Point2.NaN;
            }

            item2 -= radPolarChart.StartAngle;
            item1 = item1.ToAngle(AngularUnit.Grads);
            item2 = item2.ToAngle(AngularUnit.Grads);

            if (item1 > System.Math.PI / 2)
            {
                return Point2.NaN;
            }

            return new Point2(item2, item1);
        }

        private static void OnGNSSObstructionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is GNSSObstructionControl gnssObstructionControl))
            {
                return;
            }

            // A null or non-IGNSSObstruction value clears the data item, which in turn clears both
            // series through OnGNSSObstructionDataItemChanged.
            if (!(e.NewValue is IGNSSObstruction gnssObstruction))
            {
                gnssObstructionControl.GNSSObstructionDataItem = null;

                return;
            }

            gnssObstructionControl.GNSSObstructionDataItem = new GNSSObstructionDataItem(gnssObstruction);
        }

        private static void OnGNSSObstructionDataItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is GNSSObstructionControl gnssObstructionControl))
            {
                return;
            }

            if (!(e.NewValue is GNSSObstructionDataItem gnssObstructionDataItem))
            {
                (gnssObstructionControl.PART_PolarAreaSeries as ChartSeries).ItemsSource = null;
                (gnssObstructionControl.PART_PolarPointSeries as ChartSeries).ItemsSource = null;

                return;
            }

            // Copied before the series are bound, so later edits to the live item do not reach the
            // cache that Reset restores from.
            gnssObstructionControl.gnssObstructionDataItemCache = new GNSSObstructionDataItem(gnssObstructionDataItem);

            (gnssObstructionControl.PART_PolarAreaSeries as ChartSeries).ItemsSource =
                gnssObstructionDataItem.Vertices;
            (gnssObstructionControl.PART_PolarPointSeries as ChartSeries).ItemsSource = gnssObstructionDataItem.Items;
        }

        /// <summary>
        /// Precondition: CanAddNewPointDataItem returned true, so GNSSObstructionDataItem is not
        /// null. An empty obstruction is seeded with a full ring instead of one point.
        /// </summary>
        private void AddNewPointDataItem(object obj)
        {
            if (!(obj is IPoint2 mousePosition))
            {
                return;
            }

            if (!this.GNSSObstructionDataItem.Items.Any())
            {
                var items = new List<GNSSObstructionPointDataItem>();

                // Twelve steps of π/6 cover a full turn at the clicked elevation. Because the
                // azimuth is increased before each point is built, a click at azimuth 0.1 gives
                // points at 0.1 + π/6 ≈ 0.624 up to 0.1 + 2π, the last landing in the clicked
                // direction.
                var step = System.Math.PI / 6;

                var rawAzimuth = mousePosition.GetX();

                do
                {
                    items.Add(new GNSSObstructionPointDataItem(rawAzimuth += step, mousePosition.GetY(),
                        AngularUnit.Radians));
                } while (items.Count < 12);

                this.GNSSObstructionDataItem.AddItems(items);

                return;
            }

            // Once points exist, only the clicked point is added.
            this.GNSSObstructionDataItem.AddItem(
                new GNSSObstructionPointDataItem(mousePosition.GetX(), mousePosition.GetY(), AngularUnit.Radians));
        }

        /// <summary>
        /// Rejects a non-point parameter, a NaN azimuth or elevation (a click outside the elevation
        /// range) and a missing data item. It also rejects an azimuth the data item already
        /// contains, so two points never share an azimuth.
        /// </summary>
        private bool CanAddNewPointDataItem(object obj)
        {
            if (!(obj is IPoint2 mousePosition))
            {
                return false;
            }

            if (double.IsNaN(mousePosition.GetX()))
            {
                return false;
            }

            if (this.GNSSObstructionDataItem is null)
            {
                return false;
            }

            var rawElevation = mousePosition.GetY();

            if (double.IsNaN(rawElevation))
            {
                return false;
            }

            return !this.GNSSObstructionDataItem.Contains(mousePosition.GetX());
        }

        /// <summary>
        /// Reset is offered only when there is a non-empty snapshot to restore and a live data item
        /// to restore into.
        /// </summary>
        private bool CanReset(object obj)
        {
            if (this.gnssObstructionDataItemCache == null || this.gnssObstructionDataItemCache.Items.Count <= 0)
            {
                return false;
            }

            return this.GNSSObstructionDataItem != null;
        }

        private void ChartCopy(object obj)
        {
            ChartUtility.CopyToClipboard(this.PART_RadPolarChart);
        }

        private void ChartSave(object obj)
        {
            ChartUtility.SaveToImage(this.PART_RadPolarChart);
        }

        private void ClearAll(object obj)
        {
            var gnssObstructionDataItem = this.GNSSObstructionDataItem;

            if (gnssObstructionDataItem is null)
            {
                return;
            }

            gnssObstructionDataItem.Clear();
        }

        private void Delete(object obj)
        {
            var gnssObstructionDataItem = this.GNSSObstructionDataItem;

            if (gnssObstructionDataItem is null)
            {
                return;
            }

            gnssObstructionDataItem.Remove(obj as GNSSObstructionPointDataItem);
        }

        /// <summary>
        /// A null data item or null Items gives null, and null &gt; 0 is false, so the commands
        /// stay disabled.
        /// </summary>
        private bool HasData(object obj) => this.GNSSObstructionDataItem?.Items?.Count > 0;

        /// <summary>
        /// Clears and refills the menu. The New and Delete items capture selectedMousePosition and
        /// selectedItem as they are at this moment, which is why the menu is rebuilt each time it
        /// opens.
        /// </summary>
        private void InitializeContextMenuItems(
            BindableCollection<Sprout.Windows.ViewModels.NodeViewModel<ContextMenuItemViewModel>> contextMenuItems)
        {
            using (var contextMenuItemsAppender = new BindableCollectionAppender<
                Sprout.Windows.ViewModels.NodeViewModel<ContextMenuItemViewModel>>(contextMenuItems))
            {
                contextMenuItemsAppender.Clear();

                contextMenuItemsAppender.Add(new Sprout.Windows.ViewModels.NodeViewModel<ContextMenuItemViewModel>(
                    new ContextMenuItemViewModel(Properties.Resources.GNSSObstructionControl_New, "GNSSObstructionControl_NewID", "GNSSObstructionControl_NewCommand", this.addNewPointDataItemCommand, this.selectedMousePosition)));
                contextMenuItemsAppender.Add(new Sprout.Windows.ViewModels.NodeViewModel<ContextMenuItemViewModel>(
                    new ContextMenuItemViewModel(Properties.Resources.GNSSObstructionControl_Delete, "GNSSObstructionControl_DeleteID", "GNSSObstructionControl_DeleteCommand", this.deleteCommand,
                        this.selectedItem)));

                contextMenuItemsAppender.Add(
                    new Sprout.Windows.ViewModels.NodeViewModel<ContextMenuItemViewModel>(
                        ContextMenuItemViewModel.Separator));

                contextMenuItemsAppender.Add(new Sprout.Windows.ViewModels.NodeViewModel<ContextMenuItemViewModel>(
                    new ContextMenuItemViewModel(Properties.Resources.GNSSObstructionControl_Reset, "GNSSObstructionControl_ResetID", "GNSSObstructionControl_ResetCommand", this.resetCommand)));
                contextMenuItemsAppender.Add(
                    new Sprout.Windows.ViewModels.NodeViewModel<ContextMenuItemViewModel>(
                        new ContextMenuItemViewModel(Properties.Resources.GNSSObstructionControl_ClearAll, "GNSSObstructionControl_ClearAllID", "GNSSObstructionControl_ClearAllCommand", this.clearAllCommand)));

                contextMenuItemsAppender.Add(
                    new Sprout.Windows.ViewModels.NodeViewModel<ContextMenuItemViewModel>(
                        ContextMenuItemViewModel.Separator));

                // Import receives the live data item as its parameter and needs only a data item
                // to exist.
                if (this.ImportCommand != null && this.GNSSObstructionDataItem != null)
                {
                    contextMenuItemsAppender.Add(
                        new Sprout.Windows.ViewModels.NodeViewModel<ContextMenuItemViewModel>(
                            new ContextMenuItemViewModel(Properties.Resources.GNSSObstructionControl_Import, "GNSSObstructionControl_ImportID", "GNSSObstructionControl_ImportCommand", this.ImportCommand,
                                this.GNSSObstructionDataItem)));
                }

                // Export is offered only when there are points to export, and receives the
                // underlying GNSSObstruction.
                if (this.ExportCommand != null && this.GNSSObstructionDataItem != null &&
                    this.GNSSObstructionDataItem.Items.Count > 0)
                {
                    contextMenuItemsAppender.Add(
                        new Sprout.Windows.ViewModels.NodeViewModel<ContextMenuItemViewModel>(
                            new ContextMenuItemViewModel(Properties.Resources.GNSSObstructionControl_Export, "GNSSObstructionControl_ExportID", "GNSSObstructionControl_ExportCommand", this.ExportCommand,
                                this.GNSSObstructionDataItem?.GNSSObstruction)));
                }

                // The separator before the chart items appears only when a data item exists and at
                // least one of Import or Export is set.
                if (this.ImportCommand != null || this.ExportCommand != null)
                {
                    if (this.GNSSObstructionDataItem != null)
                    {
                        contextMenuItemsAppender.Add(
                            new Sprout.Windows.ViewModels.NodeViewModel<ContextMenuItemViewModel>(
                                ContextMenuItemViewModel.Separator));
                    }
                }

                contextMenuItemsAppender.Add(new Sprout.Windows.ViewModels.NodeViewModel<ContextMenuItemViewModel>(
                    new ContextMenuItemViewModel(Properties.Resources.Chart_Copy, "GNSSObstructionControl_ChartCopyID", "GNSSObstructionControl_ChartCopyCommand", this.chartCopyCommand)));
                contextMenuItemsAppender.Add(new Sprout.Windows.ViewModels.NodeViewModel<ContextMenuItemViewModel>(
                    new ContextMenuItemViewModel(Properties.Resources.Chart_Save, "GNSSObstructionControl_ChartSaveID", "GNSSObstructionControl_ChartSaveCommand", this.chartSaveCommand)));
            }
        }

        /// <summary>
        /// Rebuilding here picks up the position and point recorded by the preceding right mouse
        /// press.
        /// </summary>
        private void OnContextMenuOpening(object sender, Telerik.Windows.RadRoutedEventArgs e)
        {
            if (!(sender is RadContextMenu contextMenu))
            {
                return;
            }

            this.InitializeContextMenuItems(this.RadPolarChartMenuItems);
            contextMenu.ItemsSource = this.RadPolarChartMenuItems;
        }

        /// <summary>
        /// The modifiers must be exactly Control, so Ctrl+Shift+C or Ctrl+Alt+S do nothing. Unlike
        /// the menu commands, these shortcuts do not check HasData.
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyboardDevice.Modifiers != ModifierKeys.Control)
            {
                return;
            }

            var key = e.Key;

            if (key == Key.C)
            {
                this.ChartCopy(null);
                // Marking the event handled stops it bubbling from the chart to the control's own
                // KeyDown handler.
                e.Handled = true;
                return;
            }

            if (key == Key.S)
            {
                this.ChartSave(null);
                e.Handled = true;
            }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            this.InitializeContextMenuItems(this.RadPolarChartMenuItems);
            this.PART_RadPolarChartContextMenu.ItemsSource = this.RadPolarChartMenuItems;
        }

        /// <summary>
        /// Left press on a point ellipse starts dragging it and drops any selection. Right press
        /// selects it for Delete and cancels a drag. Other buttons are ignored.
        /// </summary>
        private void OnPointDataItemMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (!(sender is Ellipse element))
            {
                return;
            }

            var polarDataPoint = element.DataContext as PolarDataPoint;

            if (polarDataPoint is null)
            {
                return;
            }

            var mouseButton = e.ChangedButton;

            if (mouseButton == MouseButton.Left)
            {
                this.draggedItem = polarDataPoint.DataItem as GNSSObstructionPointDataItem;
                this.selectedItem = null;
                return;
            }

            if (mouseButton != MouseButton.Right)
            {
                return;
            }

            this.draggedItem = null;
            this.selectedItem = polarDataPoint.DataItem as GNSSObstructionPointDataItem;
        }

        /// <summary>
        /// Right press records the position for the New menu item and keeps selectedItem only when
        /// the press landed on a point ellipse. That point's own handler sets it, so a press on
        /// empty chart area clears it and disables Delete.
        /// </summary>
        private void OnRadPolarChartMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (!(sender is RadPolarChart radPolarChart))
            {
                return;
            }

            var mouseButton = e.ChangedButton;

            if (mouseButton == MouseButton.Right)
            {
                this.selectedMousePosition = GetMousePosition(radPolarChart, e);

                if (!(e.OriginalSource is Ellipse ellipse && ellipse.DataContext is PolarDataPoint))
                {
                    this.selectedItem = null;
                }

                return;
            }

            var mousePosition = GetMousePosition(radPolarChart, e);

            // Only the left Ctrl key is checked, so holding right Ctrl while left-clicking adds
            // nothing.
            if (mouseButton == MouseButton.Left && Keyboard.IsKeyDown(Key.LeftCtrl))
            {
                if (this.CanAddNewPointDataItem(mousePosition))
                {
                    this.AddNewPointDataItem(mousePosition);
                }
            }
        }

        /// <summary>
        /// Leaving the chart ends any drag and drops the selection, so a release outside the chart
        /// cannot leave a point attached to the cursor.
        /// </summary>
        private void OnRadPolarChartMouseLeave(object sender, MouseEventArgs e)
        {
            this.selectedItem = null;
            this.draggedItem = null;
        }

        private void OnRadPolarChartMouseMove(object sender, MouseEventArgs e)
        {
            if (!(sender is RadPolarChart radPolarChart))
            {
                return;
            }

            // Updated on every move, including when the position is NaN, so anything bound to
            // MousePosition shows when the cursor is out of range.
            this.MousePosition = GetMousePosition(radPolarChart, e);

            if (this.draggedItem is null || double.IsNaN(this.MousePosition.GetX()) ||
                double.IsNaN(this.MousePosition.GetY()))
            {
                // With no drag or an invalid position, the cursor is an arrow outside the
                // elevation range and a cross inside it.
                this.PART_RadPolarChart.Cursor = ShapeUtils.IsNaN(this.MousePosition)
                    ? Cursors.Arrow
                    : Cursors.Cross;
                return;
            }

            // The dragged point follows the cursor directly. An invalid position returns above, so
            // a point is never moved to NaN.
            this.draggedItem.RawElevation = this.MousePosition.GetY();
            this.draggedItem.RawAzimuth = this.MousePosition.GetX();

            this.PART_RadPolarChart.Cursor = Cursors.SizeAll;
        }

        private void OnRadPolarChartMouseUp(object sender, MouseButtonEventArgs e)
        {
            // Any button release ends the drag and restores the in-range cursor.
            this.PART_RadPolarChart.Cursor = Cursors.Cross;
            this.draggedItem = null;
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            // Cleared on unload; OnLoaded rebuilds the items if the chart is loaded again.
            this.RadPolarChartMenuItems.Clear();
        }

        /// <summary>
        /// Replaces the live points with new instances built from the snapshot. The cached
        /// instances never enter the live collection, where a drag would change them, so Reset can
        /// be repeated.
        /// </summary>
        private void Reset(object obj)
        {
            if (this.gnssObstructionDataItemCache == null)
                return;

            if (this.GNSSObstructionDataItem == null)
                return;

            this.GNSSObstructionDataItem.Clear();
            this.GNSSObstructionDataItem.AddItems(
                this.gnssObstructionDataItemCache.Items.Select(v => new GNSSObstructionPointDataItem(v)));
        }
    }
}
