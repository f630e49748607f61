namespace Alrinor.Sprout.Windows.Components.Infrastructure.Tools.ViewModels
{
    using Caliburn.Micro;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Infrastructure;
    using Alrinor.Sprout.Dom.Persistence;
    using Alrinor.Sprout.Extensions;
    using static Alrinor.Sprout.Geometry.CurveUtils;
    using Alrinor.Sprout.Geomatics.Infrastructure;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Windows.Components.ViewModels;
    using Alrinor.Sprout.Windows.ViewModels;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public sealed partial class CrossSectionWindowViewModel : InfrastructureWindowViewModel
    {
        protected override void Update(ModelChangedEventArgs modelChangedEventArgs)
        {
            base.Update(modelChangedEventArgs);

#if OTHER_DOMAIN_VERSION
            if (modelChangedEventArgs.IsReset)
            {
                this.UpdateCrossSectionTemplates(
                    this.ProjectDocumentContext);
            }
#endif

            // Template changes are applied step by step as added, modified and removed sets. This
            // runs even after a reset, so a reset that reports template changes updates them
            // twice.
            if (((PersistenceCatalogEventArgs)modelChangedEventArgs).AnyChangesOfType<Alrinor.Sprout.Dom.Infrastructure.Road
                    .CrossSectionTemplate>())
            {
                this.UpdateCrossSectionTemplates(
                    ((PersistenceCatalogEventArgs)modelChangedEventArgs)
                    .NewEntitiesOfType<Alrinor.Sprout.Dom.Infrastructure.Road.CrossSectionTemplate>(),
                    ((PersistenceCatalogEventArgs)modelChangedEventArgs)
                    .ModifiedEntitiesOfType<Alrinor.Sprout.Dom.Infrastructure.Road.CrossSectionTemplate>(),
                    ((PersistenceCatalogEventArgs)modelChangedEventArgs)
                    .RemovedEntitiesOfType<Alrinor.Sprout.Dom.Infrastructure.Road.CrossSectionTemplate>());
            }

            // Only changes to surfaces this road refers to make the shape factory recompute its
            // derived data.
            if (road != null)
            {
                if (((PersistenceCatalogEventArgs)modelChangedEventArgs).ModifiedEntities != null)
                {
                    if (((PersistenceCatalogEventArgs)modelChangedEventArgs)
                        .ModifiedEntities.Select(x => x.Id).Intersect(this.road.Surfaces)
                        .Any())
                    {
                        // A surface we derived some information from changed, so update that information.
                        var shapeManager = this.ControlHost?.ShapeManager
                        .StyledShapeFactory.Value as
                            CrossSectionStyledShapeFactory;
                        if (shapeManager != null)
                        {
#if OTHER_DOMAIN_VERSION
                            shapeManager.UpdateForModification();
#endif
                        }
                    }
                }
            }
        }

        private static int GetIndexCenterline(
            IReadOnlyList<CrossSectionConstructionPointGridViewModel> crossSectionConstructionPointGridViewModels,
            out CrossSectionConstructionPointGridViewModel
            crossSectionConstructionPointGridViewModel,
            out CrossSectionConstructionPointGridViewModel predecessor)
        {
            crossSectionConstructionPointGridViewModel = default(CrossSectionConstructionPointGridViewModel);
            predecessor = default(CrossSectionConstructionPointGridViewModel);

            int indexCenterline = 0;

            Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionComponentTemplate componentTemplate = null;
            int indexCldrStart = 0;
            int sign = -1;

            for (int i = 0; i < crossSectionConstructionPointGridViewModels.Count; i++)
            {
                // Find the component (not on construction surface) starting most to the left.

                if (crossSectionConstructionPointGridViewModels[i].CrossSectionComponent.Side !=
                    SideOfAlignment.OnConstructionSurface &&
                    !double.IsNaN(crossSectionConstructionPointGridViewModels[i].AbsoluteHorizontalOffset))
                {
                    // Each change of template restarts the count, so the returned index is
                    // relative to the current template and not the whole list.
                    if (!ReferenceEquals(componentTemplate,
                        crossSectionConstructionPointGridViewModels[i].CrossSectionComponentTemplate))
                    {
                        indexCldrStart = i;
                        componentTemplate = crossSectionConstructionPointGridViewModels[i]
                            .CrossSectionComponentTemplate;
                    }

                    int newSign = Math.Sign(crossSectionConstructionPointGridViewModels[i]
                        .AbsoluteHorizontalOffset);

                    // The scan starts with sign -1, so the first row with a zero or positive
                    // offset ends the search. Example: offsets -2.0, -0.5, 1.0 stop at the 1.0
                    // row, and the -0.5 row is the one recorded before it.
                    if (newSign > sign)
                    {
                        // Found a component that is starting more to the left.

                        crossSectionConstructionPointGridViewModel =
                            crossSectionConstructionPointGridViewModels[i];

                        // The explicit Predecessor wins; otherwise the previous grid row is used,
                        // and the first row has none.
                        predecessor = crossSectionConstructionPointGridViewModel.Predecessor as
                            CrossSectionConstructionPointGridViewModel ??
                            (i > 0 ? crossSectionConstructionPointGridViewModels[i - 1] : null);

                        // Converts the running index into a position relative to the first row of
                        // the current component template. Example: template starts at row 3 and
                        // the previous valid row was 5, so the result is 2; an index before that
                        // start gives 0.
                        indexCenterline = indexCenterline < indexCldrStart
                            ? 0
                            : indexCenterline - indexCldrStart;

                        break;
                    }

                    // Only rows that pass the filter update the index and sign, so NaN offsets and
                    // construction-surface rows are skipped over.
                    indexCenterline = i;
                    sign = newSign;
                }
            }

            // When no row reaches the positive side, the last row serves as both the result and
            // its predecessor. With an empty list both stay null and 0 is returned.
            if (crossSectionConstructionPointGridViewModel == null)
            {
                // Could not find a valid component, so use the last construction point.
                crossSectionConstructionPointGridViewModel =
                    crossSectionConstructionPointGridViewModels.LastOrDefault();
                predecessor = crossSectionConstructionPointGridViewModel;
            }

            return indexCenterline;
        }

        private static NodeViewModel<CrossSectionGridViewModel> GetNextCrossSection(
            IReadOnlyCollection<NodeViewModel> nodeViewModels, double distanceAlong)
        {
            // Returns the first node in list order beyond distanceAlong. This is the nearest one
            // only when the nodes are sorted by distance. A node at exactly the same distance is
            // never returned.
            for (int i = 0; i < nodeViewModels.Count; i++)
            {
                NodeViewModel<CrossSectionGridViewModel> crossSectionNodeViewModel =
                    nodeViewModels.ElementAt(i) as
                        NodeViewModel<CrossSectionGridViewModel>;

                // Children that are not cross-section nodes, such as component rows, are skipped.
                if (crossSectionNodeViewModel == null ||
                    crossSectionNodeViewModel.Value.DistanceAlong <= distanceAlong)
                {
                    continue;
                }

                return crossSectionNodeViewModel;
            }

            return null;
        }

        private static NodeViewModel<CrossSectionGridViewModel> GetPreviousCrossSection(
            IReadOnlyCollection<NodeViewModel> nodeViewModels, double distanceAlong)
        {
            // Scans from the end, so for nodes sorted by distance it returns the closest one
            // before distanceAlong.
            for (int i = nodeViewModels.Count - 1; i >= 0; i--)
            {
                NodeViewModel<CrossSectionGridViewModel> crossSectionNodeViewModel =
                    nodeViewModels.ElementAt(i) as
                        NodeViewModel<CrossSectionGridViewModel>;

                if (crossSectionNodeViewModel == null ||
                    crossSectionNodeViewModel.Value.DistanceAlong >= distanceAlong)
                {
                    continue;
                }

                return crossSectionNodeViewModel;
            }

            return null;
        }

        private static double GetVerticalOffset(
            IReadOnlyCollection<Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionComponent>
                crossSectionComponents,
            double pointAlongHeight)
        {
            double verticalOffset = double.NaN;

            int constructionSurfaceCount =
                crossSectionComponents.Count(x => x.Side == SideOfAlignment.OnConstructionSurface);

            // An offset is computed only when the section mixes components on and off the
            // construction surface. If all or none lie on it, NaN is returned.
            if (constructionSurfaceCount != 0 &&
                constructionSurfaceCount != crossSectionComponents.Count)
            {
                Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionComponent crossSectionComponent =
                    crossSectionComponents.First(x =>
                        x.Side != SideOfAlignment.OnConstructionSurface);

                Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionComponentTemplate componentTemplate =
                    crossSectionComponent.Template;

                Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionPoint crossSectionPoint =
                    crossSectionComponent.Points.FirstOrDefault();

                if (crossSectionPoint != null)
                {
                    double pointAlongHeightAddition = 0.0;

                    // A NaN alignment height adds nothing, so the offset is taken from the
                    // template point alone.
                    if (!double.IsNaN(pointAlongHeight))
                    {
                        // Set initial offset given by alignment.
                        pointAlongHeightAddition = pointAlongHeight;
                        // The template's VerticalOrigin is added when it is defined.
                        if (!double.IsNaN(componentTemplate.VerticalOrigin))
                        {
                            pointAlongHeightAddition += componentTemplate.VerticalOrigin;
                        }
                    }

                    // Offset = point height minus the template point's Y minus the alignment
                    // height. Example: point Z 105.0, template Y 0.5, alignment height 100.0 gives
                    // 4.5. ConstructionPointIndex is 1-based here, so index 1 reads template point
                    // 0; a value of 0 would read index -1 and throw.
                    verticalOffset = crossSectionPoint.GetZ() -
                                     componentTemplate.Points[crossSectionPoint.ConstructionPointIndex - 1]
                                         .Position.Y -
                                     pointAlongHeightAddition;
                }
                else
                {
                    // A component with no points gives an offset of zero rather than NaN.
                    verticalOffset = 0.0;
                }
            }

            return verticalOffset;
        }

        private void AddCrossSectionComponentGridViewModels(
            NodeViewModel nodeViewModel,
            Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSection crossSection,
            int crossSectionIndex,
            PointAlongCurve pointAlongCurve,
            double verticalOffset)
        {
            // Unassigned components are given road elements first, so the grouping by RoadElement
            // below covers them too.
            crossSectionMediator.AddUnassignedComponents(crossSection, this.CreateRoadElement);

            // The list is built before filtering, so rowIndex counts every component, including
            // those without a template that are filtered out afterwards.
#if OTHER_DOMAIN_VERSION
            IEnumerable<CrossSectionComponentGridViewModel> crossSectionComponentGridViewModels =
                new List<CrossSectionComponentGridViewModel>(
                    crossSection.Components.Select((crossSectionComponent, rowIndex) =>
                        new CrossSectionComponentGridViewModel(this.SurfaceChoices,
                            crossSection,
                            crossSectionComponent,
                            crossSectionIndex,
                            rowIndex,
                            pointAlongCurve,
                            verticalOffset)))
                        .Where(x => x.CrossSectionComponentTemplate != null);
#endif

            // A natural sort puts template index "2" before "10".
#if OTHER_DOMAIN_VERSION
            var orderByValues =
                crossSectionComponentGridViewModels.OrderBy(x => x.CrossSectionComponentTemplate.Index,
                    new NaturalComparer());
#endif

#if OTHER_DOMAIN_VERSION
            ((NodeViewModelList)nodeViewModel).AddRange(orderByValues.GroupBy(x => x.RoadElement,
                    IdentifyableComparer<Alrinor.Sprout.Dom.Infrastructure.Road.IRoadElement>.Instance)
                .Select(currentCrossSectionComponentGrouping =>
                    CreateCrossSectionComponentNodeViewModel(currentCrossSectionComponentGrouping,
                        crossSection, nodeViewModel)).WhereNotNull());
#endif
        }

        private NodeViewModel AddCrossSectionConstructionPoint(
            CrossSectionConstructionPointGridViewModel crossSectionConstructionPointGridViewModel,
            bool above)
        {
            // ElementAt throws when SelectedIndex is out of range, so the null check below only
            // covers a null child.
            NodeViewModel nodeViewModelParent = ((NodeViewModel)currentCrossSectionNodeViewModel).Children
                .ElementAt(this.SelectedIndex);

            if (nodeViewModelParent == null)
            {
                return null;
            }

            if (crossSectionConstructionPointGridViewModel == null)
            {
                return null;
            }

            // Inserting at the current index puts the new point before the selected one; a
            // reversed point on the left side is also inserted at its own index, since its row
            // order runs opposite to the template order.
#if OTHER_DOMAIN_VERSION
            int indexCldr = above ||
                            (crossSectionConstructionPointGridViewModel.IsOnLeftSide &&
                             crossSectionConstructionPointGridViewModel.IsReversed)
                ? crossSectionConstructionPointGridViewModel.IndexCrossSectionConstructionPoint
                : crossSectionConstructionPointGridViewModel.IndexCrossSectionConstructionPoint + 1;
#endif

            Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionComponentTemplate componentTemplate =
                crossSectionConstructionPointGridViewModel.CrossSectionComponent.Template as
                    Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionComponentTemplate;

            if (componentTemplate == null)
            {
                return null;
            }

#if OTHER_DOMAIN_VERSION
            var newCrossSectionConstructionPoint =
                new Alrinor.Sprout.Dom.Infrastructure.Road.CrossSectionConstructionPoint
                {
                    Name = this.CreateNewPointId(componentTemplate),
                    Offset = new Vector2D(above ? -0.1 : 0.1,
                        crossSectionConstructionPointGridViewModel.AbsoluteVerticalOffset)
                };
#endif

            // The template is changed before the grid row is built, so indexCldr must match the
            // new position in Points.
#if OTHER_DOMAIN_VERSION
            componentTemplate.Points.Insert(indexCldr, newCrossSectionConstructionPoint);
#endif

#if OTHER_DOMAIN_VERSION
            CrossSectionConstructionPointGridViewModel newCrossSectionConstructionPointGridViewModel =
                this.CreateCrossSectionConstructionPointGridViewModel(
                    (Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSection)crossSectionConstructionPointGridViewModel
                        .CrossSection,
                    crossSectionConstructionPointGridViewModel.CrossSectionComponent,
                    componentTemplate,
                    newCrossSectionConstructionPoint,
                    crossSectionConstructionPointGridViewModel.Predecessor,
                    crossSectionConstructionPointGridViewModel.VerticalConstraintGeometry,
                    indexCldr,
                    false);
#endif

            // Points built by slope are initialised without the flag that the other construction
            // kinds pass.
#if OTHER_DOMAIN_VERSION
            this.InfrastructureDataMediator.InitializeConstructionPoint(
                newCrossSectionConstructionPointGridViewModel,
                crossSectionConstructionPointGridViewModel,
                crossSectionConstructionPointGridViewModel.ConstructionKind != CrossSectionPointConstructionKind.Slope,
                above);
#endif

#if OTHER_DOMAIN_VERSION
            this.InfrastructureDataMediator.CopyConstraints(
                newCrossSectionConstructionPointGridViewModel,
                crossSectionConstructionPointGridViewModel);
#endif

#if OTHER_DOMAIN_VERSION
            this.InfrastructureDataMediator.UpdateModificationTimeStamp(
                newCrossSectionConstructionPointGridViewModel);
#endif

#if OTHER_DOMAIN_VERSION
            var nodeViewModelWithErrorInfo =
                new NodeViewModelWithErrorInfo<CrossSectionConstructionPointGridViewModel>(
                    newCrossSectionConstructionPointGridViewModel);
#endif

#if OTHER_DOMAIN_VERSION
            ((NodeViewModelList)nodeViewModelParent).Add(nodeViewModelWithErrorInfo);
#endif

            // The section is recorded as modified before the geometry event and the save, so later
            // processing sees it.
            modifiedCrossSections.AddIfNotNull(currentCrossSection);

            this.OnGeometryChanged(this, EventArgs.Empty);

            // Each inserted point is saved at once instead of being batched.
            this.InfrastructureManagerContext.RaiseUpdatedEvent();

#if OTHER_DOMAIN_VERSION
            return nodeViewModelWithErrorInfo;
#endif
#if !OTHER_DOMAIN_VERSION
            return default;
#endif
        }

        private void AddOrUpdateCrossSectionComponents(
            NodeViewModel<CrossSectionGridViewModel> nodeViewModel,
            PointAlongCurve pointAlongCurve)
        {
            // Rows are built only once for an empty node. After that the existing rows are
            // refreshed, so a change in the component count is not picked up here.
            if (!nodeViewModel.HasItems && nodeViewModel.Value.CrossSection != null)
            {
                this.AddCrossSectionComponentGridViewModels(nodeViewModel, nodeViewModel.Value.CrossSection,
                    nodeViewModel.Value.Index, pointAlongCurve,
                    GetVerticalOffset(nodeViewModel.Value.CrossSection.Components,
                        nodeViewModel.Value.CrossSection.PointAlong.Z));
            }
            else
            {
                foreach (NodeViewModel child in nodeViewModel.Children)
                {
                    child.Refresh();

                    child.Children.OfType<NodeViewModel<CrossSectionConstructionPointGridViewModel>>()
                        .ForEach(crossSectionPointNodeViewModel =>
                        {
                            // Update recomputes the values, and Refresh then tells the bound view
                            // that every property has changed.
                            crossSectionPointNodeViewModel.Value.Update();

                            ((Caliburn.Micro.PropertyChangedBase)crossSectionPointNodeViewModel.Value)
                                .Refresh();
                        });
                }
            }
        }
    }
}
