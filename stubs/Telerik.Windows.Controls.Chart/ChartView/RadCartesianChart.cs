// Stands in for Telerik.Windows.Controls.RadCartesianChart of Telerik UI for WPF: holds its axes, series, behaviors, zoom and pan offset; draws nothing itself.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Telerik.Windows.Controls.ChartView;

namespace Telerik.Windows.Controls
{
    [ContentProperty("Series")]
    public partial class RadCartesianChart : Control
    {
        public static readonly DependencyProperty ZoomProperty =
            DependencyProperty.Register("Zoom", typeof(Size), typeof(RadCartesianChart), new PropertyMetadata(new Size(1, 1)));

        public static readonly DependencyProperty PanOffsetProperty =
            DependencyProperty.Register("PanOffset", typeof(Point), typeof(RadCartesianChart), new PropertyMetadata(default(Point)));

        public Size Zoom
        {
            get { return (Size)this.GetValue(ZoomProperty); }
            set { this.SetValue(ZoomProperty, value); }
        }

        public Point PanOffset
        {
            get { return (Point)this.GetValue(PanOffsetProperty); }
            set { this.SetValue(PanOffsetProperty, value); }
        }

        public CartesianAxis HorizontalAxis { get; set; }

        public CartesianAxis VerticalAxis { get; set; }

        public Collection<CartesianSeries> Series { get; } = new Collection<CartesianSeries>();

        public Collection<ChartBehavior> Behaviors { get; } = new Collection<ChartBehavior>();
    }
}
