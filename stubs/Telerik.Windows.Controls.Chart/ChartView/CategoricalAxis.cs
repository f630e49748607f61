// Stands in for Telerik.Windows.Controls.ChartView.CategoricalAxis of Telerik UI for WPF: an axis whose ticks are the series' categories.
namespace Telerik.Windows.Controls.ChartView
{
    public class CategoricalAxis : CartesianAxis
    {
    }
}
