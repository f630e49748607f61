/*
 * Keeps a parent node's child view models in an Id-keyed dictionary and mirrors them into two UI
 * collections that are built only when first read: a sorted children view, and a navigation list
 * of items that have a value view model and data templates, ordered by their Sorting value. All
 * access to the dictionary and to the pending-change state goes through syncRoot. Changes made on
 * the UI thread update the views at once. Changes from other threads are recorded in pending add
 * and remove lists or a clear flag, and Update replays them; QueueAsyncUpdate posts Update to the
 * dispatcher and does not post again until the posted call has taken the pending changes. Pending
 * changes are only kept after one of the views has been built, since building a view copies the
 * dictionary's current contents.
 */
using Caliburn.Micro;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Utility.Collections;

namespace Alrinor.Sprout.Windows.ViewModels
{
    public sealed class NodeViewModelList : ICollection<NodeViewModel>
    {
        private readonly SortKind childrenSortKind;
        private readonly IComparer<IBaseViewModel> comparer;
        private readonly Action countChangedCallback;
        /// <summary>
        /// Holds the authoritative set of children keyed by Id; the views only mirror it, and
        /// Count, Contains and enumeration read from here rather than from the views.
        /// </summary>
        private readonly StringIdDictionary<NodeViewModel> innerCollection;
        private readonly NodeViewModel parent;
        private readonly object syncRoot;
        /// <summary>
        /// Items added off the UI thread that the children view has not yet received; ResetUpdate
        /// and Clear replace it with a new list rather than clearing it in place.
        /// </summary>
        private List<NodeViewModel> asyncAddList;
        /// <summary>
        /// Set by an off-thread Clear once a view exists; it tells Update to empty the children
        /// view and refill it from the dictionary instead of applying the add and remove lists.
        /// </summary>
        private bool asyncClear;
        private List<NodeViewModel> asyncRemoveList;
        /// <summary>
        /// False until either view getter runs; while it is false, off-thread changes touch only
        /// the dictionary and nothing is queued, because a view built later copies the dictionary
        /// as it stands.
        /// </summary>
        private bool childListCreated;
        private NodeViewModelCollectionView childrenView;
        /// <summary>
        /// True from the moment an Update is posted until ResetUpdate runs, so a burst of
        /// off-thread changes schedules one dispatcher call.
        /// </summary>
        private bool isUpdateRequested;
        private BindableCollection<NodeViewModel> navigationView;

        /// <summary>
        /// countChangedCallback may be null; it is invoked before the CountChanged event each time
        /// the count is reported as changed.
        /// </summary>
        internal NodeViewModelList(NodeViewModel parent, SortKind childrenSortKind, IComparer<IBaseViewModel> comparer,
            Action countChangedCallback)
        {
            this.innerCollection = new StringIdDictionary<NodeViewModel>();
            this.syncRoot = new object();
            this.asyncAddList = new List<NodeViewModel>();
            this.asyncRemoveList = new List<NodeViewModel>();
            this.parent = parent;
            this.childrenSortKind = childrenSortKind;
            this.comparer = comparer;
            this.countChangedCallback = countChangedCallback;
        }

        public event EventHandler CountChanged;

        public INodeViewModelCollectionView ChildrenView
        {
            get
            {
                // Both views are UI-bound collections, so building or reading them from another
                // thread throws InvalidOperationException.
                if (!Execute.CheckAccess())
                    throw new InvalidOperationException();
                if (this.childrenView == null)
                    lock (this.syncRoot)
                    {
                        this.childListCreated = true;
                        // Flushes an update that is already posted before the view is filled from
                        // the dictionary; Update returns at once when none is pending. The lock is
                        // re-entrant, so Update's own lock on syncRoot does not block here.
                        Update();
                        this.childrenView = new NodeViewModelCollectionView(this.childrenSortKind, this.comparer);
                        this.childrenView.AddRange(this.innerCollection.Values);
                    }

                return this.childrenView;
            }
        }

        public int Count
        {
            get
            {
                lock (this.syncRoot)
                {
                    return this.innerCollection.Count;
                }
            }
        }

        public bool IsChildrenViewCreated => this.childrenView != null;

        public bool IsNavigationViewCreated => this.navigationView != null;

        public bool IsReadOnly => false;

        public BindableCollection<NodeViewModel> NavigationView
        {
            get
            {
                if (!Execute.CheckAccess())
                    throw new InvalidOperationException();
                if (this.navigationView == null)
                    lock (this.syncRoot)
                    {
                        this.childListCreated = true;
                        // Same flush as in ChildrenView; the navigation list then receives only
                        // navigation items, ordered by Sorting.
                        Update();
                        this.navigationView = new BindableCollection<NodeViewModel>
                        {
                            IsLazy = false,
                            IsDeferred = false
                        };
                        this.navigationView.AddRange(GetOrderedNavigationItems());
                    }

                return this.navigationView;
            }
        }

        bool ICollection<NodeViewModel>.IsReadOnly => IsReadOnly;

        internal bool IsEmpty
        {
            get
            {
                lock (this.syncRoot)
                {
                    // True only when the dictionary is empty and no off-thread add or remove is
                    // still waiting to reach the views; a pending clear flag alone does not count.
                    return this.innerCollection.Count == 0 ? this.asyncAddList.Count == 0 && this.asyncRemoveList.Count == 0 : false;
                }
            }
        }

        private bool QueueUpdate
        {
            get
            {
                // Reading this property has a side effect: the first read that passes the checks
                // sets isUpdateRequested, so it must be read only when an Update is about to be
                // posted. It returns false after dispatcher shutdown has begun, before any view
                // exists, or while an update is already pending.
                if (Execute.HasShutdownStarted || !this.childListCreated || this.isUpdateRequested)
                    return false;
                this.isUpdateRequested = true;
                return true;
            }
        }

        public void Add(NodeViewModel item)
        {
            if (item == null)
                throw new ArgumentNullException(nameof(item));
            bool flag = Execute.CheckAccess();
            lock (this.syncRoot)
            {
                // A child whose Id is already present is ignored, and no CountChanged is raised
                // for it.
                if (!this.innerCollection.TryAdd(item.Id, item))
                    return;
                // Parent is set only for a child that was actually added.
                item.Parent = this.parent;
                if (flag)
                {
                    this.childrenView?.Add(item);
                    // Insertion keeps the navigation list in Sorting order without a rebuild: the
                    // item goes before the first entry whose Sorting compares greater. With
                    // entries sorted 1, 3, 5 and a new item of 4, the loop stops at index 2 and
                    // inserts there, giving 1, 3, 4, 5. Entries with a null Sorting are stepped
                    // over.
                    if (this.navigationView != null && NodeViewModelList.IsNavigationItem(item))
                    {
                        bool flag1 = false;
                        if (item.ValueViewModel.Sorting != null)
                        {
                            for (int index = 0; index < this.navigationView.Count; ++index)
                            {
                                IComparable sorting = this.navigationView[index].ValueViewModel.Sorting;
                                if (sorting != null && sorting.CompareTo(item.ValueViewModel.Sorting) > 0)
                                {
                                    this.navigationView.Insert(index, item);
                                    flag1 = true;
                                    break;
                                }
                            }
                        }

                        // Reached when the new item has no Sorting or nothing in the list sorts
                        // after it, so it goes to the end.
                        if (!flag1)
                            this.navigationView.Add(item);
                    }
                }
                else if (this.childListCreated)
                {
                    // Off the UI thread the item is only queued; it reaches the views when the
                    // posted Update runs.
                    this.asyncAddList.Add(item);
                    QueueAsyncUpdate();
                }
            }

            // Raised outside the lock, so handlers run without syncRoot being held.
            RaiseCountChanged();
        }

        public void AddRange(IEnumerable<NodeViewModel> items)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));
            // The items are handed to AddRangeInternal in chunks produced by PartitionGrow with
            // 512, so each chunk takes the lock and updates the views on its own instead of the
            // lock being held for the whole sequence.
            items.PartitionGrow(512).ForEach(AddRangeInternal);
        }

        public void Clear()
        {
            // Children are not destroyed and notifications stay on; off the UI thread the views
            // are cleared later by Update.
            Clear(false, false);
        }

        public void Clear(bool destroy, bool syncUpdate)
        {
            // Keeps change notifications on; destroy and syncUpdate are passed to the internal
            // overload unchanged.
            Clear(destroy, syncUpdate, true);
        }

        /// <summary>Clears without destroying the children; with suppressCollectionChangedNotification the views clear silently (142 TPS tree).</summary>
        public void Clear(bool suppressCollectionChangedNotification)
        {
            Clear(false, false, !suppressCollectionChangedNotification);
        }

        public bool Contains(NodeViewModel item)
        {
            if (item == null)
                throw new ArgumentNullException(nameof(item));
            // Membership is decided by Id, so a different instance with the same Id counts as
            // contained.
            return ContainsId(item.Id);
        }

        public bool ContainsId(string id)
        {
            lock (this.syncRoot)
            {
                // A null or empty Id is reported as absent instead of being looked up.
                return !string.IsNullOrEmpty(id) && this.innerCollection.ContainsKey(id);
            }
        }

        public void RaiseResetOnChildrenView()
        {
            if (this.childrenView == null)
                return;
            // Posts the reset to the UI thread and returns without waiting; the view is read again
            // when the delegate runs.
            Execute.BeginOnUIThread(delegate { this.childrenView?.RaiseResetEvent(); });
        }

        public bool Remove(NodeViewModel item)
        {
            if (item == null)
                throw new ArgumentNullException(nameof(item));
            bool flag = Execute.CheckAccess();
            bool flag1;
            lock (this.syncRoot)
            {
                if (flag)
                {
                    this.navigationView?.Remove(item);
                    this.childrenView?.Remove(item);
                }
                else if (this.childListCreated)
                {
                    // Dropping the item from the pending adds and queuing its removal covers both
                    // cases, an add not yet applied and an item already in the view.
                    this.asyncAddList.Remove(item);
                    this.asyncRemoveList.Add(item);
                    QueueAsyncUpdate();
                }

                // The dictionary removal decides the return value and whether CountChanged is
                // raised.
                flag1 = this.innerCollection.Remove(item.Id);
            }

            if (flag1)
                RaiseCountChanged();
            return flag1;
        }

        public bool RemoveById(string id)
        {
            if (string.IsNullOrEmpty(id))
                return false;
            bool flag = Execute.CheckAccess();
            bool flag1;
            lock (this.syncRoot)
            {
                // Looking up the stored instance first means the views receive the same object
                // they hold; an unknown Id returns false with no other effect.
                if (!this.innerCollection.TryGetValue(id, out NodeViewModel viewModel))
                    return false;
                if (flag)
                {
                    this.navigationView?.Remove(viewModel);
                    this.childrenView?.Remove(viewModel);
                }
                else if (this.childListCreated)
                {
                    this.asyncAddList.Remove(viewModel);
                    this.asyncRemoveList.Add(viewModel);
                    QueueAsyncUpdate();
                }

                flag1 = this.innerCollection.Remove(viewModel.Id);
            }

            if (flag1)
                RaiseCountChanged();
            return flag1;
        }

        public void RemoveRange(ICollection<string> ids)
        {
            if (ids == null)
                throw new ArgumentNullException(nameof(ids));
            bool flag = Execute.CheckAccess();
            List<NodeViewModel> list1 = new List<NodeViewModel>();
            lock (this.syncRoot)
            {
                foreach (string id in ids)
                {
                    // Unknown Ids are skipped, so only children that were really present are
                    // passed to the views and counted.
                    if (this.innerCollection.TryGetValue(id, out NodeViewModel viewModel))
                    {
                        this.innerCollection.Remove(id);
                        list1.Add(viewModel);
                    }
                }

                if (flag)
                {
                    this.navigationView?.RemoveRange(list1);
                    this.childrenView?.RemoveRange(list1);
                }
                else if (this.childListCreated)
                {
                    this.asyncRemoveList.AddRange(list1);
                    QueueAsyncUpdate();
                }
            }

            // CountChanged is raised only when at least one Id matched.
            if (list1.Count <= 0)
                return;
            RaiseCountChanged();
        }

        public void RemoveRange(ICollection<NodeViewModel> items)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));
            bool flag1 = Execute.CheckAccess();
            bool flag2 = false;
            lock (this.syncRoot)
            {
                if (flag1)
                {
                    // The caller's collection goes to the views as given, while the dictionary
                    // removal below is done per Id and decides whether CountChanged is raised.
                    this.navigationView?.RemoveRange(items);
                    this.childrenView?.RemoveRange(items);
                }
                else if (this.childListCreated)
                {
                    this.asyncRemoveList.AddRange(items);
                    QueueAsyncUpdate();
                }

                foreach (NodeViewModel viewModel in items)
                {
                    if (this.innerCollection.Remove(viewModel.Id))
                        flag2 = true;
                }
            }

            if (flag2)
                RaiseCountChanged();
        }

        public int RemoveWhere(Func<NodeViewModel, bool> predicate)
        {
            if (predicate == null)
                throw new ArgumentNullException(nameof(predicate));
            bool flag = Execute.CheckAccess();
            bool flag1 = false;
            List<NodeViewModel> list;
            lock (this.syncRoot)
            {
                // this.Where enumerates through GetEnumerator, which re-enters syncRoot and
                // returns a snapshot, so the predicate runs over a copy and the dictionary can be
                // changed in the loop below.
                list = this.Where(predicate).ToList();
                if (flag)
                {
                    this.navigationView?.RemoveRange(list);
                    this.childrenView?.RemoveRange(list);
                }
                else if (this.childListCreated)
                {
                    this.asyncRemoveList.AddRange(list);
                    QueueAsyncUpdate();
                }

                foreach (NodeViewModel nodeViewModel in list)
                {
                    if (this.innerCollection.Remove(nodeViewModel.Id))
                        flag1 = true;
                }
            }

            if (flag1)
                RaiseCountChanged();
            // Every matched child came from the dictionary under the same lock, so the returned
            // count equals the number removed.
            return list.Count;
        }

        public bool TryGetValue(string id, out NodeViewModel viewModel)
        {
            lock (this.syncRoot)
            {
                return this.innerCollection.TryGetValue(id, out viewModel);
            }
        }

        void ICollection<NodeViewModel>.CopyTo(NodeViewModel[] array, int arrayIndex)
        {
            lock (this.syncRoot)
            {
                // The copy is made while holding the lock, so no concurrent add or remove can
                // change the values mid-copy.
                this.innerCollection.Values.CopyTo(array, arrayIndex);
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            List<NodeViewModel> nodeViewModelList;
            lock (this.syncRoot)
            {
                // Enumeration works on a copy taken under the lock, so callers iterate without
                // holding syncRoot and may add or remove children while doing so.
                nodeViewModelList = this.innerCollection.Values.ToList();
            }

            return nodeViewModelList.GetEnumerator();
        }

        IEnumerator<NodeViewModel> System.Collections.Generic.IEnumerable<NodeViewModel>.GetEnumerator()
        {
            List<NodeViewModel> nodeViewModelList;
            lock (this.syncRoot)
            {
                nodeViewModelList = this.innerCollection.Values.ToList();
            }

            return nodeViewModelList.GetEnumerator();
        }

        internal void Clear(bool destroy, bool syncUpdate, bool isNotifying)
        {
            bool flag = Execute.CheckAccess();
            List<NodeViewModel> values;
            Action uiClear = null;
            lock (this.syncRoot)
            {
                // An empty list with nothing pending returns at once: children are not visited and
                // CountChanged is not raised.
                if (this.IsEmpty)
                    return;
                // The children are copied out before the dictionary is cleared so that each can be
                // cleared in turn after the lock is released.
                values = this.innerCollection.Values.ToList();
                this.innerCollection.Clear();
                // Pending changes are discarded because they refer to contents that are being
                // removed.
                this.asyncAddList = new List<NodeViewModel>();
                this.asyncRemoveList = new List<NodeViewModel>();
                this.asyncClear = false;
                // With isNotifying false the views are silenced only while this lock is held; the
                // finally block turns notification back on.
                if (!isNotifying)
                {
                    if (this.navigationView != null)
                        this.navigationView.IsNotifying = false;
                    if (this.childrenView != null)
                        this.childrenView.IsNotifying = false;
                }

                try
                {
                    if (flag)
                    {
                        // On the UI thread the views are emptied now, and clearing
                        // isUpdateRequested makes an Update that is already posted return without
                        // doing anything.
                        this.isUpdateRequested = false;
                        this.navigationView?.Clear();
                        this.childrenView?.Clear();
                    }
                    else if (syncUpdate)
                    {
                        this.isUpdateRequested = false;
                        // The delegate repeats the notification toggling itself because, by the
                        // time it runs, the finally block below has already turned notification
                        // back on.
                        uiClear = delegate
                        {
                            if (!isNotifying && this.navigationView != null)
                                this.navigationView.IsNotifying = false;
                            if (!isNotifying && this.childrenView != null)
                                this.childrenView.IsNotifying = false;
                            this.navigationView?.Clear();
                            this.childrenView?.Clear();
                            if (!isNotifying && this.navigationView != null)
                                this.navigationView.IsNotifying = true;
                            if (!isNotifying && this.childrenView != null)
                                this.childrenView.IsNotifying = true;
                        };
                    }
                    else
                    {
                        // The asynchronous path only sets a flag; Update later clears the children
                        // view and re-adds the current contents.
                        this.asyncClear = this.childListCreated;
                        QueueAsyncUpdate();
                    }
                }
                finally
                {
                    if (!isNotifying)
                    {
                        if (this.navigationView != null)
                            this.navigationView.IsNotifying = true;
                        if (this.childrenView != null)
                            this.childrenView.IsNotifying = true;
                    }
                }
            }

            // Runs after the lock is released; Caliburn's OnUIThread waits for the UI thread, and
            // waiting while holding syncRoot could deadlock against an Update that needs the same
            // lock on the UI thread.
            if (uiClear != null)
                Execute.OnUIThread(uiClear);
            // Each removed child is cleared with the same destroy and syncUpdate flags; by this
            // point the children are no longer in this list.
            foreach (NodeViewModel nodeViewModel in values)
                nodeViewModel.Clear(destroy, syncUpdate);
            // A silent clear also skips CountChanged.
            if (!isNotifying)
                return;
            RaiseCountChanged();
        }

        private static bool IsNavigationItem(NodeViewModel viewModel)
        {
            // A child counts as a navigation item only when it has a value view model and at least
            // one data template.
            return viewModel.ValueViewModel != null && viewModel.DataTemplateCount > 0;
        }

        private void AddRangeInternal(IEnumerable<NodeViewModel> items)
        {
            if (items == null)
                return;
            List<NodeViewModel> list = items.ToList();
            if (list.Count == 0)
                return;
            bool flag = Execute.CheckAccess();
            lock (this.syncRoot)
            {
                int num = 0;
                foreach (NodeViewModel viewModel in list)
                {
                    viewModel.Parent = this.parent;
                    if (this.innerCollection.TryAdd(viewModel.Id, viewModel))
                    {
                        if (!flag && this.childListCreated)
                            this.asyncAddList.Add(viewModel);
                        ++num;
                    }
                }

                if (num == 0)
                    return;
                if (flag)
                {
                    this.childrenView?.AddRange(list);
                    if (this.navigationView != null)
                    {
                        this.navigationView.IsNotifying = false;
                        this.navigationView.Clear();
                        this.navigationView.AddRange(GetOrderedNavigationItems());
                        this.navigationView.IsNotifying = true;
                        this.navigationView.Refresh();
                    }
                }
                else if (this.childListCreated)
                    QueueAsyncUpdate();
            }

            RaiseCountChanged();
        }

        private IEnumerable<NodeViewModel> GetOrderedNavigationItems()
        {
            // The result is a deferred query over the live dictionary values, so callers
            // materialise it while still holding syncRoot. OrderBy is stable, and its default
            // comparer places null Sorting values first.
            if (this.innerCollection.Values.Count <= 0)
                return Enumerable.Empty<NodeViewModel>();
            var source1 = this.innerCollection.Values.Where(NodeViewModelList.IsNavigationItem);
            return source1.OrderBy(i => i.ValueViewModel.Sorting);
        }

        private void QueueAsyncUpdate()
        {
            if (!this.QueueUpdate)
                return;
            // The total child count chooses the dispatcher priority: up to 512 children use
            // DataBind, up to 2048 use Loaded, and more use Background. For example, 300 children
            // post at DataBind, 1000 at Loaded and 5000 at Background, so updates to large lists
            // wait behind higher-priority dispatcher work.
            int count = Count;
            Execute.BeginOnUIThread(Update,
                count <= 512
                    ? DispatcherPriority.DataBind
                    : (count <= 2048 ? DispatcherPriority.Loaded : DispatcherPriority.Background));
        }

        private void RaiseCountChanged()
        {
            // The callback runs before event subscribers; both are invoked on the calling thread,
            // which may not be the UI thread.
            this.countChangedCallback?.Invoke();
            this.CountChanged?.Invoke(this, EventArgs.Empty);
        }

        private bool ResetUpdate(out List<NodeViewModel> addList, out List<NodeViewModel> removeList, out bool clear)
        {
            // Takes the pending changes and leaves new empty lists in their place, so changes made
            // after this point start a fresh batch. It returns false with null lists when nothing
            // is pending.
            lock (this.syncRoot)
            {
                try
                {
                    // Nodes without a ValueViewModel are filtered out of the adds here, and since
                    // the pending lists are then replaced, those nodes never reach the children
                    // view through this update.
                    addList = this.asyncAddList.Where(n => n.ValueViewModel != null).ToList();
                    removeList = this.asyncRemoveList.ToList();
                    if (!this.asyncClear && addList.Count == 0 && removeList.Count == 0)
                    {
                        addList = null;
                        removeList = null;
                        clear = false;
                        return false;
                    }

                    clear = this.asyncClear;
                    this.asyncAddList = new List<NodeViewModel>();
                    this.asyncRemoveList = new List<NodeViewModel>();
                    this.asyncClear = false;
                }
                finally
                {
                    // Cleared on both outcomes so the next off-thread change can post a new
                    // Update.
                    this.isUpdateRequested = false;
                }
            }

            return true;
        }

        private void Update()
        {
            List<NodeViewModel> addList;
            List<NodeViewModel> removeList;
            bool clear;
            List<NodeViewModel> list;
            lock (this.syncRoot)
            {
                // Returns unless an update was posted, so the calls from the view getters do
                // nothing when no update is scheduled.
                if (!this.isUpdateRequested)
                    return;
                if (!ResetUpdate(out addList, out removeList, out clear))
                    return;
                if (clear)
                    addList = this.innerCollection.Values.ToList();
                // The ordered navigation items are copied under the lock; the views themselves are
                // changed after the lock is released.
                list = this.GetOrderedNavigationItems().ToList();
            }

            // The posted dispatcher call and the view getters are the callers, and both run on the
            // UI thread.
            if (!Execute.CheckAccess())
                throw new InvalidOperationException();
            // The navigation list is rebuilt from scratch rather than patched, with notifications
            // off and a single Refresh at the end.
            if (this.navigationView != null)
            {
                if (list.Count > 0)
                {
                    this.navigationView.IsNotifying = false;
                    this.navigationView.Clear();
                    this.navigationView.AddRange(list);
                    this.navigationView.IsNotifying = true;
                    this.navigationView.Refresh();
                }
                else if (this.navigationView.Count > 0)
                    this.navigationView.Clear();
            }

            if (this.childrenView != null)
            {
                if (clear)
                {
                    // The clear and refill happen inside SupressNotify, whose returned object is
                    // disposed when the block ends, even on exception.
                    using (this.childrenView.SupressNotify())
                    {
                        this.childrenView.Clear();
                        if (addList.Count > 0)
                            this.childrenView.AddRange(addList);
                    }
                }
                else
                {
                    // Removals go first: an item removed and then re-added off the UI thread sits
                    // in both lists, and this order leaves it in the view.
                    if (removeList.Count > 0)
                        this.childrenView.RemoveRange(removeList);
                    if (addList.Count > 0)
                        this.childrenView.AddRange(addList);
                }
            }

            // Raised on every applied update, even when the net count is unchanged.
            RaiseCountChanged();
        }
    }
}
