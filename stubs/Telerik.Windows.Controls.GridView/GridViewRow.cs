// Stands in for Telerik.Windows.Controls.GridView.GridViewRow of Telerik UI for WPF: one data row of a grid.
namespace Telerik.Windows.Controls.GridView
{
    public class GridViewRow : GridViewRowItem
    {
        /// <summary>
        /// Gets or sets whether the row's cells are being edited.
        /// </summary>
        public bool IsInEditMode { get; set; }

        /// <summary>
        /// Gets the grid that shows the row.
        /// </summary>
        public GridViewDataControl GridViewDataControl { get; set; }

        /// <summary>
        /// Gets or sets whether the row's child rows are shown.
        /// </summary>
        public bool IsExpanded { get; set; }
    }
}
