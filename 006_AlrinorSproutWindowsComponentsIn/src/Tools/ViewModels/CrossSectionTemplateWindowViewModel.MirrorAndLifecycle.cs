#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Alrinor.Sprout.Core;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Graphics.Xna;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.DocumentContext;
using Alrinor.Sprout.Windows.Components.UserControls;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Windows.UserControls;
using Alrinor.Sprout.Workspace;

#endregion

namespace Alrinor.Sprout.Windows.Components.Infrastructure.Tools.ViewModels
{
    public sealed partial class CrossSectionTemplateWindowViewModel : InfrastructureWindowViewModel
    {
        #region Public Properties

        /// <summary>
        /// Mirrors the construction points of the selected (or last) cross section point
        /// to the other side of the component.
        /// </summary>
        /// <param name="o"></param>
        protected internal override void EditInfrastructureMirror(object o)
        {
            var node = crossSectionTemplateNodeViewModel?.Children.ElementAtOrDefault(SelectedIndex);

            if (node == null)
                return;

            if (node.HasItems == false)
                return;

            var validCrossSectionConstructionPointViewModels = node.Children
                .OfType<NodeViewModel<CrossSectionConstructionPointGridViewModel>>()
                .OrderBy(t => t.IsSelected ? 0 : 1)
                .ToList();

            // Selected points were sorted to the front, so FirstOrDefault picks a selected point
            // when there is one. With no selection, the last point in the node is used.
            NodeViewModel<CrossSectionConstructionPointGridViewModel> cscpNode =
                validCrossSectionConstructionPointViewModels.Count(t => t.IsSelected) != 0
                    ? validCrossSectionConstructionPointViewModels.FirstOrDefault()
                    : validCrossSectionConstructionPointViewModels.LastOrDefault();

            if (cscpNode == null)
                return;

            var csct = cscpNode.Value;

            ICrossSectionComponentTemplate crossSectionComponentTemplate = (ICrossSectionComponentTemplate)csct.CrossSectionComponentTemplate;

            if (crossSectionComponentTemplate == null)
                return;

            // points are mirrored to the start of the component if there is no predecessor point
#if OTHER_DOMAIN_VERSION
            bool isMirroredToStart = csct.Predecessor != null ? csct.Predecessor.IsPointOnCenterline : true;
#endif

            int index;
#if OTHER_DOMAIN_VERSION
            if (isMirroredToStart)
            {
                index = 0;
            }
            else if (csct.IsPointOnCenterline && csct.HasMirrorPoint)
            {
                // A point on the centerline that already has a mirror takes its insert position
                // from MirrorInsertIndex, not from the slot right after itself.
                index = csct.MirrorInsertIndex;
            }
            else
            {
                index = csct.IndexCrossSectionConstructionPoint + 1;
            }
#endif

            CrossSectionConstructionPointGridViewModel childCrossSectionConstructionPoint = null;
            CrossSectionConstructionPointGridViewModel precedingCSCPViewModel = csct;

            childCrossSectionConstructionPoint = csct;
            while (childCrossSectionConstructionPoint != null)
            {
                // A point on the slope axis ends the mirrored run, and that point itself is not
                // copied.
#if OTHER_DOMAIN_VERSION
                if (childCrossSectionConstructionPoint.ConstructionKind == CrossSectionPointConstructionKind.PointOnSlopeAxis)
                {
                    break;
                }
#endif

                // create new point
                CrossSectionConstructionPoint newCrossSectionConstructionPoint = new CrossSectionConstructionPoint();
#if OTHER_DOMAIN_VERSION
                newCrossSectionConstructionPoint.PointId = CreateNewPointId(crossSectionComponentTemplate);
#endif
                // Only the horizontal offset changes sign. A point at (2.5, 0.3) becomes (-2.5,
                // 0.3).
#if OTHER_DOMAIN_VERSION
                newCrossSectionConstructionPoint.Position = new Vector2D(-childCrossSectionConstructionPoint.POSITION,
                    childCrossSectionConstructionPoint.ELEVATION);
#endif

                // When mirroring to the start, index stays 0, so each new point goes in front of
                // the one inserted before it. Mirroring A, B, C this way gives C', B', A' ahead of
                // the existing points.
#if OTHER_DOMAIN_VERSION
                crossSectionComponentTemplate.Points.Insert(index, newCrossSectionConstructionPoint);
#endif

#if OTHER_DOMAIN_VERSION
                CrossSectionConstructionPointGridViewModel cscpNode2 = CreateCrossSectionConstructionPointGridViewModel(
                    (ICrossSectionTemplate) childCrossSectionConstructionPoint.CrossSectionTemplate,
                    (ICrossSectionComponentTemplate) childCrossSectionConstructionPoint.CrossSectionComponentTemplate,
                    newCrossSectionConstructionPoint,
                    childCrossSectionConstructionPoint.ParentNodeViewModel,
                    index,
                    false,
                    childCrossSectionConstructionPoint.ConstructionKind,
                    childCrossSectionConstructionPoint.IsSideConstruction);
#endif

                // Each new point is linked to the point created just before it, and the first one
                // to the chosen point, so the mirrored points form one chain.
#if OTHER_DOMAIN_VERSION
                base.InfrastructureDataMediator.LinkCrossSectionConstructionPoints(cscpNode2, precedingCSCPViewModel, false, isMirroredToStart);
                base.InfrastructureDataMediator.RaiseCrossSectionConstructionPointCreated(cscpNode2);
#endif

                // The new tree node is always appended at the end of the children, even when the
                // point was inserted at index 0 in the component's point list.
#if OTHER_DOMAIN_VERSION
                node.Children.Add(new NodeViewModelWithErrorInfo<CrossSectionConstructionPointGridViewModel>(cscpNode2));
                precedingCSCPViewModel = cscpNode2;
#endif

#if OTHER_DOMAIN_VERSION
                if (isMirroredToStart == false)
                {
                    // When mirroring to the end, index advances so the mirrored points keep their
                    // walking order behind the insert position. Starting at index 3, the points go
                    // to 3, 4, 5.
                    index++;
                }
#endif

                // The walk moves away from the centerline: forward through successors when
                // mirroring to the start, back through predecessors otherwise. It stops when the
                // chain ends or at a point on the slope axis.
#if OTHER_DOMAIN_VERSION
                childCrossSectionConstructionPoint = isMirroredToStart
                    ? childCrossSectionConstructionPoint.Successor as CrossSectionConstructionPointGridViewModel
                    : childCrossSectionConstructionPoint.Predecessor as CrossSectionConstructionPointGridViewModel;
#endif
            }

            // Redraw and dirty flag are raised once after all points are inserted, not once per
            // point.
            OnGeometryChanged(this, EventArgs.Empty);
            InfrastructureManagerContext.RaiseUpdatedEvent();
        }

        /// <summary>
        /// Removes all components without points.
        /// </summary>
        protected internal override void Prepare()
        {
            if (crossSectionTemplate == null)
                return;

            if (crossSectionTemplate.Components.Count == 0)
                return;

            // Components with no points are dropped; components that have points stay in the
            // template.
            crossSectionTemplate.Components.RemoveWhere(component => component.Points.Count == 0);
        }

        /// <summary>
        /// Reset to base state.
        /// </summary>
        protected internal override void Reset()
        {
            // Initialize runs before base.Reset, and the current template is chosen again only
            // afterwards, so the selection refers to freshly created nodes.
            Initialize();

            // Reset to base state.
            base.Reset();

#if OTHER_DOMAIN_VERSION
            if (IsActive || IsSelected)
            {
                NodeViewModel<CrossSectionTemplateGridViewModel> nodeViewModelWithErrorInfo
                    = NodeViewModel.Children.OfType<NodeViewModel<CrossSectionTemplateGridViewModel>>().FirstOrDefault(item => item.Value.DOMOBJ == crossSectionTemplate);

                SetCurrentCrossSectionTemplate(nodeViewModelWithErrorInfo);
            }
#endif

            if (ControlHost == null)
                return;

            // The host may not exist yet before OnInitialize or after a closing deactivate, so the
            // flag is set only when it is present.
#if OTHER_DOMAIN_VERSION
            ControlHost.RenderConstantsOnce = true;
#endif
        }

        /// <summary>
        /// Called when the node gets expanded in the TreeView for the first time.
        /// This method creates all child ViewModels needed for the TreeView.
        /// </summary>
        protected override void CreateNodes()
        {
            if (this.InfrastructureManagerContext.Perspective == null)
                return;

            // A disposed branding perspective can no longer produce entity representations, so no
            // nodes are built from it.
            if (((Perspective<IProjectCatalog>)this.InfrastructureManagerContext.Perspective).IsDisposed)
                return;

            if (crossSectionTemplate == null)
                return;

#if OTHER_DOMAIN_VERSION
            EntityRepresentation entityRepresentation =
                crossSectionTemplate.CreateEntityRepresentation(this.InfrastructureManagerContext.Perspective);
#endif

#if OTHER_DOMAIN_VERSION
            var crossSectionModel = new CrossSectionTemplateGridViewModel(
                (DomainItemViewModelContext) this.InfrastructureManagerContext.DomainItemViewModelContext,
                crossSectionTemplate,
                (string)entityRepresentation.Label,
                String.Empty,
                (string)entityRepresentation.ImagePathAtSelectionState);
#endif

#if OTHER_DOMAIN_VERSION
            NodeViewModel.Children.Add(new NodeViewModel<CrossSectionTemplateGridViewModel>(crossSectionModel));
#endif
        }

        /// <summary>
        /// Determine if node has child nodes.
        /// </summary>
        /// <returns></returns>
        protected override bool HasItems()
        {
            return base.NodeViewModel.HasItems;
        }

        /// <summary>
        /// Window was activated
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();

            // Runs only while no template node is chosen yet and services are ready; later
            // activations keep the current choice.
            if (crossSectionTemplateNodeViewModel != null)
                return;

            if (crossSectionTemplate == null)
                return;

#if OTHER_DOMAIN_VERSION
            if (IsServicesInitialized == false)
                return;
#endif

#if OTHER_DOMAIN_VERSION
            CrossSectionTemplate = (
                from item in NodeViewModel.Children.OfType<NodeViewModel<CrossSectionTemplateGridViewModel>>()
                where item.Value.DOMOBJ == crossSectionTemplate
                select item
                ).FirstOrDefault();
#endif
        }

        /// <summary>
        /// Perspective was deactivated
        /// </summary>
        protected override void OnDeactivate(bool close)
        {
            base.OnDeactivate(close);

            if (close == false)
                return;

            // The size handler is detached before the host is disposed so the control no longer
            // calls back into a disposed host.
#if OTHER_DOMAIN_VERSION
            if (ControlHost != null)
                ControlHost.Control.SizeChanged -= OnSizeChanged;
#endif
            ((IDisposable)ControlHost)?.Dispose();
            ControlHost = null;
        }

        protected override void OnInitialize()
        {
#if OTHER_DOMAIN_VERSION
            InitializeServices();
#endif
            UpdateControlHost();
        }

        /// <summary>
        /// Called when IsSelected property is changed.
        /// </summary>
        protected override void OnIsSelecteChanged()
        {
            base.OnIsSelecteChanged();
            // A change in selection rebuilds the view state through Reset, which also re-picks the
            // current template.
            Reset();
        }

        /// <summary>
        /// Called when the SelectedIndex is changed. 
        /// </summary>
        protected override void OnSelectedIndexChanged()
        {
            base.OnSelectedIndexChanged();

            var projectDocumentContext = ProjectDocumentContext;
            if (projectDocumentContext?.SelectionManager != null)
            {
                var selectedItems = base.SelectedItems;

                List<IObjectReference> objectReferences = new List<IObjectReference>();
                foreach (var item in selectedItems)
                {
#if OTHER_DOMAIN_VERSION
                    var viewmodel = item.Value as IDomainItemViewModel;
#endif

#if OTHER_DOMAIN_VERSION
                    if (viewmodel == null)
                        continue;
#endif

#if OTHER_DOMAIN_VERSION
                    objectReferences.AddIfNotNull(viewmodel.ERef);
#endif
                }

                if (objectReferences.Count > 0)
                {
                    // Items picked in this window are taken out of the project-wide selection.
                    // Items that are not domain view models, or have no ERef, are skipped.
                    ProjectDocumentContext.SelectionManager.RemoveFromSelection(objectReferences);
                }
            }

            // A negative index means nothing is selected, so CrossSectionTemplate is not announced
            // as changed.
            if (SelectedIndex < 0)
            {
                return;
            }

            this.NotifyOfPropertyChange("CrossSectionTemplate");
        }

        #endregion
    }
}
