// Stands in for Telerik.Windows.Controls.GridView.GridViewHeaderRow of Telerik UI for WPF: the grid's column header row (a style target).
namespace Telerik.Windows.Controls.GridView
{
    public class GridViewHeaderRow : GridViewRowItem
    {
    }
}
