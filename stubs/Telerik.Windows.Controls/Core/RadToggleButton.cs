// Stands in for Telerik.Windows.Controls.RadToggleButton of Telerik UI for WPF: a two-state button.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Telerik.Windows.Controls
{
    public class RadToggleButton : ToggleButton
    {

    }
}
