using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using System;
using System.Linq;

namespace Alrinor.Sprout.Windows.Components.Infrastructure.Tools.ViewModels
{
    /// <summary>
    /// Represents the view model of the cross section window.
    /// </summary>
    public sealed partial class CrossSectionWindowViewModel : InfrastructureWindowViewModel
    {
        #region Methods

        /// <summary>
        /// Adds a mirrored copy, with negated X, of each point between the selected
        /// point-on-cross-section block and the nearest mirror marker or the end of the list.
        /// Without a selection, a child list, or a component template it does nothing.
        /// </summary>
        protected internal override void EditInfrastructureMirror(object o)
        {
            var nodeViewModel = currentCrossSectionNodeViewModel?.Children.ElementAtOrDefault(SelectedIndex);

            if (nodeViewModel is null || !nodeViewModel.HasItems)
            {
                return;
            }

#if OTHER_DOMAIN_VERSION
            var crossSectionblockNodeViewModel = nodeViewModel.Children.OfType<NodeViewModel<CrossSectionConstructionPointGridViewModel>>().FirstOrDefault(x => x.Value == CrossSectionConstructionPointGridViewModel.PointOnCrossSection);
#endif

#if OTHER_DOMAIN_VERSION
            if (crossSectionblockNodeViewModel is null)
            {
                return;
            }
#endif

#if OTHER_DOMAIN_VERSION
            var crossSectionblock = crossSectionblockNodeViewModel.Value;
#endif

#if OTHER_DOMAIN_VERSION
            if (crossSectionblock.CrossSectionComponent.Template is not ICrossSectionComponentTemplate template)
            {
                return;
            }
#endif

            // With no previous block, the walk goes forward through Next and every copy goes in at
            // index 0. Otherwise it goes backward through Previous.
#if OTHER_DOMAIN_VERSION
            var isFirst = crossSectionblock.Previous is null;
#endif

            // Backward copies go after the selected block, or at its own index when the block is
            // both mirrored and fixed.
#if OTHER_DOMAIN_VERSION
            var index = isFirst
                ? 0
                : (crossSectionblock.IsMirrored && crossSectionblock.IsFixed ? crossSectionblock.Index : crossSectionblock.Index + 1);
#endif

#if OTHER_DOMAIN_VERSION
            var sourceSectionNode = crossSectionblock;
            var firstSectionNode = crossSectionblock;
#endif

            while (true)
            {
#if OTHER_DOMAIN_VERSION
                sourceSectionNode = (isFirst ? sourceSectionNode.Next : sourceSectionNode.Previous) as CrossSectionConstructionPointGridViewModel;
#endif

                // The walk stops at the first mirror point so that an earlier mirrored run is not
                // mirrored again. The stop also ends the loop at either end of the list.
#if OTHER_DOMAIN_VERSION
                if (sourceSectionNode is null
                    || sourceSectionNode.ConstructionKind == CrossSectionPointConstructionKind.PointOnCrossSectionMirror)
                {
                    break;
                }
#endif

                var currentPoint = new CrossSectionConstructionPoint();

#if OTHER_DOMAIN_VERSION
                currentPoint.Id = CreateNewPointId(template);
#endif
                // Only X is negated, so the mirror axis is X = 0. A source at (3, -1) becomes (-3,
                // -1).
#if OTHER_DOMAIN_VERSION
                currentPoint.Position = new Vector2D(-sourceSectionNode.PositionX, sourceSectionNode.PositionY);
#endif

                // Going forward, each new point goes in at index 0 and so ends up before the one
                // inserted just before it. Going backward, the index rises after each insert and
                // the order is kept.
#if OTHER_DOMAIN_VERSION
                template.Points.Insert(index, currentPoint);
#endif

#if OTHER_DOMAIN_VERSION
                var nestedSectionNode = CreateCrossSectionConstructionPointGridViewModel(
                    sourceSectionNode.CrossSection,
                    sourceSectionNode.CrossSectionComponent,
                    template,
                    currentPoint,
                    sourceSectionNode.ComponentConfigurationNodeModel,
                    sourceSectionNode.ComponentConfiguration,
                    index,
                    false);
#endif

                // Each copy is placed against the one created before it, or against the selected
                // block for the first copy, so the chain stays connected.
#if OTHER_DOMAIN_VERSION
                InfrastructureDataMediator.Arrange(nestedSectionNode, firstSectionNode, false, isFirst);
                InfrastructureDataMediator.Add(nestedSectionNode);
#endif

#if OTHER_DOMAIN_VERSION
                nodeViewModel.Children.Add(new NodeViewModelWithErrorInfo<CrossSectionConstructionPointGridViewModel>(nestedSectionNode));
#endif

#if OTHER_DOMAIN_VERSION
                firstSectionNode = nestedSectionNode;
#endif

#if OTHER_DOMAIN_VERSION
                if (!isFirst)
                {
                    index++;
                }
#endif
            }

            // The current cross section is marked as modified before geometry listeners are told,
            // so the change is passed on to the shared data.
            modifiedCrossSections.AddIfNotNull(currentCrossSection);

            OnGeometryChanged(this, System.EventArgs.Empty);
            InfrastructureManagerContext.RaiseUpdatedEvent();
        }

        protected internal override void ExtractCrossSectionTemplate(object o)
        {
            ExtractToNewCrossSectionTemplate();
        }

        protected internal override void LinkCrossSectionPointsConnections(object o)
        {
            crossSectionConstructionPointConnector.AddConnections(
                SelectedItems.OfType<NodeViewModel<CrossSectionConstructionPointGridViewModel>>().Select(x => x.Value).ToList(),
                NextCrossSectionSelectedItems.OfType<NodeViewModel<CrossSectionConstructionPointGridViewModel>>().Select(x => x.Value).ToList());

#if OTHER_DOMAIN_VERSION
            ControlHost.Invalidate(false);
#endif
        }

        /// <summary>
        /// Runs only with a road, an alignment and at least one cross section.
        /// </summary>
        protected internal override void Prepare()
        {
            if (road is null)
                return;

            if (alignment is null)
                return;

            if (road.CrossSections.Count is 0)
                return;

            // Cross sections with no points are removed from the road for good, not just filtered
            // from this view.
#if OTHER_DOMAIN_VERSION
            road.CrossSections.RemoveWhere(x => x.Points.Count is 0);
#endif

            // Sorting by Position means each cross section gets the next one along the alignment
            // as its connection partner. With A at 10, B at 20 and C at 30, the pairs are A→B and
            // B→C.
            var crossSections = road.CrossSections
                .Where(x => IdentityComparer.Instance.Equals(x.LocatedAlong, alignment))
                .OrderBy(x => x.DistanceAlong).ToList();

#if OTHER_DOMAIN_VERSION
            if (crossSections.Count > 1)
            {
                for (int index = 0; index < crossSections.Count - 1; index++)
                {
                    crossSectionConstructionPointConnector.SetNextCrossSectionFor(crossSections[index], crossSections[index + 1]);
                }
            }
#endif

            crossSectionMediator?.Prepare();

            modifiedCrossSections.Clear();
            newCrossSections.Clear();

            // The connector is reset after the next links are set. The links stay and only its
            // working state is cleared.
#if OTHER_DOMAIN_VERSION
            crossSectionConstructionPointConnector.Reset();
#endif
        }

        protected internal override void Reset()
        {
            Initialize();

            base.Reset();

            modifiedCrossSections.Clear();
            newCrossSections.Clear();

#if OTHER_DOMAIN_VERSION
            crossSectionMediator?.Reset();
            crossSectionConstructionPointConnector.Reset();
#endif

            if (IsActive || IsSelected)
            {
                var node = NodeViewModel
                    .Children
                    .OfType<NodeViewModel<CrossSectionGridViewModel>>()
                    .FirstOrDefault(x => (x.Value.CrossSection == currentCrossSection) == true);

                // If the current cross section is still listed and the bar position is a number,
                // the selection follows the bar. When no section matches that distance, the
                // selection stays on the current node.
                if ((node is not null)
                    && (currentCrossSection == node.Value.CrossSection)
                    && !double.IsNaN(InfrastructureManagerContext.PositionOnBar))
                {
                    node = SelectByDistanceAlong(InfrastructureManagerContext.PositionOnBar) ?? node;
                }

                SetCurrentCrossSection(node);

                // The next cross section is needed only while the point connections editor is
                // shown.
                if (showPointConnectionsEditor)
                {
                    SetNextCrossSection(node);
                }
            }

            ControlHost?.Reload(true);
        }

        protected internal override void UnlinkCrossSectionPointsConnections(object o)
        {
            crossSectionConstructionPointConnector.RemoveConnections(
                SelectedItems.OfType<NodeViewModel<CrossSectionConstructionPointGridViewModel>>().Select(x => x.Value).ToList(),
                NextCrossSectionSelectedItems.OfType<NodeViewModel<CrossSectionConstructionPointGridViewModel>>().Select(x => x.Value).ToList());

#if OTHER_DOMAIN_VERSION
            ControlHost.Invalidate(false);
#endif
        }

        protected internal override void UpdateCrossSectionTemplate(object o)
        {
            UpdateCrossSectionTemplate();
        }

        /// <summary>
        /// Creates the child nodes if this node model.
        /// </summary>
        protected override void CreateNodes()
        {
            // No nodes are made once the perspective is gone or was never set.
            if (InfrastructureManagerContext.Perspective?.IsDisposed ?? true)
            {
                return;
            }

            var crossSections = road?.CrossSections;

            if (crossSections is null)
            {
                return;
            }

            // The index in the road's full list is passed on, not a position among the filtered
            // sections, so indices can skip numbers.
            for (int index = 0; index < road.CrossSections.Count; index++)
            {
                var crossSection = road.CrossSections[index];
                if (!IdentityComparer.Instance.Equals(crossSection.LocatedAlong, alignment))
                {
                    continue;
                }

                CreateAndAddCrossSection(crossSection, index);
            }
        }

        /// <inheritdoc/>
        protected override bool HasItems() => NodeViewModel.HasItems;

        #endregion
    }
}
