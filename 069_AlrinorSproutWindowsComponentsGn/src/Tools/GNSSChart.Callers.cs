// Helpers the GNSSChart pieces call but no piece defines, written from their callers.
using System.Windows.Media;
using Telerik.Windows.Controls.ChartView;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    public partial class GNSSChart
    {
        /// <summary>Empties a context-menu list when the chart unloads (as ClearContextMenus does for the open chart).</summary>
        private static void ClearContextMenuItems<T>(System.Collections.Generic.ICollection<T> items)
        {
            items?.Clear();
        }

        /// <summary>Flags one chart item for reload (ForceReload(chart) / ForceReload(chart, kind) walk the tree with it).</summary>
        private void ForceReload(ChartItem chart, bool forceReload)
        {
            chart.ForceReload = forceReload;
        }

        /// <summary>Two-argument form: the callers only call it after checking that the kernel result holds the chart's data.</summary>
        private void CreateOrUpdateChartItem(ChartTemplateKind chartTemplateKind, ChartItem parent)
        {
            this.CreateOrUpdateChartItem(chartTemplateKind, parent, true);
        }

        /// <summary>Draws a series element (line-like series or shape) with the given stroke: highlighted when selected, its own colour otherwise.</summary>
        private static void SetSelectionStroke(object element, Brush stroke, double thickness)
        {
            switch (element)
            {
                case LineSeries s:
                    s.Stroke = stroke;
                    s.StrokeThickness = thickness;
                    break;
                case ScatterLineSeries s:
                    s.Stroke = stroke;
                    s.StrokeThickness = thickness;
                    break;
                case StepAreaSeries s:
                    s.Stroke = stroke;
                    s.StrokeThickness = thickness;
                    break;
                case PolarLineSeries s:
                    s.Stroke = stroke;
                    s.StrokeThickness = thickness;
                    break;
                case RadarLineSeries s:
                    s.Stroke = stroke;
                    s.StrokeThickness = thickness;
                    break;
                case System.Windows.Shapes.Shape s:
                    s.Stroke = stroke;
                    s.StrokeThickness = thickness;
                    break;
            }
        }
    }
}

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    // More members the GNSSChart pieces call, written from their callers.
    public partial class GNSSChart
    {
        /// <summary>Adds the item's series for its (new) chart kind after the old series were cleared (GNSSChart.CommandsAndChartCreation chart-kind switch).</summary>
        private void AddFeatures(ChartItem item)
        {
            this.UpdateCartesianChartSeries(item, true);
        }

        /// <summary>Unselects every data point of the collection (GNSSChart.ControlEventsAndRemoval RemoveSelection).</summary>
        private static void ClearSelection(ChartDataItemCollection collection, bool isNotifying)
        {
            foreach (var dataItem in collection.Items)
            {
                dataItem.IsSelected = false;
            }
        }

        /// <summary>The fields the residual filter compares a chart item's template with (its compiler-closure piece is in GNSSChart.FilterPredicates).</summary>
        private partial class ResidualChartFilterPredicate
        {
            public ResidualKindScope air;
            public Alrinor.Sprout.Dom.Gnss.ObservableKind observableKind;

            public sealed class ResidualKindScope
            {
                public ResidualKind residualKind;
            }
        }
    }

    /// <summary>Row heights of the chart's detail row.</summary>
    internal static class GridLengthExtensions
    {
        /// <summary>The detail row's shown height: sized to its content, as GNSSChart.xaml declares it.</summary>
        internal static System.Windows.GridLength GetMinimumSize()
        {
            return System.Windows.GridLength.Auto;
        }
    }

    /// <summary>Busy/log texts of the chart loading steps (GNSSChart.FilterPredicates).</summary>
    internal static class AppResources
    {
        internal const string Chart_LoadingChartData = "Loading chart data";
        internal const string Chart_LoadingChartDataItemCollections = "Loading chart data item collections";
        internal const string Chart_UpdatingCartesianChartSeries = "Updating cartesian chart series";
        internal const string Chart_UpdatingPolarChartSeries = "Updating polar chart series";
    }

    internal static class ChartElementExtensions
    {
        /// <summary>A chart control is set when it is shown.</summary>
        internal static bool IsSet(this System.Windows.FrameworkElement chart)
        {
            return chart != null && chart.Visibility == System.Windows.Visibility.Visible;
        }

        /// <summary>A chart item is set once its template is given.</summary>
        internal static bool IsSet(this ChartItem item)
        {
            return item?.ChartTemplate != null;
        }
    }

    internal abstract partial class ChartUtility
    {
        /// <summary>The chart item's parent item in the chart tree.</summary>
        internal static ChartItem GetParent(ChartItem item)
        {
            return item?.Parent as ChartItem;
        }
    }
}

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools.GNSSResiduals
{
    /// <summary>The residual chart title texts GNSSChart.KernelResultAndResidualUpdates formats (plain texts).</summary>
    internal static class Resources
    {
        /// <summary>{0} = chart title, {1} = reference satellite.</summary>
        internal const string GNSSResiduals_StringFormat_DoubleDifferences = "{0} (reference satellite {1})";
    }
}
