// Stands in for Telerik.Windows.Controls.RadMenuItem of Telerik UI for WPF: a menu entry.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Telerik.Windows.Controls
{
    public class RadMenuItem : MenuItem
    {

    }
}
