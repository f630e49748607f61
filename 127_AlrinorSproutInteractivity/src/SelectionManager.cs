/*
 * Keeps a lock-guarded list of selected items together with a weak reference to the object that
 * last set the selection. Public methods replace, append to, remove from or clear that list while
 * holding syncRoot, and take copies of the resulting state before the lock is released. The change
 * event is raised after that. BeginSelectionChanged runs synchronously on the calling thread,
 * while SelectionChanged and the aggregator publish are posted to the UI thread. Model and catalog
 * messages arrive through the event aggregator. They either clear the selection or start a
 * background task that drops selected items whose root entity was removed or whose reference no
 * longer resolves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Caliburn.Micro;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Interactivity
{
    /// <summary>
    /// Manages selection.
    /// </summary>
    public class SelectionManager : 
        IHandle<ModelClearingEventArgs>,
        IHandle<ModelChangingEventArgs>,
        IHandle<GlobalCatalogChangingEventArgs>,
        ISelectionManager
    {
        /// <summary>
        /// Resolved once in the constructor; used both to receive model and catalog messages and to
        /// publish each selection change.
        /// </summary>
        private readonly IEventAggregator eventAggregator;
        /// <summary>
        /// Backing list in insertion order; every read and write of it in this class happens while
        /// holding syncRoot.
        /// </summary>
        private readonly List<SelectedItem> selectedItems;
        /// <summary>
        /// Lock object for selectedItems and selectionSource. Monitor is reentrant, so methods
        /// already holding it may call RemoveSelection, which locks it again.
        /// </summary>
        private readonly object syncRoot;
        /// <summary>
        /// Seeded with an empty handler in the constructor so it can be invoked without a null
        /// check.
        /// </summary>
        private EventHandler<SelectionChangedEventArgs> beginSelectionChangedEvent;
        private EventHandler<SelectionChangedEventArgs> selectionChangedEvent;
        /// <summary>
        /// Weak, so the selection does not keep its source alive; Target becomes null once that
        /// object is collected.
        /// </summary>
        private WeakReference selectionSource;

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectionManager"/> class.
        /// </summary>
        public SelectionManager()
        {
            selectedItems = new List<SelectedItem>();
            syncRoot = new object();
            beginSelectionChangedEvent = (sender, args) => { };
            selectionChangedEvent = (sender, args) => { };
            // Requires ServiceProvider.Current to be able to supply an IEventAggregator before any
            // instance is created.
            eventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;
            // Registers the IHandle implementations below so model and catalog messages reach this
            // instance.
            eventAggregator.Subscribe(this);
        }

        /// <inheritdoc />
        public event EventHandler<SelectionChangedEventArgs> BeginSelectionChanged
        {
            // Delegate.Combine returns a new delegate instead of changing the old one, so an
            // invocation already in progress keeps the handler list it started with.
            add => Interlocked.Exchange(ref beginSelectionChangedEvent, (EventHandler<SelectionChangedEventArgs>)Delegate.Combine(beginSelectionChangedEvent, value));

            remove => Interlocked.Exchange(ref beginSelectionChangedEvent, (EventHandler<SelectionChangedEventArgs>)Delegate.Remove(beginSelectionChangedEvent, value));
        }

        /// <inheritdoc />
        public event EventHandler<SelectionChangedEventArgs> SelectionChanged
        {
            add => Interlocked.Exchange(ref selectionChangedEvent, (EventHandler<SelectionChangedEventArgs>)Delegate.Combine(selectionChangedEvent, value));

            remove => Interlocked.Exchange(ref selectionChangedEvent, (EventHandler<SelectionChangedEventArgs>)Delegate.Remove(selectionChangedEvent, value));
        }

        /// <inheritdoc />
        public bool IsEmpty
        {
            get
            {
                bool lockTaken = false;

                try
                {
                    // The lockTaken flag lets the finally block exit the monitor only if Enter
                    // actually acquired it.
                    Monitor.Enter(syncRoot, ref lockTaken);

                    // True when nothing is selected.
                    return selectedItems.Count == 0;
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(syncRoot);
                    }
                }
            }
        }

        /// <inheritdoc />
        public bool IsMultiSelection
        {
            get
            {
                bool lockTaken = false;

                try
                {
                    Monitor.Enter(syncRoot, ref lockTaken);

                    // True for two or more items.
                    return selectedItems.Count > 1;
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(syncRoot);
                    }
                }
            }
        }

        /// <inheritdoc />
        public bool IsSingleSelection
        {
            get
            {
                bool lockTaken = false;

                try
                {
                    Monitor.Enter(syncRoot, ref lockTaken);

                    // True for exactly one item.
                    return selectedItems.Count == 1;
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(syncRoot);
                    }
                }
            }
        }

        /// <inheritdoc />
        public IList<IEntity> SelectedEntities
        {
            get
            {
                lock (syncRoot)
                {
                    // Items that are null or have no Entity are skipped, so the result can be
                    // shorter than the selection.
                    var selectedEntities = new List<IEntity>(selectedItems.Count);

                    for (var i = 0; i < selectedItems.Count; i++)
                    {
                        var entity = selectedItems[i]?.Entity;

                        if (entity != null)
                        {
                            selectedEntities.Add(entity);
                        }
                    }

                    return selectedEntities;
                }
            }
        }

        /// <inheritdoc />
        public IList<SelectedItem> SelectedItems
        {
            get
            {
                lock (syncRoot)
                {
                    // Returns a copy, so callers can enumerate it without the lock; later
                    // selection changes do not show up in it.
                    return new List<SelectedItem>(selectedItems);
                }
            }
        }

        /// <inheritdoc />
        public IList<IObjectReference> SelectedObjectReferences
        {
            get
            {
                lock (syncRoot)
                {
                    // Items without a reference are dropped and equal references collapse to one,
                    // so two items sharing a reference yield a single entry.
                    return selectedItems.Select(s => s.ObjectReference).WhereNotNull().Distinct().ToList();
                }
            }
        }

        /// <summary>
        /// Gets the source of the current selection.
        /// </summary>
        public WeakReference SelectionSource
        {
            // May be null, or hold a collected target whose Target is null.
            get => selectionSource;

            private set => selectionSource = value;
        }

        /// <inheritdoc />
        /// <exception cref="ArgumentNullException">
        /// <paramref name="selectionToAppend"/> is <c>null</c>.
        /// -or-
        /// <paramref name="selectionToRemove"/> is <c>null</c>.
        /// </exception>
        public void AppendAndRemoveSelection(object source, IEnumerable<SelectedItem> selectionToAppend, IEnumerable<SelectedItem> selectionToRemove)
        {
            if (selectionToAppend == null)
            {
                throw new ArgumentNullException(nameof(selectionToAppend));
            }

            if (selectionToRemove == null)
            {
                throw new ArgumentNullException(nameof(selectionToRemove));
            }

            // Removes possible duplicates from appending items to avoid performance overhead
            // Multiple selecting removes duplicates, but singular selection like this may not
            var selectionToRemain = new HashSet<SelectedItem>(selectionToAppend);

            // Nothing to add and nothing to remove, so no lock is taken and no event is raised.
            if (selectionToRemain.Count <= 0 && !selectionToRemove.Any())
            {
                return;
            }

            // Tracks if the selection state has changed
            var stateChanged = false;

            IList<SelectedItem> newItems = null;
            IList<SelectedItem> removedItems = new List<SelectedItem>();

            lock (syncRoot)
            {
                // Clearing selection mechanic, remove immediately, but only from the source if given
                if (selectionToRemain.Count == 0
                    || (SelectionSource != null && SelectionSource.Target == source))
                {
                    // This branch is taken when nothing is appended, or when the caller is the
                    // current source. Example: source A selected {x,y}; A appends {z} and removes
                    // {x}, giving {y,z}. The same call from source B takes the else branch instead
                    // and gives {z}.
                    foreach (var s in selectionToRemove)
                    {
                        // List.Remove drops only the first equal entry; items not in the selection
                        // are ignored.
                        if (selectedItems.Remove(s))
                        {
                            removedItems.Add(s);
                            stateChanged = true;
                        }
                    }
                }
                else
                {
                    // If we've just set the exact same selection, don't clear the current selection and
                    // just take over the selection source
                    if (selectionToRemain.Count != selectedItems.Count
                        || selectionToRemain.Any(isDistinct))
                    {
                        // A different set from a different source replaces everything: the
                        // selectionToRemove argument is ignored and all previous items are
                        // reported as removed.
                        removedItems = SelectedItems;

                        if (selectedItems.Count > 0)
                        {
                            selectedItems.Clear();
                            stateChanged = true;
                        }
                    }
                    else
                    {
                        // Same items as now, for example {a,b} selected and {b,a} appended. The
                        // list is left untouched and only the source moves, and the filter below
                        // empties selectionToRemain, so no event fires.
                        SelectionSource = new WeakReference(source);
                    }
                }

                // Filter out already selected items
                for (var i = 0; i < selectedItems.Count; i++)
                {
                    // Leaves only items not yet selected; after the Clear above this loop does
                    // nothing.
                    selectionToRemain.Remove(selectedItems[i]);
                }

                if (selectionToRemain.Count > 0)
                {
                    // Appended in the HashSet's enumeration order, which need not match the
                    // caller's order.
                    selectedItems.AddRange(selectionToRemain);
                    // The source changes only when something is added, so a removal-only call
                    // keeps the previous source.
                    SelectionSource = new WeakReference(source);
                    stateChanged = true;
                }

                // Get the new selection to inform others about the change
                if (stateChanged)
                {
                    // Taken under the lock so the event reports the list exactly as this call left
                    // it.
                    newItems = SelectedItems;
                }
            }

            if (stateChanged)
            {
                // Raised outside the lock; the added-items argument contains only the items this
                // call actually inserted.
                FireSelectionChangedEvent(newItems, selectionToRemain.ToList(), removedItems);
            }
        }

        /// <inheritdoc />
        public void ClearSelection()
        {
            // Tracks if the selection state has changed
            var stateChanged = false;

            IList<SelectedItem> removedItems = null;

            lock (syncRoot)
            {
                if (selectedItems.Count > 0)
                {
                    // Snapshot taken before Clear so the event can list what was removed.
                    removedItems = this.SelectedItems;
                    selectedItems.Clear();
                    SelectionSource = null;
                    stateChanged = true;
                }
            }

            if (stateChanged)
            {
                // After a clear, both the full selection and the added items are empty lists.
                FireSelectionChangedEvent(new List<SelectedItem>(), new List<SelectedItem>(), removedItems);
            }
        }

        /// <inheritdoc />
        public bool IsTypeSelected<T>()
        {
            lock (syncRoot)
            {
                // True as soon as one selected item satisfies IsInstanceOf for T.
                return selectedItems.Any(item => item.IsInstanceOf<T>());
            }
        }

        /// <inheritdoc />
        public void RemoveFromSelection(IEnumerable<IEntity> entities)
        {
            if (entities == null)
            {
                // A null sequence is a no-op here, whereas RemoveSelection throws for null.
                return;
            }

            // Null entities are skipped; the rest are wrapped with ObjectReference.Create and
            // handled by the reference overload.
            RemoveFromSelection(entities.WhereNotNull().Select(ObjectReference.Create));
        }

        /// <inheritdoc />
        public void RemoveFromSelection(IEnumerable<IObjectReference> references)
        {
            if (references == null)
            {
                return;
            }

            lock (syncRoot)
            {
                var refsToRemove = new List<SelectedItem>();

                // Prepare dictionary to be able to query items from references without iterating over all references
                var dict = selectedItems.Where(s => s.ObjectReference != null).ToDictionaryDistinct(s => s.ObjectReference);

                // References with no matching selected item are ignored.
                foreach (var reference in references)
                {
                    if (dict.TryGetValue(reference, out var x))
                    {
                        refsToRemove.Add(x);
                    }
                }

                if (refsToRemove.Count > 0)
                {
                    // Called while this method still holds syncRoot, so the resulting event is
                    // raised from inside the outer lock.
                    RemoveSelection(refsToRemove);
                }
            }
        }

        /// <inheritdoc />
        public void RemoveSelection(IEnumerable<SelectedItem> selection)
        {
            if (selection == null)
            {
                // Unlike the RemoveFromSelection overloads, null input is rejected here.
                throw new ArgumentNullException(nameof(selection));
            }

            // Tracks if the selection state has changed
            var stateChanged = false;

            IList<SelectedItem> newItems = null;
            IList<SelectedItem> removedItems = new List<SelectedItem>();

            lock (syncRoot)
            {
                foreach (var s in selection)
                {
                    if (selectedItems.Remove(s))
                    {
                        removedItems.Add(s);
                        stateChanged = true;
                    }
                }

                if (stateChanged)
                {
                    if (selectedItems.Count == 0)
                    {
                        // The source is dropped only once the selection becomes empty; a partial
                        // removal keeps it.
                        SelectionSource = null;
                    }

                    newItems = SelectedItems;
                }
            }

            if (stateChanged)
            {
                // Nothing is added by a removal, so the added-items list is empty.
                FireSelectionChangedEvent(newItems, new List<SelectedItem>(), removedItems);
            }
        }

        /// <inheritdoc />
        /// <exception cref="ArgumentNullException">
        /// <paramref name="selection"/> is <c>null</c>.
        /// </exception>
        public void Select(object source, SelectedItem selection)
        {
            if (selection == null)
            {
                throw new ArgumentNullException(nameof(selection));
            }

            // Wrapped in a one-element array and handled by the sequence overload.
            this.Select(source, new[] { selection });
        }

        /// <inheritdoc />
        /// <exception cref="ArgumentNullException">
        /// <paramref name="selection"/> is <c>null</c>.
        /// </exception>
        public void Select(object source, IEnumerable<SelectedItem> selection)
        {
            if (selection == null)
            {
                throw new ArgumentNullException(nameof(selection));
            }

            var stateChanged = false;

            // Make sure old and new selections are distinct as IEnumerable might be lazy evaluated later
            // - old selection therefore a better new IList
            IList<SelectedItem> newItems = null;
            IList<SelectedItem> oldItems;

            // Enumerated once, outside the lock, so a lazy sequence is neither run twice nor run
            // while holding syncRoot.
            var distinctItems = selection.ToList();

            lock (syncRoot)
            {
                // Everything selected before this call is reported as removed.
                oldItems = SelectedItems;

                if (selectedItems.Count > 0)
                {
                    selectedItems.Clear();
                    // Clearing counts as a change, so selecting the same items again still raises
                    // an event.
                    stateChanged = true;
                }

                if (distinctItems.Any())
                {
                    selectedItems.AddRange(distinctItems);
                    stateChanged = true;
                }

                if (stateChanged)
                {
                    newItems = this.SelectedItems;
                }

                // Set even when nothing changed. For example, selecting an empty sequence on an
                // empty list raises no event but still records the source.
                SelectionSource = new WeakReference(source);
            }

            if (stateChanged)
            {
                // The new list is passed as both the full selection and the added items.
                FireSelectionChangedEvent(newItems, newItems, oldItems);
            }
        }

        /// <inheritdoc />
        public bool TryClearSelectionSource(object source)
        {
            // Returns true when there is no source, or when the given source owns the selection,
            // in which case the source is also cleared. Returns false when another object owns it.
            // If the old source was collected, Target is null and only a null argument matches.
            bool lockTaken = false;

            try
            {
                Monitor.Enter(syncRoot, ref lockTaken);

                if (SelectionSource == null)
                {
                    return true;
                }

                if (SelectionSource.Target != source)
                {
                    return false;
                }

                SelectionSource = null;

                return true;
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(syncRoot);
                }
            }
        }

        void IHandle<GlobalCatalogChangingEventArgs>.Handle(GlobalCatalogChangingEventArgs message)
        {
            // The message's entities are copied into new sets on the publishing thread before the
            // background task reads them.
            var changedEntities = new EntitySet<IEntity>();

            if (message.ChangedEntities != null)
            {
                changedEntities.AddRange(message.ChangedEntities.WhereNotNull());
            }

            var removedEntities = new EntitySet<IEntity>();

            if (message.RemovedEntities != null)
            {
                removedEntities.AddRange(message.RemovedEntities.WhereNotNull());
            }

            // Pruning runs on a thread-pool task after this handler returns, so the selection may
            // still hold stale items briefly.
            Task.Factory.StartNew(() => RemoveRelatedFromSelection(changedEntities, removedEntities));
        }

        void IHandle<ModelChangingEventArgs>.Handle(ModelChangingEventArgs message)
        {
            if (message.Reload)
            {
                // A reload discards the whole selection, also on a background task.
                Task.Factory.StartNew(ClearSelection);

                return;
            }

            var changedEntities = new EntitySet<IEntity>();

            if (message.ChangedEntities != null)
            {
                changedEntities.AddRange(message.ChangedEntities.WhereNotNull());
            }

            var removedEntities = new EntitySet<IEntity>();

            if (message.RemovedEntities != null)
            {
                removedEntities.AddRange(message.RemovedEntities.WhereNotNull());
            }

            Task.Factory.StartNew(() => RemoveRelatedFromSelection(changedEntities, removedEntities));
        }

        void IHandle<ModelClearingEventArgs>.Handle(ModelClearingEventArgs message)
        {
            // Unlike the other handlers, clears synchronously on the publishing thread.
            this.ClearSelection();
        }

        /// <summary>
        /// Fires the selection changed event.
        /// </summary>
        private void FireSelectionChangedEvent(IList<SelectedItem> selection, IList<SelectedItem> newItems, IList<SelectedItem> removedItems)
        {
            // The source is read when the event is built, outside any lock; Target is null if
            // there is no source or it was collected.
            var selectionChangedEventArgs = new SelectionChangedEventArgs(SelectionSource?.Target, selection, newItems, removedItems);

            // Begin handlers run synchronously on the caller's thread, before the UI-thread work
            // is queued.
            beginSelectionChangedEvent.Invoke(this, selectionChangedEventArgs);

            // Posted without waiting, so SelectionChanged handlers and aggregator subscribers
            // receive the same args later, on the UI thread.
            Execute.OnUIThreadAsync(() =>
            {
                selectionChangedEvent.Invoke(this, selectionChangedEventArgs);
                eventAggregator.Publish(selectionChangedEventArgs);
            });
        }

        private void RemoveRelatedFromSelection(IEnumerable<IEntity> changedEntities, IEnumerable<IEntity> removedEntities)
        {
            lock (syncRoot)
            {
                var refsToRemove = new List<SelectedItem>();

                // Creates dictionary to be able to query selected references by owner id
                // key = parent id
                var selectedRefs = new StringIdDictionary<List<SelectedItem>>();

                foreach (var selectedItemRef in selectedItems.Where(s => s.ObjectReference != null))
                {
                    // Groups each selected item that has a reference under that reference's
                    // RootId, with the lambda supplying the list for a key.
                    selectedRefs.Add(selectedItemRef.ObjectReference.RootId, _ => new List<SelectedItem>(), selectedItemRef);
                }

                foreach (var removedEntity in removedEntities)
                {
                    // Every selected item rooted at a removed entity is dropped, whatever its
                    // path.
                    if (selectedRefs.TryGetValue(removedEntity.Id, out var refsAtChangedEntity))
                    {
                        refsToRemove.AddRange(refsAtChangedEntity);
                    }
                }

                foreach (var changedEntity in changedEntities)
                {
                    // Query the selected item owned by this specific entity, if there exists such an entity
                    if (selectedRefs.TryGetValue(changedEntity.Id, out var refsAtChangedEntity))
                    {
                        foreach (var selectedItemRef in refsAtChangedEntity)
                        {
                            // Only remove selected item if no longer reachable by its object reference
                            if (!selectedItemRef.ObjectReference.TryGetLeaf<IMetadataProvider>(changedEntity, out _))
                            {
                                refsToRemove.Add(selectedItemRef);
                            }
                        }
                    }
                }

                if (refsToRemove.Count > 0)
                {
                    // Reenters syncRoot through RemoveSelection, which raises the event while this
                    // lock is still held.
                    RemoveSelection(refsToRemove);
                }
            }
        }

        private bool isDistinct(SelectedItem item)
        {
            // Read from AppendAndRemoveSelection inside the lock. A true result for any appended
            // item means the new set differs from the current one, so the existing selection is
            // replaced.
            return !selectedItems.Contains(item);
        }
    }
}
