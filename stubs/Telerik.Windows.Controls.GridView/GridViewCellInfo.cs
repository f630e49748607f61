// Stands in for Telerik.Windows.Controls.GridView.GridViewCellInfo of Telerik UI for WPF: names a cell by its item and column.
namespace Telerik.Windows.Controls.GridView
{
    public class GridViewCellInfo
    {
        public GridViewCellInfo(GridViewCell cell)
        {
            this.Item = cell?.ParentRow?.Item;
            this.Column = cell?.Column;
        }

        public GridViewCellInfo(object item, GridViewColumn column)
        {
            this.Item = item;
            this.Column = column;
        }

        public object Item { get; }

        public GridViewColumn Column { get; }
    }
}
