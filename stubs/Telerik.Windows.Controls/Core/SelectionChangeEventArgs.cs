// Stands in for Telerik.Windows.Controls.SelectionChangeEventArgs of Telerik UI for WPF: the items added to and removed from a data control's selection.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Telerik.Windows.Controls
{
    public class SelectionChangeEventArgs : RadRoutedEventArgs
    {
        public SelectionChangeEventArgs(IList<object> removedItems, IList<object> addedItems)
        {
            this.RemovedItems = new ReadOnlyCollection<object>(removedItems);
            this.AddedItems = new ReadOnlyCollection<object>(addedItems);
        }

        public ReadOnlyCollection<object> AddedItems { get; }

        public ReadOnlyCollection<object> RemovedItems { get; }
    }
}
