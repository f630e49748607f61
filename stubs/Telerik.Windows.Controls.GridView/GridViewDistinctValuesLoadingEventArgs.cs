// Stands in for Telerik.Windows.Controls.GridView.GridViewDistinctValuesLoadingEventArgs of Telerik UI for WPF: asks for the distinct values a column's filter lists.
using System;
using System.Collections;

namespace Telerik.Windows.Controls.GridView
{
    public class GridViewDistinctValuesLoadingEventArgs : EventArgs
    {
        public GridViewDistinctValuesLoadingEventArgs(GridViewColumn column)
        {
            this.Column = column;
        }

        public GridViewColumn Column { get; }

        /// <summary>
        /// The values the filter lists; none lets the grid collect them itself.
        /// </summary>
        public IEnumerable ItemsSource { get; set; }
    }
}
