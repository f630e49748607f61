using System.Linq;

using Alrinor.Sprout.Data.LandXml.HeXml.V16;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Averaging;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml16FileImport : LandXml12FileImport
    {

        private void ProcessPosition(IPosition position, GeodeticCoordinateType hexagonPosition)
        {
            var coordinateReferenceSystem = (ICoordinateReferenceSystem) position.CRS;

            // Without a CRS the coordinates are still written, but no system or height kind is
            // recorded.
            if (coordinateReferenceSystem != null)
            {
                coordinateReferenceSystem.CoordinateSystem = CoordinateSystemKind.Geodetic;

                // Here the MSL elevation wins over the geoid undulation when both are given. The
                // grid overload below checks them in the opposite order, so the HeightKind and Z
                // chosen differ by coordinate type.
                if (hexagonPosition.z0Specified)
                    coordinateReferenceSystem.HeightKind = HeightKind.Orthometric;
                else if (hexagonPosition.z3Specified)
                    coordinateReferenceSystem.HeightKind = HeightKind.WGS84;
            }

            // Latitude goes into X and longitude into Y. Unspecified components leave the previous
            // value untouched.
            if (hexagonPosition.latSpecified)
                position.X = hexagonPosition.lat.ToLatitude(LatLongAngularUnit);

            if (hexagonPosition.longSpecified)
                position.Y = hexagonPosition.Long.ToLongitude(LatLongAngularUnit);

            if (hexagonPosition.z0Specified)
                position.Z = hexagonPosition.ElevMSL.ToDistance(HeightUnit);

            else if (hexagonPosition.z3Specified)
                position.Z = hexagonPosition.GeoidUndulation.ToDistance(HeightUnit);
        }

        private void ProcessPosition(IPosition position, GridCoordinateType hexagonPosition, CoordSysKind coordSysKind)
        {
            var coordinateReferenceSystem = (ICoordinateReferenceSystem) position.CRS;

            if (coordinateReferenceSystem != null)
            {
                coordinateReferenceSystem.CoordinateSystem = coordSysKind == CoordSysKind.Vertical ? CoordinateSystemKind.Vertical : CoordinateSystemKind.Cartesian;
                // The datum is forced to WGS84 even for grid and vertical coordinates.
                coordinateReferenceSystem.GeodeticDatum = Alrinor.Sprout.Dom.GeodeticDatumKind.WGS84;

                // In contrast to the geodetic overload, the undulation (z3) is preferred over the
                // MSL elevation (z0). This keeps HeightKind consistent with the Z chosen below.
                if (hexagonPosition.z3Specified)
                    coordinateReferenceSystem.HeightKind = HeightKind.WGS84;
                else if (hexagonPosition.z0Specified)
                    coordinateReferenceSystem.HeightKind = HeightKind.Orthometric;
            }

            // Northing goes into X and easting into Y, matching the latitude/longitude order of
            // the geodetic overload.
            if (hexagonPosition.nSpecified)
                position.X = hexagonPosition.n.ToDistance(LinearUnit);

            if (hexagonPosition.eSpecified)
                position.Y = hexagonPosition.e.ToDistance(LinearUnit);

            if (hexagonPosition.z3Specified)
                position.Z = hexagonPosition.GeoidUndulation.ToDistance(HeightUnit);

            else if (hexagonPosition.z0Specified)
                position.Z = hexagonPosition.ElevMSL.ToDistance(HeightUnit);

            // A vertical point is planar-capable only when both N and E are present. Having only
            // one of them counts as no position.
#if OTHER_DOMAIN_VERSION
            if (coordSysKind == CoordSysKind.Vertical)
                position.SetDimension(hexagonPosition.eSpecified && hexagonPosition.nSpecified, hexagonPosition.z3Specified || hexagonPosition.z0Specified);
#endif
        }

        private void ProcessTechnicalPoint(ITechnicalPoint technicalPoint, HexagonLandXMLPoint hexagonPoint)
        {
            PointRole role;

            if (hexagonPoint.subclassSpecified)
            {
                role = ToPointRole(hexagonPoint.@class, hexagonPoint.subclass);
            }
            else
            {
                role = ToPointRole(hexagonPoint.@class);
            }

            // A role of zero leaves the point's existing roles unchanged instead of clearing them.
#if OTHER_DOMAIN_VERSION
            if (role != 0)
                technicalPoint.PointRoles = role;
#endif

            var point = technicalPoint.Position as Position;

            if (hexagonPoint.Coordinates != null)
            {
                var coord = (CoordinateTypeCoordinates) hexagonPoint.Coordinates;

                if (point != null)
                {
#if OTHER_DOMAIN_VERSION
                    point.Name = coord.originalCRSName;
#endif

                    // Only NotSpecified and Local datums are handled. For any other datum the
                    // position keeps its values, apart from the name set above. Grid and vertical
                    // coordinates are read only under Local.
                    switch (coord.originalGeodeticDatumKind)
                    {
                        case Alrinor.Sprout.Data.LandXml.HeXml.V16.GeodeticDatumKind.NotSpecified:
                            switch (coord.coordSys)
                            {
                                case CoordSysKind.Cartesian:
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
                                    ProcessPosition((IPosition) point, (CartesianCoordinateType) coord[0]);
#endif
                                    break;
                                case CoordSysKind.Ellipsoidal:
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
                                    ProcessPosition((IPosition) point, (GeodeticCoordinateType) coord[0]);
#endif
                                    break;
                            }

                            break;
                        case Alrinor.Sprout.Data.LandXml.HeXml.V16.GeodeticDatumKind.Local:
                            switch (coord.coordSys)
                            {
                                case CoordSysKind.Cartesian:
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
                                    ProcessPosition((IPosition) point, (CartesianCoordinateType) coord[0]);
#endif
                                    break;
                                case CoordSysKind.Ellipsoidal:
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
                                    ProcessPosition((IPosition) point, (GeodeticCoordinateType) coord[0]);
#endif
                                    break;
                                case CoordSysKind.Grid:
                                case CoordSysKind.Vertical:
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
                                    ProcessPosition((IPosition) point, (GridCoordinateType) coord[0], coord.coordSys);
#endif
                                    break;
                            }

                            break;
                    }

                    // The subclass is applied only after the coordinates are written, so
                    // heightOnly and positionOnly can blank out the parts a coordinate block just
                    // filled. Moving this before the datum switch would let the switch restore
                    // them.
                    if (hexagonPoint.subclassSpecified)
                    {
                        var subclass = hexagonPoint.subclass;

                        if (subclass == SubClassType.heightOnly)
                        {
                            // The horizontal values are cleared only when they were present, so a
                            // point without XY keeps its existing dimension.
                            if (point.HasXY())
                            {
                                ((Point3) point).X = double.NaN;
                                point.Y = double.NaN;
                                point.Dimension = DimensionKind.Height;
                            }
                        }
                        else if (subclass == SubClassType.positionOnly)
                        {
                            if (point.HasZ())
                            {
                                point.Z = double.NaN;
                                point.Dimension = DimensionKind.Planar;
                            }
                        }
                    }
                }
            }

            // Quality needs the concrete Position. Points whose position is another type skip it.
            if (hexagonPoint.PointQuality != null && point != null)
                ProcessPointQuality(point, hexagonPoint.PointQuality);

            if (hexagonPoint.PointCode != null)
                ProcessPointCodes(technicalPoint, hexagonPoint.PointCode);

            // A missing description keeps whatever description the point already has.
#if OTHER_DOMAIN_VERSION
            if (hexagonPoint.desc != null)
                technicalPoint.Description = hexagonPoint.desc;
#endif

            if (hexagonPoint.OnboardImages != null && hexagonPoint.OnboardImages.Any())
            {
                var onboardImages = hexagonPoint.OnboardImages;

                for (var i = 0; i < onboardImages.Length; i++)
                {
                    var onboardImage = onboardImages[i];

#if OTHER_DOMAIN_VERSION // uses a guarded local or member
                    var image = GetOrCreateImage(onboardImage);
#endif

                    // Images that cannot be resolved are skipped. The rest are linked back to this
                    // point.
#if OTHER_DOMAIN_VERSION
                    if (image != null)
                        image.Point = (TechnicalPoint) technicalPoint;
#endif
                }
            }

            // When averagingSelected is true the point uses Default averaging. When it is false it
            // is marked AlwaysUseForNetwork. When the flag is absent the current setting is kept.
#if OTHER_DOMAIN_VERSION
            if (hexagonPoint.averageUsageSpecified)
                technicalPoint.AveragingSelected = hexagonPoint.averagingSelected ? AveragingUsage.Default : AveragingUsage.AlwaysUseForNetwork;
#endif
        }

        private void ProcessTechnicalPoints()
        {
            var hexagonPointArray = rawHexagonLandXml?.Point;

            // A file without a raw Hexagon section, or without points, imports no technical
            // points.
            if (hexagonPointArray == null)
                return;

            for (var index = 0; index < hexagonPointArray.Length; ++index)
                GetAndProcessTechnicalPoint(hexagonPointArray[index]);
        }
    }
}
