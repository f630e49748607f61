// Stands in for Telerik.Windows.Controls.Docking.ActivePangeChangedEventArgs: the arguments of RadDocking's active-pane change (the vendor's own spelling); 144's SelectRadPaneBehaviour names it.
using System.Windows;

namespace Telerik.Windows.Controls.Docking
{
    public class ActivePangeChangedEventArgs : RoutedEventArgs
    {
    }
}
