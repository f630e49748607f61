// Stands in for Telerik.Windows.Controls.ChartView.ChartBehavior of Telerik UI for WPF: the base of the behaviors a chart holds.
using System.Windows;

namespace Telerik.Windows.Controls.ChartView
{
    public abstract class ChartBehavior : DependencyObject
    {
    }
}
