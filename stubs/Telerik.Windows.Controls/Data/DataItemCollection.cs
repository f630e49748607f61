// Stands in for Telerik.Windows.Data.DataItemCollection of Telerik UI for WPF: the items a data control shows, kept in step with its items source and announcing each change.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace Telerik.Windows.Data
{
    public class DataItemCollection : ObservableCollection<object>
    {
        private IEnumerable source;

        /// <summary>
        /// Gets or sets the type of the items the control creates for a new row.
        /// </summary>
        public Type ItemType { get; set; }

        /// <summary>
        /// Gets the count of the items, as the grid's paging and filtering see it.
        /// </summary>
        public int ItemCount => this.Count;

        internal void SetSource(IEnumerable newSource)
        {
            if (this.source is INotifyCollectionChanged oldNotifier)
            {
                oldNotifier.CollectionChanged -= this.OnSourceCollectionChanged;
            }

            this.source = newSource;
            if (this.source is INotifyCollectionChanged newNotifier)
            {
                newNotifier.CollectionChanged += this.OnSourceCollectionChanged;
            }

            this.Reload();
        }

        private void OnSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add && e.NewItems != null && e.NewStartingIndex >= 0 && e.NewStartingIndex <= this.Count)
            {
                var index = e.NewStartingIndex;
                foreach (var item in e.NewItems)
                {
                    this.InsertItem(index++, item);
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove && e.OldItems != null)
            {
                foreach (var item in e.OldItems)
                {
                    this.Remove(item);
                }
            }
            else
            {
                this.Reload();
            }
        }

        private void Reload()
        {
            this.ClearItems();
            if (this.source != null)
            {
                foreach (var item in this.source)
                {
                    this.Add(item);
                }
            }
        }
    }
}
