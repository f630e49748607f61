// Stands in for Telerik.Windows.Controls.RadListBox of Telerik UI for WPF: a list box.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Telerik.Windows.Controls
{
    public class RadListBox : Telerik.Windows.Controls.Primitives.ItemsControlSelector
    {

    }
}
