/*
 * Builds the adjustment part of the object inspector as five separate root containers: control
 * points, observations, loops results, network adjustment results and pre-analysis results. The
 * observations root has three category nodes: TPS, GNSS and level. The root and category nodes are
 * created once in the constructor and kept for the builder's lifetime; each refresh replaces only
 * their children. OnCreateTrees hands one reload per root to TreeBuilderTaskManager.RunTasks. Each
 * root has its own lock object, so a reload, OnClear and the post-merge initialization never work
 * on the same children list at the same time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.ObjectInspector.Properties;
using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Adjustment
{
    /// <summary>
    /// Tree builder that owns the five adjustment roots and refills them from the context's
    /// QueryCache on each tree creation.
    /// </summary>
    internal sealed class AdjustmentTreeBuilder : TreeBuilderBase
    {
        /// <summary>
        /// Shared by all instances and created on first use; ReloadControlPoints uses it to order
        /// the technical points that belong to one abstract point.
        /// </summary>
        private static readonly Lazy<TechnicalPointByRoleComparer> PointRoleComparerField = new Lazy<TechnicalPointByRoleComparer>();
        /// <summary>
        /// Root node of the control points tree; its children are replaced under
        /// controlPointsRootSync.
        /// </summary>
        private readonly NodeViewModel<BaseViewModel> controlPointsNode = new NodeViewModel<BaseViewModel>(Resources.AdjustmentTreeBuilder_AdjustmentTreeBuilder_Controls, new BaseViewModel(Resources.AdjustmentTreeBuilder_AdjustmentTreeBuilder_Controls), new[] {Constants.ObjectInspectorOrder.AdjustmentControlPoints});
        /// <summary>
        /// Held while controlPointsNode's children are cleared and refilled, so OnClear and
        /// ReloadControlPoints cannot interleave.
        /// </summary>
        private readonly object controlPointsRootSync = new object();
        /// <summary>
        /// GNSS category under the observations node; like the TPS and level categories, it is
        /// guarded by the single observationsRootSync lock.
        /// </summary>
        private readonly AdjustmentCategoryNodeViewModel<BaseViewModel> gnssCategoryNode;
        private readonly AdjustmentCategoryNodeViewModel<BaseViewModel> levelCategoryNode;
        private readonly NodeViewModel<BaseViewModel> loopsResultNode = new NodeViewModel<BaseViewModel>(Resources.Inspector_Adjustment_LoopsResults, new BaseViewModel(Resources.Inspector_Adjustment_LoopsResults), new[] {Constants.ObjectInspectorOrder.AdjustmentLoopsResult});
        private readonly object loopsRootSync = new object();
        private readonly NodeViewModel<BaseViewModel> networkAdjustmentResultNode = new NodeViewModel<BaseViewModel>(Resources.Inspector_Adjustment_Results, new BaseViewModel(Resources.Inspector_Adjustment_Results), new[] {Constants.ObjectInspectorOrder.AdjustmentResults});
        private readonly object networkAdjustmentRootSync = new object();
        /// <summary>
        /// One lock for all three observation categories, because ReloadObservations refills them
        /// together.
        /// </summary>
        private readonly object observationsRootSync = new object();
        private readonly NodeViewModel<BaseViewModel> preAnalysisResultNode = new NodeViewModel<BaseViewModel>(Resources.Inspector_Adjustment_PreAnalysisResults, new BaseViewModel(Resources.Inspector_Adjustment_PreAnalysisResults), new[] {Constants.ObjectInspectorOrder.PreAnalysisResult});
        private readonly object preAnalysisRootSync = new object();
        private readonly AdjustmentCategoryNodeViewModel<BaseViewModel> tpsCategoryNode;
        private readonly RootContainerViewModel controlPointsRoot;
        private readonly RootContainerViewModel loopsResultRoot;
        private readonly RootContainerViewModel networkAdjustmentResultRoot;
        private readonly RootContainerViewModel observationsRoot;
        private readonly RootContainerViewModel preAnalysisResultRoot;

        /// <summary>
        /// Creates every root once; later work changes only children, so the nodes that
        /// RootContainerViewModel wraps stay the same objects.
        /// </summary>
        public AdjustmentTreeBuilder()
        {
            this.controlPointsRoot = new RootContainerViewModel(this.controlPointsNode);

            var observationsNode = new NodeViewModel<BaseViewModel>(Resources.Inspector_Adjustment_Observations, new BaseViewModel(Resources.Inspector_Adjustment_Observations), new[] {Constants.ObjectInspectorOrder.AdjustmentObservations});

            this.observationsRoot = new RootContainerViewModel(observationsNode, true);

            // TPS and GNSS use the measurement category node type with the
            // AdjustmentMeasurementCategory order, while level uses the level application node
            // type with the AdjustmentLevelCategory order.
            var tpsCategory = new BaseViewModel(Resources.Inspector_Adjustment_TPS, Resources.Inspector_Adjustment_TPS, Constants.ObjectInspectorOrder.AdjustmentMeasurementCategoryGlobal);
            this.tpsCategoryNode = new AdjustmentMeasurementEntityCategoryNodeViewModel<BaseViewModel>(tpsCategory.Name, tpsCategory, new[] {Constants.ObjectInspectorOrder.AdjustmentMeasurementCategory});

            var gnssCategory = new BaseViewModel(Resources.Inspector_Adjustment_GNSS, Resources.Inspector_Adjustment_GNSS, Constants.ObjectInspectorOrder.AdjustmentMeasurementCategoryGlobal);
            this.gnssCategoryNode = new AdjustmentMeasurementEntityCategoryNodeViewModel<BaseViewModel>(gnssCategory.Name, gnssCategory, new[] {Constants.ObjectInspectorOrder.AdjustmentMeasurementCategory});

            var levelCategory = new BaseViewModel(Resources.Inspector_Adjustment_Level, Resources.Inspector_Adjustment_Level, Constants.ObjectInspectorOrder.AdjustmentMeasurementCategoryGlobal);
            this.levelCategoryNode = new AdjustmentLevelApplicationCategoryNodeViewModel<BaseViewModel>(levelCategory.Name, levelCategory, new[] {Constants.ObjectInspectorOrder.AdjustmentLevelCategory});

            // The categories are attached in the order TPS, GNSS, level. OnClear and the Populate
            // methods only empty or refill their children, so the categories themselves are never
            // removed.
            observationsNode.Children.AddRange(new[]
                {
                    this.tpsCategoryNode,
                    this.gnssCategoryNode,
                    this.levelCategoryNode
                }
            );

            this.networkAdjustmentResultRoot = new RootContainerViewModel(this.networkAdjustmentResultNode);

            this.loopsResultRoot = new RootContainerViewModel(this.loopsResultNode);

            this.preAnalysisResultRoot = new RootContainerViewModel(this.preAnalysisResultNode);
        }

        public RootContainerViewModel ControlPointsRoot
        {
            get { return this.controlPointsRoot; }
        }

        public RootContainerViewModel LoopsResultRoot
        {
            get { return this.loopsResultRoot; }
        }

        public RootContainerViewModel NetworkAdjustmentResultRoot
        {
            get { return this.networkAdjustmentResultRoot; }
        }

        public RootContainerViewModel ObservationsRoot
        {
            get { return this.observationsRoot; }
        }

        public RootContainerViewModel PreAnalysisResultRoot
        {
            get { return this.preAnalysisResultRoot; }
        }

        /// <summary>
        /// A lazy iterator that yields the same five instances in a fixed order each time it is
        /// enumerated.
        /// </summary>
        internal IEnumerable<RootContainerViewModel> Roots
        {
            get
            {
                yield return this.ControlPointsRoot;
                yield return this.LoopsResultRoot;
                yield return this.NetworkAdjustmentResultRoot;
                yield return this.ObservationsRoot;
                yield return this.PreAnalysisResultRoot;
            }
        }

        /// <summary>
        /// Takes each root's lock in turn, so clearing waits for any reload still holding that
        /// lock. Observations keep their three category nodes and lose only the categories'
        /// children.
        /// </summary>
        protected override void OnClear()
        {
            lock (this.controlPointsRootSync)
            {
                this.controlPointsNode.Children.Clear(true, true);
            }

            lock (this.observationsRootSync)
            {
                this.tpsCategoryNode.Children.Clear(true, true);
                this.gnssCategoryNode.Children.Clear(true, true);
                this.levelCategoryNode.Children.Clear(true, true);
            }

            lock (this.loopsRootSync)
            {
                this.loopsResultNode.Children.Clear(true, true);
            }

            lock (this.preAnalysisRootSync)
            {
                this.preAnalysisResultNode.Children.Clear(true, true);
            }

            lock (this.networkAdjustmentRootSync)
            {
                this.networkAdjustmentResultNode.Children.Clear(true, true);
            }
        }

        /// <summary>
        /// An already cancelled token throws here, before any task is started.
        /// </summary>
        protected override void OnCreateTrees(DomainItemViewModelContext vmContext, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();

            // The five reloads are independent: each touches only its own root under its own lock,
            // so they can run as parallel tasks without sharing state.
            TreeBuilderTaskManager.RunTasks(cancellationToken, new Action[]
                {
                    () => this.ReloadControlPoints(vmContext, cancellationToken),
                    () => this.ReloadObservations(vmContext, cancellationToken),
                    () => this.ReloadLoopsResults(vmContext, cancellationToken),
                    () => this.ReloadPreAnalysisResults(vmContext, cancellationToken),
                    () => this.ReloadNetworkAdjustmentResults(vmContext, cancellationToken)
                }
            );
        }

        /// <summary>
        /// After the base merge, re-runs Initialize on the three categories under the observations
        /// lock, so it cannot overlap a running ReloadObservations.
        /// </summary>
        protected override void OnFinishTreeMerge(DomainItemViewModelContext context, CancellationToken cancellationToken, EventArgs eventArgs, TreeBuilderBase secondBuilder)
        {
            base.OnFinishTreeMerge(context, cancellationToken, eventArgs, secondBuilder);

            lock (this.observationsRootSync)
            {
                this.tpsCategoryNode.Initialize();
                this.gnssCategoryNode.Initialize();
                this.levelCategoryNode.Initialize();
            }
        }

        /// <summary>
        /// Called only from ReloadObservations, which already holds observationsRootSync. Keeps
        /// only baselines for which CanUseInAdjustment is true and materializes them before the
        /// appender is opened.
        /// </summary>
        private void PopulateGnssNode(DomainItemViewModelContext context, CancellationToken cancellationToken)
        {
            var baselines = context.QueryCache.GNSSBaselines.Where(b => b.CanUseInAdjustment()).ToList();

            using (var nodes = new NodeViewModelListAppender(this.gnssCategoryNode.Children))
            {
                // Empties the GNSS category before the new nodes are added, so a refresh replaces
                // the nodes rather than appending duplicates.
                nodes.Clear();

                // Each node is keyed by the baseline's Id.
                nodes.AddRange(baselines.Select(e => new NodeViewModel<AdjustmentGNSSBaselineGridViewModel>(e.Id(), new AdjustmentGNSSBaselineGridViewModel(context, e))));

                // Cancellation is checked once, after all nodes have been added, not per item.
                cancellationToken.ThrowIfCancellationRequested();
            }

            // Runs after the appender is disposed, so the category is initialized over the
            // finished child list.
            this.gnssCategoryNode.Initialize();
        }

        /// <summary>
        /// Unlike TPS and GNSS, no filter is applied: every level line application from the
        /// QueryCache gets a node.
        /// </summary>
        private void PopulateLevelNode(DomainItemViewModelContext context, CancellationToken cancellationToken)
        {
            using (var nodes = new NodeViewModelListAppender(this.levelCategoryNode.Children))
            {
                nodes.Clear();

                // Each grid view model is built with double.NaN and has
                // UsedInAdjustmentResultContext set to true.
                nodes.AddRange(context.QueryCache.LevelLineApplications.Select(e => new NodeViewModel<LevelLineApplicationGridViewModel>(e.Id(), new LevelLineApplicationGridViewModel(context, e, double.NaN) {UsedInAdjustmentResultContext = true})));

                cancellationToken.ThrowIfCancellationRequested();
            }

            this.levelCategoryNode.Initialize();
        }

        /// <summary>
        /// Excludes measurements whose target technical point has had its raw data deleted, and
        /// those that carry a transformation parameter.
        /// </summary>
        private void PopulateTpsNode(DomainItemViewModelContext context, CancellationToken cancellationToken)
        {
            var measurements = context.QueryCache.TPSMeasurements.Where(m => !m.Target.TechnicalPoint.IsRawDataDeleted() && !m.HasTransformationParam()).ToList();

            using (var nodes = new NodeViewModelListAppender(this.tpsCategoryNode.Children))
            {
                nodes.Clear();

                nodes.AddRange(measurements.Select(e => new NodeViewModel<AdjustmentTPSMeasurementGridViewModel>(e.Id(), new AdjustmentTPSMeasurementGridViewModel(context, e))));

                cancellationToken.ThrowIfCancellationRequested();
            }

            this.tpsCategoryNode.Initialize();
        }

        /// <summary>
        /// Builds the whole node list outside the lock and takes controlPointsRootSync only to swap
        /// the children, so the lock is held briefly.
        /// </summary>
        private void ReloadControlPoints(DomainItemViewModelContext context, CancellationToken cancellationToken)
        {
            var library = context.QueryCache.AbstractPointToLibraryTechnicalPoints;

            var nodes = new List<NodeViewModel<PointGridViewModel>>();

            // Keeps abstract points with a non-empty PointId that have at least one control
            // technical point whose raw data is not deleted, sorted by PointId. The technical
            // points of a kept entry are not filtered further.
            using (var entries = library.Where(kv => !string.IsNullOrEmpty(kv.Key.PointId) && kv.Value.Any(tp => tp.IsControl() && !tp.IsRawDataDeleted())).OrderBy(kv => kv.Key.PointId).GetEnumerator())
            {
                while (entries.MoveNext())
                {
                    var entry = entries.Current;

                    IEnumerable<TechnicalPoint> technicalPoints;

                    // A single technical point skips sorting. For example, a point with one
                    // technical point becomes one leaf node with no children.
                    if (entry.Value.Count == 1)
                    {
                        technicalPoints = entry.Value;
                    }
                    else
                    {
                        // The sort is deferred: First() and the Select below each enumerate and
                        // sort the sequence separately.
                        technicalPoints = entry.Value.OrderBy(tp => (ITechnicalPoint)tp, PointRoleComparerField.Value);
                    }

                    // The parent node shows the first point in role order. For three technical
                    // points, it wraps the first one, and all three, including that first one, are
                    // added again below as children.
                    var pvmn = new NodeViewModel<PointGridViewModel>(new PointGridViewModel(context, technicalPoints.First()), Constants.ObjectInspectorOrder.AdjustmentControlPoints);

                    if (entry.Value.Count > 1)
                    {
                        pvmn.Children.AddRange(technicalPoints.Select(tp => new NodeViewModel<PointGridViewModel>(new PointGridViewModel(context, tp), Constants.ObjectInspectorOrder.AdjustmentControlPoints)));
                    }

                    nodes.Add(pvmn);

                    cancellationToken.ThrowIfCancellationRequested();
                }
            }

            lock (this.controlPointsRootSync)
            {
                this.controlPointsNode.Children.Clear(true, false);

                foreach (var n in nodes)
                {
                    // A node is added only when its view model's DomainObject is an
                    // ITechnicalPoint; any other node is dropped.
                    if (n.Value.DomainObject is ITechnicalPoint)
                    {
                        this.controlPointsNode.Children.Add(n);
                    }

                    cancellationToken.ThrowIfCancellationRequested();
                }
            }
        }

        /// <summary>
        /// Lists loops results newest first by Created, with one LoopsResultNodeViewModel per
        /// result.
        /// </summary>
        private void ReloadLoopsResults(DomainItemViewModelContext context, CancellationToken cancellationToken)
        {
            // Only the reference is read here; the query is enumerated inside the lock, so the
            // lock also covers reading the results.
            var loopsResults = context.QueryCache.LoopsResults;

            lock (this.loopsRootSync)
            {
                using (var nodes = new NodeViewModelListAppender(this.loopsResultNode.Children))
                {
                    nodes.Clear();

                    using (var results = loopsResults.OrderByDescending(e => e.Created).GetEnumerator())
                    {
                        while (results.MoveNext())
                        {
                            var e = results.Current;

                            var vm = new LoopsResultNodeViewModel(context, e, new LoopsResultGridViewModel(context, e), Constants.ObjectInspectorOrder.AdjustmentLoopsResult);

                            nodes.Add(vm);

                            cancellationToken.ThrowIfCancellationRequested();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Excludes results flagged IsNetworkInconsistencyAnalysis and lists the rest newest first
        /// by Created.
        /// </summary>
        private void ReloadNetworkAdjustmentResults(DomainItemViewModelContext context, CancellationToken cancellationToken)
        {
            var adjustmentResults = context.QueryCache.AdjustmentResults.Where(a => !a.Flags.HasFlag(AdjustmentResultFlags.IsNetworkInconsistencyAnalysis));

            lock (this.networkAdjustmentRootSync)
            {
                using (var nodes = new NodeViewModelListAppender(this.networkAdjustmentResultNode.Children))
                {
                    nodes.Clear();

                    using (var results = adjustmentResults.OrderByDescending(e => e.Created).GetEnumerator())
                    {
                        while (results.MoveNext())
                        {
                            var e = results.Current;

                            NetworkAdjustmentResultNodeViewModel vm = new NetworkAdjustmentResultNodeViewModel(context, e, new NetworkAdjustmentResultViewModel(context, e), Constants.ObjectInspectorOrder.AdjustmentResult);

                            nodes.Add(vm);

                            cancellationToken.ThrowIfCancellationRequested();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Holds the observations lock across all three Populate calls, so they run in the order
        /// TPS, GNSS, level. A cancellation thrown while TPS is filled skips GNSS and level.
        /// </summary>
        private void ReloadObservations(DomainItemViewModelContext context, CancellationToken cancellationToken)
        {
            lock (this.observationsRootSync)
            {
                this.PopulateTpsNode(context, cancellationToken);
                this.PopulateGnssNode(context, cancellationToken);
                this.PopulateLevelNode(context, cancellationToken);
            }
        }

        /// <summary>
        /// Lists every pre-analysis result, unfiltered and newest first by Created, with
        /// cancellation checked after each node is added.
        /// </summary>
        private void ReloadPreAnalysisResults(DomainItemViewModelContext context, CancellationToken cancellationToken)
        {
            var results = context.QueryCache.PreAnalysisResults;

            lock (this.preAnalysisRootSync)
            {
                using (var nodes = new NodeViewModelListAppender(this.preAnalysisResultNode.Children))
                {
                    nodes.Clear();

                    using (var e = results.OrderByDescending(r => r.Created).GetEnumerator())
                    {
                        while (e.MoveNext())
                        {
                            var r = e.Current;

                            PreAnalysisResultNodeViewModel vm = new PreAnalysisResultNodeViewModel(context, r, new PreAnalysisResultGridViewModel(context, r), Constants.ObjectInspectorOrder.PreAnalysisResult);

                            nodes.Add(vm);

                            cancellationToken.ThrowIfCancellationRequested();
                        }
                    }
                }
            }
        }
    }
}
