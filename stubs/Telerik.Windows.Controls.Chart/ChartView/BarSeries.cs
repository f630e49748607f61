// Stands in for Telerik.Windows.Controls.ChartView.BarSeries of Telerik UI for WPF: a series drawn as one bar per bound item.
namespace Telerik.Windows.Controls.ChartView
{
    public class BarSeries : CategoricalSeriesBase
    {
    }
}
