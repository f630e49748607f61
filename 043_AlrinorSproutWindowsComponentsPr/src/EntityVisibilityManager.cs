/*
 * Keeps the visibility markers on navigator tree nodes in step with what the shape manager reports
 * as shown, and turns clicks on those markers into show/hide requests. One lazily created instance
 * listens for scene-refresh events and the shape manager's ShapesLoaded event. Each of these
 * starts a background pass that recomputes the markers of every registered root node's subtree. A
 * click first revalidates the clicked nodes, then gathers object references into show and hide
 * sets and publishes them on the UI thread as a VisibleEntitiesChangedEventArgs. The root set is
 * guarded by locking on itself, while marker recomputation runs under a separate update lock.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Caliburn.Micro;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Controls.GraphicalView;
using Alrinor.Sprout.Windows.ViewModels;
using NLog;

#endregion

namespace Alrinor.Sprout.Windows.Components.ProjectNavigator
{
    internal sealed class EntityVisibilityManager :
        IHandle<SceneRefreshedEventArgs>
    {
        #region Private static fields

        /// <summary>
        /// Lazy in its default thread-safe mode runs the constructor at most once even under
        /// concurrent first access, which matters because the constructor subscribes to events.
        /// </summary>
        private static readonly Lazy<EntityVisibilityManager> InstanceField =
            new Lazy<EntityVisibilityManager>(() => new EntityVisibilityManager());
        private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        #endregion

        #region Private fields

        private readonly IEventAggregator eventAggregator;
        /// <summary>
        /// Roots whose whole subtrees are revalidated on each refresh; also used as its own lock
        /// object.
        /// </summary>
        private readonly HashSet<NodeViewModel> rootNodes;
        /// <summary>
        /// Serializes marker recomputation between click handling and background refresh passes.
        /// </summary>
        private readonly object updateSyncRoot;

        #endregion

        #region Constructors

        private EntityVisibilityManager()
        {
            rootNodes = new HashSet<NodeViewModel>();
            updateSyncRoot = new object();

            // Requires ServiceProvider.Current to be set up before Instance is first read.
            eventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;
            eventAggregator.Subscribe(this);
            ProjectDisplayManager.ShapeManager.ShapesLoaded += ShapeManagerShapesLoaded;
        }

        #endregion

        #region Public properties

        public static EntityVisibilityManager Instance
        {
            get { return InstanceField.Value; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Non-marker nodes are ignored silently. The node is revalidated first so that the
        /// show/hide decision reads an up-to-date marker rather than a stale one.
        /// </summary>
        public void OnClicked(NodeViewModel nvm)
        {
            if (nvm == null)
            {
                throw new ArgumentNullException("nvm");
            }

            if ((nvm is IVisibilityMarkerNode) == false)
            {
                return;
            }

            ValidateNode(nvm);

            // Only a Hidden marker means the click shows; Visible, Mixed, Unavailable or null all
            // lead to hiding. For example, a Mixed marker gives newState false, so every unlocked
            // entity in the subtree goes to hideList.
            var isDefaultState =
                Equals(nvm.VisibilityMarkerValue, EntityVisibilityState.Hidden);
            var showList = new HashSet<IObjectReference>();
            var hideList = new HashSet<IObjectReference>();

            QueryShowHideLists(new[] { nvm }, isDefaultState, showList, hideList);

            Execute.DeferOnUIThread(() =>
                eventAggregator.Publish(
                    new VisibleEntitiesChangedEventArgs(showList, hideList)));
        }

        /// <summary>
        /// The direction comes from currentState, not from each node's marker, so every selected
        /// node is switched the same way.
        /// </summary>
        public void OnClicked(NodeViewModel[] selectedNodeViewModel,
            object currentState)
        {
            if (selectedNodeViewModel == null)
            {
                throw new ArgumentNullException("selectedNodeViewModel");
            }

            var filteredNodeViewModel =
                selectedNodeViewModel.Where(n => n is IVisibilityMarkerNode)
                    .ToList();
            // If nothing in the selection carries a marker, no event is published.
            if (filteredNodeViewModel.Count == 0)
            {
                return;
            }

            var showList = new HashSet<IObjectReference>();
            var hideList = new HashSet<IObjectReference>();
            var isDefaultState =
                Equals(currentState, EntityVisibilityState.Hidden);

            foreach (NodeViewModel node in filteredNodeViewModel)
            {
                ValidateNode(node);
            }

            QueryShowHideLists(filteredNodeViewModel, isDefaultState, showList, hideList);

            Execute.DeferOnUIThread(() =>
                eventAggregator.Publish(
                    new VisibleEntitiesChangedEventArgs(showList, hideList)));
        }

        public void RegisterRootNode(NodeViewModel node)
        {
            var isLocked = false;

            if (node == null)
            {
                throw new ArgumentNullException("node");
            }

            try
            {
                // The ref flag makes sure Exit runs only if the lock was really taken. This is the
                // same lock UpdateIndicators takes when it snapshots the roots.
                Monitor.Enter(rootNodes, ref isLocked);
                rootNodes.Add(node);
            }
            finally
            {
                if (isLocked)
                {
                    Monitor.Exit(rootNodes);
                }
            }
        }

        /// <summary>
        /// Monitor locks are reentrant, so UpdateIndicators can call this while it already holds
        /// updateSyncRoot on the same thread.
        /// </summary>
        public void ValidateNode(NodeViewModel nodeViewModel)
        {
            lock (updateSyncRoot)
            {
                ValidateNodeInternal(nodeViewModel);
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Walks the nodes recursively. With newState true, references go to showList, otherwise to
        /// hideList. The sets de-duplicate entities reached through several nodes.
        /// </summary>
        private void QueryShowHideLists(IEnumerable<NodeViewModel> nodeViewModels,
            bool newState, HashSet<IObjectReference> showList,
            HashSet<IObjectReference> hideList)
        {
            foreach (NodeViewModel node in nodeViewModels)
            {
                var targetNode = node as IVisibilityMarkerNode;

                if (targetNode == null)
                {
                    continue;
                }

                if (targetNode.ShowHideEntity)
                {
                    // A null marker counts as unlocked. A non-null marker that is not an
                    // EntityVisibilityState, or that is Unavailable, keeps the entity out of both
                    // lists.
                    var isLocked = node.VisibilityMarkerValue != null &&
                        (!(node.VisibilityMarkerValue is EntityVisibilityState) ||
                         (EntityVisibilityState)node.VisibilityMarkerValue ==
                         EntityVisibilityState.Unavailable);

                    if (isLocked == false)
                    {
                        if (newState)
                        {
                            showList.Add(targetNode.ObjectReference);
                        }
                        else
                        {
                            hideList.Add(targetNode.ObjectReference);
                        }
                    }
                }
                // Children are still descended into when this node's own entity is locked or not
                // toggled.
                if (targetNode.ShowHideChildEntities)
                {
                    foreach (NodeViewModel child in node.Children)
                    {
                        QueryShowHideLists(new[] { child }, newState, showList, hideList);
                    }
                }
            }
        }

        private void ShapeManagerShapesLoaded(object sender,
            ShapesLoadedEventArgs e)
        {
            UpdateIndicators();
        }

        void IHandle<SceneRefreshedEventArgs>.Handle(SceneRefreshedEventArgs message)
        {
            UpdateIndicators();
        }

        /// <summary>
        /// Folds the children's states into one. Children whose state cannot be determined are
        /// skipped, and if none remain the method returns false.
        /// </summary>
        private bool TryGetChildrenVisibilityState(NodeViewModel nvm,
            out EntityVisibilityState state)
        {
            var childStates = new HashSet<EntityVisibilityState>();

            foreach (NodeViewModel child in nvm.Children)
            {
                EntityVisibilityState childState;

                if (TryGetVisibilityState(child, out childState))
                {
                    childStates.Add(childState);
                }
            }

            if (childStates.Count == 0)
            {
                state = EntityVisibilityState.Unavailable;
                return false;
            }
            // Returns Unavailable only when every determinable child is Unavailable.
            if (childStates.Count == 1 &&
                childStates.First() == EntityVisibilityState.Unavailable)
            {
                state = EntityVisibilityState.Unavailable;
                return true;
            }

            // Otherwise Unavailable children don't affect the result. For example, {Visible,
            // Unavailable} becomes {Visible}, which gives Visible, while {Hidden, Visible} gives
            // Mixed.
            childStates.Remove(EntityVisibilityState.Unavailable);

            if (childStates.Count == 1)
            {
                state = childStates.First();
                return true;
            }
            if (childStates.Contains(EntityVisibilityState.Visible) ||
                childStates.Contains(EntityVisibilityState.Mixed))
            {
                state = EntityVisibilityState.Mixed;
                return true;
            }
            // Reached only with two or more remaining states, none of them Visible or Mixed. The
            // one with the lowest underlying enum value is picked.
            state = childStates.OrderBy(e => e).First();
            return true;
        }

        /// <summary>
        /// Returns false when no state applies. The Mixed written on those paths is only a
        /// placeholder and is never stored by SetMarkerState.
        /// </summary>
        private bool TryGetVisibilityState(NodeViewModel nvm,
            out EntityVisibilityState state)
        {
            IVisibilityMarkerNode node = nvm as IVisibilityMarkerNode;

            if (node == null)
            {
                state = EntityVisibilityState.Mixed;
                return false;
            }

            // A node without its own entity takes the combined state of its children, but only if
            // it covers them.
            if (node.ShowHideEntity == false)
            {
                if (node.ShowHideChildEntities)
                {
                    return TryGetChildrenVisibilityState(nvm, out state);
                }
                state = EntityVisibilityState.Mixed;
                return false;
            }

            EntityVisibilityState entityState =
                ProjectDisplayManager.ShapeManager.IsEntityVisible(
                    node.ObjectReference);

            if (entityState == EntityVisibilityState.Unavailable)
            {
                state = EntityVisibilityState.Unavailable;
                return true;
            }
            // The entity's own state is final when it is Mixed, when children aren't covered, or
            // when there are no children.
            if (entityState == EntityVisibilityState.Mixed ||
                node.ShowHideChildEntities == false ||
                nvm.HasItems == false)
            {
                state = entityState;
                return true;
            }

            var entityNotVisible = entityState != EntityVisibilityState.Visible;
            EntityVisibilityState childState;
            var hasChildState =
                TryGetChildrenVisibilityState(nvm, out childState);

            if (hasChildState == false)
            {
                state = entityState;
                return true;
            }
            if (childState == EntityVisibilityState.Mixed)
            {
                state = EntityVisibilityState.Mixed;
                return true;
            }

            // Combines entity and children. Visible with Visible gives Visible; Visible with
            // Hidden gives Mixed; Hidden with Hidden gives Hidden. Two differing non-visible
            // states fall back to Hidden.
            var childNotVisible = childState != EntityVisibilityState.Visible;

            if (entityNotVisible == false && childNotVisible == false)
            {
                state = EntityVisibilityState.Visible;
            }
            else if (entityNotVisible && childNotVisible)
            {
                state = entityState == childState ? entityState : EntityVisibilityState.Hidden;
            }
            else
            {
                state = EntityVisibilityState.Mixed;
            }
            return true;
        }

        /// <summary>
        /// Post-order walk over a snapshot of Children. A node with ShowVisibilityMarker false
        /// keeps its marker, but its descendants are still updated. It takes no lock itself, so
        /// callers are expected to hold updateSyncRoot.
        /// </summary>
        internal void ValidateNodeInternal(NodeViewModel nodeViewModel)
        {
            var children = nodeViewModel.Children.ToArray();
            for (var i = 0; i < children.Length; ++i)
            {
                var child = children[i];
                ValidateNodeInternal(child);
            }

            if (nodeViewModel.ShowVisibilityMarker == false)
            {
                return;
            }

            SetMarkerState(nodeViewModel);
        }

        private void UpdateIndicators()
        {
            // Runs off the calling thread. The elapsed time is logged at Info, and exceptions
            // reach the error-logging continuation instead of going unobserved.
            Task.Run((Action)(() =>
            {
                Sprout.Utility.Diagnostics.ExecuteAndLogTime(() =>
                {
                    NodeViewModel[] array;

                    lock (rootNodes)
                    {
                        // Copying under the short root lock keeps RegisterRootNode from blocking
                        // for the whole validation pass.
                        array = rootNodes.ToArray();
                    }

                    lock (updateSyncRoot)
                    {
                        for (var i = 0; i < array.Length; ++i)
                        {
                            var child = array[i];
                            ValidateNode(child);
                        }
                    }
                }, $"{GetType().Name}.{nameof(UpdateIndicators)}()", Logger,
                    LogLevel.Info);
            })).ContinueWithErrorLogging();
        }

        private void SetMarkerState(NodeViewModel nvm)
        {
            EntityVisibilityState state;

            // When no state can be determined, the previous marker value stays in place.
            if (TryGetVisibilityState(nvm, out state) == false)
            {
                return;
            }

            nvm.VisibilityMarkerValue = state;
        }

        #endregion
    }
}
