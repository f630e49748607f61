// Stands in for Telerik.Windows.Controls.ChartView.ChartPanAndZoomBehavior of Telerik UI for WPF: the chart's zoom, pan and drag modes.
namespace Telerik.Windows.Controls.ChartView
{
    public class ChartPanAndZoomBehavior : ChartBehavior
    {
        public ChartPanZoomMode ZoomMode { get; set; }

        public ChartPanZoomMode PanMode { get; set; }

        public ChartDragMode DragMode { get; set; }
    }
}
