// Stands in for Telerik.Windows.Controls.Data.PropertyGrid.PropertyDefinitionCollection of Telerik UI for WPF: the rows of a
// property grid; a definition added to it knows the collection as its parent.
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace Telerik.Windows.Controls.Data.PropertyGrid
{
    public class PropertyDefinitionCollection : ObservableCollection<PropertyDefinition>
    {
        private bool notificationsSuspended;

        /// <summary>Stops raising collection changes until <see cref="ResumeNotifications"/>.</summary>
        public void SuspendNotifications()
        {
            this.notificationsSuspended = true;
        }

        /// <summary>Raises collection changes again, starting with one reset for the changes made meanwhile.</summary>
        public void ResumeNotifications()
        {
            this.notificationsSuspended = false;
            this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (!this.notificationsSuspended)
            {
                base.OnCollectionChanged(e);
            }
        }

        protected override void InsertItem(int index, PropertyDefinition item)
        {
            base.InsertItem(index, item);
            item.ParentCollection = this;
        }

        protected override void RemoveItem(int index)
        {
            this[index].ParentCollection = null;
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            foreach (var item in this)
            {
                item.ParentCollection = null;
            }

            base.ClearItems();
        }
    }
}
