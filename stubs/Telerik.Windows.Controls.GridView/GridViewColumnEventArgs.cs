// Stands in for Telerik.Windows.Controls.GridView.GridViewColumnEventArgs of Telerik UI for WPF: names the column an event is about.
using System;

namespace Telerik.Windows.Controls.GridView
{
    public class GridViewColumnEventArgs : EventArgs
    {
        public GridViewColumnEventArgs(GridViewColumn column)
        {
            this.Column = column;
        }

        public GridViewColumn Column { get; }
    }
}
