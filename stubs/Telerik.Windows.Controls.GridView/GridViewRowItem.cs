// Stands in for Telerik.Windows.Controls.GridView.GridViewRowItem of Telerik UI for WPF: the base of the grid's row elements, holding the row's data item.
using System.Windows.Controls;

namespace Telerik.Windows.Controls.GridView
{
    public abstract class GridViewRowItem : Control
    {
        public object Item { get; internal set; }
    }
}
