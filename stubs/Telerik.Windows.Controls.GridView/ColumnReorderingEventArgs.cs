// Stands in for Telerik.Windows.Controls.ColumnReorderingEventArgs of Telerik UI for WPF: the column a user is about to move and where to.
using System.ComponentModel;

namespace Telerik.Windows.Controls
{
    public class ColumnReorderingEventArgs : CancelEventArgs
    {
        public ColumnReorderingEventArgs(GridViewColumn column, int newDisplayIndex)
        {
            this.Column = column;
            this.NewDisplayIndex = newDisplayIndex;
        }

        public GridViewColumn Column { get; }

        public int NewDisplayIndex { get; }
    }
}
