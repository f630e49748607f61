// Stands in for Telerik.Windows.Controls.ChartView.CartesianSeries of Telerik UI for WPF: a series bound to its items, with its point template and labels switch.
using System.Collections;
using System.Windows;
using System.Windows.Controls;

namespace Telerik.Windows.Controls.ChartView
{
    public abstract class CartesianSeries : Control
    {
        public IEnumerable ItemsSource { get; set; }

        public DataTemplate PointTemplate { get; set; }

        public bool ShowLabels { get; set; }
    }
}
