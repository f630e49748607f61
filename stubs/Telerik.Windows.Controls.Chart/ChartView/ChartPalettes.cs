// Stands in for Telerik.Windows.Controls.ChartView.ChartPalette / ChartPalettes of Telerik UI for WPF and RadChartBase.Palette: the named series colour palettes a chart can use.
namespace Telerik.Windows.Controls.ChartView
{
    public class ChartPalette
    {
        public string Name { get; set; }
    }

    public static class ChartPalettes
    {
        public static ChartPalette Windows8 { get; } = new ChartPalette { Name = "Windows8" };
    }
}

namespace Telerik.Windows.Controls
{
    public partial class RadCartesianChart
    {
        public Telerik.Windows.Controls.ChartView.ChartPalette Palette { get; set; }
    }
}
