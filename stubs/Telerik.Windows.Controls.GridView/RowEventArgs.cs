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
    }

    public class RowLoadedEventArgs : EventArgs
    {
        public RowLoadedEventArgs(GridViewRowItem row, GridViewDataControl dataControl)
        {
            this.Row = row;
            this.GridViewDataControl = dataControl;
        }

        public GridViewRowItem Row { get; }

        public GridViewDataControl GridViewDataControl { get; }

        public object DataElement => this.Row?.Item;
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
