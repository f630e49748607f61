// Stands in for Telerik.Windows.Controls.GridView.GridViewCell of Telerik UI for WPF: one cell of a grid row, showing its column's element.
using System.Windows.Controls;

namespace Telerik.Windows.Controls.GridView
{
    public class GridViewCell : ContentControl
    {
        public GridViewRow ParentRow { get; internal set; }

        public bool HasInitialValue { get; set; }

        public GridViewColumn Column { get; internal set; }

        public bool IsInEditMode { get; private set; }

        /// <summary>
        /// Shows the column's editor in the cell.
        /// </summary>
        public void BeginEdit()
        {
            var editor = this.Column?.CreateCellEditElement(this, this.DataContext);
            if (editor != null)
            {
                this.Content = editor;
                this.IsInEditMode = true;
            }
        }
    }
}
