// Stands in for Telerik.Windows.Controls.GridView.ColumnWidthChangedEventArgs of Telerik UI for WPF: which column's width changed.
using System.Windows;

namespace Telerik.Windows.Controls.GridView
{
    public class ColumnWidthChangedEventArgs : RoutedEventArgs
    {
        public ColumnWidthChangedEventArgs(GridViewColumn column)
        {
            this.Column = column;
        }

        public GridViewColumn Column { get; }
    }
}
