// Stands in for Telerik.Windows.Controls.RadSplitButton of Telerik UI for WPF: a button with a separate drop-down part.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Telerik.Windows.Controls
{
    public class RadSplitButton : RadDropDownButton
    {

    }
}
