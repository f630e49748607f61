// Stands in for Telerik.Windows.Controls.RadTabItem of Telerik UI for WPF: one tab of a RadTabControl.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Telerik.Windows.Controls
{
    public class RadTabItem : TabItem
    {

    }
}
