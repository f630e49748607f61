// Stands in for Telerik.Windows.Data.SortDescriptor of Telerik UI for WPF: sorts a data view's items by one member.
using System.ComponentModel;

namespace Telerik.Windows.Data
{
    public class SortDescriptor : ISortDescriptor
    {
        public string Member { get; set; }

        public ListSortDirection SortDirection { get; set; }
    }
}
