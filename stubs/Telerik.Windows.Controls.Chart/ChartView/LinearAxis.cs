// Stands in for Telerik.Windows.Controls.ChartView.LinearAxis of Telerik UI for WPF: a numeric axis whose actual range is its set bounds.
using Telerik.Charting;

namespace Telerik.Windows.Controls.ChartView
{
    public class LinearAxis : NumericalAxis
    {
        public double Minimum { get; set; } = double.NegativeInfinity;

        public double Maximum { get; set; } = double.PositiveInfinity;

        public decimal TickOrigin { get; set; }

        public double MajorStep { get; set; }

        public int DesiredTickCount { get; set; } = 10;

        /// <summary>
        /// Gets the range the axis shows: its bounds as set (infinite where a bound is left automatic).
        /// </summary>
        public ValueRange<double> ActualRange => new ValueRange<double>(this.Minimum, this.Maximum);
    }
}
