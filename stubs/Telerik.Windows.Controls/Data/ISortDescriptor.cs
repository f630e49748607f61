// Stands in for Telerik.Windows.Data.ISortDescriptor of Telerik UI for WPF: one sort level of a data control.
using System.ComponentModel;

namespace Telerik.Windows.Data
{
    public interface ISortDescriptor
    {
        ListSortDirection SortDirection { get; set; }
    }
}
