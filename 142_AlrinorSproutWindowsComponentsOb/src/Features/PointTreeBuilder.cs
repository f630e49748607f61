/*
 * Builds the points branch of a feature tree from a map of abstract points to their technical
 * points. Abstract points are sorted by point ID and each becomes a node. One technical point
 * gives a single node, while several give a group node whose children are the technical points
 * ordered by role, the first of which also backs the group's own grid. Rebuilds and clears both
 * lock a shared sync object around the point node's children. Virtual factory methods let
 * subclasses replace the point source, the view models and the node types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Cache;
using Alrinor.Sprout.Windows.Components.Comparer;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Features
{
    internal partial class PointTreeBuilder : TreeBuilderBase
    {
        /// <summary>
        /// Shared by all instances and created on first use: the model comparer orders technical
        /// points inside a group, and the view-model comparer is handed with SortKind.Custom to
        /// abstract point nodes.
        /// </summary>
        protected static readonly Lazy<TechnicalPointByRoleComparer> PointRoleComparerField;
        protected static readonly Lazy<TechnicalPointViewModelByRoleComparer> PointRoleVmComparerField;
        private readonly Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels.CategoryContainerNodeViewModel pointNode;
        /// <summary>
        /// Held by both rebuild and clear, so the two cannot change pointNode.Children at the same
        /// time.
        /// </summary>
        private readonly object pointRootSyncLock;

        protected virtual NodeViewModel CreateAbstractPointGroupNodeViewModel(DomainItemViewModelContext context, IAbstractPoint abstractPoint, ITechnicalPoint technicalPoint)
        {
            // Unlike CreateViewModel, this builds a new PointGridViewModel instead of taking one
            // from the point cache.
            return new NodeViewModel<PointGridViewModel>(abstractPoint.Id(), new PointGridViewModel(context, technicalPoint), SortKind.Custom, PointRoleVmComparerField.Value);
        }

        protected virtual NodeViewModel CreateAbstractPointNodeViewModel(DomainItemViewModelContext context, IAbstractPoint abstractPoint, ITechnicalPoint technicalPoint)
        {
            return new NodeViewModel<PointGridViewModel>(abstractPoint.Id(), CreateViewModel(context, technicalPoint), SortKind.Custom, PointRoleVmComparerField.Value);
        }

        protected virtual NodeViewModel CreateNodeViewModel(DomainItemViewModelContext context, ITechnicalPoint technicalPoint)
        {
            return new NodeViewModel<PointGridViewModel>(technicalPoint.Id(), CreateViewModel(context, technicalPoint));
        }

        protected void CreatePointsTree(DomainItemViewModelContext context, CancellationToken cancellationToken, IDictionary<IAbstractPoint, ISet<TechnicalPoint>> abstractPointToTechnicalPoints)
        {
            // Abstract points with a null or empty PointId are dropped, and the rest are ordered
            // by PointId; for IDs "B", "", "A" the result is A then B.
            var abstractPoints = abstractPointToTechnicalPoints.Keys.Where(ap => !string.IsNullOrEmpty(ap.PointId)).OrderBy(ap => ap.PointId);

            lock (pointRootSyncLock)
            {
                pointNode.Children.Clear(true, false);
                // The select is lazy, so nodes are created during AddRange while the lock is held;
                // abstract points without technical points yield null and are filtered out here.
                pointNode.Children.AddRange(abstractPoints.Select(ap => CreateAbstractPointNode(context, ap, abstractPointToTechnicalPoints)).Where(n => n != null));
                // Cancellation is checked only after the children have been replaced, so a
                // cancelled rebuild still leaves the new children in place.
                cancellationToken.ThrowIfCancellationRequested();
            }
        }

        protected virtual PointGridViewModel CreateViewModel(DomainItemViewModelContext context, ITechnicalPoint technicalPoint)
        {
            return context.PointCache().GetOrCreateTechnicalPointViewModel(technicalPoint);
        }

        protected virtual IMultiLookupCacheRule<IAbstractPoint, TechnicalPoint> GetPointSource(DomainItemViewModelContext context)
        {
            return context.QueryCache.AbstractPointToLibraryTechnicalPoints;
        }

        protected override void OnClear()
        {
            lock (pointRootSyncLock)
            {
                pointNode.Children.Clear(true, true);
            }
        }

        protected override void OnCreateTrees(DomainItemViewModelContext vmContext, CancellationToken cancellationToken)
        {
            // Checked before the point source is read, so a rebuild that is already cancelled
            // touches neither the source nor the tree.
            cancellationToken.ThrowIfCancellationRequested();
            CreatePointsTree(vmContext, cancellationToken, GetPointSource(vmContext));
        }

        private NodeViewModel CreateAbstractPointGroupNodeViewModel(DomainItemViewModelContext context, IAbstractPoint abstractPoint, ITechnicalPoint technicalPoint, IEnumerable<NodeViewModel> children)
        {
            // Calls the protected overload so subclass overrides apply; the image key update runs
            // after the children are added, so it sees the finished node.
            var result = CreateAbstractPointGroupNodeViewModel(context, abstractPoint, technicalPoint);
            result.Children.AddRange(children);
            NotificationCenter.Instance.CheckRulesAndUpdateImageKey(context.DocumentContext, result);
            return result;
        }

        private NodeViewModel CreateAbstractPointNode(DomainItemViewModelContext context, IAbstractPoint abstractPoint, IDictionary<IAbstractPoint, ISet<TechnicalPoint>> abstractPointToTechnicalPoints)
        {
            var technicalPoints = abstractPointToTechnicalPoints[abstractPoint];
            // An empty set gives null, which CreatePointsTree filters out.
            if (technicalPoints.Count <= 0)
                return null;

            if (technicalPoints.Count > 1)
            {
                // For three technical points this yields a group node with three child nodes, and
                // the group's grid is built from whichever point the role comparer puts first.
                var allTechnicalPoints = technicalPoints.OrderBy(t => t, PointRoleComparerField.Value).ToList();
                return CreateAbstractPointGroupNodeViewModel(context, abstractPoint, allTechnicalPoints[0], allTechnicalPoints.Select(t => CreateNodeViewModel(context, t)));
            }

            // Exactly one technical point: a single node whose view model comes from the point
            // cache.
            return CreateAbstractPointNodeViewModel(context, abstractPoint, technicalPoints.First());
        }

        /// <summary>
        /// Lazy&lt;T&gt; built without a factory creates each comparer through its parameterless
        /// constructor on first access to Value.
        /// </summary>
        static PointTreeBuilder()
        {
            PointRoleComparerField = new Lazy<TechnicalPointByRoleComparer>();
            PointRoleVmComparerField = new Lazy<TechnicalPointViewModelByRoleComparer>();
        }
    }
}
