// Stands in for Telerik.Windows.Controls.RadTabControl of Telerik UI for WPF: a tab control.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Telerik.Windows.Controls
{
    public class RadTabControl : System.Windows.Controls.TabControl
    {

    }
}
