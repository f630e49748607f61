// Stands in for Telerik.Windows.Controls.RadTreeListView of Telerik UI for WPF: the grid that shows hierarchical items in rows with columns; this stand-in lays out no rows.
using Telerik.Windows.Controls.GridView;

namespace Telerik.Windows.Controls
{
    public class RadTreeListView : GridViewDataControl
    {
        /// <summary>
        /// The index of the column that shows the tree's expanders.
        /// </summary>
        public int HierarchyColumnIndex { get; set; }
    }
}
