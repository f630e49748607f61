// Stands in for Telerik.Windows.Controls.RadGridView of Telerik UI for WPF: the data grid; this stand-in lays out no rows or columns, so it raises none of its row, column-width or sorting events.
using System;
using Telerik.Windows.Controls.GridView;

namespace Telerik.Windows.Controls
{
    public class RadGridView : GridViewDataControl
    {
        public event EventHandler<RowLoadedEventArgs> RowLoaded;

        public event EventHandler<RowUnloadedEventArgs> RowUnloaded;

        public event EventHandler<GridViewSortingEventArgs> Sorting;
    }
}
