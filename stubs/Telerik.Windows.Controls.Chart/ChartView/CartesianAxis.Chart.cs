// Stands in for Telerik.Windows.Controls.ChartView.Axis.Chart of Telerik UI for WPF: the chart an axis is attached to (the stand-in keeps what is assigned).
using System.Windows.Controls;

namespace Telerik.Windows.Controls.ChartView
{
    public abstract partial class CartesianAxis
    {
        public Control Chart { get; set; }
    }
}
