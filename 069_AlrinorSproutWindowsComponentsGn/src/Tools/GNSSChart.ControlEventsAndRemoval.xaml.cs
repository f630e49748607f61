/*
 * Handles the chart control's keyboard, lifecycle, pan, size, visibility and selection events, and
 * removes chart items from their item tree. Keys trigger save, copy or selection clearing, or
 * limit zooming to one axis while Y or X is held down. Loading fills and binds the two context
 * menus, and unloading clears them; size and visibility changes redraw the active item. Removing
 * an item removes its children first, unhooks its property-changed handler and clears ActiveItem
 * if that item was removed.
 */
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geomatics.Gnss;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Windows.ViewModels;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.ChartView;

#nullable enable

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    public partial class GNSSChart : System.Windows.Controls.UserControl
    {
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Modifiers must equal Control exactly, so Ctrl+Shift+S or Ctrl+Alt+C match no branch.
            if (e.Key == Key.S && e.KeyboardDevice.Modifiers == ModifierKeys.Control)
                ChartSave(null);
            else if (e.Key == Key.C && e.KeyboardDevice.Modifiers == ModifierKeys.Control)
                ChartCopy(null);
            else if (e.Key == Key.Escape)
                RemoveSelection();
            else if (e.Key == Key.Y && PART_RadCartesianChart.IsSet()
            )
            {
                // Holding Y sets horizontal-only zoom and holding X sets vertical-only zoom, both
                // only when the Cartesian chart is set; OnKeyUp restores both axes.
                PART_ChartPanAndZoomBehavior.ZoomMode = ChartPanZoomMode.Horizontal;
            }
            else if (e.Key == Key.X && PART_RadCartesianChart.IsSet()
            )
            {
                PART_ChartPanAndZoomBehavior.ZoomMode = ChartPanZoomMode.Vertical;
            }
        }
        private void OnKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Y && PART_RadCartesianChart.IsSet()
            )
            {
                // Releasing either Y or X restores zooming on both axes, whichever key set the
                // restriction.
                PART_ChartPanAndZoomBehavior.ZoomMode = ChartPanZoomMode.Both;
            }
            else if (e.Key == Key.X && PART_RadCartesianChart.IsSet()
            )
            {
                PART_ChartPanAndZoomBehavior.ZoomMode = ChartPanZoomMode.Both;
            }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Each list is filled before it is bound as ItemsSource; the Cartesian menu passes
            // true and the polar menu passes false.
            InitializeContextMenuItems(RadCartesianChartMenuItems, null, true);
            PART_RadCartesianChartContextMenu.ItemsSource = RadCartesianChartMenuItems;

            InitializeContextMenuItems(RadPolarChartMenuItems, null, false);
            PART_RadPolarChartContextMenu.ItemsSource = RadPolarChartMenuItems;
        }
        private void OnPanOffsetChanged(object sender, ChartPanOffsetChangedEventArgs e)
        {
            // Panning changes the visible range, so statistics for the active item are recomputed,
            // with false passed.
            UpdateStatistics(ActiveItem, false);
        }
        private void OnSelectionChanged(object sender, ChartDataItemCollectionSelectionChangedEventArgs e)
        {
            if (e.AddedChartDataItemCollections != null)
            {
                foreach (var item in e.AddedChartDataItemCollections.WhereNotNull())
                {
                    // ChartElement may be a single element or an enumerable of elements; every
                    // element gets the highlight brush at thickness 4.
                    if (item.ChartElement is System.Collections.IEnumerable elements)
                    {
                        foreach (var element in elements)
                            SetSelectionStroke(element, Highlight, 4);
                    }
                    else
                    {
                        SetSelectionStroke(item.ChartElement, Highlight, 4);
                    }
                }
            }
            if (e.RemovedChartDataItemCollections != null)
            {
                foreach (var item in e.RemovedChartDataItemCollections.WhereNotNull())
                {
                    if (item.ChartElement is System.Collections.IEnumerable elements)
                    {
                        foreach (var element in elements)
                            SetSelectionStroke(element, ChartUtility.GetBrush(item.Color), 1);
                    }
                    else
                    {
                        SetSelectionStroke(item.ChartElement, ChartUtility.GetBrush(item.Color), 1);
                    }
                }
            }
        }
        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (ActiveItem == null)
                return;
            if (ActiveItem.IsSet())
                UpdateChartView(ActiveItem);
        }
        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            ClearContextMenuItems(RadCartesianChartMenuItems);
            ClearContextMenuItems(RadPolarChartMenuItems);
        }
        private void OnVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only becoming visible redraws; hiding the control does nothing.
            if ((bool)e.NewValue)
            {
                if (ActiveItem == null)
                    return;
                if (ActiveItem.IsSet())
                    UpdateChartView(ActiveItem);
            }
        }
        private void RemoveChartItem(ChartItem? chartItem, ChartItem? parent)
        {
            if (chartItem == null)
                return;

            // A copy of Items is iterated because each recursive call removes its child from this
            // item, so children are removed depth-first before their parent.
            foreach (var child in chartItem.Items.ToList())
            {
                RemoveChartItem(child, chartItem);
            }
            chartItem.PropertyChanged -= OnChartItemPropertyChanged;
            // Callers must pass a non-null parent; a null parent fails here, after the children
            // have already been removed.
            parent!.Remove(chartItem);

            // Only the removed item itself is compared; active descendants are cleared by their
            // own recursive calls.
            if (ActiveItem == chartItem)
            {
                ActiveItem = null;
            }
        }

        private void RemoveChartItem(ChartTemplateKind chartTemplateKind, ChartItem? parent)
        {
            if (chartTemplateKind == ChartTemplateKind.Undefined)
                return;
            if (parent == null)
                return;
            // Only the first child of the given kind is removed; if there is none, FirstOrDefault
            // yields null and the overload above returns without change.
            RemoveChartItem(parent.Items.FirstOrDefault(c => c.ChartTemplateKind == chartTemplateKind), parent);
        }

        private void RemoveSelection()
        {
            if (ActiveItem == null)
                return;
            if (!ActiveItem.IsSet())
                return;
            // Each data collection's selection is cleared with false, and then the active item's
            // SelectedItems list is emptied.
            foreach (var collection in ActiveItem.DataItemCollection)
            {
                ClearSelection(collection, false);
            }
            ActiveItem.SelectedItems.Clear();
        }
    }
}
