/*
 * Turns parsed InfraGML data into road domain objects. CreateRoads picks the road features out of
 * the dataset and sends each one either to the cross-section path or to the plain road path.
 * CreateRoadElement works out an element id and registers a new element in roadElements. It then
 * attaches the first alignment it can resolve through linear referencing. Last, it converts an
 * optional surface or polyface mesh geometry into a Surface, which it stores in surfaces and links
 * to the element through roadElementToSurface.
 */
using System.Linq;
using Alrinor.Sprout.Data.Gml.Base.Infragml;
using Alrinor.Sprout.Data.Gml.V321;
using Alrinor.Sprout.Data.Gml.V330;
using Alrinor.Sprout.Data.InfraGml.V100;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Geospatial;
using Alrinor.Sprout.Math;
using Alignment = Alrinor.Sprout.Dom.Infrastructure.Alignment;


namespace Alrinor.Sprout.Data.Gml.Import.Infragml
{
    internal sealed partial class InfraGmlFileImport : InfraGmlFile
    {
        #region create elements

        /// <summary>
        /// Creates a <see cref="IRoadElement"/> from <paramref name="roadElementType"/>.
        /// </summary>
        /// <param name="roadElementType">The road element type.</param>
        /// <returns></returns>       
        private IRoadElement CreateRoadElement(RoadElementType roadElementType)
        {
            // get or create the road element
            string roadElementId = null;
            // The nested identifier is preferred, and the feature's own id is the fallback; a null
            // or empty identifier, such as "", also falls back to id.
            if (roadElementType.roadElementID != null)
            {
                if (roadElementType.roadElementID.ID != null)
                {
                    roadElementId = roadElementType.roadElementID.ID.identifier;
                }
            }

            if (string.IsNullOrEmpty(roadElementId))
            {
                roadElementId = roadElementType.id;
            }

            IRoadElement roadElement = GetOrCreateRoadElement(roadElementId);

            // Name and description are applied only when the id is not yet in roadElements, so a
            // repeated id leaves the stored entry's properties as they were first set.
            if (!roadElements.ContainsKey(roadElementId))
            {
                // apply common properties
                roadElement.Name = roadElementType.name;
                roadElement.Description = roadElementType.description?.Value;
                roadElements.Add(roadElementId, roadElement);
            }

            // LocatedBy on road element level
            var featureTypeLinearlyReferencedLocation = roadElementType.LinearlyReferencedLocation;
            if (featureTypeLinearlyReferencedLocation != null)
            {
                foreach (var locatedBy in featureTypeLinearlyReferencedLocation.Select(l => l.Item))
                {
                    // The first resolvable alignment wins, and once LocatedBy holds a value the
                    // loop stops without overwriting it.
                    if (roadElement.LocatedBy != null)
                    {
                        break;
                    }

                    var fromToLocation = locatedBy.Item as LinearlyReferencedLocationTypeLinearFromToLocation;
                    var fromToLocationType = fromToLocation?.LinearFromToLocation;
                    if (fromToLocationType != null)
                    {
                        // The from position is tried first, and the to position is consulted only
                        // when the from position does not resolve to a known alignment.
                        var fromPositionLinearElement = fromToLocationType.fromPosition?.PositionExpression?.linearElement;
                        if (fromPositionLinearElement != null && TryGetReferencedAlignment(fromPositionLinearElement, out var fromAlignment))
                        {
                            roadElement.LocatedBy = fromAlignment;
                            break;
                        }

                        var toPositionLinearElement = fromToLocationType.toPosition?.PositionExpression?.linearElement;
                        if (toPositionLinearElement != null && TryGetReferencedAlignment(toPositionLinearElement, out var toAlignment))
                        {
                            ((ISurfaceElement)roadElement).LocatedBy = toAlignment;
                            break;
                        }
                    }

                    // A location can be a single at-position rather than a from-to range, and it
                    // is resolved to an alignment the same way.
                    var linearAtLocation = locatedBy.Item as LinearlyReferencedLocationTypeLinearAtLocation;
                    if (linearAtLocation != null)
                    {
                        var linearElement = linearAtLocation.LinearAtLocation?.atPosition?.PositionExpression?.linearElement;
                        if (linearElement != null && TryGetReferencedAlignment(linearElement, out var alignment))
                        {
                            ((ISurfaceElement)roadElement).LocatedBy = alignment;
                            break;
                        }
                    }
                }
            }

            // spatial on road element level
            var spatialRepresentation = roadElementType.spatialRepresentation?.Select(s => s.SpatialRepresentation).WhereNotNull().FirstOrDefault();
            // Only the first non-null spatial representation is considered, and an element without
            // geometry is returned with no surface attached.
            var geometry = spatialRepresentation?.geometry?.AbstractGeometry;
            if (geometry == null)
            {
                return roadElement;
            }

            Surface surface = null;
            // Surface geometry goes through the GML 3.2.1 importer's mesh builder, while polyface
            // meshes use this class's own builder. Both use a converter chosen by the geometry's
            // srsName, and any other geometry type produces no surface.
            if (geometry is SurfaceType surfaceType)
            {
                surface = CreateSurface(roadElement.Name, ((Gml321Import)gmlImport).CreateMesh(surfaceType, GetOrCreateConverter(spatialRepresentation.geometry.AbstractGeometry.srsName)));
            }
            else if (geometry is PolyfaceMeshType polyfaceMesh)
            {
                surface = CreateSurface(roadElement.Name, CreateMesh(polyfaceMesh, GetOrCreateConverter(spatialRepresentation.geometry.AbstractGeometry.srsName)));
            }

            if (surface != null)
            {
                // The surface is kept in the surfaces collection and is also linked to its element
                // through roadElementToSurface.
                surfaces.Add(surface);
                roadElementToSurface.AddOrUpdate(roadElement, surface);
            }

            return roadElement;
        }

        /// <summary>
        /// Creates the roads based on the LandInfraDatasetType.
        /// </summary>
        private void CreateRoads()
        {
            // Only feature properties of type FeaturePropertyType1 whose item is a RoadType are
            // kept, and entries with other items are dropped as null.
            var roads = ((LandInfraDatasetType)landInfraDatasetType).Items.OfType<FeaturePropertyType1>().Select(p => p.Item as RoadType).WhereNotNull();
            foreach (var item in roads)
            {
                var roadWithCrossSection = item as RoadWithCrossSectionType;
                // A road takes the cross-section path only when Items1 is non-null and has at
                // least one entry; a RoadWithCrossSectionType with an empty array goes to
                // CreateRoad.
                if (roadWithCrossSection?.Items1 != null && roadWithCrossSection.Items1.Length != 0)
                {
                    CreateRoadWithCrossSection(roadWithCrossSection);
                }
                else
                {
                    CreateRoad(item);
                }
            }
        }

        #endregion
    }
}
