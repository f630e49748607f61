// Stands in for Telerik.Windows.Controls.SelectionChangingEventArgs of Telerik UI for WPF: the items about to be added to and removed from a data control's selection; a handler sets Cancel to keep the selection as it is.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Telerik.Windows.Controls
{
    public class SelectionChangingEventArgs : RadRoutedEventArgs
    {
        public SelectionChangingEventArgs(IList<object> removedItems, IList<object> addedItems)
        {
            this.RemovedItems = new ReadOnlyCollection<object>(removedItems);
            this.AddedItems = new ReadOnlyCollection<object>(addedItems);
        }

        public ReadOnlyCollection<object> AddedItems { get; }

        public ReadOnlyCollection<object> RemovedItems { get; }

        public bool Cancel { get; set; }
    }
}
