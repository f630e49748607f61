// Stands in for Telerik.Windows.Controls.ChartView.ChartCrosshairBehavior of Telerik UI for WPF and its annotation labels: the crosshair's
// settings and the label definitions of its horizontal and vertical lines; draws nothing itself.
using System.Windows;

namespace Telerik.Windows.Controls.ChartView
{
    public enum ChartAnnotationLabelLocation
    {
        Inside,
        Top,
        Bottom,
        Left,
        Right
    }

    public class ChartAnnotationLabelDefinition
    {
        public ChartAnnotationLabelLocation Location { get; set; }

        public HorizontalAlignment HorizontalAlignment { get; set; }

        public VerticalAlignment VerticalAlignment { get; set; }

        public DataTemplate Template { get; set; }

        public string Format { get; set; }
    }

    public class ChartCrosshairBehavior : ChartBehavior
    {
        public string SnapMode { get; set; }

        public bool Focusable { get; set; }

        public double KeyboardIncrement { get; set; }

        public bool Zoomable { get; set; }

        public bool ShowHorizontalLine { get; set; } = true;

        public bool ShowVerticalLine { get; set; } = true;

        public bool ShowIntersectionTooltip { get; set; }

        public ChartAnnotationLabelDefinition HorizontalLineLabelDefinition { get; set; }

        public ChartAnnotationLabelDefinition VerticalLineLabelDefinition { get; set; }
    }
}

namespace Telerik.Charting
{
    public enum AxisLabelFitMode
    {
        None,
        MultiLine,
        Rotate
    }
}
