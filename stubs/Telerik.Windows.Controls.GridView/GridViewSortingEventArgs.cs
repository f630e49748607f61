// Stands in for Telerik.Windows.Controls.GridViewSortingEventArgs of Telerik UI for WPF: a column sort about to happen, which a handler may cancel.
using System.ComponentModel;

namespace Telerik.Windows.Controls
{
    public class GridViewSortingEventArgs : CancelEventArgs
    {
        public GridViewSortingEventArgs(GridViewColumn column, SortingState oldSortingState, SortingState newSortingState)
        {
            this.Column = column;
            this.OldSortingState = oldSortingState;
            this.NewSortingState = newSortingState;
        }

        public GridViewColumn Column { get; }

        public SortingState OldSortingState { get; }

        public SortingState NewSortingState { get; set; }
    }
}
