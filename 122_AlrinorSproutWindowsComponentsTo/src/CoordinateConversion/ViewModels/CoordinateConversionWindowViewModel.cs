#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;

using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Tools.Properties;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace.Project;

using Caliburn.Micro;

#endregion

namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateConversion.ViewModels
{
    public sealed class CoordinateConversionWindowViewModel : Screen
    {
        #region Private Fields

        readonly DomainItemViewModelContext domainItemViewModelContext;
        readonly NodeViewModel<BaseViewModel> sourcePointsNode = new NodeViewModel<BaseViewModel>(new BaseViewModel(Properties.Resources.CoordinateConversion_SourcePoints));
        readonly NodeViewModel<BaseViewModel> targetPointsNode = new NodeViewModel<BaseViewModel>(new BaseViewModel(Properties.Resources.CoordinateConversion_TargetPoints));
        readonly IList<ITechnicalPoint> points;

        NodeViewModel<CoordinateConversionItemViewModel> selectedSourcePointViewModel;
        BindableCollection<NodeViewModel<CoordinateConversionItemViewModel>> selectedSourcePointViewModels = new BindableCollection<NodeViewModel<CoordinateConversionItemViewModel>>();

        NodeViewModel<CoordinateConversionItemViewModel> selectedTargetPointViewModel;
        BindableCollection<NodeViewModel<CoordinateConversionItemViewModel>> selectedTargetPointViewModels = new BindableCollection<NodeViewModel<CoordinateConversionItemViewModel>>();

        TransformationSet sourceTransformationSet;
        ITransformationSetEvaluator sourceTransformationSetEvaluator;
        TransformationSet targetTransformationSet;
        ITransformationSetEvaluator targetTransformationSetEvaluator;

        #endregion

        #region Constructors and Destructor

        public CoordinateConversionWindowViewModel(CoordinateConversionParameters coordinateConversionParameters)
        {
            if (coordinateConversionParameters == null)
                throw new ArgumentNullException("coordinateConversionParameters");

            this.documentContext = coordinateConversionParameters.DocumentContext;

            // The dialog cannot work without a document context, which supplies the cache,
            // perspective and history.
            if (this.DocumentContext == null)
                throw new NotSupportedException();

            this.points = coordinateConversionParameters.TechnicalPoints;

            // An empty or missing point list means all library technical points are offered.
            if (this.points == null || this.points.Count == 0)
            {
                this.points = this.DocumentContext.QueryCache.LibraryTechnicalPoints.OfType<ITechnicalPoint>().ToList();
            }

            this.DisplayName = Properties.Resources.CoordinateConversion_DisplayName;
            this.DisplayImageKey = "Tools/CoordinateConversion/Images/CoordinateConversionWindow.ico";

            this.domainItemViewModelContext = this.DocumentContext.ToViewModelContext();
        }

        #endregion

        #region Public Properties

        public bool CanAddPoint
        {
            get
            {
                if (this.selectedSourcePointViewModel != null)
                    return CanAdd(this.selectedSourcePointViewModels);
                else
                    return false;
            }
        }

        public bool CanAddPoints
        {
            get
            {
                if (this.SourcePointsNode.Children.Count > 0)
                    return CanAdd(this.SourcePointsNode.Children);
                else
                    return false;
            }
        }

        public bool CanApply
        {
            get
            {
                if (this.SourceTransformationSet == this.TargetTransformationSet)
                    return false;
                else
                    return this.TargetPointsNode.Children.Count > 0;
            }
        }

        public bool CanRemovePoint
        {
            get
            {
                if (this.selectedTargetPointViewModel != null)
                {
                    return this.selectedTargetPointViewModels != null
                        && this.selectedTargetPointViewModels.Count > 0;
                }
                else
                {
                    return false;
                }
            }
        }

        public bool CanRemovePoints
        {
            get { return this.TargetPointsNode.Children.Count > 0; }
        }

        readonly IDocumentContext documentContext;
        public IDocumentContext DocumentContext
        {
            get
            {
                return this.documentContext;
            }
        }

        public OrdinateProvider OrdinateProvider
        {
            get
            {
                if (this.DocumentContext != null && this.DocumentContext.Perspective != null)
                    return this.DocumentContext.Perspective.OrdinateProvider;
                else
                    return null;
            }
        }

        public NodeViewModel<CoordinateConversionItemViewModel> SelectedSourcePointViewModel
        {
            get
            {
                return this.selectedSourcePointViewModel;
            }

            set
            {
                if (object.Equals(value, this.selectedSourcePointViewModel))
                    return;

                this.selectedSourcePointViewModel = value;
                this.NotifyOfPropertyChange(() => this.SelectedSourcePointViewModel);
            }
        }

        public BindableCollection<NodeViewModel<CoordinateConversionItemViewModel>> SelectedSourcePointViewModels
        {
            get
            {
                return this.selectedSourcePointViewModels;
            }

            set
            {
                if (object.Equals(value, this.selectedSourcePointViewModels))
                    return;

                this.selectedSourcePointViewModels = value;
                this.NotifyOfPropertyChange(() => this.SelectedSourcePointViewModels);
            }
        }

        public NodeViewModel<CoordinateConversionItemViewModel> SelectedTargetPointViewModel
        {
            get
            {
                return this.selectedTargetPointViewModel;
            }

            set
            {
                if (object.Equals(value, this.selectedTargetPointViewModel))
                    return;

                this.selectedTargetPointViewModel = value;
                this.NotifyOfPropertyChange(() => this.SelectedTargetPointViewModel);
            }
        }

        public BindableCollection<NodeViewModel<CoordinateConversionItemViewModel>> SelectedTargetPointViewModels
        {
            get
            {
                return this.selectedTargetPointViewModels;
            }

            set
            {
                if (object.Equals(value, this.selectedTargetPointViewModels))
                    return;

                this.selectedTargetPointViewModels = value;
                this.NotifyOfPropertyChange(() => this.SelectedTargetPointViewModels);
            }
        }

        public NodeViewModel SourcePointsNode
        {
            get { return this.sourcePointsNode; }
        }

        public TransformationSet SourceTransformationSet
        {
            get
            {
                return this.sourceTransformationSet;
            }

            set
            {
                if (this.sourceTransformationSet == value)
                    return;

                // When both sets were equal the two fields hold one shared evaluator; disposing it
                // here would leave the target side using a disposed evaluator, so it is only
                // disposed when not shared.
                if (this.sourceTransformationSetEvaluator != this.targetTransformationSetEvaluator)
                    this.sourceTransformationSetEvaluator?.TryDispose();

                this.sourceTransformationSet = value;

                if (this.sourceTransformationSet != null)
                {
                    // Reuses the target evaluator when the new source set equals the current
                    // target set, so one evaluator serves both sides and the dispose guard above
                    // keeps it alive.
                    this.sourceTransformationSetEvaluator = this.targetTransformationSetEvaluator == null || this.targetTransformationSet != this.sourceTransformationSet
                        ? new TransformationSetEvaluator(this.sourceTransformationSet)
                        : this.targetTransformationSetEvaluator;

                    // Re-converts every target node with the new evaluators; a null set skips
                    // conversion and keeps the previous evaluator field.
                    this.Convert();
                }

                this.NotifyOfPropertyChange("SourceTransformationSet");
                this.NotifyOfPropertyChange("CanApply");
            }
        }

        public NodeViewModel TargetPointsNode
        {
            get { return this.targetPointsNode; }
        }

        public TransformationSet TargetTransformationSet
        {
            get
            {
                return this.targetTransformationSet;
            }

            set
            {
                if (this.targetTransformationSet == value)
                    return;

                // Same sharing rule as the source setter: a shared evaluator must survive a change
                // of only one side.
                if (this.sourceTransformationSetEvaluator != this.targetTransformationSetEvaluator)
                    this.targetTransformationSetEvaluator?.TryDispose();

                this.targetTransformationSet = value;

                if (this.targetTransformationSet != null)
                {
                    // Shares the source evaluator when both sets are the same object; otherwise a
                    // fresh evaluator is built for the target set.
                    this.targetTransformationSetEvaluator = this.sourceTransformationSetEvaluator != null && this.targetTransformationSet == this.sourceTransformationSet
                        ? this.sourceTransformationSetEvaluator
                        : new TransformationSetEvaluator(this.targetTransformationSet);

                    // Re-converts every target node so previews follow the newly chosen target
                    // set.
                    this.Convert();
                }

                this.NotifyOfPropertyChange("TargetTransformationSet");
                this.NotifyOfPropertyChange("CanApply");
            }
        }

        IList<TransformationSet> transformationSets;
        public IList<TransformationSet> TransformationSets
        {
            get
            {
                return this.transformationSets;
            }

            private set
            {
                transformationSets = value;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// async void because it is called as a view action; conversions run in sequence, one
        /// awaited per selected node, before the node is added.
        /// </summary>
        public async void AddPoint()
        {
            if (this.SelectedSourcePointViewModel == null)
                return;

            // Notifications are suspended while several points are added and raised once
            // afterwards as a Children change.
            this.targetPointsNode.IsNotifying = false;

            foreach (var nodeViewModel in this.SelectedSourcePointViewModels)
            {
                await this.Convert(nodeViewModel);
                this.AddPoint(nodeViewModel);
            }

            this.targetPointsNode.IsNotifying = true;
            this.targetPointsNode.NotifyOfPropertyChange("Children");

            // Moves the selection to the first source node still enabled, since the added ones
            // were disabled.
            this.SelectedSourcePointViewModel = this.SourcePointsNode.Children.OfType<NodeViewModel<CoordinateConversionItemViewModel>>().Where(n => n.IsEnabled).FirstOrDefault();
            this.Refresh();
        }

        public void AddPoints()
        {
            var enabledNodeViewModels = this.SourcePointsNode.Children.OfType<NodeViewModel<CoordinateConversionItemViewModel>>().Where(n => n.IsEnabled).ToList();
            foreach (var nodeViewModel in enabledNodeViewModels)
            {
                if (!nodeViewModel.IsEnabled)
                    continue;

                // Disabling marks a source node as already moved; AddPoint and RemovePoint rely on
                // IsEnabled and Enable to keep the source and target lists in step.
                CoordinateConversionItemMediator.Disable(nodeViewModel);
            }

            // Only the source children that were still enabled before this call are added.
            this.TargetPointsNode.Children.AddRange(enabledNodeViewModels);

            this.Convert();
            this.Refresh();
        }

        public void Apply()
        {
            var entitySet = new EntitySet<ITechnicalPoint>();
            var cloningContext = new CloningContext();
            var operations = new List<Operation>();

            // The query is lazy, so the Contains filter runs against entitySet as it grows inside
            // the loop; a point already written earlier in this pass is skipped.
            var viewModels = this.TargetPointsNode.Children.OfType<NodeViewModel<CoordinateConversionItemViewModel>>()
                .Where(n => !entitySet.Contains(n.Value.TechnicalPoint))
                .Select(n => n.Value);

            foreach (var viewModel in viewModels)
            {
                var technicalPoint = viewModel.TechnicalPoint as TechnicalPoint;
                if (technicalPoint == null)
                    continue;

                IPosition position = viewModel.ConvertedPosition;

                // For a TPS-measured point the position of each measurement's setup point is
                // converted and the setup point is the one modified instead; after the loop the
                // last setup point wins.
                if (technicalPoint.IsTpsMeasured())
                {
                    foreach (MeasurementEntity measurement in this.DocumentContext.QueryCache.TechnicalPointToMeasurement[technicalPoint])
                    {
                        ITechnicalPoint setupPoint = ((ISetup)measurement.Source).TechnicalPoint;

                        // A setup point already modified in this pass drops the whole item, so no
                        // entity gets two modify operations.
                        if (entitySet.Contains(setupPoint))
                        {
                            technicalPoint = null;
                            break;
                        }

                        technicalPoint = setupPoint as TechnicalPoint;

                        position = CoordinateConversionItemConverter.Convert(
                            technicalPoint != null ? technicalPoint.Position : null,
                            this.sourceTransformationSetEvaluator,
                            this.targetTransformationSetEvaluator);
                    }

                    if (technicalPoint == null)
                        continue;
                }

                // Points whose converted position is missing or lacks XY are left untouched rather
                // than written with an empty position.
                if (position == null || !position.HasXY())
                    continue;

                // The modify operation needs the original and a clone carrying the new position;
                // one cloning context is shared across all clones of this apply.
                TechnicalPoint clonedPoint = CloneFactory.Default.Clone<TechnicalPoint>(cloningContext, technicalPoint);
                clonedPoint.Position = position;
                operations.Add(Operation.Factory.NewModifyOperation(technicalPoint, clonedPoint));

                entitySet.Add(technicalPoint);
            }

            // All modifications go in as a single composite operation so one undo reverts the
            // whole conversion; an empty list still produces a composite.
            this.DocumentContext.Catalog.History.Do(Operation.Factory.NewCompositeOperation(operations));

            this.CloseScreen(true);
        }

        public void Cancel()
        {
            this.CloseScreen(false);
        }

        public void RemovePoint()
        {
            if (this.SelectedTargetPointViewModel == null)
                return;

            if (this.SelectedTargetPointViewModels == null || this.SelectedTargetPointViewModels.Count == 0)
                return;

            foreach (var nodeViewModel in this.SelectedTargetPointViewModels)
            {
                NodeViewModel sourceNode;
                // A top-level target node maps to a source node by Id, at top level or inside a
                // source group; otherwise the node is looked for one level down inside a target group.
                if (this.TargetPointsNode.Children.Remove(nodeViewModel))
                {
                    if (this.SourcePointsNode.Children.TryGetValue(nodeViewModel.Id, out sourceNode))
                    {
                        CoordinateConversionItemMediator.Enable(sourceNode);
                        continue;
                    }

                    this.EnableInSourceGroups(nodeViewModel.Id);
                    continue;
                }

                foreach (NodeViewModel targetNode in this.TargetPointsNode.Children)
                {
                    if (!targetNode.Children.Remove(nodeViewModel))
                        continue;

                    // The matching source node may itself sit inside a source group.
                    this.EnableInSourceGroups(nodeViewModel.Id);
                    break;
                }
            }

            // Selects the first source node, which may still be disabled.
            this.SelectedSourcePointViewModel = this.SourcePointsNode.Children.FirstOrDefault() as NodeViewModel<CoordinateConversionItemViewModel>;

            base.Refresh();
        }

        /// <summary>
        /// Enables the source node with the given Id inside the first source group that holds it.
        /// </summary>
        private void EnableInSourceGroups(string id)
        {
            foreach (NodeViewModel sourceGroupNode in this.SourcePointsNode.Children)
            {
                NodeViewModel sourceChildNode;
                if (sourceGroupNode.Children.TryGetValue(id, out sourceChildNode))
                {
                    CoordinateConversionItemMediator.Enable(sourceChildNode);
                    break;
                }
            }
        }

        public void RemovePoints()
        {
            foreach (NodeViewModel nodeViewModel in this.SourcePointsNode.Children)
            {
                // Re-enables every source node because clearing the target list returns all of
                // them.
                CoordinateConversionItemMediator.Enable(nodeViewModel);
            }

            this.TargetPointsNode.Children.Clear();

            this.Refresh();
        }

        #endregion

        #region Protected Methods

        protected override void OnActivate()
        {
            base.OnActivate();

            // Source nodes are built on activation rather than in the constructor; on a later
            // activation the list skips the ones it already holds (same Id).
            this.SourcePointsNode.Children.AddRange(CoordinateConversionItemFactory.CreateNodeViewModels(domainItemViewModelContext, points));

            this.selectedSourcePointViewModels.CollectionChanged += new NotifyCollectionChangedEventHandler(OnSelectedSourcePointViewModelsCollectionChanged);
            this.selectedTargetPointViewModels.CollectionChanged += new NotifyCollectionChangedEventHandler(OnSelectedTargetPointViewModelsCollectionChanged);

            this.TransformationSets = this.DocumentContext.QueryCache.TransformationSets.ToList();
            // Prefers the master transformation set and falls back to the first one; with no sets
            // both sides stay null and CanApply compares null with null, returning false.
            this.SourceTransformationSet =
                this.TransformationSets.Where(t => t.IsMaster()).FirstOrDefault()
                ?? this.TransformationSets.FirstOrDefault();

            // Source and target start equal, so the target setter reuses the source evaluator and
            // CanApply stays false until the user picks a different set.
            this.TargetTransformationSet = this.SourceTransformationSet;
        }

        protected override void OnDeactivate(bool close)
        {
            this.selectedTargetPointViewModels.CollectionChanged -= new NotifyCollectionChangedEventHandler(OnSelectedTargetPointViewModelsCollectionChanged);
            this.selectedSourcePointViewModels.CollectionChanged -= new NotifyCollectionChangedEventHandler(OnSelectedSourcePointViewModelsCollectionChanged);

            // Disposing both fields can reach the same evaluator twice when they are shared.
            if (close)
            {
                this.sourceTransformationSetEvaluator?.TryDispose();
                this.targetTransformationSetEvaluator?.TryDispose();
            }

            base.OnDeactivate(close);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Adds one source node to the target tree, merging it with an existing target node that is
        /// identical or has the same point id.
        /// </summary>
        void AddPoint(NodeViewModel<CoordinateConversionItemViewModel> nodeViewModel)
        {
            if (nodeViewModel == null || !nodeViewModel.IsEnabled)
                return;

            CoordinateConversionItemMediator.Disable(nodeViewModel);

            // First looks for an identical node, then falls back to matching point ids so the same
            // point is never listed twice at top level.
#if OTHER_DOMAIN_VERSION
            var node0 = ((NodeViewModel)this.targetPointsNode).Children.OfType<NodeViewModel<CoordinateConversionItemViewModel>>().FirstOrDefault(p => p.IsIdentical(nodeViewModel));
#endif
#if OTHER_DOMAIN_VERSION
            if (node0 is null)
            {
                var technicalPoint = nodeViewModel.Value.TechnicalPoint;
                if (technicalPoint != null)
                {
                    node0 = ((NodeViewModel)this.targetPointsNode).Children.OfType<NodeViewModel<CoordinateConversionItemViewModel>>().Where(node => node.Value.TechnicalPoint != null).FirstOrDefault(n => string.Equals(technicalPoint.PointId(), n.Value.TechnicalPoint.PointId()));
                }
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (node0 is null)
            {
                ((NodeViewModel)this.TargetPointsNode).Children.Add(CoordinateConversionItemMediator.Clone(nodeViewModel));
            }
            else
            {
                // The comparer decides which item heads the group: when node0 sorts first it
                // becomes or stays the group node and the new item goes beneath it.
                if (CoordinateConversionItemComparer.CompareInternal(node0.Value, nodeViewModel.Value) < 0)
                {
                    NodeViewModel<CoordinateConversionItemViewModel> ancestor = node0;

                    // A leaf node0 is wrapped in a new group node created from the incoming item,
                    // then swapped in at top level.
                    if (node0.Children.Count == 0)
                    {
                        ancestor = CoordinateConversionItemFactory.CreateNodeViewModel(nodeViewModel);
                        ancestor.Children.Add(node0);
                        this.TargetPointsNode.Children.Remove(node0);
                        this.TargetPointsNode.Children.Add(ancestor);
                    }

                    // A group being added contributes its children rather than itself, keeping
                    // groups one level deep.
                    if (nodeViewModel.Children.Count == 0)
                    {
                        ancestor.Children.Add(CoordinateConversionItemMediator.Clone(nodeViewModel));
                    }
                    else
                    {
                        foreach (var nvm in nodeViewModel.Children.OfType<NodeViewModel<CoordinateConversionItemViewModel>>())
                        {
                            ancestor.Children.Add(CoordinateConversionItemMediator.Clone(nvm));
                        }
                    }
                }
                else
                {
                    // Otherwise the incoming item heads the group and the existing node or its
                    // children are moved under it before node0 is replaced.
                    var newNode0Vm = CoordinateConversionItemMediator.Clone(nodeViewModel);

                    NodeViewModel<CoordinateConversionItemViewModel> ancestor = newNode0Vm;

                    if (nodeViewModel.Children.Count == 0)
                    {
                        ancestor = CoordinateConversionItemFactory.CreateNodeViewModel(nodeViewModel);
                        ancestor.Children.Add(nodeViewModel);
                    }

                    if (node0.Children.Count == 0)
                    {
                        ancestor.Children.Add(node0);
                    }
                    else
                    {
                        ancestor.Children.AddRange(node0.Children);
                    }

                    this.TargetPointsNode.Children.Remove(node0);
                    this.TargetPointsNode.Children.Add(ancestor);
                }
            }
#endif
        }

        bool CanAdd(NodeViewModel nodeViewModel)
        {
            if (nodeViewModel != null)
            {
                // A node can be added only if its Id is absent both at top level and inside any
                // target group.
                if (!this.TargetPointsNode.Children.ContainsId(nodeViewModel.Id))
                    return !this.TargetPointsNode.Children.Any(c => c.Children.ContainsId(nodeViewModel.Id));
                else
                    return false;
            }
            else
                return false;
        }

        bool CanAdd(IEnumerable nodeViewModels)
        {
            // True when at least one node in the sequence can still be added.
            return nodeViewModels.OfType<NodeViewModel>().Any(CanAdd);
        }

        /// <summary>
        /// async void so setters can start it without waiting; a conversion already running is not
        /// cancelled when the sets change again.
        /// </summary>
        async void Convert()
        {
            // Copied to a list because the tree may change while conversions are awaited.
            var nodeViewModels = this.TargetPointsNode.Children.OfType<NodeViewModel<CoordinateConversionItemViewModel>>().ToList();
            if (nodeViewModels.Count == 0)
                return;

            foreach (var nodeViewModel in nodeViewModels)
            {
                await this.Convert(nodeViewModel);
            }
        }

        /// <summary>
        /// Converts the item and then its children recursively, in order.
        /// </summary>
        async Task Convert(NodeViewModel<CoordinateConversionItemViewModel> nodeViewModel)
        {
            await CoordinateConversionItemConverter.Convert(
                nodeViewModel.Value,
                this.sourceTransformationSetEvaluator,
                this.targetTransformationSetEvaluator);

            foreach (var childNodeViewModel in nodeViewModel.Children.OfType<NodeViewModel<CoordinateConversionItemViewModel>>())
            {
                await this.Convert(childNodeViewModel);
            }
        }

        /// <summary>
        /// Selection changes alter which add commands are available, so the guard properties are
        /// raised too.
        /// </summary>
        void OnSelectedSourcePointViewModelsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.NotifyOfPropertyChange("SelectedSourcePointViewModels");
            this.NotifyOfPropertyChange("CanAddPoint");
            this.NotifyOfPropertyChange("CanAddPoints");
        }

        /// <summary>
        /// Raises the remove guards whenever the target selection changes.
        /// </summary>
        void OnSelectedTargetPointViewModelsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.NotifyOfPropertyChange("SelectedTargetPointViewModels");
            this.NotifyOfPropertyChange("CanRemovePoint");
            this.NotifyOfPropertyChange("CanRemovePoints");
        }
        #endregion
    }
}
