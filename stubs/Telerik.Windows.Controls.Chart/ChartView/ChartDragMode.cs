// Stands in for Telerik.Windows.Controls.ChartView.ChartDragMode of Telerik UI for WPF.
namespace Telerik.Windows.Controls.ChartView
{
    public enum ChartDragMode
    {
        None,
        Pan,
        Zoom
    }
}
