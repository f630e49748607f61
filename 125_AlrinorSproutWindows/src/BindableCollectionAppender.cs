/*
 * Batches additions, removals and a pending clear against a Caliburn.Micro BindableCollection
 * while its notifications are switched off, then applies them all on dispose. The constructor
 * records whether the collection was notifying and turns notification off. Add, Remove and their
 * range forms move items between two pending sets, and Clear empties both sets and marks the
 * collection for clearing. Dispose replays the clear, then the removals, then the additions, and
 * restores the notification setting.
 */
using System;
using System.Collections.Generic;
using Caliburn.Micro;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Utility.Collections;


namespace Alrinor.Sprout.Windows
{
    public sealed class BindableCollectionAppender<T> : IDisposable
    {
        private readonly BindableCollection<T> bindableCollection;
        private readonly bool autoNotify;
        private readonly ChunkedCollection<T> itemsToAdd;
        private readonly ChunkedCollection<T> itemsToRemove;

        private bool isAboutToClear;
        private bool isNotSupressed;

        public BindableCollectionAppender(BindableCollection<T> bindableCollection)
        {
            this.bindableCollection = bindableCollection;
            // Captured before notification is turned off so that Dispose can restore the caller's
            // setting; it is false when no collection is given.
            this.autoNotify = (this.bindableCollection != null) && this.bindableCollection.IsNotifying;
            if (this.bindableCollection != null)
            {
                this.bindableCollection.IsNotifying = false;

                this.itemsToAdd = new ChunkedCollection<T>();
                this.itemsToRemove = new ChunkedCollection<T>();
            }
        }

        public void Add(T item)
        {
            // With a null collection every method, Dispose included, does nothing.
            if (this.bindableCollection == null || this.itemsToAdd == null)
            {
                return;
            }

            this.itemsToAdd.Add(item);
            // The later call wins, so the item is also taken out of the pending removals.
            this.itemsToRemove.Remove(item);
        }

        public void AddRange(IEnumerable<T> items)
        {
            if (this.bindableCollection == null || this.itemsToAdd == null)
            {
                return;
            }

            this.itemsToAdd.AddRange(items);
            this.itemsToRemove.RemoveRange(items);
        }

        public void Clear()
        {
            if (this.bindableCollection == null || this.itemsToAdd == null)
            {
                return;
            }

            // Work queued before the clear is discarded, and items added afterwards are applied
            // after the clear in Dispose.
            this.isAboutToClear = true;
            this.itemsToAdd.Clear();
            this.itemsToRemove.Clear();
        }

        public void Remove(T item)
        {
            if (this.bindableCollection == null || this.itemsToAdd == null)
            {
                return;
            }

            this.itemsToAdd.Remove(item);
            this.itemsToRemove.Add(item);
        }

        public void RemoveRange(IEnumerable<T> items)
        {
            if (this.bindableCollection == null || this.itemsToAdd == null)
            {
                return;
            }

            this.itemsToAdd.RemoveRange(items);
            this.itemsToRemove.AddRange(items);
        }

        /// <summary>
        /// This is an explicit interface member, so it is reached only through IDisposable, for
        /// example by a using block.
        /// </summary>
        void System.IDisposable.Dispose()
        {
            if(this.bindableCollection == null || this.itemsToAdd == null)
            {
                return;
            }

            this.isNotSupressed = this.autoNotify;

            try
            {
                // Clearing first keeps later queued additions from being wiped out.
                if (this.isAboutToClear)
                {
                    this.bindableCollection.Clear();
                }

                this.itemsToRemove.ForEach((item, position) => this.bindableCollection.Remove(item));
                this.itemsToAdd.ForEach((item, position) => this.bindableCollection.Add(item));
            }
            finally
            {
                // This runs in finally so the setting is restored even if a replay step throws.
                // Refresh then raises one reset in place of one event per item.
                this.bindableCollection.IsNotifying = this.autoNotify;
                if (this.isNotSupressed)
                {
                    this.bindableCollection.Refresh();
                }
            }
        }
    }
}
