namespace Alrinor.Sprout.Windows.Components.ContextMenu {
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Cogo.Applications;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Dom.Infrastructure.Road;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Operations;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.ViewModels;
    using Alrinor.Sprout.Workspace;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public sealed partial class EntityContextMenuFactory {
        #region Public Methods

        /// <summary>
        /// Yields one node per road, ordered by name, whose children add the selected material
        /// features to that road's elements. Evaluation is lazy, so nothing is queried until the
        /// result is enumerated.
        /// </summary>
        public static IEnumerable<NodeViewModel<ContextMenuItemViewModel>> GetAddToMaterialSurfaceContextMenu(
            IDocumentContext documentContext,
            IEnumerable<IFeature> features) {
            // Don't show the menu item if there are no features that can have material applied.
            var materialFeatures = features
#if OTHER_DOMAIN_VERSION
                                   .Where(
                                       f => f is IMaterialTransition
                                           || f is IMaterialVolumeMarker
                                           || f is IMaterialVolume
                                           || f is IMaterialSurface
                                           || f is DirectConstructionMapping)
#else
                                   .Where(f => false)
#endif
                                   .ToList();
            if (materialFeatures.Count <= 0) {
                yield break;
            }

            // The perspective is cast to IPerspective directly, so a perspective of another type
            // throws InvalidCastException when enumeration starts.
            var repProvider = ((IPerspective) documentContext.Perspective).RepresentationProvider;

            // Entity-managed roads are offered only when checked out in the current document;
            // roads that are not entity-managed are always offered.
            foreach (var road in documentContext.QueryCache.Roads
#if OTHER_DOMAIN_VERSION
                                                .Where(
                                                    r => !(r.IsEntityManaged
                                                        && r.Status
                                                            != DocumentContext.CheckoutStatus.CheckedOutInCurrentDocument))
#endif
                                                .OrderBy(r => r.Name)) {
                var roadRep = (EntityRepresentation) repProvider.GetRepresentation(road);

                var roadItem = new NodeViewModel<ContextMenuItemViewModel>(
                    new ContextMenuItemViewModel(roadRep.Label, roadRep.Label, roadRep.ImageKey));

                foreach (var roadElement in road.RoadElements) {
                    // A road that has cross sections only offers elements whose components are all
                    // IHalfRoad. An element with no components passes, because All is true on an
                    // empty sequence.
#if OTHER_DOMAIN_VERSION
                    if (road.CrossSections.Count != 0
                        && !roadElement.Components.All(rec => rec is IHalfRoad)) {
                        continue;
                    }
#endif

                    // Features already among this element's components are dropped. A feature that
                    // is not an IRoadElementComponent becomes null in the Contains check, so it
                    // stays unless the element holds a null component.
                    var roadElementFeatures = materialFeatures
                                              .Where(f => !roadElement.Components.Contains(f as IRoadElementComponent))
                                              .ToList();
                    if (roadElementFeatures.Count <= 0) {
                        continue;
                    }

                    var roadElementRepresentation = (EntityRepresentation) repProvider.GetRepresentation(roadElement);

                    // The child builder may return null, which AddIfNotNull skips.
                    roadItem.Children.AddIfNotNull(
                        GetAddToMaterialSurfaceContextMenu(
                            documentContext,
                            roadElementRepresentation.Label,
                            roadElementRepresentation.ImageKey,
                            roadElementFeatures,
                            road,
                            roadElement));
                }

                // A road is left out when none of its elements produced a child.
                if (roadItem.Children.Count > 0) {
                    yield return roadItem;
                }
            }
        }
        #endregion
    }
}
