/*
 * Converts domain positions, point roles and stroke patterns into the LandXML 1.9 serialization
 * types used by this exporter. The three coordinate builders work the same way. Each casts the
 * position's CRS to ICoordinateReferenceSystem and returns null when it is missing or of the wrong
 * CoordinateSystemKind. Otherwise it fills the planar and height fields only when the position
 * reports those components, converting each value into the exporter's LinearUnit,
 * LatLongAngularUnit or HeightUnit. The static mappers are pure switch tables with no shared
 * state, so they can be called in any order.
 */
using System.Xml.Serialization;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Data.LandXml.HeXml.V19;


namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml19FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Maps an integer stroke pattern to a line style by exact match against four pattern
        /// values. Any other value, including 0 or a pattern with extra bits set, yields Solid, so
        /// an unknown pattern still serializes as a valid style.
        /// </summary>
        static LineStyleType ToLineStyleType(int strokePattern)
        {
            switch (strokePattern)
            {
                case 0xF0F0:
                    return LineStyleType.Dash;
                case 0xAAAA:
                    return LineStyleType.Dot;
                case 0xF2F2:
                    return LineStyleType.DashDot;
                case 0xFAFA:
                    return LineStyleType.DashDotDot;
                default:
                    return LineStyleType.Solid; //Default 
            }
        }


        /// <summary>
        /// Builds a Cartesian coordinate element, or returns null when the CRS is absent, is not an
        /// ICoordinateReferenceSystem, or is not Cartesian, so callers must null-check the result
        /// before attaching it.
        /// </summary>
        private CartesianCoordinateType CreateCartesianCoordinateType(IPosition position)
        {
            var cs = position.CRS as ICoordinateReferenceSystem;

            if (cs == null || cs.CoordinateSystem != CoordinateSystemKind.Cartesian)
            {
                return null;
            }

            var northingEasting = new CartesianCoordinateType();

            // setting the coordinates
            if (HasPlanarCoordinates(position))
            {
                // The position's X goes into the element's y and its Y into x, so the two planar
                // axes are crossed relative to the source property names, while z below keeps Z
                // uncrossed.
                northingEasting.y = (position.X.ToDistanceInUnit(LinearUnit));
                northingEasting.x = (position.Y.ToDistanceInUnit(LinearUnit));
            }

            // assigning elevation
            if (HasZCoordinates(position))
            {
                // Elevation is converted with LinearUnit, the same unit as the planar axes,
                // whereas the geodetic builders below use HeightUnit for Z.
                northingEasting.z = (position.Z.ToDistanceInUnit(LinearUnit));
            }

            return northingEasting;
        }

        /// <summary>
        /// Builds the WGS84 geodetic element for positions whose CRS is Geographic and returns null
        /// otherwise. Each optional value is paired with its Specified flag, which XmlSerializer
        /// reads to decide whether to emit that element, so a value set without its flag does not
        /// appear in the output.
        /// </summary>
        private CoordinateTypeCoordinatesWGS84Geodetic CreateCoordinateTypeCoordinatesWgs84Geodetic(IPosition position)
        {
            var cs = position.CRS as ICoordinateReferenceSystem;
            if (cs == null || cs.CoordinateSystem != CoordinateSystemKind.Geographic)
            {
                return null;
            }
            var latLong = new CoordinateTypeCoordinatesWGS84Geodetic();

            // setting the coordinates
            if (HasPlanarCoordinates(position))
            {
                // Latitude is taken from Y and longitude from X, each converted through
                // LatLongAngularUnit.
                latLong.latSpecified = true;
                latLong.lat = (position.Y.ToLatitudeInUnit(LatLongAngularUnit));
                latLong.lonSpecified = true;
                latLong.lon = (position.X.ToLongitudeInUnit(LatLongAngularUnit));
            }

            // assigning height
            if (HasZCoordinates(position))
            {
                // Z lands in exactly one of the two height fields, chosen by HeightKind; for any
                // other HeightKind both flags stay false and the Z value is not exported even
                // though the position has one.
                if (cs.HeightKind == HeightKind.Ellipsoidal)
                {
                    latLong.hghtESpecified = true;
                    latLong.hghtE = (position.Z.ToDistanceInUnit(HeightUnit));
                }
                else if (cs.HeightKind == HeightKind.Orthometric)
                {
                    latLong.hghtHSpecified = true;
                    latLong.hghtH = (position.Z.ToDistanceInUnit(HeightUnit));
                }
            }

            return latLong;
        }

        /// <summary>
        /// Fills GeodeticCoordinateType by the same rules as the WGS84 builder above: null for a
        /// non-Geographic CRS, latitude from Y, longitude from X, and Z routed by HeightKind.
        /// </summary>
        private GeodeticCoordinateType CreateGeodeticCoordinateType(IPosition position)
        {
            ICoordinateReferenceSystem cs = position.CRS as ICoordinateReferenceSystem;
            if (cs == null || cs.CoordinateSystem != CoordinateSystemKind.Geographic)
            {
                return null;
            }

            var latLong = new GeodeticCoordinateType();

            // setting the coordinates
            if (HasPlanarCoordinates(position))
            {
                latLong.latSpecified = true;
                latLong.lat = (position.Y.ToLatitudeInUnit(LatLongAngularUnit));
                latLong.lonSpecified = true;
                latLong.lon = (position.X.ToLongitudeInUnit(LatLongAngularUnit));
            }

            // assigning height
            if (HasZCoordinates(position))
            {
                // As above, only Ellipsoidal and Orthometric heights are emitted, each into its
                // own field together with its Specified flag.
                if (cs.HeightKind == HeightKind.Ellipsoidal)
                {
                    latLong.hghtESpecified = true;
                    latLong.hghtE = (position.Z.ToDistanceInUnit(HeightUnit));
                }
                else if (cs.HeightKind == HeightKind.Orthometric)
                {
                    latLong.hghtHSpecified = true;
                    latLong.hghtH = (position.Z.ToDistanceInUnit(HeightUnit));
                }
            }

            return latLong;
        }

        /// <summary>
        ///   Evaluates point class type, based on point roles.
        /// </summary>
        /// <param name="pointRole">The point role.</param>
        /// <returns>The point class type.</returns>
        static PointClassType ToPointClassType(PointRole pointRole)
        {
            // Every role is listed explicitly. TPS, level and each GNSS solution quality map to
            // measured, and reference-station and adjusted roles map to adjusted. Any unlisted
            // role falls to indefinite, the same result PointRole.Unknown gets.
            switch (pointRole)
            {
                case PointRole.Measured:
                case PointRole.LevelMeasured:
                case PointRole.TPSMeasured:
                case PointRole.TPSFF:
                case PointRole.TPSSetOfAngles:
                case PointRole.GNSSMeasured:
                case PointRole.GNSSApprox:
                case PointRole.GNSSStatic:
                case PointRole.GNSSCode:
                case PointRole.GNSSApproxCode:
                case PointRole.GNSSFloat:
                case PointRole.GNSSApproxFloat:
                case PointRole.GNSSFixed:
                case PointRole.GNSSApproxFixed:
                case PointRole.GNSSApproxRtkConfirmed:
                case PointRole.GNSSPPPConverging:
                case PointRole.GNSSPPPConvergedFloat:
                case PointRole.GNSSPPPConvergedRtk:
                    return PointClassType.measured;
                case PointRole.RefOsrUnknown:
                case PointRole.RefOsrBedrock:
                case PointRole.RefOsrMark:
                case PointRole.RefOsrMole:
                case PointRole.RefOsrFile:
                case PointRole.LandSurvey:
                case PointRole.Adjusted:
                case PointRole.AdjustedTransformed:
                    return PointClassType.adjusted;
                case PointRole.Unknown:
                    return PointClassType.indefinite;
                case PointRole.Benchmark:
                case PointRole.TPSEstimated:
                    return PointClassType.estimated;
                case PointRole.Averaged:
                    return PointClassType.averaged;
                case PointRole.ReferenceLevel:
                case PointRole.ReferenceTPS:
                case PointRole.Reference:
                    return PointClassType.reference;
                case PointRole.NavigatedPoint:
                    return PointClassType.navigated;
                // Pillar and the three CCS roles below all map to control.
                case PointRole.Pillar:
                    return PointClassType.control;
                //CCS specific roles
                case PointRole.CCSHeightOnlyFixHeight:
                case PointRole.CCSNonSquareWEOffset:
                case PointRole.CCSNonSquareNWCornerOffset:
                    return PointClassType.control;
                default:
                    return PointClassType.indefinite;
            }
        }

        /// <summary>
        ///   Evaluates point sub-class type, based on point roles
        /// </summary>
        /// <param name="pointRole">The point role.</param>
        /// <returns>The point sub-class type.</returns>
        static SubClassType ToSubClassType(PointRole pointRole)
        {
            // Yields the finer sub-class: level, TPS, or a GNSS solution quality. Roles with no
            // entry here, such as Measured, GNSSMeasured, GNSSStatic, Adjusted or Benchmark, fall
            // to none.
            switch (pointRole)
            {
                case PointRole.LevelMeasured:
                    return SubClassType.level;
                case PointRole.TPSMeasured:
                case PointRole.TPSFF:
                case PointRole.TPSSetOfAngles:
                case PointRole.TPSEstimated:
                    return SubClassType.TPS;
                case PointRole.GNSSCode:
                case PointRole.GNSSApproxCode:
                    return SubClassType.GPScode;
                case PointRole.GNSSFloat:
                case PointRole.GNSSApproxFloat:
                    return SubClassType.GPSfloat;
                case PointRole.GNSSFixed:
                case PointRole.GNSSApproxFixed:
                    return SubClassType.GPSphase;
                case PointRole.GNSSApproxRtkConfirmed:
                    return SubClassType.GPSphasexRTK;
                // RefOsrMole and ReferenceLevel both report level, although ToPointClassType
                // classes the first as adjusted and the second as reference.
                case PointRole.RefOsrMole:
                    return SubClassType.level;
                case PointRole.ReferenceLevel:
                    return SubClassType.level;
                case PointRole.ReferenceTPS:
                    return SubClassType.TPS;
                //CCS specific roles
                case PointRole.CCSHeightOnlyFixHeight:
                    return SubClassType.heightOnly;
                case PointRole.CCSNonSquareWEOffset:
                    return SubClassType.positionOnly;
                case PointRole.CCSNonSquareNWCornerOffset:
                    return SubClassType.positionAndHeight;
                case PointRole.GNSSPPPConverging:
                    return SubClassType.GPSPPPconverging;
                case PointRole.GNSSPPPConvergedFloat:
                    return SubClassType.GPSPPPconverged;
                // GNSSPPPConvergedRtk shares GPSphasexRTK with GNSSApproxRtkConfirmed rather than
                // getting a PPP-specific sub-class.
                case PointRole.GNSSPPPConvergedRtk:
                    return SubClassType.GPSphasexRTK;
                default:
                    return SubClassType.none;
            }
        }
    }
}
