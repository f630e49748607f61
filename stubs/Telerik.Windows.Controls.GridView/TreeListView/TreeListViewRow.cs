// Stands in for Telerik.Windows.Controls.TreeListView.TreeListViewRow of Telerik UI for WPF: one row of a tree list view.
using Telerik.Windows.Controls.GridView;

namespace Telerik.Windows.Controls.TreeListView
{
    public class TreeListViewRow : GridViewRow
    {
        // IsExpanded comes from GridViewRow (the tree row is a grid row, as in the library).
        public bool IsExpandable { get; set; } = true;
    }
}
