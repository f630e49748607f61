// Members the TimeSeriesPointChart pieces call but no piece defines, written from their callers; most are the callers'
// names for what GNSSChart / ChartUtility already do for the GNSS chart.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Alrinor.Sprout.Windows.Components.Contracts;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.ChartView;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    public partial class TimeSeriesPointChart
    {
        /// <summary>The result kinds a time-series chart offers.</summary>
        private static List<TimeSeriesResultKind> CreateTimeSeriesResultKinds()
        {
            return TimeSeriesChartTemplate.GetValidTimeSeriesResultKind().ToList();
        }

        /// <summary>Prefix and suffix share this callback: the title is rebuilt from the current text with both.</summary>
        private static void OnTitlePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var chart = d as TimeSeriesPointChart;
            chart?.UpdateChartTitle(chart.ChartTitle.Text, chart.TitlePrefix, chart.TitleSufix);
        }

        /// <summary>A new highlight brush restyles the points of the selected series (as OnSelectionChanged styles them).</summary>
        private static void OnHighlightPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var chart = d as TimeSeriesPointChart;
            if (chart?.ActiveItem == null)
            {
                return;
            }

            foreach (var selection in chart.ActiveItem.SelectedItems)
            {
                foreach (var dataItem in selection.Items)
                {
                    SetDataItemStyle(dataItem, e.NewValue as Brush, 4d);
                }
            }
        }

        /// <summary>Styles one data point: a thick stroke (above 1) marks it selected, in the brush's colour.</summary>
        private static void SetDataItemStyle(object dataItem, Brush brush, double thickness)
        {
            if (!(dataItem is IChartDataItem chartDataItem))
            {
                return;
            }

            chartDataItem.IsSelected = thickness > 1d;
            if (brush is SolidColorBrush solidColorBrush)
            {
                chartDataItem.Color = solidColorBrush.Color;
            }
        }

        /// <summary>Removes a chart item from its parent item (the root item when it has none).</summary>
        private void RemoveChartItem(ChartItem chartItem)
        {
            this.RemoveChartItem(chartItem, chartItem?.Parent as ChartItem ?? this.ChartItem);
        }

        /// <summary>The chart's placeholder while it has no data.</summary>
        private static object GetEmptyContent()
        {
            return Properties.Resources.Chart_EmptyContent;
        }

        /// <summary>Refreshes the chart's context menu for the active item (also after its statistics changed).</summary>
        private void UserControl_ContextMenuOpened(object sender, RoutedEventArgs e)
        {
            this.InitializeContextMenuItems(this.RadCartesianChartMenuItems, this.ActiveItem, true);
        }

        /// <summary>The chart items whose statistics are shown: the visible children of the root item.</summary>
        private IEnumerable<ChartItem> FilteredChartItemCollection => this.ChartItem.Items.Where(i => i.IsVisible);
    }

    /// <summary>Pan-and-zoom behaviour that only pans.</summary>
    public class ChartPanOnlyBehavior : ChartPanAndZoomBehavior
    {
        public ChartPanOnlyBehavior()
        {
            this.PanMode = ChartPanZoomMode.Both;
            this.ZoomMode = ChartPanZoomMode.None;
        }
    }

    /// <summary>Pan-and-zoom behaviour that only zooms.</summary>
    public class ChartZoomOnlyBehavior : ChartPanAndZoomBehavior
    {
        public ChartZoomOnlyBehavior()
        {
            this.ZoomMode = ChartPanZoomMode.Both;
            this.PanMode = ChartPanZoomMode.None;
        }
    }

    public partial class ChartTemplate
    {
        /// <summary>Id of the point a template is bound to; the built templates are bound to none (0).</summary>
        public static int GetPointId(IChartTemplate chartTemplate)
        {
            return 0;
        }
    }

    public sealed partial class ChartItem
    {
        /// <summary>Statistics over the chart's visible axis ranges (as GNSSChart.ResetAxisRangeButtonAsync reads them).</summary>
        public void UpdateStatistics(RadCartesianChart chart, bool initialize)
        {
            IComparable minX = null;
            IComparable maxX = null;
            if (chart.HorizontalAxis is LinearAxis linearAxis)
            {
                minX = linearAxis.ActualVisibleRange.Minimum;
                maxX = linearAxis.ActualVisibleRange.Maximum;
            }

            IComparable minY = null;
            IComparable maxY = null;
            if (chart.VerticalAxis is NumericalAxis numericalAxis && numericalAxis.Chart != null)
            {
                minY = numericalAxis.ActualVisibleRange.Minimum;
                maxY = numericalAxis.ActualVisibleRange.Maximum;
            }

            this.UpdateStatistics(minX, maxX, minY, maxY, initialize);
        }
    }

    internal static class TimeSeriesChartExtensions
    {
        internal static void CopyToClipboard(this RadCartesianChart chart)
        {
            ChartUtility.CopyToClipboard(chart);
        }

        internal static void Save(this RadCartesianChart chart)
        {
            ChartUtility.SaveToImage(chart);
        }

        internal static void Save(this ChartItem chartItem)
        {
            ChartUtility.SaveToData(chartItem);
        }

        internal static void RemoveAllAnnotations(this RadCartesianChart chart)
        {
            chart.Annotations.Clear();
        }

        /// <summary>A chart item needs its view updated once it is set (GNSSChart.ControlEventsAndRemoval tests IsSet at the same places).</summary>
        internal static bool NeedsUpdate(this ChartItem chartItem)
        {
            return chartItem.IsSet();
        }

        /// <summary>Hands the provider's extension to the selected item (as 097's ViewModelSelectionManager does).</summary>
        internal static void ApplyToSelectedItem(this ISelectionExtensionProvider provider, SelectedItem selectedItem)
        {
            selectedItem.SelectionExtension = provider.GetSelectionExtension();
        }
    }
}
