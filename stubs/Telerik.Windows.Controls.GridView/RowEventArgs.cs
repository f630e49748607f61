// Stands in for Telerik.Windows.Controls.GridView.RowEventArgs, RowLoadedEventArgs, RowUnloadedEventArgs and GridViewRowItemEventArgs of Telerik UI for WPF: which grid row an event is about.
using System;
using System.Windows;

namespace Telerik.Windows.Controls.GridView
{
    public class RowEventArgs : RoutedEventArgs
    {
        public RowEventArgs(GridViewRowItem row)
        {
            this.Row = row;
        }

        public GridViewRowItem Row { get; }
    }

    public class GridViewRowItemEventArgs : EventArgs
    {
        public GridViewRowItemEventArgs(GridViewRowItem row)
        {
            this.Row = row;
        }

        public GridViewRowItem Row { get; }

        public object DataElement => this.Row?.Item;
    }

    public class RowLoadedEventArgs : GridViewRowItemEventArgs
    {
        public RowLoadedEventArgs(GridViewRowItem row, GridViewDataControl dataControl)
            : base(row)
        {
            this.GridViewDataControl = dataControl;
        }

        public GridViewDataControl GridViewDataControl { get; }
    }

    public class RowUnloadedEventArgs : EventArgs
    {
        public RowUnloadedEventArgs(GridViewRowItem row)
        {
            this.Row = row;
        }

        public GridViewRowItem Row { get; }
    }
}
