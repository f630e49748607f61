namespace Alrinor.Sprout.ComponentModel
{
    using System;
    using System.Collections.Generic;

    using Caliburn.Micro;

    using Alrinor.Sprout.Utility.Collections;

    /// <summary>
    /// Specialized helper class to reduce events during lage list updates.
    /// Mainly used with <see cref="BindableCollection{T}"/> and caliburn micros binding pipeline.
    /// </summary>
    /// <typeparam name="T">The type of the collection item.</typeparam>
    public sealed class BindableCollectionAppender<T> : IDisposable
    {
        /// <summary>
        /// Notifications on this collection stay off from construction until Dispose, so every
        /// queued change reaches bindings as one Refresh instead of one event per item.
        /// </summary>
        private readonly BindableCollection<T> bindableCollection;
        private readonly bool isNotifying;

        private readonly ChunkedCollection<T> itemsToAdd;
        private readonly ChunkedCollection<T> itemsToRemove;
        private bool clear;

        private bool disposed;

        /// <summary>
        /// Initializes a new instance of the <see cref="BindableCollectionAppender{T}"/> class.
        /// </summary>
        /// <param name="bindableCollection">The bindable collection to manage.</param>
        /// <exception cref="System.ArgumentNullException"><c>bindableCollection</c> is null.</exception>
        public BindableCollectionAppender(BindableCollection<T> bindableCollection)
        {
            // The queues are created before the null check, so a null argument throws without
            // touching any collection.
            itemsToAdd = new ChunkedCollection<T>();
            itemsToRemove = new ChunkedCollection<T>();
            if (bindableCollection == null)
            {
                throw new ArgumentNullException(nameof(bindableCollection));
            }

            this.bindableCollection = bindableCollection;
            // The caller's notification setting is saved so Dispose can restore it; if it was
            // already off, Dispose never calls Refresh.
            this.isNotifying = this.bindableCollection.IsNotifying;
            this.bindableCollection.IsNotifying = false;
        }

        /// <summary>
        /// Adds the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        public void Add(T item)
        {
            this.ThrowIfDisposed();
            this.itemsToAdd.Add(item);
        }

        /// <summary>
        /// Adds the range.
        /// </summary>
        /// <param name="items">The items.</param>
        public void AddRange(IEnumerable<T> items)
        {
            this.ThrowIfDisposed();
            if (items != null)
            {
                this.itemsToAdd.AddRange(items);
            }
        }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        public void Clear()
        {
            this.ThrowIfDisposed();
            // After Clear, Remove and RemoveRange ignore their items, and any adds queued earlier
            // are dropped; adds made after Clear still apply.
            this.clear = true;
            this.itemsToAdd.Clear();
        }

        /// <summary>
        /// Removes the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        public void Remove(T item)
        {
            this.ThrowIfDisposed();
            if (this.clear == false)
            {
                this.itemsToRemove.Add(item);
            }
        }

        /// <summary>
        /// Removes the range.
        /// </summary>
        /// <param name="items">The items.</param>
        public void RemoveRange(IEnumerable<T> items)
        {
            this.ThrowIfDisposed();
            if (items != null && this.clear == false)
            {
                this.itemsToRemove.AddRange(items);
            }
        }

        /// <summary>
        /// Dispose is explicit only, so the appender must be used through a using block or a cast
        /// to IDisposable; without it the collection stays silent.
        /// </summary>
        void IDisposable.Dispose()
        {
            if (this.disposed)
            {
                return;
            }

            var notify = false;
            // Clear takes the place of queued removals; when the collection is already empty
            // nothing is cleared and no refresh is forced.
            if (this.clear && this.bindableCollection.Count > 0)
            {
                this.bindableCollection.Clear();
                notify = true;
            }
            else if (this.itemsToRemove.Count > 0)
            {
                this.bindableCollection.RemoveRange(this.itemsToRemove);
                notify = true;
            }

            // Adds run after the clear or removals, so an item both removed and re-added ends up
            // present.
            if (this.itemsToAdd.Count > 0)
            {
                this.bindableCollection.AddRange(this.itemsToAdd);
                notify = true;
            }

            this.bindableCollection.IsNotifying = this.isNotifying;
            if (this.isNotifying && notify)
            {
                this.bindableCollection.Refresh();
            }

            // The flag is set last, so if a bulk operation throws, notification is not restored
            // and a later Dispose runs again.
            this.disposed = true;
        }

        private void ThrowIfDisposed()
        {
            if (this.disposed == true)
            {
                throw new System.ObjectDisposedException(this.GetType().ToString());
            }
        }
    }
}
