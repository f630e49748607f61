// Stands in for Telerik.Windows.Controls.ChartView.CartesianAxis of Telerik UI for WPF: the base of a cartesian chart's axes.
using System.Windows.Controls;

namespace Telerik.Windows.Controls.ChartView
{
    public abstract partial class CartesianAxis : Control
    {
    }
}
