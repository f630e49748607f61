/*
 * Keeps a keyed, sortable collection of nodes and tells subscribers about changes through
 * CollectionChanged, which it raises itself from a private handler set. Single inserts, removals
 * and replacements raise Add, Remove or Replace events from the overridden hooks, while bulk adds,
 * bulk removals and clears become one Reset. The shared IsNotifying flag decides whether any event
 * goes out. The bulk methods and the suppressor object switch the flag off, restore the saved
 * value afterwards, and then raise a Reset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Collections.Specialized;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;

namespace Alrinor.Sprout.Windows.ViewModels
{
    /// <summary>
    /// NodeViewModelCollectionView
    /// </summary>
    internal sealed class NodeViewModelCollectionView : NodeViewModelCollection, INodeViewModelCollectionView
    {
        #region Fields
        /// <summary>
        /// A set, so subscribing the same delegate twice registers it once and one removal
        /// unsubscribes it. It is guarded by locking on itself.
        /// </summary>
        private readonly HashSet<NotifyCollectionChangedEventHandler> handlers;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of <see cref="NodeViewModelCollectionView" />.
        /// </summary>
        public NodeViewModelCollectionView(SortKind sortKind, IComparer<IBaseViewModel> comparer)
            : base(sortKind, comparer)
        {
            this.handlers = new HashSet<NotifyCollectionChangedEventHandler>();
            // Notifications are on until a bulk operation, a suppressor or a caller turns them
            // off.
            this.IsNotifying = true;
        }
        #endregion

        #region Events Implemented
        /// <summary>
        /// Event for collection changed
        /// </summary>
        public event NotifyCollectionChangedEventHandler CollectionChanged
        {
            add
            {
                // This is the same lock Notify takes when it copies the handlers, so subscribing
                // never overlaps that copy.
                lock (this.handlers)
                {
                    this.handlers.Add(value);
                }
            }

            remove
            {
                lock (this.handlers)
                {
                    this.handlers.Remove(value);
                }
            }
        }
        #endregion

        #region Properties Implemented
        /// <summary>
        /// IsNotifying
        /// </summary>
        public bool IsNotifying
        { get; set; }
        #endregion

        #region Methods Implemented
        /// <summary>
        /// Adds the <paramref name="items"/> into the current collection.
        /// </summary>
        /// <param name="items">items</param>
        /// <returns>true if any item was added, else false</returns>
        public override bool AddRange(IEnumerable<NodeViewModel> items)
        {
            if (items == null)
            {
                throw new ArgumentNullException(nameof(items));
            }

            var count = this.Count;
            // The count decides the path. One item gets a precise Add event, and more than one
            // item gets a single Reset.
            var addedCount = items.Count();

            if (addedCount == 1)
            {
                // Goes through InsertItem, which raises an Add event with the item and its index
                // when notifications are on.
                base.Add(items.First());
            }
            else if (addedCount > 0)
            {
                bool isNotificationEnabled = this.IsNotifying;
                // Silences InsertItem for each item. The finally block restores the saved flag
                // even when an Add throws, for example on a duplicate key.
                this.IsNotifying = false;

                try
                {
                    foreach (var item in items)
                    {
                        base.Add(item);
                    }
                }
                finally
                {
                    this.IsNotifying = isNotificationEnabled;
                }

                // Raised only when the collection grew and the restored flag is on. Example:
                // adding three new items to five gives a count of 8 against 5, so one Reset is
                // sent. An exception thrown by Add leaves this method before any Reset is raised.
                if (this.IsNotifying && this.Count > count)
                {
                    this.Notify(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                }
            }

            return this.Count > count;
        }

        /// <summary>
        /// Raises the reset event manually.
        /// 
        /// Note: By modifing a child ViewModel one wants to tell the TreeView to update.
        /// </summary>
        public void RaiseResetEvent()
        {
            if (this.IsNotifying)
            {
                this.Notify(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }

        /// <summary>
        /// Removes the <paramref name="items"/> from the current collection.
        /// </summary>
        /// <param name="items">items</param>
        /// <returns>true if any item was removed, else false</returns>
        public override bool RemoveRange(IEnumerable<NodeViewModel> items)
        {
            if (items == null)
            {
                throw new ArgumentNullException(nameof(items));
            }

            var itemsCount = items.Count();
            if (itemsCount == 0)
            {
                return false;
            }

            if (itemsCount == 1)
            {
                // Collection.Remove finds the item and calls RemoveItem, which raises a Remove
                // event when notifications are on.
                return this.Remove(items.First());
            }
            else
            {
                var isNotificationEnabled = this.IsNotifying;
                this.IsNotifying = false;

                int removeCount;
                try
                {
                    // The items are copied into a list before removing, and each successful Remove
                    // is counted. Example: removing a, b and x, where x is not present, gives 2.
                    removeCount = items.ToList().Count(this.Remove);
                }
                finally
                {
                    this.IsNotifying = isNotificationEnabled;
                }

                // Nothing was actually removed, so no Reset is sent when removeCount is 0.
                if (this.IsNotifying && removeCount > 0)
                {
                    this.Notify(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                }

                return removeCount > 0;
            }
        }

        /// <summary>
        /// Supresses the <see cref="CollectionChanged"/> event.
        /// </summary>
        /// <returns>an object</returns>
        public IDisposable SupressNotify()
        {
            // Notifications stay off until the returned object is disposed, which makes it suited
            // to a using block.
            return new NodeViewModelCollectionViewNotifyingSuppressor(this);
        }
        #endregion

        #region Methods Overridden
        /// <summary>
        /// Clears the items.
        /// </summary>
        protected override void ClearItems()
        {
            // The count is taken before clearing so that clearing an already empty collection
            // raises no event.
            var itemsCountBeforeClear = this.Count;
            base.ClearItems();
            if (this.IsNotifying && itemsCountBeforeClear > 0)
            {
                this.Notify(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }

        /// <summary>
        /// Inserts the item into the specified position.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="item">The item.</param>
        /// <exception cref="System.ArgumentException"></exception>
        protected override void InsertItem(int index, NodeViewModel item)
        {
            try
            {
                if (this.IsNotifying)
                {
                    var itemsCountBefore = this.Count;
                    base.InsertItem(index, item);
                    // The Add event is raised only after the base insert has actually grown the
                    // collection.
                    if (this.Count > itemsCountBefore)
                    {
                        this.Notify(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, index));
                    }
                }
                else
                {
                    base.InsertItem(index, item);
                }
            }
            catch (ArgumentException ae)
            {
                // Wraps the base exception with the node key, name and view model type to help
                // diagnosis, and keeps the original as the inner exception.
                throw new ArgumentException("ArgumentException [ignored] for InsertItem(): Key: \"" + item.Id + "\", Name:\"" + item.ValueViewModel?.Name + "\", ValueViewModel: \"" + item.ValueViewModel?.GetType().Name + "\": " + ae.Message, ae);
            }
        }

        /// <summary>
        /// Removes the item at the specified position.
        /// </summary>
        /// <param name="index">The index.</param>
        protected override void RemoveItem(int index)
        {
            // The item is read before removal because afterwards that index holds the next
            // element, and the Remove event needs the removed item.
            var item = this[index];
            base.RemoveItem(index);
            if (this.IsNotifying)
            {
                this.Notify(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item));
            }
        }

        /// <summary>
        /// Sets the item into the specified position.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="item">The item.</param>
        protected override void SetItem(int index, NodeViewModel item)
        {
            var oldItem = this[index];
            base.SetItem(index, item);
            if (this.IsNotifying)
            {
                // Replace arguments carry the new item, the old item and the index, so listeners
                // can swap a single entry.
                this.Notify(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, item, oldItem, index));
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Notify function
        /// </summary>
        /// <param name="args">arguments</param>
        private void Notify(NotifyCollectionChangedEventArgs args)
        {
            List<NotifyCollectionChangedEventHandler> handlersCopy;
            lock (this.handlers)
            {
                // Copies the handlers under the lock and invokes them outside it, so a handler may
                // subscribe or unsubscribe during a callback without changing the set being
                // iterated.
                handlersCopy = this.handlers.ToList();
            }

            if (handlersCopy.Count > 0)
            {
                // Add or Remove arguments that carry a number of items other than one count as
                // range changes. Within this class, Add and Remove arguments are built with a
                // single item, so this flag is false for them.
                var notifyReset =
                    (args.Action == NotifyCollectionChangedAction.Add && args.NewItems.Count != 1)
                    || (args.Action == NotifyCollectionChangedAction.Remove && args.OldItems.Count != 1);

                var resetArgs = notifyReset
                    ? new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset)
                    : null;


                foreach (var handler in handlersCopy)
                {
                    // WPF ListCollectionView does not accept range actions, so handlers owned by
                    // one receive a Reset instead. Every other handler receives the original
                    // arguments.
                    if (notifyReset && handler.Target is System.Windows.Data.ListCollectionView)
                    {
                        handler(this, resetArgs);
                    }
                    else
                    {
                        handler(this, args);
                    }
                }
            }
        }
        #endregion

        #region Nested Types
        /// <summary>
        /// NodeViewModelCollectionViewNotifyingSuppressor
        /// </summary>
        private sealed class NodeViewModelCollectionViewNotifyingSuppressor : IDisposable
        {
            #region Fields
            /// <summary>
            /// The flag value at construction, which Dispose restores.
            /// </summary>
            private readonly bool oldState; private readonly NodeViewModelCollectionView view;
            #endregion

            #region Constructors
            /// <summary>
            /// Initializes a new instance of <see cref="NodeViewModelCollectionViewNotifyingSuppressor" />.
            /// </summary>
            public NodeViewModelCollectionViewNotifyingSuppressor(NodeViewModelCollectionView view)
            {
                this.view = view;
                this.oldState = this.view.IsNotifying;
                this.view.IsNotifying = false;
            }
            #endregion

            #region Methods Implemented
            /// <summary>
            /// Releases the internal resources
            /// </summary>
            public void Dispose()
            {
                // Nested suppressors unwind in order. An inner one restores false and stays
                // silent, while the outermost one restores true and sends one Reset so subscribers
                // catch up with the silent changes.
                this.view.IsNotifying = this.oldState;
                if (this.view.IsNotifying)
                {
                    this.view.Notify(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                }
            }
            #endregion
        }
        #endregion
    }
}
