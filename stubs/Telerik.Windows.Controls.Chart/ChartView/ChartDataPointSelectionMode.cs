// Stands in for Telerik.Windows.Controls.ChartView.ChartDataPointSelectionMode of Telerik UI for WPF.
namespace Telerik.Windows.Controls.ChartView
{
    public enum ChartDataPointSelectionMode
    {
        None,
        Single,
        Multiple
    }
}
