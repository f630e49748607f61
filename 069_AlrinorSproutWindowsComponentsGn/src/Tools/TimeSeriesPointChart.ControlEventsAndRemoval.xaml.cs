/*
 * Handles the chart control's keyboard, selection, lifecycle and layout events, and removes chart
 * items from their parents. Ctrl+C and Ctrl+S copy or save the chart, Escape clears the active
 * item's selection, and holding X or Y limits zoom to one axis until key-up restores both. Chart
 * selection changes restyle data items, and the document selection manager's latest reference
 * marks matching items by root id. Size and visibility changes redraw the active item only when it
 * reports that it needs an update.
 */
namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Media;
    using Telerik.Windows.Controls;
    using Telerik.Windows.Controls.ChartView;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Windows.ViewModels;
    using Caliburn.Micro;
    using Alrinor.Sprout.ComponentModel;
    using System.Windows.Controls;
    using SelectionChangedEventArgs = Alrinor.Sprout.Windows.Components.Contracts.SelectionChangedEventArgs;

    /// <summary>
    /// Interaction logic for TimeSeriesPointChart.xaml
    /// </summary>
    public partial class TimeSeriesPointChart : UserControl
    {
        void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.C && Keyboard.Modifiers == ModifierKeys.Control)
            {
                ChartCopy(null);
            }
            else if (e.Key == Key.S && Keyboard.Modifiers == ModifierKeys.Control)
            {
                ChartSave(null);
            }
            else if (e.Key == Key.Escape)
            {
                RemoveSelection();
            }
            else if (e.Key == Key.X)
            {
                // A hidden chart keeps its zoom mode; OnKeyUp makes the same check before
                // restoring it.
                if (!PART_RadCartesianChart.IsVisible) return;

                // Holding X sets vertical-only zoom until OnKeyUp sets Both again on release.
                PART_ChartPanAndZoomBehavior.ZoomMode = ChartPanZoomMode.Vertical;
            }
            else if (e.Key == Key.Y)
            {
                if (!PART_RadCartesianChart.IsVisible) return;

                PART_ChartPanAndZoomBehavior.ZoomMode = ChartPanZoomMode.Horizontal;
            }
        }

        void OnKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.X || e.Key == Key.Y)
            {
                if (PART_RadCartesianChart.IsVisible)
                {
                    PART_ChartPanAndZoomBehavior.ZoomMode = ChartPanZoomMode.Both;
                }
            }
        }

        void OnLoaded(object sender, RoutedEventArgs e)
        {
            InitializeContextMenuItems(RadCartesianChartMenuItems, ActiveItem, true);

            PART_RadCartesianChartContextMenu.ItemsSource = RadCartesianChartMenuItems;
        }

        void OnPanOffsetChanged(object sender, ChartPanOffsetChangedEventArgs e)
        {
            UpdateStatistics(ActiveItem, initialize: false);
        }

        void OnSelectionChanged(object sender, ChartDataItemCollectionSelectionChangedEventArgs e)
        {
            if (e.AddedChartDataItemCollections != null)
            {
                foreach (var selection in e.AddedChartDataItemCollections.WhereNotNull())
                {
                    // Data may be a single item or a collection, so both shapes are restyled.
                    var dataItems = selection.Data as IEnumerable;

                    if (dataItems != null)
                    {
                        foreach (var dataItem in dataItems)
                        {
                            // Added selections get the Highlight brush at weight 4; removed ones
                            // go back to the brush from the selection's color at weight 1.
                            SetDataItemStyle(dataItem, Highlight, 4d);
                        }
                    }
                    else
                    {
                        SetDataItemStyle(selection.Data, Highlight, 4d);
                    }
                }
            }

            if (e.RemovedChartDataItemCollections != null)
            {
                foreach (var selection in e.RemovedChartDataItemCollections.WhereNotNull())
                {
                    var dataItems = selection.Data as IEnumerable;

                    if (dataItems != null)
                    {
                        foreach (var dataItem in dataItems)
                        {
                            SetDataItemStyle(dataItem, ChartUtility.GetBrush(selection.Color), 1d);
                        }
                    }
                    else
                    {
                        SetDataItemStyle(selection.Data, ChartUtility.GetBrush(selection.Color), 1d);
                    }
                }
            }
        }

        void OnSelectionManagerSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only the last selected reference is matched; an empty selection returns early and
            // leaves every IsSelected flag as it was.
            var reference = e.SelectedEntityReferences.LastOrDefault();

            if (reference == null)
                return;

            foreach (var series in PART_RadCartesianChart.Series)
            {
                // Series whose ItemsSource is not an IList<IChartDataItem>, or is empty, are
                // skipped.
                var dataItems = series?.ItemsSource as IList<IChartDataItem>;

                if (dataItems == null || dataItems.Count == 0)
                    continue;

                foreach (var dataItem in dataItems.OfType<IDomainObjectChartDataItem>().Where(d => d.ObjectReference != null))
                {
                    // Each domain item with a reference is assigned, so items under other roots
                    // are deselected and all items sharing the reference's RootId become selected.
                    dataItem.IsSelected = dataItem.ObjectReference.RootId == reference.RootId;
                }
            }
        }

        void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (ActiveItem == null) return;

            if (ActiveItem.NeedsUpdate())
            {
                UpdateChartView(ActiveItem);
            }
        }

        void OnTimeSeriesPointDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            Clear();
        }

        void OnUnloaded(object sender, RoutedEventArgs e)
        {
            if (documentContext != null)
            {
                var selectionManager = documentContext.SelectionManager;
                // Detaching the handler stops the selection manager from calling into this control
                // after it unloads.
                selectionManager.SelectionChanged -= OnSelectionManagerSelectionChanged;
            }

            RadCartesianChartMenuItems.Clear();
        }

        void OnVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only the change to visible can trigger a redraw; becoming hidden does nothing.
            if (!((bool)e.NewValue))
                return;

            if (ActiveItem == null)
                return;

            if (ActiveItem.NeedsUpdate())
            {
                UpdateChartView(ActiveItem);
            }
        }

        void RemoveChartItem(ChartItem chartItem, ChartItem parent)
        {
            if (chartItem == null)
                return;

            // The children are copied first because each recursive call removes a child from
            // chartItem.Items, which cannot change while it is being enumerated; descendants are
            // detached depth-first before their parent.
            foreach (var child in chartItem.Items.ToList())
                RemoveChartItem(child, chartItem);

            chartItem.PropertyChanged -= OnChartItemPropertyChanged;
            // parent must not be null here, since only chartItem is null-checked.
            parent.Items.Remove(chartItem);

            // Clearing ActiveItem when it was removed keeps later handlers from working on a
            // detached item.
            if (ActiveItem == chartItem)
                ActiveItem = null;
        }

        void RemoveSelection()
        {
            if (ActiveItem == null)
                return;

            // An item that is not active keeps its selection.
            if (!ActiveItem.IsActive)
                return;

            foreach (var selection in ActiveItem.DataItemCollection)
            {
                // Each collection is unchecked before SelectedItems is emptied, so both forms of
                // the selection are cleared together.
                selection.IsChecked = false;
            }

            ActiveItem.SelectedItems.Clear();
        }
    }
}
