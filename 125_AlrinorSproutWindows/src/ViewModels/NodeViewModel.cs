/*
 * Tree node view model that wraps one IBaseViewModel value and owns a NodeViewModelList of child
 * nodes, created empty on first use and filled on demand. A load function registered through
 * AddLazyChildrenLoadFunction runs at most once, either when Children is read or when
 * ForceLoadChildren is called, with ChildrenCreated and syncRoot guarding it; UpdateChildren
 * instead copies another node's children and then calls the update function. The child list
 * reports count changes back through CountChangedCallback, which keeps HasItems current unless
 * OverrideHasItems is set. Parent links drive navigation paths and predecessor walks, while the
 * enumerators and traversals walk down the children. Clear with destroy detaches the node and uses
 * reflection, cached per type, to null out reference fields of the wrapped value view model.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.ComponentModel.Validation;

namespace Alrinor.Sprout.Windows.ViewModels
{
    [DebuggerDisplay("NVM: Id = {Id}, Name={ValueViewModel.Name}")]
    public abstract class NodeViewModel : PropertyChangedBase, Identifyable
    {
        /// <summary>
        /// Joins each ancestor's NavigationPath in CompleteNavigationPath; for example, a root "A"
        /// with a child "B" gives "A\B".
        /// </summary>
        public const string NavigationPathSeparator = "\\";

        /// <summary>
        /// Caches, for each concrete value view model type, the fields that Clear nulls. It is
        /// static and concurrent, so every node shares it, and GetOrAdd can be called from several
        /// threads.
        /// </summary>
        private static readonly ConcurrentDictionary<Type, List<FieldInfo>> ValueViewModelFields = new ConcurrentDictionary<Type, List<FieldInfo>>();

        private readonly string[] dataTemplateKeys;
        private readonly SortKind childrenSortKind;
        private readonly IComparer<IBaseViewModel> comparer;
        /// <summary>
        /// Guards the one-time call to loadChildrenFunction and the assignment of the load and
        /// update functions.
        /// </summary>
        private readonly object syncRoot = new object();

        private NodeViewModelList children;
        private bool childrenUpdating;
        private int currentDataTemplateIndex;
        private bool hasChildren;
        /// <summary>
        /// When this is non-null, HasItems reports it instead of the real child count.
        /// </summary>
        private bool? hasChildrenOverrideValue;
        private bool isEnabled = true;
        private bool isExpanded;
        private bool isSelected;
        private Action<bool> loadChildrenFunction;
        private int pageIndex;
        private NodeViewModel parent;
        /// <summary>
        /// Null means the marker flag has never been set; after the first assignment, the setter
        /// only accepts the same value again.
        /// </summary>
        private bool? showVisibilityMarker;
        private Action<NodeViewModel> updateChildrenFunction;
        private IBaseViewModel valueViewModel;
        private object visibilityMarkerValue;

        /// <summary>
        /// Uses SortKind.None, so no comparer is kept.
        /// </summary>
        protected NodeViewModel(string id, IBaseViewModel valueViewModel, params string[] dataTemplateKeys)
            : this(id, valueViewModel, SortKind.None, dataTemplateKeys)
        {
        }

        /// <summary>
        /// For the non-custom sort kinds only. An empty id is rejected with ArgumentNullException
        /// just like null, and the comparer field stays null.
        /// </summary>
        protected NodeViewModel(string id, IBaseViewModel valueViewModel, SortKind childrenSortKind, params string[] dataTemplateKeys)
        {
            if (string.IsNullOrEmpty(id))
            {
                throw new ArgumentNullException(nameof(id));
            }

            if (valueViewModel == null)
            {
                throw new ArgumentNullException(nameof(valueViewModel));
            }

            if (childrenSortKind == SortKind.Custom || childrenSortKind == SortKind.CustomFast)
            {
                throw new ArgumentOutOfRangeException(nameof(childrenSortKind));
            }

            Id = id;
            this.valueViewModel = valueViewModel;
            this.childrenSortKind = childrenSortKind;
            this.dataTemplateKeys = dataTemplateKeys;
        }

        /// <summary>
        /// Custom sort kinds need this overload; the comparer is handed unchanged to the child list
        /// when that list is created.
        /// </summary>
        protected NodeViewModel(string id, IBaseViewModel valueViewModel, SortKind childrenSortKind, IComparer<IBaseViewModel> comparer, params string[] dataTemplateKeys)
        {
            if (string.IsNullOrEmpty(id))
            {
                throw new ArgumentNullException(nameof(id));
            }

            if (valueViewModel == null)
            {
                throw new ArgumentNullException(nameof(valueViewModel));
            }

            if (childrenSortKind != SortKind.Custom && childrenSortKind != SortKind.CustomFast)
            {
                throw new ArgumentOutOfRangeException(nameof(childrenSortKind));
            }

            Id = id;
            this.valueViewModel = valueViewModel;
            this.childrenSortKind = childrenSortKind;
            this.dataTemplateKeys = dataTemplateKeys;
            this.comparer = comparer;
        }

        public NodeViewModelList Children
        {
            get
            {
                // First create children if not already done. Also avoid concurrent access with the lock.
                if (this.loadChildrenFunction != null && !this.ChildrenCreated)
                {
                    // Double-checked: a second thread that waited on the lock sees ChildrenCreated
                    // and skips loading. ChildrenCreated is set before the call, so a read of
                    // Children from inside the load function returns the list as it stands instead
                    // of loading again. The getter passes true, whereas ForceLoadChildren passes
                    // false.
                    lock (this.syncRoot)
                    {
                        if (!this.ChildrenCreated)
                        {
                            this.ChildrenCreated = true;
                            this.loadChildrenFunction(true);
                        }
                    }
                }

                // Now that children are created, return the property
                return ChildrenInternal;
            }
        }

        /// <summary>
        /// The setter is public, so setting it to true before any load stops the lazy load function
        /// from running; UpdateChildren requires it to be false.
        /// </summary>
        public bool ChildrenCreated { get; set; }

        public bool ChildrenUpdating
        {
            get { return childrenUpdating; }
            set
            {
                childrenUpdating = value;
                NotifyOfPropertyChange(nameof(ChildrenUpdating));
            }
        }

        public string CompleteNavigationPath
        {
            get
            {
                // Recursive, so the path runs from the root down to this node, and each level uses
                // its own NavigationPath.
                return parent == null
                    ? NavigationPath
                    : (parent.CompleteNavigationPath + NavigationPathSeparator + NavigationPath);
            }
        }

        [Obsolete]
        public int Count
        {
            // Reads ChildrenInternal, so this gets an existing or new empty list without running
            // the lazy load function.
            get { return ChildrenInternal.Count; }
        }

        public string CurrentDataTemplate
        {
            // The index stays in range because MoveToNextDataTemplate wraps it modulo the key
            // count.
            get { return dataTemplateKeys == null || dataTemplateKeys.Length == 0 ? null : dataTemplateKeys[currentDataTemplateIndex]; }
        }

        public int DataTemplateCount
        {
            get { return dataTemplateKeys == null ? 0 : dataTemplateKeys.Length; }
        }

        public bool HasItems
        {
            get { return this.hasChildrenOverrideValue ?? this.hasChildren; }
            private set
            {
                // The notification is skipped while an override is active, because the value that
                // HasItems reports does not change then.
                if (hasChildren == value)
                {
                    return;
                }

                hasChildren = value;
                if (!hasChildrenOverrideValue.HasValue)
                {
                    NotifyOfPropertyChange(nameof(HasItems));
                }
            }
        }

        public bool HasLazyLoadChildrenFunction => loadChildrenFunction != null;

        public bool HasUpdateChildrenFunction => updateChildrenFunction != null;

        public string Id { get; }

        public bool IsEnabled
        {
            get { return this.isEnabled; }
            set
            {
                if (this.isEnabled == value)
                {
                    return;
                }

                this.isEnabled = value;
                this.NotifyOfPropertyChange(nameof(this.IsEnabled));
            }
        }

        /// <summary>
        /// Starts as false rather than null.
        /// </summary>
        private bool? isChecked = false;

        /// <summary>The node's check state in a check-box tree (null = some children checked).</summary>
        public bool? IsChecked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value)
                {
                    return;
                }

                isChecked = value;
                NotifyOfPropertyChange(nameof(IsChecked));
            }
        }

        public bool IsExpanded
        {
            get { return isExpanded; }
            set
            {
                if (isExpanded == value)
                {
                    return;
                }

                isExpanded = value;
                NotifyOfPropertyChange(nameof(IsExpanded));
            }
        }

        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                if (isSelected == value)
                {
                    return;
                }

                isSelected = value;
                NotifyOfPropertyChange(nameof(IsSelected));

                (valueViewModel as INodeAttachable)?.SetIsSelected(value);
            }
        }

        public INotifyCollectionChanged NavigationChildren
        {
            // Uses ChildrenInternal, so binding to this view does not run the lazy load function.
            get { return ChildrenInternal.NavigationView; }
        }

        public virtual string NavigationPath => Id;

        public bool? OverrideHasItems
        {
            get { return this.hasChildrenOverrideValue; }
            // Notifies HasItems on every assignment, even an unchanged one; setting null makes
            // HasItems follow the real child count again.
            set
            {
                this.hasChildrenOverrideValue = value;
                NotifyOfPropertyChange(nameof(HasItems));
            }
        }

        public int PageIndex
        {
            get { return pageIndex; }
            set
            {
                if (pageIndex == value)
                {
                    return;
                }

                pageIndex = value;
                NotifyOfPropertyChange(nameof(PageIndex));
            }
        }

        public NodeViewModel Parent
        {
            get { return parent; }
            // Only the back link is stored here; the node is not added to the new parent's child
            // list.
            internal set
            {
                if (parent == value)
                {
                    return;
                }

                parent = value;
                // When the new parent sorts its children by value, the value's Sorting is read and
                // the result thrown away, so that getter runs at attach time.
                if (value != null && value.childrenSortKind == SortKind.ValueSorted)
                {
                    _ = valueViewModel.Sorting;
                }
            }
        }

        /// <summary>
        /// Gets this node and the incoming value before VisibilityMarkerValue stores it; a null
        /// result falls back to the incoming value.
        /// </summary>
        public Func<NodeViewModel, object, object> ReviewVisibilityMarkerValue { get; set; }

        public bool ShowVisibilityMarker
        {
            get
            {
                // An unset (null) flag reads as false.
                return showVisibilityMarker == true;
            }

            protected set
            {
                // Changing an already set flag to the other value throws.
                if (showVisibilityMarker.HasValue && showVisibilityMarker.Value != value)
                {
                    throw new InvalidOperationException();
                }

                showVisibilityMarker = value;
            }
        }

        public IComparable Sorting
        {
            get { return ValueViewModel?.Sorting; }
        }

        public IBaseViewModel ValueViewModel
        {
            get { return valueViewModel; }
            set
            {
                // The object Equals is used, so a replacement that is equal but a different
                // instance is ignored. A null value is accepted.
                if (Equals(value, valueViewModel))
                {
                    return;
                }

                var oldVm = valueViewModel;
                valueViewModel = value;
                OnValueViewModelChanged(oldVm, value);
                // Caliburn's Refresh raises change notification for every property, because most
                // of them depend on the wrapped value.
                this.Refresh();
            }
        }

        public object VisibilityMarkerValue
        {
            get { return visibilityMarkerValue; }
            set
            {
                // The reviewed value is compared and stored, so the setter may store something
                // other than what was assigned.
                var val = ReviewVisibilityMarkerValue?.Invoke(this, value) ?? value;
                if (Equals(val, visibilityMarkerValue))
                {
                    return;
                }

                visibilityMarkerValue = val;
                NotifyOfPropertyChange(nameof(VisibilityMarkerValue));
            }
        }

        /// <summary>
        /// False while the child list has never been created.
        /// </summary>
        internal bool IsEmpty => children != null && children.IsEmpty;

        private NodeViewModelList ChildrenInternal
        {
            // Created on first access with this node's sort kind, comparer and count callback;
            // Clear with destroy resets it to null, so the next access builds a new list.
            get { return children ?? (children = new NodeViewModelList(this, childrenSortKind, comparer, CountChangedCallback)); }
        }

        public void AddLazyChildrenLoadFunction(Action<bool> action, Action<NodeViewModel> updateAction = null)
        {
            // Throws only if a load function exists and has already run. Replacing one that has
            // not run yet is allowed, and passing null turns lazy loading off.
            if (this.loadChildrenFunction != null && this.ChildrenCreated)
            {
                throw new InvalidOperationException();
            }

            lock (this.syncRoot)
            {
                this.loadChildrenFunction = action;
                this.updateChildrenFunction = updateAction;
            }
        }

        public IEnumerable<NodeViewModel> Descendants()
        {
            // Pre-order and depth-first, through Children, so every node reached gets its lazy
            // load function run.
            foreach (var child in Children)
            {
                yield return child;
                foreach (var descendant in child.Descendants())
                {
                    yield return descendant;
                }
            }
        }

        /// <summary>
        /// Makes sure that the children are created
        /// </summary>
        public void ForceLoadChildren()
        {
            // First create children if not already done. Also avoid concurrent access with the lock.
            if (this.loadChildrenFunction != null && !this.ChildrenCreated)
            {
                // Same once-only guard as the Children getter, but the load function gets false
                // instead of true.
                lock (this.syncRoot)
                {
                    if (!this.ChildrenCreated)
                    {
                        this.ChildrenCreated = true;
                        this.loadChildrenFunction(false);
                    }
                }
            }
        }

        public void MoveToNextDataTemplate()
        {
            if (dataTemplateKeys == null || dataTemplateKeys.Length == 0)
            {
                return;
            }

            // Wraps around: with 3 keys, index 2 becomes 0. No change notification for
            // CurrentDataTemplate is raised here.
            currentDataTemplateIndex = ++currentDataTemplateIndex % dataTemplateKeys.Length;
        }

        public IEnumerable<NodeViewModel> Predecessors()
        {
            // Yields the nearest parent first and ends at the root.
            if (parent != null)
            {
                yield return parent;
                foreach (var predecessor in parent.Predecessors().WhereNotNull())
                {
                    yield return predecessor;
                }
            }
        }

        public void ReplaceParent(NodeViewModel nodeViewModel)
        {
            // Public route to the internal Parent setter, including its sort-key read.
            Parent = nodeViewModel;
        }

        public IEnumerable<NodeViewModel> SelfAndDescendants()
        {
            yield return this;
            foreach (var descendant in Descendants())
            {
                yield return descendant;
            }
        }

        public IEnumerable<NodeViewModel> SelfAndPredecessors()
        {
            yield return this;
            foreach (var predecessor in Predecessors())
            {
                yield return predecessor;
            }
        }

        /// <summary>
        /// Breadth-first from this node. If the action returns false, that node's children are
        /// skipped, but the nodes already queued still get visited. It uses ChildrenInternal, so
        /// nodes that have not been loaded look childless.
        /// </summary>
        public void TraverseBreadth(Func<NodeViewModel, bool> action)
        {
            if (action == null)
            {
                throw new ArgumentNullException(nameof(action));
            }

            var queue = new Queue<NodeViewModel>();
            queue.Enqueue(this);

            while (queue.Count > 0)
            {
                var current = queue.Dequeue();
                var doNext = action(current);
                if (!doNext)
                {
                    continue;
                }

                foreach (var children in current.ChildrenInternal)
                {
                    queue.Enqueue(children);
                }
            }
        }

        /// <summary>
        /// Traverse the ViewModel Tree
        /// </summary>
        /// <param name="action">Action that returns true if children nodes should be traversed.</param>
        public void TraverseDepth(Func<NodeViewModel, int, bool> action)
        {
            if (action == null)
            {
                throw new ArgumentNullException(nameof(action));
            }

            // int.MaxValue as the limit means the depth is effectively unbounded.
            TraverseDepth(int.MaxValue, 0, action);
        }

        /// <summary>
        /// Traverse the ViewModel Tree up to a maxDepth given
        /// </summary>
        /// <param name="maxDepth">Max Depth to traverse</param>
        /// <param name="action">Action that returns true if children nodes should be traversed.</param>
        public void TraverseDepth(int maxDepth, Func<NodeViewModel, int, bool> action)
        {
            if (action == null)
            {
                throw new ArgumentNullException(nameof(action));
            }

            // With a maxDepth of 0, only this node is visited.
            TraverseDepth(maxDepth, 0, action);
        }

        public void UpdateChildren(NodeViewModel oldNode)
        {
            // Needs an update function and children that have not been created yet.
            if (this.updateChildrenFunction == null)
            {
                throw new InvalidOperationException();
            }

            if (this.ChildrenCreated)
            {
                throw new InvalidOperationException();
            }

            // Set before reading Children, so the read below does not run this node's lazy load
            // function.
            this.ChildrenCreated = true;

            // Reading oldNode.Children may run oldNode's own lazy load first; its children are
            // then added to this node's list.
            this.Children.AddRange(oldNode.Children);

            this.updateChildrenFunction(oldNode);
        }

        internal void Clear(bool destroy, bool forceSyncUpdate)
        {
            // Kept before the field is cleared, so the old list can still be cleared afterwards.
            var oldChildren = children;
            // Without destroy, only the child list is cleared and OnClear runs; with destroy, the
            // node also drops its links and functions and empties its value view model.
            if (destroy)
            {
                children = null;
                loadChildrenFunction = null;
                parent = null;
                updateChildrenFunction = null;

                if (valueViewModel != null)
                {
                    var dataValidator = valueViewModel as IDataValidator;
                    if (dataValidator != null)
                    {
                        ((IValidationAggregator)dataValidator).ValidationContext.ClearValidationsOnTarget(dataValidator);
                    }

                    // Clear all fields of the ValueVM
                    var k = ValueViewModelFields.GetOrAdd(valueViewModel.GetType(), t =>
                    {
                        var fieldInfos = new List<FieldInfo>();
                        // Walks up the base types because GetFields with NonPublic does not return
                        // private fields declared in base classes. Only class-typed fields are
                        // kept, so value-type and interface-typed fields stay, as do
                        // FastLazy<IComparable> fields.
                        while (t != null && t != typeof(object))
                        {
                            fieldInfos.AddRange(
                                t.GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                                    .Where(fieldInfo => fieldInfo.FieldType.IsClass && fieldInfo.FieldType != typeof(FastLazy<IComparable>)));
                            t = t.BaseType;
                        }

                        return fieldInfos;
                    });
                    foreach (var fieldInfo in k)
                    {
                        fieldInfo.SetValue(valueViewModel, null);
                    }

                    valueViewModel = null;
                }
            }

            // Passes destroy and forceSyncUpdate on to the list, which handles the children.
            oldChildren?.Clear(destroy, forceSyncUpdate, false);

            // Runs after the children have been cleared.
            OnClear(destroy, forceSyncUpdate);
        }

        protected virtual void OnClear(bool destroy, bool forceSyncUpdate)
        {
        }

        protected virtual void OnValueViewModelChanged(IBaseViewModel oldVm, IBaseViewModel newVm)
        {
        }

        private void CountChangedCallback()
        {
            // Called by the child list whenever its count changes, for example going from 0 to 1
            // sets HasItems to true. It also raises the notification for the obsolete Count.
            HasItems = ChildrenInternal.Count > 0;

            NotifyOfPropertyChange(nameof(Count));
        }

        private void TraverseDepth(int maxDepth, int depth, Func<NodeViewModel, int, bool> action)
        {
            // Guards the first call; recursive calls are already filtered by the check after the
            // increment.
            if (depth > maxDepth)
            {
                return;
            }

            // The action gets the depth relative to the start node, which is 0.
            var doNext = action(this, depth);
            if (!doNext)
            {
                return;
            }

            // prepare the next depth level
            depth++;

            // With maxDepth 1, the children at depth 1 are visited, and for them the increment
            // gives 2, so their own children are never enumerated.
            if (depth > maxDepth)
            {
                return;
            }

            // Uses ChildrenInternal, so this traversal never runs a lazy load function.
            foreach (var children in ChildrenInternal)
            {
                children.TraverseDepth(maxDepth, depth, action);
            }
        }
    }
}
