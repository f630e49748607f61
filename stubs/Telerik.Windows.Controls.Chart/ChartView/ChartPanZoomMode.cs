// Stands in for Telerik.Windows.Controls.ChartView.ChartPanZoomMode of Telerik UI for WPF.
namespace Telerik.Windows.Controls.ChartView
{
    public enum ChartPanZoomMode
    {
        None,
        Horizontal,
        Vertical,
        Both
    }
}
