// Stands in for Telerik.Windows.Controls.RadColorSelector of Telerik UI for WPF: a colour selector.
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class RadColorSelector : Control
    {
    }
}
