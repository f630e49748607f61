// Stands in for Telerik.Windows.Controls.GridView.ColumnSortDescriptor of Telerik UI for WPF: sorts a grid by one of its columns.
using System.ComponentModel;
using Telerik.Windows.Data;

namespace Telerik.Windows.Controls.GridView
{
    public class ColumnSortDescriptor : ISortDescriptor
    {
        public GridViewColumn Column { get; set; }

        public ListSortDirection SortDirection { get; set; }
    }
}
