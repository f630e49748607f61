/*
 * Builds and keeps up to date three view-model trees, one each for points, lines and areas, from
 * the model objects held in persistence. CreateTrees loads every technical point, abstract point,
 * line and area, fills the trees batch by batch in sorted order and then registers the builder
 * with the registry. UpdateTrees applies one model change by removing the nodes of deleted objects
 * and replacing or adding the nodes of changed ones. Each tree has its own root node and its own
 * lock object, and every addition or removal on a root node happens inside that lock.
 */
#pragma warning disable 1591
#pragma warning disable 1591

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.PointLineArea
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;

    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Metadata;
    using Alrinor.Sprout.Interactivity.Events;
    using Alrinor.Sprout.Operations.Operands;
    using Alrinor.Sprout.Persistence;
    using Alrinor.Sprout.Persistence.Cache;
    using Alrinor.Sprout.Persistence.Extensions;
    using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;
    using Alrinor.Sprout.Windows.Components.ViewModels;
    using Alrinor.Sprout.Windows.Components.Comparer;
    using Alrinor.Sprout.Windows.Context;
    using Alrinor.Sprout.Windows.ViewModels;
    using Alrinor.Sprout.Windows.Extensions;
    using Alrinor.Sprout.Model;


    #endregion
    internal sealed class PointLineAreaTreeBuilder : ITreeBuilder
    {
        private static readonly Lazy<TechnicalPointByRoleComparer> TechnicalPointByRoleComparerInstance = new Lazy<TechnicalPointByRoleComparer>();

        private static readonly Lazy<TechnicalPointViewModelByRoleComparer> TechnicalPointViewModelByRoleComparerInstance = new Lazy<TechnicalPointViewModelByRoleComparer>();

        private readonly RootContainerViewModel pointRoot;

        /// <summary>
        /// Guards rootPointViewModel: every AddItem and RemoveItem on that node in this class runs
        /// inside a lock on this object.
        /// </summary>
        private readonly object rootPointViewModelLocker;

        /// <summary>
        /// Receives both technical point nodes and abstract point grid nodes; the update path
        /// searches its ChildNodes by key to find nodes to replace or remove.
        /// </summary>
        private readonly NodeViewModel<BaseViewModel> rootPointViewModel;

        private readonly RootContainerViewModel lineRoot;

        /// <summary>
        /// Guards every AddItem and RemoveItem on rootLineViewModel.
        /// </summary>
        private readonly object rootLineViewModelLocker;

        private readonly NodeViewModel<BaseViewModel> rootLineViewModel;

        private readonly RootContainerViewModel areaRoot;

        /// <summary>
        /// Guards every AddItem and RemoveItem on rootAreaViewModel.
        /// </summary>
        private readonly object rootAreaViewModelLocker;

        private readonly NodeViewModel<BaseViewModel> rootAreaViewModel;

        private EventHandler TreeCreatedOrUpdatedHandler;

        public event EventHandler TreeCreatedOrUpdated
        {
            add { this.TreeCreatedOrUpdatedHandler += value; }

            remove { this.TreeCreatedOrUpdatedHandler -= value; }
        }

        public RootContainerViewModel AreaRoot
        {
            get { return this.areaRoot; }
        }

        public RootContainerViewModel LineRoot
        {
            get { return this.lineRoot; }
        }

        public RootContainerViewModel PointRoot
        {
            get { return this.pointRoot; }
        }

        /// <summary>
        /// Only the three exposed root containers are emptied, each in two steps;
        /// rootPointViewModel, rootLineViewModel and rootAreaViewModel are not called here.
        /// </summary>
        public void Clear()
        {
            this.pointRoot.ClearItem();
            this.pointRoot.ChildNodes.Clear();

            this.lineRoot.ClearItem();
            this.lineRoot.ChildNodes.Clear();

            this.areaRoot.ClearItem();
            this.areaRoot.ChildNodes.Clear();
        }

        /// <summary>
        /// Builds every tree from a full load of persistence; each GetAll result goes through Cast,
        /// so an object of another type in a result would throw InvalidCastException before any
        /// tree is filled.
        /// </summary>
        public void CreateTrees(CancellationToken cancellationToken)
        {
            var context = IoCUtility.GetPersistence();

            var points = context.GetAll(typeof(TechnicalPoint)).Cast<TechnicalPoint>().ToArray();
            var abstractPoints = context.GetAll(typeof(AbstractPoint)).Cast<AbstractPoint>().ToArray();
            var areas = context.GetAll(typeof(Area)).Cast<Area>().ToArray();
            var lines = context.GetAll(typeof(Line)).Cast<Line>().ToArray();

            // Technical point nodes go to the point root before the abstract point grid nodes, and
            // lines before areas; each Handle method sorts only its own batch.
            this.HandleUnconstructedPoints(points, cancellationToken);
            var abstractPointToTechnicalPoints = this.HandleConstructedPoints(abstractPoints, cancellationToken);

            this.HandleLines(lines, cancellationToken);
            this.HandleAreas(areas, cancellationToken);

            // Registration is renewed only after all four batches are added, with Unsubscribe run
            // before Subscribe on every call.
            IoCUtility.GetRegistry().Unsubscribe(this);
            IoCUtility.GetRegistry().Subscribe(this);
        }

        /// <summary>
        /// Applies one ModelChangedEventArgs: OfType picks technical points, lines and areas out of
        /// the AddedOrUpdated and Deleted collections, and each tree update gets only its own type,
        /// points first.
        /// </summary>
        public void UpdateTrees(CancellationToken cancellationToken, ModelChangedEventArgs modelChanged)
        {
            var context = IoCUtility.GetPersistence();

            var addedOrUpdatedPoints = modelChanged.AddedOrUpdated.OfType<TechnicalPoint>();
            var removedPoints = modelChanged.Deleted.OfType<TechnicalPoint>();

            var abstractPointToTechnicalPoints = HandleUnconstructedPoints_UpdateMethod(context, addedOrUpdatedPoints, removedPoints, cancellationToken);

            var addedOrUpdatedAreas = modelChanged.AddedOrUpdated.OfType<Area>();
            var removedAreas = modelChanged.Deleted.OfType<Area>();

            var addedOrUpdatedLines = modelChanged.AddedOrUpdated.OfType<Line>();
            var removedLines = modelChanged.Deleted.OfType<Line>();

            this.HandleLines_UpdateMethod(context, addedOrUpdatedLines, removedLines, cancellationToken);
            this.HandleAreas_UpdateMethod(context, addedOrUpdatedAreas, removedAreas, cancellationToken);
        }

        /// <summary>
        /// Distinct with TechnicalPointByRoleComparer keeps the first point of each group the
        /// comparer treats as equal, in input order, so role duplicates collapse to one node before
        /// wrapping and sorting.
        /// </summary>
        private void HandleUnconstructedPoints(IEnumerable<TechnicalPoint> points, CancellationToken cancellationToken)
        {
            var viewModels = points.Distinct(new TechnicalPointByRoleComparer())
                .Select(item => new NodeViewModel<TechnicalPointViewModel>(item))
                .ToList();

            viewModels.Sort(new TechnicalPointViewModelByRoleComparer());
            // Nodes are added one at a time in sorted order, each inside the point lock.
            viewModels.ForEach(item =>
            {
                lock (this.rootPointViewModelLocker)
                {
                    this.rootPointViewModel.AddItem(item);
                }
            });
        }

        /// <summary>
        /// Adds one grid node per abstract point, ordered by display text with the default string
        /// comparer, and maps each abstract point to the technical points it is built from.
        /// </summary>
        private IDictionary<IAbstractPoint, ISet<TechnicalPoint>> HandleConstructedPoints(
            IEnumerable<AbstractPoint> abstractPoints,
            CancellationToken cancellationToken)
        {
            var abstractPointToTechnicalPoints = new Dictionary<IAbstractPoint, ISet<TechnicalPoint>>();

            var viewModels = abstractPoints
                .Select(item => new NodeViewModel<PointGridViewModel>(new PointGridViewModel(item)))
                .ToList()
                .OrderBy(item => item.Text.Value)
                .ToList();

            viewModels.ForEach(
                item =>
                    {
                        lock (this.rootPointViewModelLocker)
                        {
                            this.rootPointViewModel.AddItem(item);

                            var points = new HashSet<TechnicalPoint>();

                            // The set holds each defining technical point plus, from every real
                            // point, the technical points with the same StyledName. Example:
                            // defining points named A and B with real points R1 and R2 give A and
                            // B plus R1's and R2's technical points named A or B; the HashSet
                            // drops repeats.
                            foreach (var technicalPoint in
                                item.Value.AbstractPoint.DefiningPoints.DefinedByTechnicalPoints)
                            {
                                points.Add(technicalPoint);
                                foreach (var realPoint in item.Value.AbstractPoint.RealPoints)
                                {
                                    var realPointsTechnicalPoints =
                                        realPoint.GetTechnicalPoints().Where(t => t.StyledName.Equals(technicalPoint.StyledName));

                                    foreach (var realTechnicalPoint in realPointsTechnicalPoints)
                                    {
                                        points.Add(realTechnicalPoint);
                                    }
                                }
                            }

                            // Dictionary.Add throws ArgumentException if the same abstract point
                            // appears twice in the input.
                            abstractPointToTechnicalPoints.Add(item.Value.AbstractPoint, points);
                        }
                        
                    });
            return abstractPointToTechnicalPoints;
        }

        /// <summary>
        /// Updates the point tree from changed and deleted technical points: nodes of deleted
        /// points are removed first, then each changed point not itself shown as a grid node is
        /// rebuilt as a technical point node, and any grid node that contains it is dissolved into
        /// technical point nodes for its defining points.
        /// </summary>
        private IDictionary<IAbstractPoint, ISet<TechnicalPoint>> HandleUnconstructedPoints_UpdateMethod(
            Persistence.Persistence context,
            IEnumerable<TechnicalPoint> addedOrUpdatedPoints,
            IEnumerable<TechnicalPoint> removedPoints,
            CancellationToken cancellationToken)
        {
            // Deleted points are matched by Id only.
            HashSet<string> removedTechnicalIds = new HashSet<string>();
            // All abstract points are loaded once as the lookup passed to
            // GetAssociatedAbstractPointsFromHelpers below.
            var lookupHelperAbstractPoints = context.GetAll(typeof(AbstractPoint)).Cast<AbstractPoint>().ToArray();

            var abstractPointToTechnicalPoints = new Dictionary<IAbstractPoint, ISet<TechnicalPoint>>();

            foreach (var removedPoint in removedPoints)
            {
                removedTechnicalIds.Add(removedPoint.Id);
            }

            // also point was removed from GRID
            var removedItems = new List<NodeViewModel<BaseViewModel>>();

            foreach (var item in this.rootPointViewModel.ChildNodes)
            {
                var vm = item as NodeViewModel<PointGridViewModel>;
                // A grid node is removed when every one of its defining technical points was
                // deleted, and All is true for an empty sequence, so a grid node with no defining
                // points goes too. Example: defining ids p1 and p2 with only p1 deleted keeps the
                // node; with both deleted it is removed. A technical point node goes when its key
                // is a deleted Id.
                if (vm != null
                    && vm.Value.AbstractPoint.DefiningPoints.DefinedByTechnicalPoints.All(
                        t => removedTechnicalIds.Contains(t.Id)))
                {
                    removedItems.Add(vm);
                }
                else if (item is NodeViewModel<TechnicalPointViewModel> && removedTechnicalIds.Contains(item.Value.Key))
                {
                    removedItems.Add(item);
                }
            }

            // also point was removed from GRID
            removedItems.ForEach(
                item =>
                    {
                        lock (this.rootPointViewModelLocker)
                        {
                            this.rootPointViewModel.RemoveItem(item);
                        }
                    });

            // The list is reused below to collect replaced nodes and dissolved grid nodes.
            removedItems.Clear();

            // points which are for the abstarct point definig points or which are constructed from a abstract point
            // add or update this points and get the abstract point definig points
            var combinedPoints = new List<TechnicalPoint>();
            var keptPoints = new List<TechnicalPoint>();
            

            foreach (var item in addedOrUpdatedPoints)
            {
                // A changed point whose Id is already the key of a grid node gets no technical
                // point node.
                var viewModel = this.rootPointViewModel.ChildNodes.FirstOrDefault(
                    c => c.Value.Key == item.Id && c is NodeViewModel<PointGridViewModel>);

                if (viewModel != null)
                {
                    // for added or update
                    continue;
                }

                // Looks for a grid node whose real points' technical points or defining technical
                // points contain this point, compared with default equality.
                var combinedUnconstructedPoint =
                    this.rootPointViewModel.ChildNodes.OfType<NodeViewModel<PointGridViewModel>>()
                        .FirstOrDefault(
                            n => n.Value.AbstractPoint.RealPoints.SelectMany(s => s.GetTechnicalPoints()).Concat(n.Value.AbstractPoint.DefiningPoints.DefinedByTechnicalPoints).Contains(item));
                if (combinedUnconstructedPoint != null)
                {
                    if (combinedUnconstructedPoint.Value.AbstractPoint.Id == item.Id)
                    {
                        // for added or update
                        continue;
                    }

                    // The grid node is dissolved: its defining points are queued to become
                    // technical point nodes and the grid node is queued for removal. The first
                    // defining point is queued twice here; the Distinct calls below leave one.
                    combinedPoints.Add(combinedUnconstructedPoint.Value.AbstractPoint.DefiningPoints.DefinedByTechnicalPoints.FirstOrDefault());
                    combinedPoints.AddRange(combinedUnconstructedPoint.Value.AbstractPoint.DefiningPoints.DefinedByTechnicalPoints);
                   
                    removedItems.Add(combinedUnconstructedPoint);
                }

                keptPoints.Add(item);

                // Defining points of the abstract point associated with this point through the
                // helpers are queued as well, but only when both DefiningPoints and
                // DefinedByTechnicalPoints are non-null.
                var lazyDefinitionPoint = item.GetAssociatedAbstractPointsFromHelpers(lookupHelperAbstractPoints);
                if (lazyDefinitionPoint.DefiningPoints != null && lazyDefinitionPoint.DefiningPoints.DefinedByTechnicalPoints != null)
                {
                    
                        foreach (var abstractPoint in lazyDefinitionPoint.DefiningPoints.DefinedByTechnicalPoints)
                        {
                            combinedPoints.Add(abstractPoint);
                        }
                    
                }
            }

            // Distinct first drops repeats by the default equality of TechnicalPoint, then the
            // role comparer keeps one point per role in list order, so a queued defining point
            // wins over a kept point of the same role placed after it.
            combinedPoints = combinedPoints.Concat(keptPoints).Distinct().ToList();
            var viewModels = combinedPoints
                .Distinct(new TechnicalPointByRoleComparer())
                .Select(item => new NodeViewModel<TechnicalPointViewModel>(item))
                .ToList();

            viewModels.Sort(new TechnicalPointViewModelByRoleComparer());


            viewModels.ForEach(
                item =>
                    {
                        // Nodes with a null value or an empty key are skipped. For each other node
                        // the existing child with the same key is captured before the new one is
                        // added, so the lookup cannot return the replacement.
                        if (item.Value != null && !item.Value.Key.Equals(string.Empty))
                        {
                            removedItems.Add(
                                this.rootPointViewModel.ChildNodes.FirstOrDefault(
                                    p => p.Value.Key == item.Value.Key));

                            lock (this.rootPointViewModelLocker)
                            {
                                this.rootPointViewModel.AddItem(item);
                            }
                        }
                    });

            // Removal runs after every addition, taking out the captured old nodes together with
            // the dissolved grid nodes.
            removedItems.ForEach(
                item =>
                    {
                        lock (this.rootPointViewModelLocker)
                        {
                            this.rootPointViewModel.RemoveItem(item);
                        }
                    });

            return abstractPointToTechnicalPoints;
        }

        /// <summary>
        /// Line nodes are ordered by display text, then added one by one under the line lock.
        /// </summary>
        private void HandleLines(IEnumerable<Line> lines, CancellationToken cancellationToken)
        {
            var viewModels = lines.Select(item => new NodeViewModel<LineGridViewModel>(item)).ToList().OrderBy(item => item.Text.Value).ToList();
            viewModels.ForEach(
                item =>
                    {
                        lock (this.rootLineViewModelLocker)
                        {
                            this.rootLineViewModel.AddItem(item);
                        }
                    });
        }

        /// <summary>
        /// Replaces the nodes of changed lines and removes the nodes of deleted lines, matching
        /// node keys against line Ids.
        /// </summary>
        private void HandleLines_UpdateMethod(
            Persistence.Persistence context,
            IEnumerable<Line> addedOrUpdatedLines,
            IEnumerable<Line> removedLines,
            CancellationToken cancellationToken)
        {
            // Materializes the changes once, reusing the array when the caller already passed one,
            // so the sequence is not enumerated again.
            var libraryLines = addedOrUpdatedLines as Line[] ?? addedOrUpdatedLines.ToArray();
            var viewModels = libraryLines.Select(item => new NodeViewModel<LineGridViewModel>(item)).ToList();

            var removedItems = new List<NodeViewModel<BaseViewModel>>();

            foreach (var removedLine in removedLines)
            {
                // The as cast yields null when no node has that key or the node is not a line grid
                // node; such a deletion is ignored.
                var viewModel =
                    this.rootLineViewModel.ChildNodes.FirstOrDefault(n => n.Value.Key == removedLine.Id) as
                        NodeViewModel<LineGridViewModel>;

                if (viewModel != null)
                {
                    removedItems.Add(viewModel);
                }
            }

            // Each changed line's current node is captured by key before its new node is added and
            // removed after all additions; unlike HandleLines, these new nodes are not sorted by
            // text.
            viewModels.ForEach(
                item =>
                    {
                        removedItems.Add(
                            this.rootLineViewModel.ChildNodes.FirstOrDefault(p => p.Value.Key == item.Value.Key));

                        lock (this.rootLineViewModelLocker)
                        {
                            this.rootLineViewModel.AddItem(item);
                        }
                    });

            removedItems.ForEach(
                item =>
                    {
                        lock (this.rootLineViewModelLocker)
                        {
                            this.rootLineViewModel.RemoveItem(item);
                        }
                    });
        }

        /// <summary>
        /// Area nodes are ordered by display text, then added one by one under the area lock.
        /// </summary>
        private void HandleAreas(IEnumerable<Area> entities, CancellationToken cancellationToken)
        {
            var viewModels = entities.Select(entity => new NodeViewModel<AreaGridViewModel>(entity)).ToList().OrderBy(item => item.Text.Value).ToList();

            viewModels.ForEach(
                item =>
                    {
                        lock (this.rootAreaViewModelLocker)
                        {
                            this.rootAreaViewModel.AddItem(item);
                        }
                    });
        }

        /// <summary>
        /// Follows the same replace-then-remove steps as HandleLines_UpdateMethod, applied to the
        /// area root and its lock.
        /// </summary>
        private void HandleAreas_UpdateMethod(
            Persistence.Persistence context,
            IEnumerable<Area> addedOrUpdatedAreas,
            IEnumerable<Area> removedAreas,
            CancellationToken cancellationToken)
        {
            // For a sequence that is not already an array, OfType also drops any null entries.
            var areas = addedOrUpdatedAreas as Area[] ?? addedOrUpdatedAreas.OfType<Area>().ToArray();
            var viewModels = areas.Select(item => new NodeViewModel<AreaGridViewModel>(item)).ToList();
            var removedItems = new List<NodeViewModel<BaseViewModel>>();

            foreach (var removedArea in removedAreas)
            {
                var viewModel =
                    this.rootAreaViewModel.ChildNodes.FirstOrDefault(n => n.Value.Key == removedArea.Id) as
                        NodeViewModel<AreaGridViewModel>;

                if (viewModel != null)
                {
                    removedItems.Add(viewModel);
                }
            }

            // The old node with the same key is captured before the new one is added, so the
            // lookup cannot find the replacement.
            viewModels.ForEach(
                item =>
                    {
                        removedItems.Add(
                            this.rootAreaViewModel.ChildNodes.FirstOrDefault(p => p.Value.Key == item.Value.Key));
                        lock (this.rootAreaViewModelLocker)
                        {
                            this.rootAreaViewModel.AddItem(item);
                        }
                    });

            removedItems.ForEach(
                item =>
                    {
                        lock (this.rootAreaViewModelLocker)
                        {
                            this.rootAreaViewModel.RemoveItem(item);
                        }
                    });
        }
    }
}
