/*
 * Builds navigator tree nodes for library content: features, cut-fill and comparison maps,
 * surfaces, GNSS chains, setups and baselines, roads and road elements, scans, traverses and
 * technical points. Most builders take the view-model context and the domain object as object and
 * cast them to DomainItemViewModelContext and the concrete domain types. The composite builders
 * call the simpler ones. Road nodes collect alignment, cross-section and road-element children,
 * and road elements collect alignment, surface and visible feature children. Scan groups and
 * instrument setups add one child per scan or valid baseline, and some builders return null when
 * there is nothing to show.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.ProjectNavigator.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.ProjectNavigator.Library
{
    internal sealed partial class LibraryTreeBuilder
    {
        /// <summary>
        /// Picks the node shape by the runtime type of feature, tested in order: CutFillMap, then
        /// ComparisonMap, then Surface, then a generic node for anything else. Only the two map
        /// kinds get an object reference, a date and a contour comparer for their children, and
        /// only surfaces get children built here.
        /// </summary>
        private static NodeViewModel CreateFeatureNode(object vmContext, object feature, object imageKey,
            bool showVisibilityMarkerRole)
        {
            if (feature is CutFillMap cutFillMap)
            {
                // The date comes straight from cutFillMap.DateTime, while the comparison map
                // branch derives it through GetFeatureEntityDateTime.
                var cutFillMapNode = new NavigatorItemNode((DomainItemViewModelContext)vmContext, cutFillMap,
                    (IObjectReference)CreateObjectReference(cutFillMap), (string)GetFeatureEntityId(feature),
                    (string)imageKey, cutFillMap.DateTime, showVisibilityMarkerRole, true, false,
                    (IComparer<IBaseViewModel>)GetCutFillMapContourNodeComparer());

                // Runs after construction, so the node passed in is already fully built;
                // comparison maps use ApplyNodeStateChanges instead.
                ApplyNodeChanges(vmContext, cutFillMapNode, cutFillMap);

                return cutFillMapNode;
            }

            if (feature is ComparisonMap comparisonMap)
            {
                var comparisonMapNode = new NavigatorItemNode((DomainItemViewModelContext)vmContext, comparisonMap,
                    (IObjectReference)CreateObjectReference(comparisonMap), (string)GetFeatureEntityId(feature),
                    (string)imageKey, GetFeatureEntityDateTime(comparisonMap), showVisibilityMarkerRole, true, false,
                    (IComparer<IBaseViewModel>)GetComparisonMapContourNodeComparer());

                ApplyNodeStateChanges(vmContext, comparisonMapNode, comparisonMap);

                return comparisonMapNode;
            }

            if (feature is Surface surface)
            {
                var featureNode = new NavigatorItemNode((DomainItemViewModelContext)vmContext, surface,
                    (string)GetFeatureEntityId(feature), (string)imageKey, showVisibilityMarkerRole, false, true);

                // Children are added after the node exists, because AddChildrenNodes receives the
                // node itself.
                AddChildrenNodes(vmContext, featureNode, surface);

                return featureNode;
            }

            // Fallback for any other feature; a feature that is not an IDomainObject fails at this
            // cast.
            return new NavigatorItemNode((DomainItemViewModelContext)vmContext, (IDomainObject)feature,
                (string)GetFeatureEntityId(feature), (string)imageKey, showVisibilityMarkerRole, true, false);
        }

        /// <summary>
        /// Uses the same flag set (true, true, false) as road element feature nodes.
        /// </summary>
        private static NodeViewModel CreateGeoreferencedImageNode(object vmContext, object georeferencedImage)
        {
            return CreateImageNode(vmContext, georeferencedImage, true, true, false);
        }

        /// <summary>
        /// All three flags are false here; the cast is needed because CreateImageNode is declared
        /// to return NodeViewModel.
        /// </summary>
        private static NavigatorItemNode CreateGNSSBaselineNode(object vmContext, object baseline)
        {
            return (NavigatorItemNode)CreateImageNode(vmContext, baseline, false, false, false);
        }

        private static NodeViewModel CreateGNSSChainNode(object vmContext, object gnssChain, bool isMainNode)
        {
            // A main chain node uses the short Create overload, while a nested one passes three
            // true flags and orders its children with GNSSChainNodeComparer.
            return isMainNode
                ? NavigatorItemNode.Create((DomainItemViewModelContext)vmContext, (IDomainObject)gnssChain, true)
                : NavigatorItemNode.Create((DomainItemViewModelContext)vmContext, (IDomainObject)gnssChain,
                    true, true, true, GNSSChainNodeComparer.Instance);
        }

        /// <summary>
        /// Returns null when the setup is null or none of its baselines pass the validity filter,
        /// so callers must handle a missing node. A non-null setup must be a key in
        /// setupsToGNSSBaselines, or the dictionary lookup throws.
        /// </summary>
        private static NodeViewModel CreateGNSSInstrumentSetupNode(object vmContext,
            IDictionary<ISetup, ISet<GNSSBaseline>> setupsToGNSSBaselines, object instrumentSetup)
        {
            var domainVmContext = (DomainItemViewModelContext)vmContext;

            if (instrumentSetup != null)
            {
                // Keeps only baselines whose ValidityPeriod contains the time of
                // ValidAment.Transformation2, then sorts them by ascending Date so the children
                // follow that order.
                var gnssBaselinesForSetup = setupsToGNSSBaselines[(ISetup)instrumentSetup]
                    .Where(baseline => baseline.ValidityPeriod.Contains(baseline.ValidAment.Transformation2.Time))
                    .OrderBy(baseline => baseline.Date)
                    .ToList();

                if (gnssBaselinesForSetup.Count > 0)
                {
                    var gnssInstrumentNode = NavigatorItemNode.Create(domainVmContext, (IDomainObject)instrumentSetup,
                        true, true, false);

                    // Setup nodes are paged because they can hold one child per baseline.
                    gnssInstrumentNode.HasPager = true;

                    var childNodes = new List<NavigatorItemNode>(gnssBaselinesForSetup.Count);

                    childNodes.AddRange(gnssBaselinesForSetup.Select(
                        gnssBaseline => (NavigatorItemNode)CreateGNSSBaselineNode(domainVmContext, gnssBaseline)));

                    gnssInstrumentNode.Children.AddRange(childNodes);

                    return gnssInstrumentNode;
                }
            }

            return null;
        }

        /// <summary>
        /// Shared by georeferenced images, baselines, road element features and technical points,
        /// which differ only in the three flags passed through.
        /// </summary>
        private static NodeViewModel CreateImageNode(object vmContext, object image, bool showVisibilityMarker,
            bool showHideEntity, bool showHideChildEntities)
        {
            return NavigatorItemNode.Create((DomainItemViewModelContext)vmContext, (IDomainObject)image,
                showVisibilityMarker, showHideEntity, showHideChildEntities);
        }

        private static NodeViewModel CreateRoadElementFeatureNode(object vmContext, object feature)
        {
            return CreateImageNode(vmContext, feature, true, true, false);
        }

        /// <summary>
        /// The reference lambda reads RoadElements[index] from the road, so index must be the
        /// element's position in that list, as CreateRoadNode passes it.
        /// </summary>
        private static NodeViewModel CreateRoadElementNode(object vmContext, object road, object roadElement, int index)
        {
            var vmContextLocal = (DomainItemViewModelContext)vmContext;

            // The label comes from the representation provider of the document's perspective, not
            // from the element itself.
            var roadRepresentationProvider = ((IPerspective)GetPerspective(GetDocumentContext(vmContextLocal)))
                .RepresentationProvider;

            ObjectReference<Road, IRoadElement> roadElementReference =
                ObjectReference.Create<Road, IRoadElement>((Road)road, roadReference => roadReference.RoadElements[index]);

            // DateTime.MinValue is passed as the node date, and RoadElementNodeComparer orders the
            // children added below.
            var roadElementNode = new NavigatorItemNode(vmContextLocal, (IDomainObject)roadElement, roadElementReference,
                (string)GetRepresentationLabel(GetEntityRepresentation(roadRepresentationProvider, roadElement)),
                Images.RoadElement.ToString(), DateTime.MinValue, true, false, true,
                RoadElementNodeComparer.Instance);

            roadElementNode.HasPager = true;

            // Children are appended in this order: the locating alignment, the resolved surface,
            // then each visible feature component.
            var locatedBy = ((ISurfaceElement)roadElement).LocatedBy;

            if (locatedBy != null)
            {
                var alignmentFeatureNode = CreateAlignmentNode(vmContextLocal, (Alignment)locatedBy, true);

                roadElementNode.Children.Add(alignmentFeatureNode);
            }

            // The surface is only resolved when the element names one, and a name that resolves to
            // nothing adds no node.
            if (!IsNullOrEmptyString(((ISurfaceElement)roadElement).Surface))
            {
                var surface = (Surface)GetSurfaceOfElement(roadElement, GetResolver(GetDocumentContext(vmContextLocal)));

                if (surface != null)
                {
                    var surfaceFeatureNode = new NavigatorItemNode(vmContextLocal, surface,
                        (string)GetFeatureEntityId(surface), Images.Feature.ToString(), true, true, false);

                    roadElementNode.Children.Add(surfaceFeatureNode);
                }
            }

            ((IRoadElement)roadElement).Components
                .Select(component => component as IFeature)
                .Where(feature => feature != null && feature.IsVisible)
                .ForEach(feature =>
                {
                    // Components that are not IFeature or are not visible were filtered out above;
                    // these nodes use the RoadElement image key, while the surface node uses
                    // Feature.
                    var surfaceFeatureNode = new NavigatorItemNode(vmContextLocal, feature,
                        (string)GetFeatureEntityId(feature), Images.RoadElement.ToString(), true, true, false);

                    roadElementNode.Children.Add(surfaceFeatureNode);
                });

            return roadElementNode;
        }

        /// <summary>
        /// Returns null for a null road; otherwise builds the road node and appends alignment,
        /// cross-sections and road-element children.
        /// </summary>
        private static NodeViewModel CreateRoadNode(object vmContext, object road)
        {
            NavigatorItemNode roadNode;

            if (road != null)
            {
                roadNode = NavigatorItemNode.Create((DomainItemViewModelContext)vmContext, (Road)road, true, false, true,
                    RoadNodeComparer.Instance);
            }
            else
            {
                return null;
            }

            if (((Road)road).Alignment != null)
            {
                roadNode.Children.Add(CreateAlignmentNode(vmContext, ((Road)road).Alignment, true));
            }

            // The cross-sections node is added only when at least one cross section exists.
            if (((Road)road).CrossSections.Count > 0)
            {
                roadNode.Children.Add(CreateCrossSectionsNode(vmContext, road));
            }

            // The loop walks the full list and skips null entries without renumbering. For
            // example, with elements [A, null, C], C still gets index 2, so its reference resolves
            // to the right slot.
            for (var index = 0; index < ((Road)road).RoadElements.Count; index++)
            {
                var roadElement = ((Road)road).RoadElements[index];

                if (roadElement != null)
                {
                    roadNode.Children.Add(CreateRoadElementNode(vmContext, road, roadElement, index));
                }
            }

            return roadNode;
        }

        /// <summary>
        /// Groups are sorted by metadata. When Scans is null, the null-conditional comparison is
        /// false, so a null list and an empty list both give a group with no children.
        /// </summary>
        private static NodeViewModel CreateScanGroupNode(object vmContext, object scanGroup)
        {
            var domainVmContext = (DomainItemViewModelContext)vmContext;

            var scanGroupNode = (NavigatorItemNode)CreateSortedItemNode(domainVmContext, scanGroup,
                SortKind.Metadata, false, true, false, true);

            if (((ScanGroup)scanGroup).Scans?.Count > 0)
            {
                scanGroupNode.Children.AddRange((((ScanGroup)scanGroup).Scans).Select(_ => CreateScanNode(domainVmContext, _)));
            }

            return scanGroupNode;
        }

        private static NodeViewModel CreateScanNode(object vmContext, object scan)
        {
            return (NodeViewModel)CreateItemNodeWithVisibility(vmContext, scan, true);
        }

        private static NavigatorItemNode CreateTechnicalPointNode(object vmContext, object technicalPoint)
        {
            return (NavigatorItemNode)CreateImageNode(vmContext, technicalPoint, false, true, false);
        }

        private static NodeViewModel CreateTraverseNode(object vmContext, object tpsTraverseApplication)
        {
            return NavigatorItemNode.Create((DomainItemViewModelContext)vmContext, (IDomainObject)tpsTraverseApplication, true);
        }

        /// <summary>
        /// Chooses an identifier by priority. A "name" property comes first, prefixed by EntityKey
        /// when one exists: key "A" and name "Top" give "A_Top". Otherwise the EntityKey alone is
        /// used, then the hash code of Plane, and last a new Guid that differs on every call.
        /// </summary>
        private static string GetComparisonMapReferenceNodeIdentifier(object comparisonMapReference)
        {
            object name = null;

            // Comparing with true makes a null Properties dictionary count the same as a missing
            // name.
            if (((IComparisonMapReference)comparisonMapReference).Properties?.TryGetValue("name", out name) == true)
            {
                if (IsNullOrEmptyString(((IComparisonMapReference)comparisonMapReference).EntityKey))
                {
                    return name.ToString();
                }

                return string.Format("{0}_{1}", ((IComparisonMapReference)comparisonMapReference).EntityKey, name);
            }

            if (!IsNullOrEmptyString(((IComparisonMapReference)comparisonMapReference).EntityKey))
            {
                return (string)((IComparisonMapReference)comparisonMapReference).EntityKey;
            }

            if (((IComparisonMapReference)comparisonMapReference).Plane.HasValue)
            {
                var plane = ((IComparisonMapReference)comparisonMapReference).Plane.Value;
                var hashCode = plane.GetHashCode();
                return hashCode.ToString();
            }

            return Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Attaches the root group to the library node while it has children and detaches it when
        /// it is empty. The Contains check stops a second add of the same group.
        /// </summary>
        private void AddOrRemoveRootNode(NavigatorGroupNode rootNode)
        {
            if (rootNode.Children.Count > 0)
            {
                if (!this.libraryNode.Children.Contains(rootNode))
                {
                    this.libraryNode.Children.Add(rootNode);
                }
            }
            else
            {
                this.libraryNode.Children.Remove(rootNode);
            }

            // Validation runs whether the group was added, kept or removed.
            ValidateNodeOn(GetEntityVisibilityManager(), rootNode);
        }
    }
}
