// Stands in for Telerik.Windows.Controls.ColumnWidthChangingEventArgs of Telerik UI for WPF: the column whose width the user is about to change.
using System.ComponentModel;

namespace Telerik.Windows.Controls
{
    public class ColumnWidthChangingEventArgs : CancelEventArgs
    {
        public ColumnWidthChangingEventArgs(GridViewColumn column)
        {
            this.Column = column;
        }

        public GridViewColumn Column { get; }
    }
}
