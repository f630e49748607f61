using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.DocumentContext;
using Alrinor.Sprout.Windows.Components.Infrastructure.Properties;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using NLog;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Windows.Components.Infrastructure.Tools.ViewModels
{
    using RoadEntity = Alrinor.Sprout.Dom.Infrastructure.Road.Road;
    using AlignmentEntity = Alrinor.Sprout.Dom.Infrastructure.Alignment;

    public sealed class VerticalAlignmentWindowViewModel : InfrastructureWindowViewModel
    {
        private static readonly Lazy<ViewSettingsCache> InstanceField = new Lazy<ViewSettingsCache>(() => new ViewSettingsCache(nameof(VerticalAlignmentWindowViewModel), true));
        private readonly IList<LayeredStyledShape> currentChainageShapes;

        private readonly IdentitySet<IVerticalAlignmentSegment> modifiedVerticalAlignmentSegments;
        private IAlignment alignment;
        private string cursorChainage;
        private string cursorHeight;
        private string cursorModifiedChainage;
        private int indexAlignment;
        private bool isCreated;
        private IRoad road;
        private IVerticalAlignment verticalAlignment;
        private VerticalAlignmentViewModeHandler viewModeHandler;
        private readonly NodeViewModel<IBaseViewModel> geometryByPointOfInterestNodeViewModel;
        private readonly NodeViewModel<IBaseViewModel> geometryBySegmentsNodeViewModel;
        private string verticalHeightExaggeration;

        internal VerticalAlignmentWindowViewModel(InfrastructureManagerContext infrastructureManagerContext) : base(infrastructureManagerContext)
        {
            this.currentChainageShapes = new List<LayeredStyledShape>();
            this.modifiedVerticalAlignmentSegments = new IdentitySet<IVerticalAlignmentSegment>();

            this.Initialize();

            this.geometryBySegmentsNodeViewModel = new NodeViewModel<IBaseViewModel>(new BaseViewModel(Properties.Resources.VerticalAlignemnt_GeometryBySegments), "Geometry");
            this.geometryByPointOfInterestNodeViewModel = new NodeViewModel<IBaseViewModel>(new BaseViewModel(Properties.Resources.VerticalAlignemnt_GeometryByPointsOfInterest), "Geometry");
            this.NodeViewModel = new NodeViewModel<IBaseViewModel>(new BaseViewModel(Properties.Resources.Vertical_Alignment), "VerticalAlignment");

            this.NodeViewModel.Children.Add(this.GeometryBySegmentsNodeViewModel);
            this.NodeViewModel.Children.Add(this.GeometryByPointOfInterestNodeViewModel);
            this.InfrastructureManagerContext.StationEquationsChanged += this.OnStationEquationsChanged;
        }

        public override INodeViewModelCollectionView CurrentView
        {
            get
            {
                if (this.IsGeometryBySegmentsVisible)
                    return this.GeometryBySegmentsChildrenView;
                else return this.GeometryByPointOfInterestChildrenView;
            }
        }

        public string CursorChainage
        {
            get => this.cursorChainage;
            set
            {
                if (string.Equals(this.cursorChainage, value))
                {
                    return;
                }

                this.cursorChainage = value;
                this.NotifyOfPropertyChange(nameof(this.CursorChainage));
            }
        }

        public string CursorHeight
        {
            get => this.cursorHeight;
            set
            {
                if (string.Equals(this.cursorHeight, value))
                {
                    return;
                }

                this.cursorHeight = value;
                this.NotifyOfPropertyChange(nameof(this.CursorHeight));
            }
        }

        public string CursorModifiedChainage
        {
            get => this.cursorModifiedChainage;
            set
            {
                if(object.Equals(cursorModifiedChainage,value))
                {
                    return;
                }

                this.cursorModifiedChainage = value;
                this.NotifyOfPropertyChange(nameof(this.CursorModifiedChainage));
            }
        }

        public override string DefaultDisplayName => Properties.Resources.Vertical_Alignment;

        public INodeViewModelCollectionView GeometryByPointOfInterestChildrenView
        {
            get
            {
                var nodeViewModel = this.GeometryByPointOfInterestNodeViewModel;
                if (nodeViewModel is null)
                {
                    return null;
                }

                var collection = nodeViewModel.Children;
                if (collection is null)
                {
                    return null;
                }

                return collection.ChildrenView;
            }
        }

        public NodeViewModel<IBaseViewModel> GeometryByPointOfInterestNodeViewModel => this.geometryByPointOfInterestNodeViewModel;

        public INodeViewModelCollectionView GeometryBySegmentsChildrenView
        {
            get
            {
                var nodeViewModel = this.GeometryBySegmentsNodeViewModel;
                if (nodeViewModel is null)
                {
                    return null;
                }

                var collection = nodeViewModel.Children;
                if (collection is null)
                {
                    return null;
                }

                return collection.ChildrenView;
            }
        }

        public NodeViewModel<IBaseViewModel> GeometryBySegmentsNodeViewModel => this.geometryBySegmentsNodeViewModel;

        public bool HideModifedColumn
        {
            get
            {
                var alignment = this.alignment;
                if (alignment is null)
                {
                    return true;
                }

                var stationEquations = alignment.StationEquations;
                if (stationEquations is null)
                {
                    return true;
                }

                return stationEquations.Count <= 0;
            }
        }

        public override string ImageKey => "PVCHJTYPEZI_vertical_alignment_wins";

        public bool IsGeometryByPointOfInterestVisible
        {
            get => !this.IsGeometryBySegmentsVisible;
        }

        public bool IsGeometryBySegmentsVisible
        {
            get => true;
        }

        public string VerticalHeightExaggeration
        {
            get { return this.verticalHeightExaggeration; }
            private set
            {
                this.verticalHeightExaggeration = value;
            }
        }

        public override ViewSettingsCache ViewSettingsCache => VerticalAlignmentWindowViewModel.InstanceField.Value;

        /// <summary>
        /// Delete is offered only when at least one selected row is a real segment; the
        /// cross-section row is never deletable.
        /// </summary>
        protected internal override bool CanDelete => this.SelectedItems.OfType<NodeViewModel<VerticalAlignmentSegmentGridViewModel>>().Where(i => i.Value != null&& i.Value.VerticalAlignmentSegmentKind != VerticalAlignmentSegmentKind.CrossSection).ToList().Count > 0;

        protected internal override bool CanEditInfrastructureAddAbove(object o)
        {
            // The row that sorts first by index, then by kind, is the insertion anchor; a
            // cross-section row in first place disables "add above".
            var item = SelectedItems.OfType<NodeViewModel<VerticalAlignmentSegmentGridViewModel>>().OrderBy(n => n.Value.Index).ThenBy(n => n.Value.VerticalAlignmentSegmentKind).FirstOrDefault();

            if (item?.Value == null)
                return false;

            if (item.Value.VerticalAlignmentSegmentKind == VerticalAlignmentSegmentKind.CrossSection)
                return false;

            return true;
        }

        protected internal override bool CanEditInfrastructureAddBellow(object o)
        {
            // "Add below" anchors on the highest selected index and, unlike "add above", accepts
            // the cross-section row, which inserts at index 0.
            var item = SelectedItems.OfType<NodeViewModel<VerticalAlignmentSegmentGridViewModel>>().OrderBy(n => n.Value.Index).LastOrDefault();

            if (item?.Value == null)
                return false;

            return true;
        }

        protected internal override bool CanEditInfrastructureAddNewItem()
        {
            if (this.alignment == null)
                return false;

            if (this.verticalAlignment == null)
                return false;

            return true;
        }

        protected internal override void Delete()
        {
            var alignment = this.alignment;
            if (alignment == null)
            {
                return;
            }

            List<IVerticalAlignmentSegment> segments = alignment.Vertical?.Segments;
            if (segments is null)
            {
                return;
            }

            var list = this.SelectedItems.OfType<NodeViewModel<VerticalAlignmentSegmentGridViewModel>>().Where(i => i.Value != null && i.Value.VerticalAlignmentSegmentKind != VerticalAlignmentSegmentKind.CrossSection).ToList();
            if (list.Count == 0)
            {
                return;
            }

            if (segments.Count == 0)
            {
                return;
            }

            // sort by descending order
            foreach (var current in list.OrderByDescending(i => i.Value.Index))
            {
                // A row whose index is past the end of the segment list no longer maps to a
                // segment and is skipped rather than letting RemoveAt throw.
                if (current.Value.Index >= segments.Count)
                {
                    continue;
                }

                // The segment is removed from the model only if its grid row was actually removed,
                // so the grid and the segment list stay in step.
                if (!this.GeometryBySegmentsNodeViewModel.Children.RemoveById(current.Id))
                {
                    continue;
                }

                current.Value.GeometryChanged -= this.OnGeometryChanged;
                segments.RemoveAt(current.Value.Index);
                // The construction data is kept index-aligned with the segment list, so it is
                // removed at the same index in the same pass.
                this.InfrastructureDataMediator.RemoveVerticalConstructionDataAt(current.Value.Index);
                this.InfrastructureManagerContext.ValidationContext?.ClearValidationsOnTarget(current.Value);
            }

            // Construction data is recomputed once after all removals instead of once per deleted
            // row.
            this.InfrastructureDataMediator.UpdateVerticalConstructionData();

            // Deleted segments count as modifications, so Prepare does not treat a created
            // alignment as untouched after a delete.
            Alrinor.Sprout.Extensions.CollectionExtensions.AddRange(this.modifiedVerticalAlignmentSegments, list.Select(i => i.Value.VerticalAlignmentSegment));
            this.OnGeometryChanged(this, EventArgs.Empty);
        }

        protected internal override void EditInfrastructureAddAbove(object o)
        {
            this.EnsureIsValidForEditing();
            this.Select(CreateVerticalAlignmentSegment(this.SelectedItems.OfType<NodeViewModel<VerticalAlignmentSegmentGridViewModel>>().OrderBy(n => n.Value.Index).ThenBy(n => n.Value.VerticalAlignmentSegmentKind).FirstOrDefault()?.Value, true));
        }

        protected internal override void EditInfrastructureAddBelow(object o)
        {
            this.EnsureIsValidForEditing();
            this.Select(CreateVerticalAlignmentSegment(this.SelectedItems.OfType<NodeViewModel<VerticalAlignmentSegmentGridViewModel>>().OrderBy(n => n.Value.Index).LastOrDefault()?.Value, false));
        }

        protected internal override void EditInfrastructureAddNewItem()
        {
            if (!this.CanEditInfrastructureAddNewItem())
            {
                return;
            }

            this.EnsureIsValidForEditing();
            var nodeViewModel = this.CreateVerticalAlignmentSegment(this.GeometryBySegmentsNodeViewModel.Children.OfType<NodeViewModel<VerticalAlignmentSegmentGridViewModel>>().OrderBy(n => n.Value.Index).LastOrDefault()?.Value, false);
            this.Select(nodeViewModel);
        }

        /// <summary>
        /// A vertical alignment that was created only for this window is discarded again when
        /// nothing was modified and no cross section lies along the alignment, so opening and
        /// closing the window leaves no empty vertical alignment behind.
        /// </summary>
        protected internal override void Prepare()
        {
            bool flag;
            if (this.verticalAlignment == null)
            {
                this.modifiedVerticalAlignmentSegments.Clear();
                return;
            }

            if (this.isCreated)
            {
                flag = this.modifiedVerticalAlignmentSegments.Count == 0;

                // Cross sections located along this alignment still depend on the vertical
                // alignment, so it is kept even when unmodified.
                if (road != null && road.CrossSections.Any((ICrossSection cs) => cs.LocatedAlong == this.alignment))
                {
                    flag = false;
                }

                if (flag)
                {
                    this.alignment.Vertical = null;
                    if (this.alignment.Alignment3D != null)
                    {
                        this.alignment.Alignment3D.Vertical = null;
                    }
                }
            }

            // The modification set is cleared in every case, so the next editing session starts
            // with no modifications.
            this.modifiedVerticalAlignmentSegments.Clear();
        }

        protected internal override void Reset()
        {
            this.modifiedVerticalAlignmentSegments.Clear();
            this.Initialize();

            var controlHost = ControlHost;
            if (controlHost != null)
            {
#if OTHER_DOMAIN_VERSION
                controlHost.Reload(forceDeletion: true);
#endif
            }

            base.Reset();
        }

        protected override void Clear(bool destroy, bool syncUpdate)
        {
            this.GeometryBySegmentsNodeViewModel.Children.Clear(destroy, syncUpdate);
            this.GeometryByPointOfInterestNodeViewModel.Children.Clear(destroy, syncUpdate);
        }

        protected override void CreateNodes()
        {
            double total;
            int index;
            IVerticalAlignmentSegment segment;
            List<IVerticalAlignmentSegment> segments;
            if (this.InfrastructureManagerContext.Perspective is null || this.InfrastructureManagerContext.Perspective.IsDisposed)
            {
                return;
            }

            if (verticalAlignment is null)
            {
                return;
            }

            segments = verticalAlignment.Segments;
            if (segments is null)
            {
                return;
            }

            // Every segment gets a grid row at its own index, and an extra cross-section row is
            // placed before segment 0, so the grid has Count + 1 rows.
            if (segments.Count > 0)
            {
                for (index = 0; index < verticalAlignment.Segments.Count; index++)
                {
                    segment = verticalAlignment.Segments[index];
                    if (index == 0)
                    {
                        this.GeometryBySegmentsNodeViewModel.Children.Add(this.CreateGeometryBySegmentsNodeViewModel(segment, index, VerticalAlignmentSegmentKind.CrossSection));
                    }
                    this.GeometryBySegmentsNodeViewModel.Children.Add(this.CreateGeometryBySegmentsNodeViewModel(segment, index));
                }
                return;
            }

            // With no segments, a lone cross-section row is shown at the alignment start (0 when
            // the start is NaN) and height 0. It is built on a new segment that is not added to
            // the model.
            total = 0.0;
            if (alignment != null && !double.IsNaN(alignment.StartDistanceAlong))
            {
                total = alignment.StartDistanceAlong;
            }

            var segments2 = this.GeometryBySegmentsNodeViewModel.Children;
            var segment2 = new VerticalAlignmentSegment();
            var geometry = new VerticalLineSegment
            {
                StartDistanceAlong = total,
                StartHeight = 0.0
            };
            segment2.Geometry = geometry;

            segments2.Add(this.CreateGeometryBySegmentsNodeViewModel(segment2, 0, VerticalAlignmentSegmentKind.CrossSection));
        }

        protected override bool HasItems()
        {
            if (!this.GeometryByPointOfInterestNodeViewModel.HasItems)
            {
                return this.GeometryBySegmentsNodeViewModel.HasItems;
            }

            return true;
        }

        protected override bool IgnoreSelection(IBaseViewModel baseViewModel)
        {
            if (base.IgnoreSelection(baseViewModel))
            {
                return true;
            }

            var item = baseViewModel as VerticalAlignmentSegmentGridViewModel;
            if (item == null)
            {
                return false;
            }

            // Cross-section rows can never be selected, which keeps them out of Delete and the
            // edit commands.
            return item.VerticalAlignmentSegmentKind == VerticalAlignmentSegmentKind.CrossSection;
        }

        protected override void OnActivate()
        {
            this.EnsureIsValidForEditing();
            base.OnActivate();
#if OTHER_DOMAIN_VERSION
            this.GraphicsControl.PreviewMouseWheel += this.OnMouseWheel;
#endif

            this.UpdateCurrentPositionDisplay();
        }

        protected override void OnDeactivate(bool close)
        {
            base.OnDeactivate(close);

#if OTHER_DOMAIN_VERSION
            this.GraphicsControl.PreviewMouseWheel -= this.OnMouseWheel;
#endif

            // Highlighting is cleared on every deactivation. Event handlers and the control host
            // are released only on close, and the host is set to null afterwards.
            ControlHost?.ShapeManager.ClearHighlighting();

            if (!close)
            {
                return;
            }

            this.InfrastructureManagerContext.PositionOnBarChanged -= this.OnPositionOnBarChanged;

            if (ControlHost != null)
            {
                ControlHost.EventSource.SizeChanged -= this.OnSizeChanged;
            }

            var controlHost = ControlHost;
            if (controlHost != null)
            {
                controlHost.Dispose();
            }

            ControlHost = null;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            this.viewModeHandler = new VerticalAlignmentViewModeHandler(this, () => ControlHost);
            var graphicalViewModeManager = new GraphicalViewModeManager(this.viewModeHandler);

            if (this.road is null)
            {
                // Without a road the alignment itself is drawn and -1 is passed as the alignment
                // index; with a road the road is drawn and indexAlignment picks its alignment.
                this.ControlHost = this.InfrastructureManagerContext.GraphicsControlFactory.Create(this.InfrastructureManagerContext.ProjectDocumentContext, () => new IEntity[] { (IEntity)this.alignment }, graphicalViewModeManager, s => new VerticalAlignmentStyledShapeFactory(s.Context, () => s.DrawTransformation, this.InfrastructureManagerContext.GetTargetSurface, () => -1));
            }
            else
            {
                this.ControlHost = this.InfrastructureManagerContext.GraphicsControlFactory.Create(this.InfrastructureManagerContext.ProjectDocumentContext, () => new IEntity[] { (IEntity)this.road }, graphicalViewModeManager, s => new VerticalAlignmentStyledShapeFactory(s.Context, () => s.DrawTransformation, this.InfrastructureManagerContext.GetTargetSurface, () => this.indexAlignment));
            }

            this.ControlHost.ShapeManager.Context.SwapXY = false;
            this.ControlHost.ShapeManager.ShapesLoaded += this.OnShapesLoaded;
            this.NotifyOfPropertyChange(nameof(this.ControlHost));
            this.ControlHost.EventSource.SizeChanged += this.OnSizeChanged;
            this.InfrastructureManagerContext.PositionOnBarChanged += this.OnPositionOnBarChanged;
        }

        protected override void OnSelectedItemsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            base.OnSelectedItemsCollectionChanged(sender, e);
            NotifyOfCanExecuteChange();
        }

        protected override void Update(ModelChangedEventArgs modelChangedEventArgs)
        {
            base.Update(modelChangedEventArgs);

            if (this.road == null)
                return;

            IEnumerable<IEntity> modifiedEntities = ((PersistenceCatalogEventArgs)modelChangedEventArgs).ModifiedEntities;
            if (modifiedEntities != null)
            {
                // The cached target surface is dropped only when one of the road's surfaces was
                // modified; the cast assumes the modified entities are Identifyable.
                if (Enumerable.Any(Enumerable.Intersect(Enumerable.Select(modifiedEntities, e => ((Identifyable)e).Id), this.road.Surfaces)))
                {
                    var controlHost = ControlHost;
                    if (controlHost is null)
                        return;

                    var factory = controlHost.ShapeManager.StyledShapeFactory.Value;
                    (factory as VerticalAlignmentStyledShapeFactory)?.ClearTargetSurfaceCache();
                }
            }
        }

        protected override void Update(ISettingsChangedEventArgs<InfrastructureSettings> message)
        {
#if OTHER_DOMAIN_VERSION
            if (message.ModifiedProperties.Contains(nameof(message.Settings.DefaultVerticalCurveType)) || message.ModifiedProperties.Contains(nameof(message.Settings.VerticalTransitionCurveLength))
            || message.ModifiedProperties.Contains(nameof(message.Settings.VerticalRadius)) || message.ModifiedProperties.Contains(nameof(message.Settings.VerticalGradient) ) || message.ModifiedProperties.Contains(nameof(message.Settings.VerticalCurveMinimumLengthBasedOnDistance)))
            {
                foreach (var item in this.GeometryBySegmentsNodeViewModel.Children.OfType<NodeViewModel<VerticalAlignmentSegmentGridViewModel>>())
                {
                    item.Value.RefreshNotifications(false);
                }
            }
#endif
        }

        protected override void Update(ISettingsChangedEventArgs<UnitSettings> message)
        {
            if (message.ModifiedProperties.Contains(nameof(message.Settings.AngularUnit)) || message.ModifiedProperties.Contains(nameof(message.Settings.AngularUnitPrecision))
            || message.ModifiedProperties.Contains(nameof(message.Settings.DistanceUnit)) || message.ModifiedProperties.Contains(nameof(message.Settings.DistanceUnitPrecision))
            || message.ModifiedProperties.Contains(nameof(message.Settings.GradeUnit)) || message.ModifiedProperties.Contains(nameof(message.Settings.GradeUnitPrecision)))
            {
                foreach (var item in this.GeometryBySegmentsNodeViewModel.Children.OfType<NodeViewModel<VerticalAlignmentSegmentGridViewModel>>())
                {
                    item.Value.RefreshNotifications(false);
                }
            }
        }

        private NodeViewModel<VerticalAlignmentSegmentGridViewModel> CreateGeometryBySegmentsNodeViewModel(IVerticalAlignmentSegment verticalAlignmentSegment, int index, VerticalAlignmentSegmentKind verticalAlignmentSegmentKind = VerticalAlignmentSegmentKind.Curve)
        {
            var verticalAlignmentSegmentGridViewModel = (this.road != null) ? (this.InfrastructureDataProducer.CreateVerticalAlignmentSegmentGridViewModel(this.road, this.alignment, verticalAlignmentSegment, index, this.indexAlignment, verticalAlignmentSegmentKind)) : (this.InfrastructureDataProducer.CreateVerticalAlignmentSegmentGridViewModel(this.alignment, verticalAlignmentSegment, index, verticalAlignmentSegmentKind));
            if (verticalAlignmentSegmentGridViewModel.VerticalAlignmentSegmentKind == VerticalAlignmentSegmentKind.CrossSection)
            {
#if OTHER_DOMAIN_VERSION
                verticalAlignmentSegmentGridViewModel.UpdateName(this.ProjectDocumentContext.InfrastructureSettings.Current.GetVerticalPointOfInterestAbbreviation(PointOfInterest.CrossSection));
#endif
            }
            verticalAlignmentSegmentGridViewModel.GeometryChanged += this.OnGeometryChanged;
            return new NodeViewModelWithErrorInfo<VerticalAlignmentSegmentGridViewModel>(verticalAlignmentSegmentGridViewModel);
        }

        private NodeViewModel CreateVerticalAlignmentSegment(VerticalAlignmentSegmentGridViewModel verticalAlignmentSegmentGridViewModel, bool above)
        {
            int index;
            if (above)
            {
                // Inserting above puts the new segment at the anchor's own index and pushes the
                // anchor down by one.
                index = verticalAlignmentSegmentGridViewModel.Index;
            }
            else
            {
                // Below a normal row the new segment goes at Index + 1; below the cross-section
                // row, which stands for the start of the profile, it goes first, at 0.
                index = verticalAlignmentSegmentGridViewModel.VerticalAlignmentSegmentKind != VerticalAlignmentSegmentKind.CrossSection ? (verticalAlignmentSegmentGridViewModel.Index + 1) : 0;
            }

            // Index may equal Count, which appends; anything outside 0..Count is logged and
            // nothing is inserted.
            if (index < 0 || index > this.verticalAlignment.Segments.Count)
            {
                InfrastructureWindowViewModel.Logger.Log(LogLevel.Info, "Index must be less or equals the segments count. Index is {0}, segments count is {1}", index, this.verticalAlignment.Segments.Count);
                return null;
            }

            var verticalAlignmentSegment = VerticalAlignmentSegmentBuilder.CreateVerticalAlignmentSegment(verticalAlignmentSegmentGridViewModel, above);
            if (verticalAlignmentSegment == null)
            {
                return null;
            }

            // The model list is updated before the grid row is built, because the row is created
            // with this index.
            this.verticalAlignment.Segments.Insert(index, verticalAlignmentSegment);
            var nodeViewModel = this.CreateGeometryBySegmentsNodeViewModel(verticalAlignmentSegment, index);
            ((NodeViewModelList)this.GeometryBySegmentsNodeViewModel.Children).Add(nodeViewModel);
            this.InfrastructureDataMediator.UpdateVerticalConstructionData();
            ((NodeViewModelList)this.GeometryBySegmentsNodeViewModel.Children).RaiseResetOnChildrenView();
            // The new segment is recorded as a modification before the shape is rebuilt.
            this.modifiedVerticalAlignmentSegments.Add(verticalAlignmentSegment);

            this.OnGeometryChanged(this, EventArgs.Empty);
            return nodeViewModel;
        }


        /// <summary>
        /// Reattaches a vertical alignment that Prepare detached, or creates one when none exists,
        /// before any edit. It does nothing for an alignment that already existed.
        /// </summary>
        private void EnsureIsValidForEditing()
        {
            if (!this.isCreated)
            {
                return;
            }

            if (this.verticalAlignment == null)
            {
                this.Initialize();
                return;
            }

            if (this.alignment == null)
            {
                return;
            }

            if (this.alignment.Vertical != null)
            {
                return;
            }

            // The 3D alignment is given the same vertical alignment so both views of the alignment
            // stay consistent.
            this.alignment.Vertical = this.verticalAlignment;

            if (this.alignment.Alignment3D != null)
            {
                this.alignment.Alignment3D.Vertical = this.verticalAlignment;
            }
        }

        /// <summary>
        /// Fetches or creates the vertical alignment and fills alignment, road, indexAlignment and
        /// isCreated through out parameters; the window title falls back to the default name when
        /// there is none.
        /// </summary>
        private void Initialize()
        {
            this.verticalAlignment = this.InfrastructureManagerContext.GetOrCreateVerticalAlignment(out this.alignment, out this.road, out this.indexAlignment, out this.isCreated);
            this.DisplayName = this.verticalAlignment != null ? this.verticalAlignment.Name : this.DefaultDisplayName;
        }

        /// <summary>
        /// Any geometry edit marks the segment as modified and selects it, then rebuilds the whole
        /// profile curve and reloads the drawing.
        /// </summary>
        private void OnGeometryChanged(object sender, EventArgs e)
        {
            var verticalAlignmentSegmentGridViewModel = sender as VerticalAlignmentSegmentGridViewModel;
            if (verticalAlignmentSegmentGridViewModel != null)
            {
                Alrinor.Sprout.Extensions.CollectionExtensions.AddIfNotNull(this.modifiedVerticalAlignmentSegments, verticalAlignmentSegmentGridViewModel.VerticalAlignmentSegment);

                if (verticalAlignmentSegmentGridViewModel.Root != null && verticalAlignmentSegmentGridViewModel.ERef != null)
                {
                    this.Select(new ObjectProvider<IVerticalAlignmentSegment>((Identifyable)verticalAlignmentSegmentGridViewModel.Root, verticalAlignmentSegmentGridViewModel.ERef));
                }
            }

            this.verticalAlignment.Shape = ShapeBuilder.CreateCurve(this.verticalAlignment);

#if OTHER_DOMAIN_VERSION
            ControlHost.Reload(forceDeletion: true);
#endif
        }

        private void OnMouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (!Keyboard.IsKeyDown(Key.LeftCtrl) && !Keyboard.IsKeyDown(Key.RightCtrl))
                return;

            var camera = ControlHost.Camera;

            Vector3D scale = camera.Scale;
            // Ctrl + wheel changes only the vertical scale, by a factor of 1.1 per notch. For
            // example, a scale of 2.0 becomes 2.2 on scroll up and about 1.818 on scroll down.
            camera.Scale = e.Delta > 0 ? new Vector3D(scale.X, scale.Y * 1.1f, scale.Z) : new Vector3D(scale.X, scale.Y / 1.1f, scale.Z);
            camera.NotifyCameraChanged();

            this.UpdateVerticalExaggerationDisplay();
            this.UpdateCurrentPositionDisplay();
            // The event is marked handled so the graphics control does not also zoom on the same
            // wheel movement.
            e.Handled = true;
        }

        private void OnPositionOnBarChanged(object sender, EventArgs e)
        {
            this.UpdateCurrentPositionDisplay();
        }

        private void OnShapesLoaded(object sender, ShapesLoadedEventArgs e)
        {
            this.UpdateVerticalExaggeration(Size.Empty);
            this.UpdateCurrentPositionDisplay();
        }

        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            this.UpdateVerticalExaggeration(e.PreviousSize);
            this.UpdateCurrentPositionDisplay();
        }

        private void OnStationEquationsChanged(object sender, EventArgs e)
        {
            this.NotifyOfPropertyChange(nameof(this.HideModifedColumn));

            foreach (var item in this.GeometryBySegmentsNodeViewModel.Children.OfType<NodeViewModel<VerticalAlignmentSegmentGridViewModel>>())
            {
                item.Value.RefreshModifiedChainages();
            }
        }

        private void RefreshTemporaryShapes()
        {
            ControlHost.ShapeManager.ShowTemporaryShapes(Enumerable.ToList(Enumerable.Concat(this.viewModeHandler.PickLineShapes, this.currentChainageShapes)));
        }

        private void UpdateCurrentPositionDisplay()
        {
            ICurve item;
            double position;
            double startDistanceAlong;

            this.currentChainageShapes.Clear();

            var alignment = this.verticalAlignment;
            item = alignment?.Shape;

            if (item == null)
            {
                this.RefreshTemporaryShapes();
                return;
            }

            position = this.InfrastructureManagerContext.PositionOnBar;

            startDistanceAlong = 0.0;
            if (alignment != null && alignment.Segments.Any())
            {
                startDistanceAlong = alignment.Segments.First().Geometry.StartDistanceAlong;
            }

            if (double.IsNaN(position))
            {
                position = startDistanceAlong;
            }

            // PositionOnBar is a chainage, but the curve is measured from its own start. For
            // example, a bar at 1250 with the first segment starting at 1000 gives length 250. A
            // NaN bar position falls back to the start, which gives 0.
            position -= startDistanceAlong;

            var point = item.GetPointAtLength(position, DimensionKind.XY);
            var highlighting = this.ControlHost.ShapeManager.Context.PredefinedLayers.Highlighting;
            // The marker's half-height is 1/25 of the curve length, divided by the vertical scale
            // so it looks the same size at any exaggeration. For example, a 500 m curve gives 20
            // units above and below the point at scale 1.
            double total = item.GetLength() / 25d;
#if OTHER_DOMAIN_VERSION
            this.currentChainageShapes.Add(new LayeredStyledShape(new LineSegment(new Point3(point.GetX(), point.GetY() - total / this.ControlHost.Camera.Scale.Y), new Point3(point.GetX(), point.GetY() + total / this.ControlHost.Camera.Scale.Y), DimensionKind.Horizontal | DimensionKind.Vertical), highlighting.Style, highlighting));
#endif
            this.RefreshTemporaryShapes();
        }

        /// <summary>
        /// Keeps the vertical exaggeration when the control is resized. The scale is divided by the
        /// extent-to-aspect factor at the old size and multiplied by the factor at the new size.
        /// </summary>
        private void UpdateVerticalExaggeration(Size previousGraphicalControlSize)
        {
            Vector3D extend;
            double num;

#if OTHER_DOMAIN_VERSION
            var width = this.GraphicsControl.ActualWidth;
            var height = this.GraphicsControl.ActualHeight;
#endif
            // A control with no measured width or height yet would make the new aspect ratio
            // invalid, so nothing is done.
#if OTHER_DOMAIN_VERSION
            if (!(width > 0.0))
                return;
#endif

#if OTHER_DOMAIN_VERSION
            if (!(height > 0.0))
                return;
#endif

            Alrinor.Sprout.Geometry.AxisAlignedBox boundingBox = ControlHost.ShapeManager.BoundingBox;
            extend = boundingBox.Extend;

            double y = ControlHost.Camera.Scale.Y;

            var renderControlAspectRatio = previousGraphicalControlSize.Width / previousGraphicalControlSize.Height;
#if OTHER_DOMAIN_VERSION
            var aspectRatio = width / height;
#endif
            var factor = (float)((extend.X / extend.Y) / renderControlAspectRatio);
#if OTHER_DOMAIN_VERSION
            var factor2 = (float)((extend.X / extend.Y) / aspectRatio);
#endif
            num = y / factor;

            // Size.Empty, which is passed when shapes load, has no usable ratio. When that makes
            // the result infinite or NaN, the base is reset to 1, and the scale becomes that
            // factor alone, a fit of the profile to the control.
            if (double.IsInfinity(num))
            {
                num = 1.0;
            }

            if (double.IsNaN(num))
            {
                num = 1.0;
            }

#if OTHER_DOMAIN_VERSION
            this.ControlHost.Camera.Scale = new Vector3D(this.ControlHost.Camera.Scale.X, num * factor2, this.ControlHost.Camera.Scale.Z);
#endif
            this.ControlHost.Camera.NotifyCameraChanged();
            this.UpdateVerticalExaggerationDisplay();
        }

        private void UpdateVerticalExaggerationDisplay()
        {
            this.VerticalHeightExaggeration = string.Format(CultureInfo.CurrentCulture, Properties.Resources.VerticalAlignmentWindowViewModel_Toolbar_VerticalExaggeration, this.ControlHost.Camera.Scale.Y);
            this.NotifyOfPropertyChange(nameof(this.VerticalHeightExaggeration));
        }

        private sealed class VerticalAlignmentViewModeHandler : InfrastructureViewModeHandler
        {
            private readonly object verticalAlignmentViewModel;

            public VerticalAlignmentViewModeHandler(VerticalAlignmentWindowViewModel verticalAlignmentViewModel, Func<IGraphicsControlHost> GetGraphicsControlHost) : base(verticalAlignmentViewModel.InfrastructureManagerContext, GetGraphicsControlHost)
            {
                this.verticalAlignmentViewModel = verticalAlignmentViewModel;
                this.PickLineShapes = new List<LayeredStyledShape>();
            }

            public List<LayeredStyledShape> PickLineShapes { get; }

            public override void PickItem(IIntersectionResult item, Ray3 worldRay, Vector3D worldPos)
            {
                var selectionManager = Context.ProjectDocumentContext.SelectionManager;

                if (item == null)
                {
                    selectionManager.ClearSelection();
                    return;
                }

                var verticalAlignmentModel = (VerticalAlignmentWindowViewModel)verticalAlignmentViewModel;
                var alignment = verticalAlignmentModel.alignment;
                IVerticalAlignment verticalAlignment = verticalAlignmentModel.verticalAlignment;

                Polyline polyLine = null;
                if (verticalAlignment?.Shape != null)
                {
                    polyLine = verticalAlignment.Shape as Polyline ?? new Polyline(new ICurve[] { verticalAlignment.Shape }, DimensionKind.XY);
                }

                if (polyLine != null)
                {
                    var curves = polyLine.Curves.ToList();

                    // The curve index of the picked shape is taken as the segment index, which
                    // relies on the profile curve holding one curve per segment in segment order.
                    int currentSegmentIndex = curves.IndexOf(item.Shape as ICurve);

                    if (currentSegmentIndex >= 0 && currentSegmentIndex < curves.Count)
                    {
                        IVerticalAlignmentSegment currentVerticalAlignmentSegment = verticalAlignmentModel.road != null
                            ? verticalAlignmentModel.road.Alignments[verticalAlignmentModel.indexAlignment].Vertical.Segments[currentSegmentIndex]
                            : verticalAlignmentModel.alignment.Vertical.Segments[currentSegmentIndex];

                        var constructionData = VerticalSegmentConstructionData.FromCurve(currentVerticalAlignmentSegment.Geometry);
                        var alignmentSegmentSelectionExtension = new AlignmentSegmentSelectionExtension
                        {
                            HorizontalAlignmentSegmentKind = default(HorizontalAlignmentSegmentKind),
                            VerticalAlignmentSegmentKind = constructionData.VerticalAlignmentSegmentKind
                        };

                        // The selection reference is built on the root type of the hit, so a road
                        // window selects through the road's alignment list and an alignment window
                        // selects through the alignment.
                        if (typeof(RoadEntity).IsAssignableFrom(item.Reference.RootType))
                        {
                            var road = (RoadEntity)verticalAlignmentModel.road;
                            int indexAlignment = verticalAlignmentModel.indexAlignment;
                            int segmentIndex = currentSegmentIndex;

                            var reference = ObjectReference.Create<RoadEntity, IVerticalAlignmentSegment>(road, o => o.Alignments[indexAlignment].Vertical.Segments[segmentIndex]);
                            var mapToProvider = ObjectProvider.Create(road, reference);
                            var selectedItem = new SelectedItem(mapToProvider);
                            selectedItem.SelectionExtension = alignmentSegmentSelectionExtension;

                            selectionManager.Select(this, selectedItem);
                            return;
                        }

                        if (typeof(AlignmentEntity).IsAssignableFrom(item.Reference.RootType))
                        {
                            var alignmentEntity = (AlignmentEntity)alignment;
                            int segmentIndex = currentSegmentIndex;

                            var reference = ObjectReference.Create<AlignmentEntity, IVerticalAlignmentSegment>(alignmentEntity, o => o.Vertical.Segments[segmentIndex]);
                            var mapToProvider = ObjectProvider.Create(alignmentEntity, reference);
                            var selectedItem = new SelectedItem(mapToProvider);
                            selectedItem.SelectionExtension = alignmentSegmentSelectionExtension;

                            selectionManager.Select(this, selectedItem);
                            return;
                        }

                        // A picked segment of any other root type selects nothing.
                        return;
                    }
                }

                var pickedItem = new SelectedItem(item.Reference);

                if (item is IScanPointIntersectionResult pointIntersection)
                    pickedItem.SelectionExtension = pointIntersection.Point;
                else if (item.Shape is IPoint3)
                    pickedItem.SelectionExtension = item.Shape;

                // Ctrl adds the picked item to the current selection; otherwise it replaces the
                // selection.
                if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                {
                    var selectedItems = selectionManager.SelectedItems;
                    selectionManager.Select(this, selectedItems.Concat(new[] { pickedItem }));
                    return;
                }

                selectionManager.Select(this, pickedItem);
            }

            public override void UpdatePreviewPickPosition(Vector3D? worldPos, Ray3? worldRay, ICollection<IIntersectionResult> intersectionResults)
            {
                this.PickLineShapes.Clear();

                var verticalAlignmentModel = (VerticalAlignmentWindowViewModel)verticalAlignmentViewModel;

                // The cursor read-outs are cleared first, so they stay empty when the cursor is
                // not above any part of the profile.
                verticalAlignmentModel.CursorHeight = string.Empty;
                verticalAlignmentModel.CursorChainage = string.Empty;
                verticalAlignmentModel.CursorModifiedChainage = string.Empty;

                if (!worldPos.HasValue)
                {
                    verticalAlignmentModel.RefreshTemporaryShapes();
                    base.UpdatePreviewPickPosition(worldPos, worldRay, intersectionResults);

                    return;
                }

                if (verticalAlignmentModel.verticalAlignment?.Shape != null)
                {
                    Vector2D cursorPointAlignment = new Vector2D(worldPos.Value.X, worldPos.Value.Y);
                    foreach (LineSegment lineSegment in ((IContainsLineSegments)verticalAlignmentModel.verticalAlignment.Shape).GetLineSegments())
                    {
                        // The first line piece whose chainage range contains the cursor X is used.
                        // The direction is normalized, and the step along it is scaled so the
                        // resulting point has exactly the cursor X.
                        if (lineSegment.Start.GetX() <= cursorPointAlignment.X && lineSegment.End.GetX() >= cursorPointAlignment.X)
                        {
                            Vector2D polyLinePointStart = new Vector2D(lineSegment.Start.GetX(), lineSegment.Start.GetY());
                            Vector2D polyLinePointEnd = new Vector2D(lineSegment.End.GetX(), lineSegment.End.GetY());
                            var polyLineVector = polyLinePointEnd - polyLinePointStart;
                            polyLineVector.Normalize();
                            // For example, a piece from (0,10) to (100,20) with the cursor at X =
                            // 50 gives the point (50,15). This fails for a vertical piece, where
                            // the X direction is 0.
                            var intersectionPoint = polyLinePointStart + ((cursorPointAlignment.X - polyLinePointStart.X) / polyLineVector.X) * polyLineVector;

                            var lineShape = new LineSegment(new Vector3D(cursorPointAlignment, double.NaN), new Vector3D(intersectionPoint, double.NaN), DimensionKind.XY);

                            var predefinedLayers = verticalAlignmentModel.ControlHost.ShapeManager.Context.PredefinedLayers;
                            this.PickLineShapes.Add(new LayeredStyledShape(lineShape, predefinedLayers.Highlighting.Style, predefinedLayers.Highlighting));

                            verticalAlignmentModel.CursorHeight = string.Format(CultureInfo.CurrentCulture, Properties.Resources.VerticalAlignmentWindowViewModel_Toolbar_Height, new Distance(intersectionPoint.Y).ToString(Context.UnitSettings.DistanceUnit, Context.UnitSettings.DistanceUnitPrecision));

                            // The plain chainage shows the raw X, and the modified chainage
                            // applies the alignment's station equations.
                            var chainage = AlignmentExtensions.AdjustedDistanceAlong(verticalAlignmentModel.alignment, intersectionPoint.X);
#if OTHER_DOMAIN_VERSION
                            verticalAlignmentModel.CursorChainage = string.Format(CultureInfo.CurrentCulture, "{0} {1}", ResourceProvider.GetResourceStringByType(InfrastructureStationLabelKind.Chainage.ToString(), typeof(MeasurementUnit)), Alrinor.Sprout.Geomatics.Infrastructure.Conversion.ToStationLabelString(intersectionPoint.X, Context.InfrastructureSettings, Context.UnitSettings.DistanceUnit));
#endif
                            verticalAlignmentModel.CursorModifiedChainage = string.Format(CultureInfo.CurrentCulture, "{0} {1}", verticalAlignmentModel.ModifiedStationLabel, Alrinor.Sprout.Geomatics.Infrastructure.Conversion.ToStationLabelString(chainage, Context.InfrastructureSettings, Context.UnitSettings.DistanceUnit));

                            break;
                        }
                    }
                }


                verticalAlignmentModel.RefreshTemporaryShapes();
                base.UpdatePreviewPickPosition(worldPos, worldRay, intersectionResults);
            }
        }
    }
}
