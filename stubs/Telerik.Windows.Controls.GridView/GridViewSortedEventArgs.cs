// Stands in for Telerik.Windows.Controls.GridViewSortedEventArgs of Telerik UI for WPF: tells that the grid was sorted by a column.
using System;

namespace Telerik.Windows.Controls
{
    public class GridViewSortedEventArgs : EventArgs
    {
        public GridViewSortedEventArgs(GridViewColumn column)
        {
            this.Column = column;
        }

        public GridViewColumn Column { get; }
    }
}
