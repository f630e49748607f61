// Stands in for Telerik.Windows.Controls.SelectionChangeEventArgs of Telerik UI for WPF: the items added to and removed from a data control's selection.
using System;
using System.Collections.Generic;

namespace Telerik.Windows.Controls
{
    public class SelectionChangeEventArgs : EventArgs
    {
        public SelectionChangeEventArgs(IList<object> removedItems, IList<object> addedItems)
        {
            this.RemovedItems = removedItems;
            this.AddedItems = addedItems;
        }

        public IList<object> AddedItems { get; }

        public IList<object> RemovedItems { get; }
    }
}
