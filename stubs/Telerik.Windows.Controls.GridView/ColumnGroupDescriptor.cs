// Stands in for Telerik.Windows.Controls.GridView.ColumnGroupDescriptor of Telerik UI for WPF: groups a grid by one column.
using System.ComponentModel;
using Telerik.Windows.Data;

namespace Telerik.Windows.Controls.GridView
{
    public class ColumnGroupDescriptor : IGroupDescriptor
    {
        public GridViewColumn Column { get; set; }

        public ListSortDirection? SortDirection { get; set; }
    }
}
