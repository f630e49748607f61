/*
 * Prepares roads for saving and writes each one to the catalog unit. For every road element that
 * has an alignment component, it flags the components whose features are interior top-surface
 * string lines and copies the element's mapped surface id onto it. It also looks up referenced
 * alignments by href and registers points by id.
 */
using System.Linq;

using Alrinor.Sprout.Data.Gml.Base;
using Alrinor.Sprout.Data.Gml.Base.Infragml;
using Alrinor.Sprout.Data.Gml.V330;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility.Collections;

namespace Alrinor.Sprout.Data.Gml.Import.Infragml
{
    internal sealed partial class InfraGmlFileImport : InfraGmlFile
    {
        private void PutRoads(ICatalogOperationUnit unit)
        {
            foreach (var road in roads.Values)
            {
                // Elements without any alignment component are skipped, so neither their flags nor
                // their surface are touched.
                foreach (var element in road.RoadElements.Where(t => t.Components.Any(c => c.Feature is IAlignment)))
                {
                    if (InfrastructureBuilder.TryGetOrderedTopSurfaceStringLines(road, element, true, out var stringLines))
                    {
                        // Skip(1) and Take(Count - 2) drop the first and last string lines,
                        // leaving only the interior ones; with 5 lines the middle 3 are kept, and
                        // with 2 or fewer none are.
                        var interiorStringLines = new IdentitySet<IFeature>(stringLines.Skip(1).Take(stringLines.Count - 2).Select(t => t.Feature));

                        foreach (var component in element.Components)
                        {
                            if (interiorStringLines.Contains(component.Feature))
                            {
                                // The flag is OR-ed in, so any flags already set on the component
                                // are kept.
                                component.RoadElementComponentFlags |= RoadElementComponentFlags.ImmuneToLoadingAssignment;
                            }
                        }
                    }

                    ISurface surface;
                    // If no surface is mapped or its id is empty, the element's existing Surface
                    // value stays as it is.
                    if (roadElementToSurface.TryGetValue(element, out surface) && !string.IsNullOrEmpty(surface.FeatureId))
                    {
                        element.Surface = surface.FeatureId;
                    }
                }

                // The road is put whether or not any of its elements were changed.
                unit.Put(dataSource, road, false);
            }
        }

        private bool TryGetReferencedAlignment(LinearElementPropertyType linearElementPropertyType, out Alignment alignment)
        {
            alignment = null;

            // The property's own href is tried first; if it is missing or unmatched, the href of
            // its feature property type is tried next.
            if (!string.IsNullOrEmpty(linearElementPropertyType?.href) &&
                alignments.TryGetValue(linearElementPropertyType.href, out alignment))
            {
                return true;
            }

            var featurePropertyType = GetFeaturePropertyType(linearElementPropertyType);
            if (string.IsNullOrEmpty(featurePropertyType?.href))
            {
                return false;
            }

            return alignments.TryGetValue(featurePropertyType.href, out alignment);
        }

        private void Add(AbstractPoint e)
        {
            // If the same PointId is added twice, TryAdd keeps the first point and ignores the
            // later one.
            abstractPoints.TryAdd(e.PointId, e);
        }
    }
}
