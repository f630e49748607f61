/*
 * Builds project navigator tree nodes for library items: the cross sections of a road, abstract
 * points backed by technical points, alignments with their horizontal and vertical parts,
 * comparison maps grouped by reference, and cut/fill maps grouped by reference surface. Each
 * method takes the view-model context as an object and casts it to DomainItemViewModelContext.
 * That context's perspective representation provider supplies labels and image keys, and its query
 * cache resolves surfaces and reference labels. Child nodes reach their domain object through
 * ObjectReference lambdas that re-read a property or list slot on the parent. The grouping
 * builders return null when they cannot make a header, and then add no children.
 */
using JetBrains.Annotations;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Comparer;
using Alrinor.Sprout.Windows.Components.ProjectNavigator.Properties;
using Alrinor.Sprout.Windows.Components.ProjectNavigator.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Windows.Components.ProjectNavigator.Library
{
    internal sealed partial class LibraryTreeBuilder
    {
        /// <summary>
        /// Appends one item node per cross section to the given node's Children, in road list
        /// order. Each node has the image key "CrossSection" and the label from the representation
        /// provider. A road with no cross sections leaves the node unchanged. The object parameters
        /// are cast directly, so passing the wrong types throws InvalidCastException.
        /// </summary>
        private static void AddCrossSections(object vmContext, object nodeViewModel, object road)
        {
            EntityRepresentationProvider representations = ((DomainItemViewModelContext) vmContext).DocumentContext.Perspective.RepresentationProvider;
            for(int i = 0; i < ((Road) road).CrossSections.Count; ++i)
            {
                // A for-loop variable is shared across iterations, so the lambda captures a copy of
                // i; each reference then resolves to the index of its own cross section.
                int index = i;
                // The reference reads slot index of the road's list again when it is resolved, not
                // the cross-section instance captured now.
                ObjectReference<Road, ICrossSection> objectReference = ObjectReference.Create((Road) road, r => r.CrossSections[index]);
                ICrossSection crossSection = ((Road) road).CrossSections[i];
                ((NodeViewModel) nodeViewModel).Children.Add(new NavigatorItemNode((DomainItemViewModelContext) vmContext, (IDomainObject) crossSection, (IObjectReference) objectReference, representations.GetRepresentation((IMetadataProvider) crossSection).Label, "CrossSection", DateTime.MinValue, true, true, false));
            }
        }


        /// <summary>
        /// Looks up the abstract point's technical points and delegates to the collection overload.
        /// The IDictionary indexer throws KeyNotFoundException when the point is not a key, so
        /// callers must pass a point the map contains.
        /// </summary>
        [CanBeNull]
        private static NodeViewModel CreateAbstractPointNode(object vmContext, IDictionary<IAbstractPoint, ISet<TechnicalPoint>> abstractPointToTechnicalPoints, object abstractPoint) {
            return CreateAbstractPointNode(vmContext, (ICollection<TechnicalPoint>) abstractPointToTechnicalPoints[(IAbstractPoint) abstractPoint], (object) (IAbstractPoint) abstractPoint);
        }

        /// <summary>
        /// The first technical point, after ordering by role, is the value of the returned node,
        /// and the node id is the abstract point's Id(). With three points, the node shows the
        /// top-ranked point and gets three children, one per point, including the top-ranked one
        /// again. With one point, the node has no children.
        /// </summary>
        [CanBeNull]
        private static NodeViewModel CreateAbstractPointNode(object vmContext, ICollection<TechnicalPoint> technicalPoints, object abstractPoint) {
            DomainItemViewModelContext vm = (DomainItemViewModelContext) vmContext;

            // No or empty technical point collection returns null, as we can't get a node value in this situation
            if(technicalPoints == null || technicalPoints.Count == 0)
            {
                return null;
            }

            // Sort the technical points if more than one exists
            ICollection<TechnicalPoint> orderedReferences = ((technicalPoints.Count <= 1)
                ? technicalPoints
                : technicalPoints.OrderBy<TechnicalPoint, ITechnicalPoint>(t => t, PointRoleComparerField.Value).ToList<TechnicalPoint>());

            // Create the point node
            if(orderedReferences.Count > 0)
            {
                TechnicalPoint value = orderedReferences.First<TechnicalPoint>();
                // This overload is given an explicit id, so the node is identified by the abstract
                // point rather than by the technical point whose value it shows.
                NavigatorItemNode result = NavigatorItemNode.Create(vm, ((IMetadataProvider) abstractPoint).Id(), value, false, true, true, PointVmRoleComparerField.Value);

                // Create the technical point child nodes if more than one exists
                if(orderedReferences.Count > 1)
                {
                    // The capacity equals the point count, because every ordered point, including
                    // the one already used as the parent value, gets its own child node.
                    List<NavigatorItemNode> childNodes = new List<NavigatorItemNode>(orderedReferences.Count);
                    childNodes.AddRange(orderedReferences.Select(reference => NavigatorItemNode.Create(vm, reference, false, true, true, PointVmRoleComparerField.Value)));
                    result.Children.AddRange(childNodes);
                }

                return result;
            }

            return null;
        }

        /// <summary>
        /// Returns null for a null alignment. Otherwise returns the alignment's node, with a child
        /// for its horizontal part and a child for its vertical part when each is present.
        /// </summary>
        [CanBeNull]
        private static NodeViewModel CreateAlignmentNode(object vmContext, object alignment, bool isCenterline)
        {
            if(alignment == null) { return null; }

            DomainItemViewModelContext vm = (DomainItemViewModelContext) vmContext;
            EntityRepresentationProvider representationProvider = vm.DocumentContext.Perspective.RepresentationProvider;
            NavigatorItemNode node = (NavigatorItemNode) CreateNode(vmContext, (object) ((Alignment) alignment), true, true, false);

            // The centerline alignment is shown with its own image
            if(isCenterline) { node.ValueViewModel.ImageKey = "<Centerline>"; }

            if(((Alignment) alignment).Horizontal != null)
            {
                // Registers a view-model id for the horizontal part, derived from the alignment
                // id. For example, alignment "A1" gives "A1!Horizontal", so parts of different
                // alignments get distinct ids.
                vm.ViewModelIds.TryAdd((IDomainObject) ((Alignment) alignment).Horizontal, string.Format("{0}{1}", (object) ((Entity) alignment).Id, (object) "!Horizontal"));
                // The reference re-reads Horizontal from the alignment, so it follows whatever
                // horizontal alignment is assigned when resolved.
                ObjectReference<Alignment, IHorizontalAlignment> objectReference = ObjectReference.Create((Alignment) alignment, a => a.Horizontal);
                node.Children.Add(new NavigatorItemNode(vm, (IDomainObject) ((Alignment) alignment).Horizontal, (IObjectReference) objectReference, representationProvider.GetRepresentation((IMetadataProvider) ((Alignment) alignment).Horizontal).Label, "Horizontal", DateTime.MinValue, false, false, false));
            }

            if(((Alignment) alignment).Vertical != null)
            {
                // Registers the vertical part's id the same way, for example "A1!Vertical".
                vm.ViewModelIds.TryAdd((IDomainObject) ((Alignment) alignment).Vertical, string.Format("{0}{1}", (object) ((Entity) alignment).Id, (object) "!Vertical"));
                ObjectReference<Alignment, IVerticalAlignment> objectReference = ObjectReference.Create((Alignment) alignment, a => a.Vertical);
                node.Children.Add(new NavigatorItemNode(vm, (IDomainObject) ((Alignment) alignment).Vertical, (IObjectReference) objectReference, representationProvider.GetRepresentation((IMetadataProvider) ((Alignment) alignment).Vertical).Label, "Vertical", DateTime.MinValue, false, false, false));
            }

            return node;
        }

        /// <summary>
        /// Builds the header from the grouping key, then adds, for each comparison map in the
        /// group, its feature node followed by one node for each surface reference that has a
        /// plane. Other references add no node. A null header makes the whole group null.
        /// </summary>
        private static NavigatorGroupNode CreateComparisonMapReferenceNode(object vmContext, IGrouping<IComparisonMapReference, ComparisonMap> comparisonMaps)
        {
            NavigatorGroupNode result = CreateComparisonMapReferenceNode(vmContext, (object) comparisonMaps.Key);

            if(result == null)
            {
                return null;
            }

            EntityRepresentationProvider representations = ((DomainItemViewModelContext) vmContext).DocumentContext.Perspective.RepresentationProvider;
            foreach(ComparisonMap comparisonMap in comparisonMaps)
            {
                result.Children.Add(CreateFeatureNode(vmContext, (object) comparisonMap, "ComparisonMap", true));
                for(int i = 0; i < comparisonMap.References.Count; ++i)
                {
                    IComparisonMapReference reference = comparisonMap.References[i];
                    // Only surface references with a plane set get their own node here.
                    if(reference.ReferenceKind == ComparisonMapReferenceKind.SurfaceReference && reference.Plane.HasValue)
                    {
                        EntityRepresentation representation = representations.GetRepresentation((IMetadataProvider) reference);
                        string referenceLabel = representation.Label;
                        string referenceImageKey = representation.ImageKey;
                        // The plane kind chooses the image key: reference plane, top and bottom
                        // each have their own key, and any other kind gets "Undefined".
                        switch(reference.PlaneKind())
                        {
                            case ComparisonMapReferencePlaneKind.ReferencePlane:
                                referenceImageKey = "Plane";
                                break;
                            case ComparisonMapReferencePlaneKind.ReferenceTop:
                                referenceImageKey = "Top";
                                break;
                            case ComparisonMapReferencePlaneKind.ReferenceBottom:
                                referenceImageKey = "Bottom";
                                break;
                            default:
                                referenceImageKey = "Undefined";
                                break;
                        }

                        // The reference's lambda reads a copy of i, as in AddCrossSections.
                        int index = i;
                        // The reference resolves through the map's References list at this index,
                        // so it points to whatever occupies that slot at resolve time.
                        NavigatorItemNode referenceNode = new NavigatorItemNode((DomainItemViewModelContext) vmContext, (IDomainObject) reference, (IObjectReference) ObjectReference.Create(comparisonMap, cm => cm.References[index]), referenceLabel, referenceImageKey, DateTime.MinValue, true, true, false);
                        result.Children.Add(referenceNode);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// The header label is the comparison map reference caption, then ": ", then the references
        /// label computed for a one-element array holding just this reference. Children are ordered
        /// by the comparison map node comparer.
        /// </summary>
        private static NavigatorGroupNode CreateComparisonMapReferenceNode(object vmContext, object comparisonMapReference)
        {
            EntityRepresentationProvider representations = ((DomainItemViewModelContext) vmContext).DocumentContext.Perspective.RepresentationProvider;
            string referencesLabel = Alrinor.Sprout.Dom.Extended.Features.ExtendedComparisonMap.GetReferencesLabel((IReadOnlyCollection<IComparisonMapReference>) new IComparisonMapReference[1] {(IComparisonMapReference) comparisonMapReference}, ((DomainItemViewModelContext) vmContext).QueryCache);
            string imageKey = representations.GetRepresentation((IMetadataProvider) comparisonMapReference).ImageKey;
            string label = string.Concat(GetComparisonMapReferenceLabel(), ": ", referencesLabel);
            return new NavigatorGroupNode(GetComparisonMapReferenceNodeIdentifier(comparisonMapReference), label, imageKey, true, (IComparer<IBaseViewModel>) GetComparisonMapNodeComparer());
        }

        /// <summary>
        /// Creates a group with the id "&lt;roadId&gt;!CrossSections". For example, road "R7" gives
        /// "R7!CrossSections", so each road's group stays distinct. CrossSectionNodeComparer orders
        /// the children that AddCrossSections fills in.
        /// </summary>
        private static NodeViewModel CreateCrossSectionsNode(object vmContext, object road)
        {
            NavigatorGroupNode node = new NavigatorGroupNode(((Road) road).Id + "!CrossSections", Resources.CrossSections, "CrossSection", true, (IComparer<IBaseViewModel>) LibraryTreeBuilder.CrossSectionNodeComparer.Instance);
            AddCrossSections(vmContext, (object) node, road);
            return (NodeViewModel) node;
        }

        /// <summary>
        /// Groups are keyed by reference surface id. A null or empty key yields no header, so those
        /// cut/fill maps get no node from this method. Otherwise one feature node is added per map.
        /// </summary>
        private static NavigatorGroupNode CreateCutFillMapReferenceSurfaceNode(object vmContext, IGrouping<string, CutFillMap> cutFillMaps)
        {
            NavigatorGroupNode node = CreateCutFillMapReferenceSurfaceNode(vmContext, (object) cutFillMaps.Key);
            if(node == null)
            {
                return null;
            }

            foreach(CutFillMap cutFillMap in cutFillMaps)
            {
                node.Children.Add(CreateFeatureNode(vmContext, (object) cutFillMap, "CutFillMap", true));
            }

            return node;
        }

        private static NavigatorGroupNode CreateCutFillMapReferenceSurfaceNode(object vmContext, object referenceSurfaceId)
        {
            // Without a surface id, no group can be identified, so null is returned.
            if(string.IsNullOrEmpty((string) referenceSurfaceId))
            {
                return null;
            }

            Surface surface = ((DomainItemViewModelContext) vmContext).QueryCache.Surfaces.Find((string) referenceSurfaceId);
            // If the id is not found in the query cache, or the surface has no name, the label
            // uses the workspace "unknown" entity label. For example, a missing "S1" still gets a
            // group, labelled with the unknown text.
            string surfaceName = (surface != null ? surface.Name : null) ?? Alrinor.Sprout.Workspace.Properties.Resources.EntityLabel_Unknown;
            // The surface id itself is the group node id. No comparer is passed here, unlike the
            // other group nodes in this class.
            return new NavigatorGroupNode((string) referenceSurfaceId, string.Concat(GetCutFillMapReferenceSurfaceLabel(), ": ", surfaceName), "Surface", true);
        }
    }
}
