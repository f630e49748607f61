// Stands in for Telerik.Charting.ScatterDataPoint of Telerik UI for WPF: a point with an X and a Y value.
namespace Telerik.Charting
{
    public class ScatterDataPoint : DataPoint
    {
        public double XValue { get; set; }

        public double YValue { get; set; }
    }
}
