/*
 * Converts point metadata and positions into HeXml 1.8 schema types for the LandXML export. Stroke
 * patterns become line styles, and a point role becomes both a broad point class and a finer
 * subclass. A position becomes a Cartesian, WGS84-geodetic or geodetic coordinate element,
 * depending on the kind of its CRS. Each coordinate builder checks the CRS first and returns null
 * when the CRS is missing or of another kind. Values are converted with the export's LinearUnit,
 * LatLongAngularUnit and HeightUnit properties.
 */
namespace Alrinor.Sprout.Data.LandXml.Export
{
    using Alrinor.Sprout.Data.LandXml.HeXml.V18;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Workspace;

    /// <summary>
    /// Class HeXml18FileExport. This class cannot be inherited
    /// </summary>
    internal sealed partial class HeXml18FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Maps a stroke pattern to a line style by exact match against four listed patterns. Any
        /// other value, zero included, falls through to Solid, so a partial or near match is never
        /// treated as dashed or dotted.
        /// </summary>
        private static LineStyleType ToLineStyleType(int strokePattern)
        {
            switch (strokePattern)
            {
                case 0xAAAA:
                    return LineStyleType.Dot;
                case 0xF0F0:
                    return LineStyleType.Dash;
                case 0xF2F2:
                    return LineStyleType.DashDot;
                case 0xFAFA:
                    return LineStyleType.DashDotDot;
            }

            return LineStyleType.Solid;
        }

        /// <summary>
        /// Reduces a role to the coarse class written to the file. TPS, GNSS, code and level shots
        /// all count as measured. Every adjusted variant, plus FEE, counts as adjusted. Unspecified
        /// and any role not listed here both give indefinite, so a new role added to PointRole
        /// exports as indefinite until it gets a case.
        /// </summary>
        private static PointClassType ToPointClassType(PointRole pointRole)
        {
            switch (pointRole)
            {
                case PointRole.Control:
                case PointRole.Control_Vertical:
                case PointRole.Control_Planimetric:
                case PointRole.Control_3D:
                    return PointClassType.control;
                case PointRole.Observed:
                case PointRole.LevelPointShot:
                case PointRole.TPSEDM:
                case PointRole.TPSEDMManual:
                case PointRole.TPSGyroAzimuthEDM:
                case PointRole.TPSGyroAzimuthEDMManual:
                case PointRole.GenericMeasuredPoint:
                case PointRole.GenericMeasuredPointTPS:
                case PointRole.GenericMeasuredPointGNSS:
                case PointRole.CodePoint:
                case PointRole.CodePolyline:
                case PointRole.FloatL1Point:
                case PointRole.FloatL1L2Point:
                case PointRole.FixL1Point:
                case PointRole.FixL1L2Point:
                case PointRole.FixedL1RTKPoint:
                case PointRole.PPPConvergingPoint:
                case PointRole.PPPConvergedPoint:
                case PointRole.PPPRTKFixedPoint:
                    return PointClassType.measured;
                case PointRole.Adjusted:
                case PointRole.AdjustedTraverse:
                case PointRole.AdjustedMechanical:
                case PointRole.AdjustedLevelBenchmark:
                case PointRole.AdjustedTrigBenchmark:
                case PointRole.AdjustedTrigStation:
                case PointRole.AdjustedTrigonometricalLeveling:
                case PointRole.FEE:
                    return PointClassType.adjusted;
                case PointRole.ReferenceLevel:
                case PointRole.ReferenceTPS:
                case PointRole.Reference:
                    return PointClassType.reference;
                case PointRole.Average:
                    return PointClassType.averaged;
                case PointRole.Unspecified:
                    return PointClassType.indefinite;
                // Calculated maps to navigated rather than estimated, because Estimated has its
                // own separate case below.
                case PointRole.Calculated:
                    return PointClassType.navigated;
                case PointRole.Estimated:
                    return PointClassType.estimated;
            }

            return PointClassType.indefinite;
        }

        /// <summary>
        /// Gives the subclass that refines the class from ToPointClassType for the same role. Roles
        /// with no entry here, such as Observed, Control, Adjusted, Average and Calculated, give
        /// none. Some non-measured roles still get a subclass: ReferenceTPS gives TPS, and
        /// AdjustedLevelBenchmark and ReferenceLevel give level.
        /// </summary>
        private static SubClassType ToSubClassType(PointRole pointRole)
        {
            switch (pointRole)
            {
                case PointRole.TPSEDM:
                case PointRole.TPSEDMManual:
                case PointRole.TPSGyroAzimuthEDM:
                case PointRole.TPSGyroAzimuthEDMManual:
                case PointRole.ReferenceTPS:
                    return SubClassType.TPS;
                case PointRole.CodePoint:
                case PointRole.CodePolyline:
                    return SubClassType.GPScode;
                case PointRole.FloatL1Point:
                case PointRole.FloatL1L2Point:
                    return SubClassType.GPSfloat;
                case PointRole.FixL1Point:
                case PointRole.FixL1L2Point:
                    return SubClassType.GPSphase;
                // The L1 RTK fix and the PPP RTK fix share the same subclass, so the file does not
                // tell them apart.
                case PointRole.FixedL1RTKPoint:
                case PointRole.PPPRTKFixedPoint:
                    return SubClassType.GPSphasexRTK;
                case PointRole.PPPConvergingPoint:
                    return SubClassType.GPSPPPconverging;
                case PointRole.PPPConvergedPoint:
                    return SubClassType.GPSPPPconverged;
                case PointRole.LevelPointShot:
                case PointRole.AdjustedLevelBenchmark:
                case PointRole.ReferenceLevel:
                    return SubClassType.level;
                // The three control roles split by dimension: height only, position only, or both.
                // Plain Control falls to the default and gives none.
                case PointRole.Control_Vertical:
                    return SubClassType.heightOnly;
                case PointRole.Control_Planimetric:
                    return SubClassType.positionOnly;
                case PointRole.Control_3D:
                    return SubClassType.positionAndHeight;
                default:
                    return SubClassType.none;
            }
        }

        /// <summary>
        /// Returns null unless the position's CRS exists and is Cartesian. The horizontal and
        /// vertical parts are filled independently. A position that has Z but no XY yields an
        /// element with z assigned while x and y are never set.
        /// </summary>
        private CartesianCoordinateType CreateCartesianCoordinateType(IPosition position)
        {
            var crs = position.CRS;
            if (crs == null || crs.CoordinateSystem != CoordinateSystemKind.Cartesian)
            {
                return null;
            }

            var result = new CartesianCoordinateType();

            if (position.HasXY())
            {
                // X and Y are both converted with LinearUnit, so the two axes always share one
                // unit in the output.
                result.x = position.X.ToDistanceInUnit(this.LinearUnit);
                result.y = position.Y.ToDistanceInUnit(this.LinearUnit);
            }

            if (position.HasZ())
            {
                result.z = position.Z.ToDistanceInUnit(this.LinearUnit);
            }

            return result;
        }

        /// <summary>
        /// Returns null unless the CRS is geodetic WGS84. Each Specified flag is set together with
        /// its value, so any field that was not filled stays unflagged.
        /// </summary>
        private CoordinateTypeCoordinatesWGS84Geodetic CreateCoordinateTypeCoordinatesWgs84Geodetic(IPosition position)
        {
            var crs = position.CRS;
            if (crs == null || crs.CoordinateSystem != CoordinateSystemKind.GeodeticWGS84)
            {
                return null;
            }

            var wgs84 = new CoordinateTypeCoordinatesWGS84Geodetic();

            if (position.HasXY())
            {
                // The position's X is read as latitude and its Y as longitude.
                wgs84.latSpecified = true;
                wgs84.lat = position.X.ToLatitudeInUnit(this.LatLongAngularUnit);
                wgs84.lonSpecified = true;
                wgs84.lon = position.Y.ToLongitudeInUnit(this.LatLongAngularUnit);
            }

            if (position.HasZ())
            {
                // Z is written as an ellipsoidal height or a normal height, according to the CRS
                // height kind. Any other height kind drops Z entirely and leaves both height flags
                // false.
                if (crs.HeightKind == HeightKind.Ellipsoidal)
                {
                    wgs84.hghtESpecified = true;
                    wgs84.hghtE = position.Z.ToDistanceInUnit(this.HeightUnit);
                }
                else if (crs.HeightKind == HeightKind.NormalHeight)
                {
                    wgs84.hghtHSpecified = true;
                    wgs84.hghtH = position.Z.ToDistanceInUnit(this.HeightUnit);
                }
            }

            return wgs84;
        }

        /// <summary>
        /// Uses the same CRS test and field mapping as the WGS84 builder, but produces a
        /// GeodeticCoordinateType. A WGS84 geodetic position therefore satisfies both builders. A
        /// Cartesian or CRS-less position satisfies neither and gets null.
        /// </summary>
        private GeodeticCoordinateType CreateGeodeticCoordinateType(IPosition position)
        {
            var crs = position.CRS;
            if (crs == null || crs.CoordinateSystem != CoordinateSystemKind.GeodeticWGS84)
            {
                return null;
            }

            var result = new GeodeticCoordinateType();

            if (position.HasXY())
            {
                result.latSpecified = true;
                result.lat = position.X.ToLatitudeInUnit(LatLongAngularUnit);
                result.lonSpecified = true;
                result.lon = position.Y.ToLongitudeInUnit(LatLongAngularUnit);
            }

            if (position.HasZ())
            {
                // The height kind selects the target field here just as in the WGS84 builder. When
                // Z exists but the kind is neither ellipsoidal nor normal, no height is written.
                if (crs.HeightKind == HeightKind.Ellipsoidal)
                {
                    result.hghtESpecified = true;
                    result.hghtE = position.Z.ToDistanceInUnit(HeightUnit);
                }
                else if (crs.HeightKind == HeightKind.NormalHeight)
                {
                    result.hghtHSpecified = true;
                    result.hghtH = position.Z.ToDistanceInUnit(HeightUnit);
                }
            }

            return result;
        }
    }
}
