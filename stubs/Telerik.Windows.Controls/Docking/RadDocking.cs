// Stands in for Telerik.Windows.Controls.RadDocking: the docking host that holds split containers and panes.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Telerik.Windows.Controls
{
    [ContentProperty("Items")]
    public class RadDocking : ItemsControl
    {
    }
}
