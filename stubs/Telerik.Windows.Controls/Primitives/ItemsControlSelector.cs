// Stands in for Telerik.Windows.Controls.Primitives.ItemsControlSelector of Telerik UI for WPF: the base of the Telerik selectors that show items and keep a selection.
using System.Windows.Controls;

namespace Telerik.Windows.Controls.Primitives
{
    public class ItemsControlSelector : ListBox
    {
    }
}
