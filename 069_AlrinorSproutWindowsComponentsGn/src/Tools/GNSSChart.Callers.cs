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
