// Stands in for System.Windows.Interactivity.AttachableCollection<T>: items follow the collection's attached object.
using System.Collections.ObjectModel;

namespace System.Windows.Interactivity
{
    public abstract class AttachableCollection<T> : Collection<T>, IAttachedObject where T : DependencyObject, IAttachedObject
    {
        public DependencyObject AssociatedObject { get; private set; }

        public void Attach(DependencyObject dependencyObject)
        {
            if (dependencyObject == this.AssociatedObject)
            {
                return;
            }

            if (this.AssociatedObject != null)
            {
                throw new InvalidOperationException("The collection is already attached to another object.");
            }

            this.AssociatedObject = dependencyObject;
            foreach (T item in this)
            {
                item.Attach(dependencyObject);
            }
        }

        public void Detach()
        {
            foreach (T item in this)
            {
                item.Detach();
            }

            this.AssociatedObject = null;
        }

        protected override void InsertItem(int index, T item)
        {
            if (this.Contains(item))
            {
                throw new InvalidOperationException("The item is already in the collection.");
            }

            base.InsertItem(index, item);
            if (this.AssociatedObject != null)
            {
                item.Attach(this.AssociatedObject);
            }
        }

        /// <summary>
        /// Unlike the library's collection, which rejects a host only through its change hooks,
        /// this stub removes an item by detaching it first, whether or not the collection is
        /// attached.
        /// </summary>
        protected override void RemoveItem(int index)
        {
            this[index].Detach();
            base.RemoveItem(index);
        }

        protected override void SetItem(int index, T item)
        {
            this[index].Detach();
            base.SetItem(index, item);
            if (this.AssociatedObject != null)
            {
                item.Attach(this.AssociatedObject);
            }
        }

        protected override void ClearItems()
        {
            foreach (T item in this)
            {
                item.Detach();
            }

            base.ClearItems();
        }
    }
}
