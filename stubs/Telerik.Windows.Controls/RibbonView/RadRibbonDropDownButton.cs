// Stands in for Telerik.Windows.Controls.RadRibbonDropDownButton of Telerik UI for WPF: a ribbon drop-down button.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Telerik.Windows.Controls
{
    public class RadRibbonDropDownButton : RadDropDownButton
    {

    }
}
