/*
 * Keeps the visibility indicator of each NodeViewModel in a tree in step with which shapes the
 * ShapeManager shows. It caches each node's computed EntityVisibilityState and groups view models
 * that share an Id, so a change to one also reaches the others. QueryShowHideLists turns a user
 * selection into sets of object references to show or hide, and updates markers on the nodes,
 * their twins and their ancestors. ShapeManager events then rebuild the cached states on a
 * background task, either for every known node or only for the nodes whose shapes changed.
 * Register must run before toggling for twin propagation to work, and Remove undoes it.
 */
namespace Alrinor.Sprout.Windows.Components
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Caliburn.Micro;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Utility.Collections;
    using Alrinor.Sprout.Utility.Comparer;
    using Alrinor.Sprout.Windows.ViewModels;
    using NLog;

    /// <summary>
    /// A node's state comes from its own shape's visibility combined with its children's states,
    /// and is written back into VisibilityMarkerValue.
    /// </summary>
    public sealed class VisibilityManager
    {
        #region Static Fields

        /// <summary>
        /// Used for the timing logs of the background updates and for warnings from ValidateNode.
        /// </summary>
        private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        #endregion

        #region Fields

        private readonly IEventAggregator eventAggregator;
        private readonly ShapeManager shapeManager;
        /// <summary>
        /// Maps a node Id to every registered view model carrying that Id. QueryShowHideLists
        /// relies on it to set the same marker on all of them. Both levels are concurrent because
        /// Register and Remove fill and empty it from parallel loops.
        /// </summary>
        private readonly ConcurrentDictionary<string, ConcurrentHashSet<NodeViewModel>> sharedNodes = new();
        /// <summary>
        /// Cache of computed states, compared through IdentityComparer rather than the view model's
        /// own equality. Its keys also define which nodes the background updates revisit.
        /// </summary>
        private readonly ConcurrentDictionary<NodeViewModel, EntityVisibilityState> states = new(IdentityComparer<NodeViewModel>.Instance);
        /// <summary>
        /// Only the two UpdateIndicators bodies take this lock, so one rebuild finishes before the
        /// next starts.
        /// </summary>
        private readonly object updateSyncRoot = new object();
        /// <summary>
        /// Makes a second Dispose call return early.
        /// </summary>
        private bool disposed;

        #endregion

        #region Constructors

        public VisibilityManager(IEventAggregator eventAggregator, ShapeManager shapeManager)
        {
            if (eventAggregator == null) throw new ArgumentNullException("eventAggregator");
            if (shapeManager == null) throw new ArgumentNullException("shapeManager");

            this.eventAggregator = eventAggregator;
            // Handlers are removed again only in Dispose.
            this.eventAggregator.Subscribe(this);

            this.shapeManager = shapeManager;
            this.shapeManager.ShapesLoaded += this.OnShapeManagerShapesLoaded;
            this.shapeManager.ShapesRefreshed += this.OnShapeManagerShapesRefreshed;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Drops cached states and Id groups but leaves the VisibilityMarkerValue already set on
        /// the view models unchanged.
        /// </summary>
        public void Clear()
        {
            this.states.Clear();
            this.sharedNodes.Clear();
        }

        public void Dispose()
        {
            if (this.disposed)
            {
                return;
            }

            this.Clear();

            this.shapeManager.ShapesRefreshed -= this.OnShapeManagerShapesRefreshed;
            this.shapeManager.ShapesLoaded -= this.OnShapeManagerShapesLoaded;

            this.eventAggregator.Unsubscribe(this);

            this.disposed = true;
        }

        /// <summary>
        /// For an uncached node the whole subtree is computed first, so the answer is read back
        /// from the marker that computation wrote.
        /// </summary>
        public EntityVisibilityState GetEntityVisibilityState(NodeViewModel nodeViewModel)
        {
            if (nodeViewModel == null)
            {
                return EntityVisibilityState.Undefined;
            }

            if (!this.states.TryGetValue(nodeViewModel, out EntityVisibilityState state))
            {
                this.ValidateNode(nodeViewModel);

                return (EntityVisibilityState)nodeViewModel.VisibilityMarkerValue;
            }

            return state;
        }

        /// <summary>
        /// Checks the state cache, not the Id groups, so this is true only after a state has been
        /// stored for the node; Register alone does not store one.
        /// </summary>
        public bool IsRegistered(NodeViewModel nodeViewModel)
        {
            if (nodeViewModel == null)
            {
                return false;
            }

            return this.states.ContainsKey(nodeViewModel);
        }

        /// <summary>
        /// Returns false when cancelled between selected nodes. Markers and lists already changed
        /// for earlier nodes stay changed.
        /// </summary>
        public bool QueryShowHideLists(CancellationToken cancellationToken,
            IdentitySet<NodeViewModel> selectedNodeViewModels,
            bool newState,
            HashSet<IObjectReference> showList,
            HashSet<IObjectReference> hideList)
        {
            EntityVisibilityState entityVisibilityState = newState ? EntityVisibilityState.Visible : EntityVisibilityState.Hidden;

            // Collects ancestors whose marker disagrees with the new state; they are recomputed
            // once after all selected nodes are processed.
            IdentitySet<NodeViewModel> parents = [];

            foreach (var nodeViewModel in selectedNodeViewModels)
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    return false;
                }

                // Top-level nodes pass updateParent true so their ancestors get collected; the
                // recursion into children passes false.
                this.QueryShowHideLists(nodeViewModel, entityVisibilityState, true, true, showList, hideList, parents);
            }

            // A parent whose own marker is Undefined or null is skipped by CanUpdate.
            foreach (var nodeViewModel in parents.Where(CanUpdate))
            {
                // With exactly one child the child's marker is copied as is. Otherwise the
                // children are aggregated, which may recompute their stored states.
                var state = nodeViewModel.Children.Count == 1
                    ? (EntityVisibilityState)nodeViewModel.Children.First().VisibilityMarkerValue
                    : this.GetEntityVisibilityState(nodeViewModel.Children);

                nodeViewModel.VisibilityMarkerValue = state;

                states.AddOrUpdate(nodeViewModel, state);
            }

            return true;
        }

        /// <summary>
        /// Adds the node and each descendant to its Id group in parallel; null entries are filtered
        /// out first.
        /// </summary>
        public void Register(NodeViewModel nodeViewModel)
        {
            if (nodeViewModel == null)
            {
                return;
            }

            Parallel.ForEach(nodeViewModel.SelfAndDescendants().WhereNotNull(), viewModel =>
            {
                this.sharedNodes.GetOrAdd(viewModel.Id, _ => new ConcurrentHashSet<NodeViewModel>(IdentityComparer<NodeViewModel>.Instance)).Add(viewModel);
            });
        }

        public void Remove(IEnumerable<NodeViewModel> nodeViewModels)
        {
            nodeViewModels.ParallelForEach(this.Remove);
        }

        /// <summary>
        /// Removes the node together with every descendant from both maps.
        /// </summary>
        public void Remove(NodeViewModel nodeViewModel)
        {
            nodeViewModel.SelfAndDescendants().ParallelForEach(this.RemoveInternal);
        }

        /// <summary>
        /// Adds nothing unless the node allows updating its parent and the parent has a marker.
        /// Example: toggling a child to Hidden under a Visible parent adds the parent and all its
        /// predecessors; under a parent already Hidden it adds none.
        /// </summary>
        private static void AddModifiedParents(NodeViewModel nodeViewModel, EntityVisibilityState entityVisibilityState, IdentitySet<NodeViewModel> parents)
        {
            if (nodeViewModel is IVisibilityMarkerNode visibilityNode && visibilityNode.CanUpdateParent)
            {
                NodeViewModel parentViewModel = nodeViewModel.Parent;

                if (parentViewModel?.VisibilityMarkerValue == null)
                {
                    return;
                }

                if ((EntityVisibilityState)parentViewModel.VisibilityMarkerValue != entityVisibilityState)
                {
                    parents.AddRange(parentViewModel.SelfAndPredecessors());
                }
            }
        }

        /// <summary>
        /// Undefined, null or any other value means the node is left out of toggling and parent
        /// recomputation.
        /// </summary>
        private static bool CanUpdate(NodeViewModel nodeViewModel)
        {
            if (nodeViewModel?.VisibilityMarkerValue != null && nodeViewModel is IVisibilityMarkerNode)
            {
                var visibilityState = (EntityVisibilityState)nodeViewModel.VisibilityMarkerValue;
                return visibilityState is EntityVisibilityState.Visible or EntityVisibilityState.Hidden or EntityVisibilityState.Mixed;
            }
            return false;
        }

        /// <summary>
        /// References with no cached node are skipped; the result is the union of the matching
        /// nodes.
        /// </summary>
        private static IdentitySet<NodeViewModel> GetNodeViewModels(IEnumerable<IObjectReference> objectReferences,
            IReadOnlyDictionary<IObjectReference, IdentitySet<NodeViewModel>> cache)
        {
            IdentitySet<NodeViewModel> identitySet = [];

            foreach (var objectReference in objectReferences)
            {
                if (cache.TryGetValue(objectReference, out var nodeViewModels))
                {
                    identitySet.AddRange(nodeViewModels);
                }
            }

            return identitySet;
        }

        /// <summary>
        /// Only children that yield a state through TryGetEntityVisibilityState are counted, so
        /// this recomputes and stores their states too.
        /// </summary>
        private EntityVisibilityState GetEntityVisibilityState(NodeViewModelList nodeViewModelList)
        {
            var entityVisibilityStates = new HashSet<EntityVisibilityState>();

            foreach (var nodeViewModel in nodeViewModelList)
            {
                if (!this.TryGetEntityVisibilityState(nodeViewModel, out EntityVisibilityState entityVisibilityState))
                {
                    continue;
                }

                entityVisibilityStates.Add(entityVisibilityState);
            }

            // A single distinct state wins outright, including when all countable children are
            // Undefined.
            if (entityVisibilityStates.Count == 1)
            {
                return entityVisibilityStates.First();
            }

            if (entityVisibilityStates.Count == 0)
            {
                return EntityVisibilityState.Undefined;
            }

            // Undefined alone does not make the result Mixed. For example {Hidden, Undefined}
            // gives Hidden.
            entityVisibilityStates.Remove(EntityVisibilityState.Undefined);

            if (entityVisibilityStates.Count == 1)
            {
                return entityVisibilityStates.First();
            }

            // At least two defined states remain here. Visible beside anything else, e.g.
            // {Visible, Hidden}, gives Mixed.
            if (entityVisibilityStates.Contains(EntityVisibilityState.Visible))
            {
                return EntityVisibilityState.Mixed;
            }

            if (entityVisibilityStates.Contains(EntityVisibilityState.Mixed))
            {
                return EntityVisibilityState.Mixed;
            }

            // Neither Visible nor Mixed is present, so the lowest remaining value in enum order is
            // taken.
            return entityVisibilityStates.OrderBy(e => e).First();
        }

        /// <summary>
        /// A cached state takes priority. Without one, a node with an object reference asks the
        /// shape manager reached through ProjectDisplayManager, not the injected one.
        /// </summary>
        private EntityVisibilityState GetInternalEntityVisibilityState(NodeViewModel nodeViewModel)
        {
            if (nodeViewModel == null)
            {
                return EntityVisibilityState.Undefined;
            }

            if (!this.states.TryGetValue(nodeViewModel, out EntityVisibilityState entityVisibilityState))
            {
                if (nodeViewModel is IVisibilityMarkerNode visibilityNode)
                {
                    var objectReference = visibilityNode.ObjectReference;

                    if (objectReference != null)
                    {
                        return ProjectDisplayManager.ShapeManager.IsEntityVisible(visibilityNode.ObjectReference);
                    }
                }

                // Nodes without a cached state or an object reference count as Mixed.
                return EntityVisibilityState.Mixed;
            }

            return entityVisibilityState;
        }

        private void OnShapeManagerShapesLoaded(object sender, ShapesLoadedEventArgs shapesLoadedEventArgs)
        {
            this.UpdateIndicators();
        }

        private void OnShapeManagerShapesRefreshed(object sender, ShapesRefreshedEventArgs shapesRefreshedEventArgs)
        {
            // With change lists only the affected nodes are updated; an event without any triggers
            // a full rebuild.
            if (shapesRefreshedEventArgs.ShownShapes.Any() || shapesRefreshedEventArgs.HiddenShapes.Any())
            {
                this.UpdateIndicators(shapesRefreshedEventArgs.ShownShapes, shapesRefreshedEventArgs.HiddenShapes);
            }
            else
            {
                this.UpdateIndicators();
            }
        }

        /// <summary>
        /// Sets the new state on this node's Id group and queues its object reference, then walks
        /// down through children where the node allows it.
        /// </summary>
        private void QueryShowHideLists(NodeViewModel nodeViewModel,
            EntityVisibilityState entityVisibilityState,
            bool updateChildren,
            bool updateParent,
            HashSet<IObjectReference> showList,
            HashSet<IObjectReference> hideList,
            IdentitySet<NodeViewModel> parents)
        {
            // A node failing CanUpdate is skipped together with its whole subtree.
            if (nodeViewModel is not IVisibilityMarkerNode visibilityNode || !CanUpdate(nodeViewModel))
            {
                return;
            }

            // A node that may not update itself is not queued, but its children can still be
            // visited.
            if (visibilityNode.CanUpdate)
            {
                if (entityVisibilityState == EntityVisibilityState.Visible)
                {
                    showList.AddIfNotNull(visibilityNode.ObjectReference);
                }
                else
                {
                    hideList.AddIfNotNull(visibilityNode.ObjectReference);
                }

                // A node not registered in sharedNodes is queued but its marker is not changed
                // here.
                if (this.sharedNodes.TryGetValue(nodeViewModel.Id, out ConcurrentHashSet<NodeViewModel> sharedNodeViewModels))
                {
                    foreach (var sharedNodeViewModel in sharedNodeViewModels)
                    {
                        if (CanUpdate(sharedNodeViewModel))
                        {
                            sharedNodeViewModel.VisibilityMarkerValue = entityVisibilityState;

                            states.AddOrUpdate(sharedNodeViewModel, entityVisibilityState);
                        }

                        if (updateParent)
                        {
                            AddModifiedParents(sharedNodeViewModel, entityVisibilityState, parents);
                        }
                    }
                }
            }

            // Children are visited with the same target state, so a whole subtree is shown or
            // hidden.
            if (visibilityNode.CanUpdateChildren && updateChildren)
            {
                foreach (var childNodeViewModel in nodeViewModel.Children)
                {
                    this.QueryShowHideLists(childNodeViewModel, entityVisibilityState, true, false, showList, hideList, parents);
                }
            }
        }

        private void RemovedSharedNodeViewModel(NodeViewModel nodeViewModel)
        {
            if (this.sharedNodes.TryGetValue(nodeViewModel.Id, out ConcurrentHashSet<NodeViewModel> sharedNodeViewModels))
            {
                if (sharedNodeViewModels.Remove(nodeViewModel))
                {
                    // An emptied group is dropped so the Id map does not keep stale keys.
                    if (sharedNodeViewModels.Count == 0)
                    {
                        this.sharedNodes.TryRemove(nodeViewModel.Id, out _);
                    }
                }
            }
        }

        private void RemoveInternal(NodeViewModel nodeViewModel)
        {
            if (nodeViewModel == null)
            {
                return;
            }

            this.states.TryRemove(nodeViewModel, out _);

            this.RemovedSharedNodeViewModel(nodeViewModel);
        }

        /// <summary>
        /// Nodes that TryGetEntityVisibilityState rejects keep their current marker.
        /// </summary>
        private void SetVisibilityMarkerValue(NodeViewModel nodeViewModel)
        {
            if (!this.TryGetEntityVisibilityState(nodeViewModel, out EntityVisibilityState state))
            {
                return;
            }

            nodeViewModel.VisibilityMarkerValue = state;
        }

        /// <summary>
        /// Returns false for non-marker nodes or nodes that may not update. Otherwise it always
        /// stores the computed state in the cache, even when that state is Undefined.
        /// </summary>
        private bool TryGetEntityVisibilityState(NodeViewModel nodeViewModel, out EntityVisibilityState state)
        {
            state = EntityVisibilityState.Undefined;

            if (nodeViewModel is not IVisibilityMarkerNode visibilityNode || !visibilityNode.CanUpdate)
            {
                return false;
            }

            var internalState = this.GetInternalEntityVisibilityState(nodeViewModel);

            state = internalState;

            if (internalState != EntityVisibilityState.Undefined)
            {
                // Such a node takes its state only from its children; with no children it is
                // Undefined.
                if (visibilityNode.ExclusivelyByChildren)
                {
                    state = (nodeViewModel.Children.Count == 0)
                        ? EntityVisibilityState.Undefined
                        : this.GetEntityVisibilityState(nodeViewModel.Children);
                }
                else if (visibilityNode.CanUpdateChildren && nodeViewModel.Children.Count > 0)
                {
                    // Mixed children force Mixed. Otherwise, when neither side is Visible, equal
                    // states keep the node's own state and differing ones give Hidden. Example:
                    // own Hidden with children Undefined gives Hidden. Own Visible with Hidden
                    // children keeps Visible.
                    var childrenState = this.GetEntityVisibilityState(nodeViewModel.Children);

                    if (childrenState == EntityVisibilityState.Mixed)
                    {
                        state = EntityVisibilityState.Mixed;
                    }
                    else if (internalState != EntityVisibilityState.Visible && childrenState != EntityVisibilityState.Visible)
                    {
                        state = (internalState == childrenState) ? internalState : EntityVisibilityState.Hidden;
                    }
                }
            }

            this.states.AddOrUpdate(nodeViewModel, state);

            return true;
        }

        /// <summary>
        /// Rebuilds every cached node on a thread-pool task, so the event handler returns at once;
        /// errors go to ContinueWithErrorLogging.
        /// </summary>
        private void UpdateIndicators()
        {
            Task.Factory.StartNew(() => Diagnostics.ExecuteAndLogTime(() =>
            {
                lock (this.updateSyncRoot)
                {
                    // Snapshotting the keys before clearing keeps the set of nodes to revisit.
                    // Clearing forces GetInternalEntityVisibilityState to ask the shape manager
                    // again.
                    var nodeViewModels = this.states.Keys.ToList();
                    this.states.Clear();

                    foreach (var nodeViewModel in nodeViewModels)
                    {
                        this.ValidateNode(nodeViewModel);
                    }
                }
            }, "Update visibility marker states", Logger, LogLevel.Info))
                .ContinueWithErrorLogging();
        }

        /// <summary>
        /// Updates only cached nodes whose object reference appears among the changed shapes, then
        /// their ancestors.
        /// </summary>
        private void UpdateIndicators(IEnumerable<LayeredStyledShape> shownShapes, IEnumerable<LayeredStyledShape> hiddenShapes)
        {
            Task.Factory.StartNew(
                () => Diagnostics.ExecuteAndLogTime(
                    () =>
                    {
                        lock (this.updateSyncRoot)
                        {
                            var shownObjectReferences = shownShapes.Select(s => s.ObjectReference).WhereNotNull().ToList();

                            var hiddenObjectReferences = hiddenShapes.Select(s => s.ObjectReference).WhereNotNull().ToList();

                            // Shapes without object references cannot match any node, so there is
                            // nothing to do.
                            if (shownObjectReferences.Count == 0 && hiddenObjectReferences.Count == 0)
                            {
                                return;
                            }

                            // Index from object reference to the cached nodes holding it, built
                            // once per update so each shape is looked up directly.
                            Dictionary<IObjectReference, IdentitySet<NodeViewModel>> cache = [];

                            foreach (var visibilityNode in this.states.Keys.OfType<IVisibilityMarkerNode>()
                                         .Where(v => v.ObjectReference != null))
                            {
                                cache.GetOrAdd(visibilityNode.ObjectReference,
                                        _ => []
                                    )
                                    .Add((NodeViewModel)visibilityNode);
                            }

                            var nodeViewModelsToShow = GetNodeViewModels(shownObjectReferences, cache);

                            var nodeViewModelsToHide = GetNodeViewModels(hiddenObjectReferences, cache);

                            IdentitySet<NodeViewModel> parents = [];

                            nodeViewModelsToShow.ForEach(n =>
                            {
                                n.VisibilityMarkerValue = EntityVisibilityState.Visible;
                                states.AddOrUpdate(n, EntityVisibilityState.Visible);
                                AddModifiedParents(n, EntityVisibilityState.Visible, parents);
                            });

                            // Runs after the shown pass, so a node present in both lists ends
                            // Hidden.
                            nodeViewModelsToHide.ForEach(n =>
                            {
                                n.VisibilityMarkerValue = EntityVisibilityState.Hidden;
                                states.AddOrUpdate(n, EntityVisibilityState.Hidden);
                                AddModifiedParents(n, EntityVisibilityState.Hidden, parents);
                            });

                            // Directly set nodes are excluded so their new state is not
                            // overwritten by aggregating their children.
                            var parentsToUpdate = parents.Where(p => CanUpdate(p)
                                && !nodeViewModelsToShow.Contains(p, IdentityComparer<NodeViewModel>.Instance)
                                && !nodeViewModelsToHide.Contains(p, IdentityComparer<NodeViewModel>.Instance));

                            foreach (var nodeViewModel in parentsToUpdate)
                            {
                                // Same recomputation as in QueryShowHideLists: copy a single
                                // child's marker, otherwise aggregate.
                                var state = nodeViewModel.Children.Count == 1
                                    ? (EntityVisibilityState)nodeViewModel.Children.First().VisibilityMarkerValue
                                    : this.GetEntityVisibilityState(nodeViewModel.Children);

                                nodeViewModel.VisibilityMarkerValue = state;

                                this.states.AddOrUpdate(nodeViewModel, state);
                            }
                        }
                    }, "Update visibility marker states", Logger, LogLevel.Info))
                .ContinueWithErrorLogging();
        }

        /// <summary>
        /// Post-order: children are settled before the node, so the node's aggregate reads fresh
        /// child states.
        /// </summary>
        private void ValidateNode(NodeViewModel nodeViewModel)
        {
            try
            {
                var childViewModels = nodeViewModel.Children.ToArray();

                foreach (var viewModel in childViewModels)
                {
                    this.ValidateNode(viewModel);
                }
            }
            catch (Exception e)
            {
                // A failure while walking children is only logged, and the node's own marker is
                // still set below.
                Logger.Warn(e, "ValidateNode");
            }

            this.SetVisibilityMarkerValue(nodeViewModel);
        }

        #endregion

    }
}
