/*
 * Keeps the navigation state of an object inspector tree: a root node fixed at construction, the
 * node now shown, and a slash-separated path of node NavigationPath segments. Every path change,
 * whether from BreadcrumbPath, CurrentPath, GoBack, NavigateUp or DrillTo, ends in SetCurrentPath,
 * which resolves the path segment by segment from the root and sets CurrentItem, and that setter
 * moves the IsCurrent flag between nodes. While TreeUpdateInProgress is true, breadcrumb writes
 * are ignored and a path is kept, which is re-navigated when the flag turns off. Category roots
 * also keep Root.OverrideHasItems in step with count-change events on their categories.
 */
using System;
using System.Collections.Generic;
#pragma warning disable 1591
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ObjectInspector.Views;
using Alrinor.Sprout.Windows.ViewModels;
using Telerik.Windows.Controls;
#pragma warning restore 1591

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels
{
    public sealed class RootContainerViewModel : Screen, Alrinor.Sprout.Windows.ViewModels.ITabItemViewModel
    {
        /// <summary>
        /// Resolved from ServiceProvider in the constructor; its Value is read only when a
        /// selection change is forwarded.
        /// </summary>
        private readonly Lazy<IDocumentContextManager> documentContextManager;
        private readonly NodeViewModel st;
        private NodeViewModel currentItem;
        private string currentPath;
        /// <summary>
        /// Categories seen by the last CategoryCountChanged, kept so their handlers can be removed
        /// before the current categories are subscribed.
        /// </summary>
        private NodeViewModel[] oldChildren;
        /// <summary>
        /// While non-null, the CurrentItem getter returns this node, and the setter neither sets
        /// nor clears IsCurrent on it.
        /// </summary>
        private NodeViewModel overrideCurrentItem;
        /// <summary>
        /// Captured when a tree update starts and replaceable through SetPathAfterTreeUpdate; it is
        /// navigated to again when the update ends.
        /// </summary>
        private string pathBeforeTreeUpdate;
        private bool treeUpdateInProgress;

        public RootContainerViewModel(NodeViewModel rootItem)
        {
            if (rootItem == null)
            {
                throw new ArgumentNullException("rootItem");
            }

            st = rootItem;
            // Goes through the setter so the root gets IsCurrent; currentPath stays null until a
            // path is set.
            CurrentItem = rootItem;
            documentContextManager = ServiceProvider.Current.GetExport<IDocumentContextManager>();
        }

        internal RootContainerViewModel(NodeViewModel rootItem, bool isCategoryRootModel)
            : this(rootItem)
        {
            if (isCategoryRootModel)
            {
                // Only category roots track counts; the handler also subscribes to each category's
                // own child list.
                rootItem.Children.CountChanged += CategoryCountChanged;
            }
        }

        public string BreadcrumbPath
        {
            get
            {
                return currentPath;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }

                if (currentPath == value)
                {
                    return;
                }

                // During a tree rebuild the breadcrumb must not move navigation; the stored path
                // is restored when the update ends.
                if (treeUpdateInProgress)
                {
                    return;
                }

                string[] split = value.Split(new[] { NavigationPathSeparator[0] });

                if (!value.StartsWith(Root.NavigationPath))
                {
                    return;
                }

                // A two-segment path with equal segments, such as "Root/Root", is ignored here,
                // while SetCurrentPath would collapse it to the root.
                if (split.Length == 2 && split[0] == split[1])
                {
                    return;
                }

                SetCurrentPath(value);
            }
        }

        public bool CanGoBack
        {
            get
            {
                // "Root/A" allows going back; a bare "Root" does not.
                return currentPath != null && currentPath.Contains(NavigationPathSeparator[0]);
            }
        }

        public NodeViewModel CurrentItem
        {
            get
            {
                return overrideCurrentItem != null ? overrideCurrentItem : currentItem;
            }

            private set
            {
                // Compares against the stored node, not the override, so a pending override does
                // not block the assignment.
                if (value == currentItem)
                {
                    return;
                }

                if (this.IsActive)
                {
                    BusyManager.Instance.MarkBusyUntilIdle(GetType(), "RootContainerViewModel.CurrentItem");
                }

                var icvmItem = currentItem as ICurrentNodeViewModel;

                // The old node is cleared only when moving back to the root. Other moves leave
                // IsCurrent set on the node that was left, so it keeps the children drilled into.
                if (currentItem != null && icvmItem != null && currentItem != overrideCurrentItem && value == Root)
                {
                    icvmItem.IsCurrent = false;
                }

                currentItem = value;

                if (currentItem == null)
                {
                    return;
                }

                var icvmValue = currentItem as ICurrentNodeViewModel;

                // The override node is not flagged, matching the guard on clearing above.
                if (icvmValue != null && currentItem != overrideCurrentItem)
                {
                    icvmValue.IsCurrent = true;
                }
            }
        }

        public string CurrentPath
        {
            get
            {
                return currentPath;
            }

            set
            {
                // Unlike BreadcrumbPath, no tree-update or root-prefix check is made; NavigateUp
                // and DrillTo write through here.
                if (currentPath == value)
                {
                    return;
                }

                if (string.IsNullOrEmpty(value))
                {
                    return;
                }

                SetCurrentPath(value);
            }
        }

        public bool HasItems
        {
            get
            {
                if (Root != null)
                {
                    return Root.HasItems;
                }

                return false;
            }
        }

        public bool IsEditable
        {
            get
            {
                return false;
            }
        }

        public bool IsLicenseAvailable
        {
            get
            {
                return true;
            }
        }

        public string NavigationPathSeparator
        {
            get
            {
                return "/";
            }
        }

        public NodeViewModel Root
        {
            get
            {
                return st;
            }
        }

        public string Title
        {
            get
            {
                return "";
            }
        }

        public bool TreeUpdateInProgress
        {
            get
            {
                return treeUpdateInProgress;
            }

            set
            {
                if (treeUpdateInProgress == value)
                {
                    return;
                }

                treeUpdateInProgress = value;

                if (value)
                {
                    // Only the path is saved; nodes may be replaced by the rebuild.
                    pathBeforeTreeUpdate = currentPath;
                }
                else if (pathBeforeTreeUpdate != null)
                {
                    // CurrentItem keeps returning the old node while the root is visited, and the
                    // move to the root does not clear its IsCurrent. Going to the root first also
                    // sets currentPath to the root path, so the second call resolves the saved
                    // path against the rebuilt children instead of hitting the unchanged-path
                    // early return. The override reset is handed to Execute.LazyOnUIThread, so it
                    // lasts until that action runs.
                    overrideCurrentItem = currentItem;
                    SetCurrentPath(Root.NavigationPath);
                    Execute.LazyOnUIThread(() => { overrideCurrentItem = null; });
                    SetCurrentPath(pathBeforeTreeUpdate);
                }

                Refresh();
            }
        }

        public void Clear()
        {
        }

        public void Dispose()
        {
        }

        public void ForceLoadTemplate()
        {
            // The direct cast throws if the attached view is another type; a missing view just
            // returns.
            var view = (RootContainerView)GetView(null);
            if (view == null)
            {
                return;
            }

            view.ForceLoadTemplate();
        }

        public void GoBack()
        {
            // Drops the last segment, e.g. "Root/A/B" becomes "Root/A", and calls SetCurrentPath
            // directly, skipping CurrentPath's equality check.
            var split = new List<string>(currentPath.Split(new[] { NavigationPathSeparator[0] }));

            split.RemoveAt(split.Count - 1);

            SetCurrentPath(string.Join(NavigationPathSeparator, split));
        }

        public void JumpToRoot()
        {
            // Read through the getter, so a pending override counts as not being at the root and
            // the notification still fires.
            bool rootSelected = CurrentItem == Root;

            CurrentItem = Root;

            if (rootSelected)
            {
                return;
            }

            // An empty property name tells bindings that every property changed.
            NotifyOfPropertyChange(string.Empty);
        }

        public void NavigateUp()
        {
            if (currentPath == Root.NavigationPath)
            {
                return;
            }

            // "Root/A/B" gives index 6 and becomes "Root/A"; a separator at index 0 or none at all
            // leaves the path as it is.
            int idx = currentPath.LastIndexOf(NavigationPathSeparator, StringComparison.OrdinalIgnoreCase);
            if (idx > 0)
            {
                CurrentPath = currentPath.Substring(0, idx);
            }
        }

        public void OnDrillDownClick(object obj)
        {
            var node = obj as PropertyChangedBase;
            if (node != null)
            {
                DrillTo(node);
            }
        }

        public void OnOpenWizardClick(NodeViewModel item)
        {
            // Nothing happens when the item is null or its value model is not an IWizardItem.
            var wizardItem = item?.ValueViewModel as IWizardItem;
            wizardItem?.OpenWizard();
        }

        [Obsolete]
        public void OnRowDoubleClick(object obj)
        {
            var node = obj as PropertyChangedBase;
            if (node == null)
            {
                return;
            }

            DrillTo(node);
        }

        public void OnSelectionChanged(RoutedEventArgs args)
        {
            IDocumentContext doc;
            // The selection is forwarded only when a project document context exists.
            if (!documentContextManager.Value.TryGetProjectDocumentContext(out doc))
            {
                return;
            }

            args.AppendAndRemoveSelection(doc);
        }

        public void SetPathAfterTreeUpdate(string path)
        {
            // Outside a tree update the call is ignored; inside one it replaces the path restored
            // at the end.
            if (!treeUpdateInProgress)
            {
                return;
            }

            pathBeforeTreeUpdate = path;
        }

        internal void ClearGridCache()
        {
            var view = this.GetView(null) as Control;
            if (view == null)
            {
                return;
            }

            // The walk over NodeContentControl descendants is queued through DeferOnUIThread
            // rather than run inline.
            Execute.DeferOnUIThread(() =>
            {
                var children = view.ChildrenOfType<NodeContentControl>();
                foreach (var child in children)
                {
                    child.ClearCache();
                }
            });
        }

        protected override void OnActivate()
        {
            base.OnActivate();

            var item = Root as IActivate;
            if (item == null)
            {
                return;
            }

            item.Activate();
        }

        protected override void OnDeactivate(bool close)
        {
            // Deactivation reaches the root before the base screen deactivates, the reverse of
            // OnActivate's order.
            var item = Root as IDeactivate;
            if (item != null)
            {
                item.Deactivate(close);
            }

            base.OnDeactivate(close);
        }

        private void CategoryCountChanged(object sender, EventArgs e)
        {
            // Without removing these, categories present in both snapshots would gain one more
            // handler per count change.
            if (oldChildren != null)
            {
                for (int i = 0; i < oldChildren.Length; i++)
                {
                    oldChildren[i].Children.CountChanged -= CategoryItemCountChanged;
                }
            }

            // OverrideHasItems is true when any category has items. Each category's item list is
            // subscribed so that later count changes recompute the flag.
            var hasItems = false;
            // The flag looks at each category's children, e.g. two categories whose children all
            // have no items give false.
            foreach (var child in Root.Children)
            {
                hasItems = hasItems || child.Children.Any(c => c.HasItems);
                child.Children.CountChanged += CategoryItemCountChanged;
            }

            Root.OverrideHasItems = hasItems;

            oldChildren = Root.Children.ToArray();
        }

        private void CategoryItemCountChanged(object sender, EventArgs e)
        {
            // Here HasItems is read on the categories themselves rather than on their children.
            Root.OverrideHasItems = Root.Children.Any(c => c.HasItems);
        }

        private void DrillTo(PropertyChangedBase destinationObject)
        {
            if (CurrentItem == null)
            {
                return;
            }

            var destNode = destinationObject as NodeViewModel;
            // Three searches run in order: equality among the direct children, Id among the direct
            // children, then Id among all descendants; each needs DataTemplateCount > 0.
            NodeViewModel newSelection = CurrentItem.Children.FirstOrDefault(c => Equals(c, destinationObject) && c.DataTemplateCount > 0);

            if (newSelection == null && destNode != null)
            {
                newSelection = CurrentItem.Children.FirstOrDefault(c => c.Id == destNode.Id && c.DataTemplateCount > 0);

                if (newSelection == null)
                {
                    newSelection = CurrentItem.Descendants().FirstOrDefault(c => c.Id == destNode.Id && c.DataTemplateCount > 0);
                }
            }

            if (newSelection == null)
            {
                return;
            }

            var parent = newSelection;

            var path = string.Empty;
            // Each ancestor's segment is prepended, so node B under A under Root yields
            // "Root/A/B/" and the trim gives "Root/A/B".
            while (parent != null)
            {
                path = parent.NavigationPath + NavigationPathSeparator + path;
                parent = parent.Parent;
            }

            CurrentPath = path.Trim(new[] { NavigationPathSeparator[0] });
        }

        private void SetCurrentPath(string value)
        {
            // Empty and root paths are stored as given, then the view jumps to the root.
            if (string.IsNullOrEmpty(value) || value == Root.NavigationPath)
            {
                currentPath = value;
                JumpToRoot();
                return;
            }

            var split = value.Split(new[] { NavigationPathSeparator[0] });
            // "Root/Root" collapses to one segment and so reaches the root branch below.
            if (split.Length == 2 && split[0] == split[1])
            {
                value = split[0];
                split = new[] { value };
            }

            var newSelection = Root;
            // Any one-segment path lands on the root, and currentPath is left unchanged in this
            // branch.
            if (split.Length <= 1)
            {
                JumpToRoot();
                NotifyOfPropertyChange("CurrentPath");
                return;
            }

            // Segment 0 stands for the root, so matching starts at 1; the first unmatched segment
            // stops the walk, so "Root/A/Missing/C" lands on A.
            for (int i = 1; i < split.Length; i++)
            {
                var i1 = i;
                var child = newSelection.Children.FirstOrDefault(c => string.Equals(c.NavigationPath, split[i1]));
                if (child == null)
                {
                    break;
                }

                var selectionIndex = child as INavigationPathSelection;
                // A last segment that cannot be selected is not entered as a node page; the
                // parent's SelectedIndex is set to the child's position found by identity. The
                // child becomes the selection only if that position is found; otherwise the parent
                // stays selected.
                if (i == split.Length - 1 && selectionIndex != null && !selectionIndex.IsSelectable)
                {
                    var parentSelection = newSelection as INavigationPathSelection;
                    if (parentSelection != null)
                    {
                        var splitIdx = newSelection.Children.ToList().FindIndex(n => IdentityComparer.Instance.Equals(n, child));
                        if (splitIdx >= 0)
                        {
                            parentSelection.SelectedIndex = splitIdx;
                            newSelection = child;
                        }
                    }

                    break;
                }

                newSelection = child;
            }

            // Nothing is refreshed when both the path and the shown node are already in place.
            if (newSelection != null && currentPath != null && newSelection.CompleteNavigationPath == currentPath && CurrentItem == newSelection)
            {
                return;
            }

            // The stored path is the complete path of the node actually reached, not the string
            // that was asked for.
            currentPath = newSelection != null ? newSelection.CompleteNavigationPath : null;
            CurrentItem = newSelection;

            Refresh();
        }
    }
}
