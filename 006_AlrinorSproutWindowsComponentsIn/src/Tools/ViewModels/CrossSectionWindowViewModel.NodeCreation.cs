using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using static Alrinor.Sprout.Geometry.CurveUtils;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Infrastructure.Properties;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Alrinor.Sprout.Windows.Components.Infrastructure.Tools.ViewModels {

    public sealed partial class CrossSectionWindowViewModel : InfrastructureWindowViewModel {

        #region Private Methods

        private void AssignCrossSectionTemplate(ICrossSectionTemplate crossSectionTemplate) {
            if (road == null) { return; }
            if (alignment == null) { return; }

            if (crossSectionTemplate == null) { return; }

            NodeViewModel<CrossSectionGridViewModel> nextCrossSectionNode = null;
            // An existing current section keeps its place and only has its own links dropped.
            // Without one, a new section is made at distanceAlong between its neighbours.
            if (CurrentCrossSection != null) {
                crossSectionConstructionPointConnector.RemoveConnections(CurrentCrossSection);
            } else {
#if OTHER_DOMAIN_VERSION
                var gridViewModels = NodeViewModel.ItemsCollectionView.GetItemsSorted().ToList();
#endif

                // Sorting the grid rows first lets the previous and next sections be found around
                // distanceAlong, so only the links that crossed the gap are removed before the new
                // section is put in.
#if OTHER_DOMAIN_VERSION
                var previousCrossSectionNode = GetPreviousCrossSection(gridViewModels, distanceAlong);
                nextCrossSectionNode = GetNextCrossSection(gridViewModels, distanceAlong);
#endif

                // The previous section's successor links and the next section's predecessor links
                // are cut because the new section now sits between them. Either may be absent when
                // the section is inserted at an end.
#if OTHER_DOMAIN_VERSION
                crossSectionConstructionPointConnector.RemoveSuccesorsConnections(previousCrossSectionNode);
#endif
                crossSectionConstructionPointConnector.RemovePredecessorsConnections(nextCrossSectionNode);

                currentCrossSection = new CrossSection() { LocatedAlong = alignment };
                currentCrossSection.DistanceAlong = distanceAlong;

                // Recording the section as new makes CreatePointAlongCurve place it on the current
                // alignment instead of oldAlignment.
                newCrossSections.Add(currentCrossSection);

                // The point along the curve is computed lazily, on first use inside the background
                // task, and the lambda captures the field, so it reads the current section at that
                // time.
                currentPointAlongCurve = new FastLazy<PointAlongCurve>(() => CreatePointAlongCurve(currentCrossSection));

                road.CrossSections.Add(currentCrossSection);
                // The index passed is the section's position in road.CrossSections, which is the
                // last slot right after the Add.
                CreateAndAddCrossSection(currentCrossSection, road.CrossSections.Count - 1);

                // The tree node is found again by reference because CreateAndAddCrossSection does
                // not return the node it adds.
                currentCrossSectionNodeViewModel = (from node in NodeViewModel.Children.OfType<NodeViewModel<CrossSectionGridViewModel>>()
                                                    where node.Value.CrossSection == currentCrossSection
                                                    select node).FirstOrDefault();
            }

            currentCrossSection.Name = crossSectionTemplate.Name;
            // The old components are cleared before the template's components are added, so
            // assigning a template twice replaces them instead of stacking them.
            currentCrossSection.Components.Clear();

            currentCrossSection.Components.AddRange(
                crossSectionProducer.CreateCrossSectionComponents(crossSectionTemplate.Components, CreateRoadElement));

            modifiedCrossSections.Add(currentCrossSection);

            // Provide a busy ticket that's observed via the busy manager
            var busyTicket = BusyManager.Instance.GetTicket(typeof(CrossSectionWindowViewModel), "Creating cross section");

            try {
                // The task is not awaited, so the finally block disposes the busy ticket as soon
                // as the task is queued, not when the child nodes are built.
                Task.Run(() => {
#if OTHER_DOMAIN_VERSION
                    Alrinor.Sprout.Extensions.CollectionExtensions.AddRange(currentCrossSectionNodeViewModel.Children, crossSectionProducer.CreateCrossSectionComponentNodeViewModels(pointAlong: currentPointAlongCurve.Value.Point,
                        tangentPointAlong: currentPointAlongCurve.Value.Direction,
                        System.Linq.Enumerable.OfType<NodeViewModel<CrossSectionComponentGridViewModel>>(currentCrossSectionNodeViewModel.Children),
                        verticalOffset: 0));
#endif
                });
            } finally {
                if (busyTicket != null) {
                    busyTicket.Dispose();
                }
            }
        }

        private void CreateAndAddCrossSection(ICrossSection crossSection, int index) {
            NodeViewModel.Children.Add(CreateCrossSectionNodeViewModel(crossSection, index));

            // These two fields widen the known span of assigned distances. Each one moves only
            // outward, so removing sections never shrinks it here.
            if (lastAssignCrossSectionDistanceAlong < crossSection.DistanceAlong) {
                lastAssignCrossSectionDistanceAlong = crossSection.DistanceAlong;
            }

            if (firstAssignCrossSectionDistanceAlong > crossSection.DistanceAlong) {
                firstAssignCrossSectionDistanceAlong = crossSection.DistanceAlong;
            }
        }

        /// <summary>
        /// This builds one tree node per road element from the grouped component rows. It returns
        /// null for a null key or an empty group, and also when no row passes the template step,
        /// because nodeGroup is only set inside the loop.
        /// </summary>
        private NodeViewModel CreateCrossSectionComponentNodeViewModel(IGrouping<IRoadElement, CrossSectionComponentGridViewModel> group, IPoint3 pointAlong,
                    Vector3D tangentPointAlong, double verticalOffset) {
            if (group.Key == null || !group.Any()) { return null; }

            NodeViewModel nodeGroup = null;
            var crossSectionConstructionPointGridViewModels = new List<CrossSectionConstructionPointGridViewModel>();
            CrossSectionComponentGridViewModel defaultCrossSectionComponentGridViewModel = null;
            foreach (var cell in group) {
                // The first row of the group becomes the node's value, and later rows only add
                // their construction points.
                if (nodeGroup == null)
                {
                    nodeGroup = new NodeViewModel<CrossSectionComponentGridViewModel>(cell);
                }

                var crossSectionComponent = cell.CrossSectionComponent;

                if (crossSectionComponent == null
                    || !crossSectionProducer.TryCreateAndAssignCrossSectionComponentTemplate(pointAlong, tangentPointAlong,
                            crossSectionComponent, verticalOffset, out ICrossSectionComponentTemplate crossSectionComponentTemplate)) {
                    continue;
                }

                // save component without connection points
                if (crossSectionComponentTemplate.Points.Count == 0) {
                    if (crossSectionConstructionPointGridViewModels.Count == 0) {
                        defaultCrossSectionComponentGridViewModel = cell;
                    }

                    continue;
                }

                CrossSectionConstructionPointGridViewModel predecessor = null;
                // The predecessor chain is reset for each component, so points are linked only
                // within one component, in template order.
                for (int i = 0; i < crossSectionComponentTemplate.Points.Count; i++) {
                    var crossSectionConstructionPoint = crossSectionComponentTemplate.Points[i];
                    // A null point is skipped, but the index i keeps running. Later points keep
                    // their template index, and the chain jumps over the gap.
                    if (crossSectionConstructionPoint == null) { continue; }

                    var crossSectionConstructionPointGridViewModel = CreateCrossSectionConstructionPointGridViewModel(cell, crossSectionComponentTemplate, crossSectionConstructionPoint, i, ref predecessor);

                    crossSectionConstructionPointGridViewModels.Add(crossSectionConstructionPointGridViewModel);

                    // Template points are matched to component points by name. When no name
                    // matches, the row still appears in the tree but gets no connection.
                    var crossSectionPoint = crossSectionComponent.Points.FirstOrDefault(p => p.Name == crossSectionConstructionPoint.Name);

                    if (crossSectionPoint != null)
                    {
                        crossSectionConstructionPointConnector.Add(crossSectionPoint, crossSectionConstructionPointGridViewModel);
                    }
                }
            }

            // The returned index is where the synthesized centerline row is inserted. When no row
            // is created it is 0 and nothing is inserted.
            var centerlinePoint = GetCenterlinePoint(crossSectionConstructionPointGridViewModels, defaultCrossSectionComponentGridViewModel, out CrossSectionConstructionPointGridViewModel indexedPoint);
            if (indexedPoint != null)
            {
                crossSectionConstructionPointGridViewModels.Insert(centerlinePoint, indexedPoint);
            }

            InfrastructureDataMediator.InitializeReferences(crossSectionConstructionPointGridViewModels, indexedPoint);

            foreach (var crossSectionConstructionPointGridViewModel in crossSectionConstructionPointGridViewModels)
            {
                // A centerline row on a sided component is not shown as a child; it only flags the
                // component node. Centerline rows with no side are shown.
                if (crossSectionConstructionPointGridViewModel.IsPointOnCenterline
                    && crossSectionConstructionPointGridViewModel.CrossSectionComponent.Side != SideOfAlignment.Undefined)
                {
                    var crossSectionComponentViewModel = nodeGroup?.ValueViewModel as CrossSectionComponentGridViewModel;

                    if (crossSectionComponentViewModel != null)
                    {
                        crossSectionComponentViewModel.IsCenterlineNodeUndefined = true;
                    }
                }
                else
                {
                    nodeGroup?.Children.Add(new NodeViewModelWithErrorInfo<CrossSectionConstructionPointGridViewModel>(crossSectionConstructionPointGridViewModel));
                }
            }

            // Notification is turned back on only after all rows are linked and inserted, so the
            // wiring above raises no change events.
            foreach (var crossSectionConstructionPointGridViewModel in crossSectionConstructionPointGridViewModels) {
                crossSectionConstructionPointGridViewModel.IsNotifying = true;
            }

            return nodeGroup;
        }

        private CrossSectionConstructionPointGridViewModel CreateCrossSectionConstructionPointGridViewModel(CrossSectionComponentGridViewModel crossSectionComponentGridViewModel, ICrossSectionComponentTemplate template,
            ICrossSectionConstructionPoint crossSectionConstructionPoint, int index, ref CrossSectionConstructionPointGridViewModel predecessor) {
            var gridViewModel = CreateCrossSectionConstructionPointGridViewModel(crossSectionComponentGridViewModel.CrossSection,
                crossSectionComponentGridViewModel.CrossSectionComponent,
                template,
                crossSectionConstructionPoint,
                crossSectionComponentGridViewModel.IndexCrossSection,
                crossSectionComponentGridViewModel.IndexCrossSectionComponent,
                index,
                false);

            // Notification stays off until CreateCrossSectionComponentNodeViewModel finishes
            // building the whole group.
            gridViewModel.IsNotifying = false;

            if (predecessor != null)
            {
                gridViewModel.Predecessor = predecessor;
            }

            // The ref parameter carries the chain forward, so the next call links its row to this
            // one.
            predecessor = gridViewModel;
            return gridViewModel;
        }

        private CrossSectionConstructionPointGridViewModel CreateCrossSectionConstructionPointGridViewModel(ICrossSection crossSection, ICrossSectionComponent crossSectionComponent, ICrossSectionComponentTemplate crossSectionComponentTemplate,
            ICrossSectionConstructionPoint crossSectionConstructionPoint, int indexCrossSection, int indexCrossSectionComponent, int indexCrossSectionConstructionPoint, bool isPointOnCenterLine) {
#if OTHER_DOMAIN_VERSION
            var gridViewModel = InfrastructureDataProducer.CreateAndProjectOnAlignmentCrossSectionComponentConstructionPointGridViewModel(
                road, crossSection, crossSectionComponent, crossSectionComponentTemplate, crossSectionConstructionPoint,
                indexCrossSection, indexCrossSectionComponent, indexCrossSectionConstructionPoint, isPointOnCenterLine);
#endif

            // Every row made here is subscribed to this view model's handlers. Nothing shown here
            // unsubscribes them.
#if OTHER_DOMAIN_VERSION
            gridViewModel.PropertyChanged += OnPropertyChanged;
            gridViewModel.GeometryChanged += OnGeometryChanged;
            return gridViewModel;
#endif
#if !OTHER_DOMAIN_VERSION
            return default;
#endif
        }

        private NodeViewModel CreateCrossSectionNodeViewModel(ICrossSection crossSection, int index) {
#if OTHER_DOMAIN_VERSION
            var entityRepresentation = crossSection.GetRepresentation(InfrastructureManagerContext.Perspective);
#endif

            return new NodeViewModel<CrossSectionGridViewModel>(new CrossSectionGridViewModel(InfrastructureManagerContext.DomainItemViewModelContext, road, crossSection, index));
        }

        private string CreateNewPointId(ICrossSectionComponentTemplate crossSectionComponentTemplate) {
            var pointId = defaultPointId;
            // The new id is taken from defaultPointId with a number appended when the name is
            // already used by a point of the template. Null and empty names are ignored.
            return NumberedNameBuilder.AppendNumberIfNameExits(pointId,
                crossSectionComponentTemplate.Points.Select(x => x.Name).WhereNotNullOrEmpty().ToHashSet());
        }

        private PointAlongCurve CreatePointAlongCurve(ICrossSection crossSection) {
            // A new section lies on the current alignment, and an older one on oldAlignment. When
            // neither applies, an error is logged and a default PointAlongCurve is returned.
            if (newCrossSections.Contains(crossSection)) {
#if OTHER_DOMAIN_VERSION
                return ShapeBuilder.CreatePoint(alignment.Horizontal, alignment.Vertical, alignment.PositionSystem, crossSection.DistanceAlong, 0);
#endif
            } else if (oldAlignment != null) {
#if OTHER_DOMAIN_VERSION
                return ShapeBuilder.CreatePoint(oldAlignment.Horizontal, oldAlignment.Vertical, oldAlignment.PositionSystem, crossSection.DistanceAlong, 0);
#endif
            } else {
                Logger.Error($"No alignment is available for the given cross section");
            }

            return new PointAlongCurve();
        }

        private IRoadElement CreateRoadElement(string name) {
            // When no road or alignment is set, components get a null road element.
            if (road == null || alignment == null) {
                return null;
            }

            RoadElement roadElement = new RoadElement();
            roadElement.Name = name;
#if OTHER_DOMAIN_VERSION
            roadElement.SetDefaultAlignment(alignment);
#endif
            return roadElement;
        }

        private int GetCenterlinePoint(IReadOnlyList<CrossSectionConstructionPointGridViewModel> crossSectionConstructionPointGridViewModels,
            CrossSectionComponentGridViewModel defaultCrossSectionComponentGridViewModel,
            out CrossSectionConstructionPointGridViewModel centerlinePoint) {
            var index = GetIndexCenterline(crossSectionConstructionPointGridViewModels, out var indexedPoint, out var predecessorPoint);

            // A centerline row is created only when there is a point to anchor it to or a
            // point-less component to hold it. Otherwise the out value is null.
            if (indexedPoint == null && defaultCrossSectionComponentGridViewModel == null)
            {
                centerlinePoint = null;
                return 0;
            }

            // The centerline point sits at the origin of the section. Its name is numbered to
            // avoid a clash with the point names already collected, for example a second
            // centerline gets a number appended.
            var crossSectionConstructionPoint = new CrossSectionConstructionPoint() {
                Name = NumberedNameBuilder.AppendNumberIfNameExits(
                    Properties.Resources.CrossSection_ConstructionPoint_Centerline,
                    crossSectionConstructionPointGridViewModels.Select(c => c.Name).ToHashSet()),
                Position = Vector2D.Zero
            };

            // The point index is clamped to the last template point when index is larger than the
            // count. Because the test is strict, an index equal to the count passes through
            // unchanged.
            centerlinePoint = indexedPoint == null
                ? CreateCrossSectionConstructionPointGridViewModel(defaultCrossSectionComponentGridViewModel.CrossSection, defaultCrossSectionComponentGridViewModel.CrossSectionComponent,
                    defaultCrossSectionComponentGridViewModel.CrossSectionComponent.Template, crossSectionConstructionPoint, defaultCrossSectionComponentGridViewModel.IndexCrossSection, defaultCrossSectionComponentGridViewModel.IndexCrossSectionComponent, 0, true)
                : CreateCrossSectionConstructionPointGridViewModel(indexedPoint.CrossSection,
                    indexedPoint.CrossSectionComponent,
                    indexedPoint.CrossSectionComponentTemplate,
                    crossSectionConstructionPoint,
                    indexedPoint.IndexCrossSection,
                    indexedPoint.IndexCrossSectionComponent,
                    indexedPoint.CrossSectionComponentTemplate.Points.Count < index ? indexedPoint.CrossSectionComponentTemplate.Points.Count - 1 : index,
                    true);
            if (indexedPoint != null) {
                if (predecessorPoint != null) {
                    centerlinePoint.Predecessor = predecessorPoint;
                }
                // The new centerline row is spliced into the chain before indexedPoint. When
                // indexedPoint is itself the predecessor, the link is skipped so it does not point
                // to itself.
                if (indexedPoint != predecessorPoint) {
                    indexedPoint.Predecessor = centerlinePoint;
                }
            }
            return index;
        }

        private ICrossSection GetCurrentCrossSection() {
            // With no assigned section, a section interpolated at distanceAlong from the road's
            // sections is returned instead, and nothing is stored.
            if (currentCrossSection == null) {
                return InfrastructureBuilder.CreateCrossSectionInterpolation(distanceAlong, road.CrossSections, alignment);
            }

            return currentCrossSection;
        }

        #endregion Private Methods
    }
}
