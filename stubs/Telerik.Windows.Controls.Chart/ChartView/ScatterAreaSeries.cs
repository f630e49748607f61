// Stands in for Telerik.Windows.Controls.ChartView.ScatterAreaSeries of Telerik UI for WPF: a scatter series whose points take X and Y from the bound items.
using System.Windows.Media;

namespace Telerik.Windows.Controls.ChartView
{
    public class ScatterAreaSeries : CartesianSeries
    {
        public DataPointBinding XValueBinding { get; set; }

        public DataPointBinding YValueBinding { get; set; }

        public Brush Fill { get; set; }

        public Brush Stroke { get; set; }

        public double StrokeThickness { get; set; }
    }
}
