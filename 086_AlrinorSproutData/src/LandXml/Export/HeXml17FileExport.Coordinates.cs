/*
 * Turns internal point data into HeXml V17 schema values for export. Three static switches map
 * stroke patterns and point roles to schema enums. Four builders each turn an IPosition into one
 * coordinate element, chosen by the kind of its CRS. Each builder returns null when the CRS is
 * missing or of another kind, so Cartesian, geodetic and grid output never apply to the same
 * position. Both geodetic builders apply to a geodetic CRS. The builders read the unit properties
 * LinearUnit, HeightUnit and LatLongAngularUnit, which the export instance supplies.
 */
using static Alrinor.Sprout.Math.Units.UnitExtensions;
using System.Xml.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Persistence.Contracts;
using V17 = Alrinor.Sprout.Data.LandXml.HeXml.V17;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml17FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Only an exact match on one of five integer patterns picks a style. Any other value,
        /// including 0 or a negative number, falls back to Solid, so the output cannot tell it
        /// apart from the 0x0000FFFF pattern.
        /// </summary>
        private static V17.LineStyleType ToLineStyleType(int strokePattern)
        {
            switch (strokePattern)
            {
                case 0x0000FFFF:
                    return V17.LineStyleType.Solid;
                case 0x0000AAAA:
                    return V17.LineStyleType.Dot;
                case 0x0000F0F0:
                    return V17.LineStyleType.Dash;
                case 0x0000F2F2:
                    return V17.LineStyleType.DashDot;
                case 0x0000FAFA:
                    return V17.LineStyleType.DashDotDot;
                default:
                    return V17.LineStyleType.Solid;
            }
        }

        /// <summary>
        /// Groups many fine-grained roles into a few schema classes. Intersection counts as
        /// estimated, not measured. The three check roles become reference. Any role not listed
        /// here, such as Adaptation's siblings not named below, gets indefinite rather than an
        /// error.
        /// </summary>
        private static V17.PointClassType ToPointClassType(PointRole pointRole)
        {
            switch (pointRole)
            {
                case PointRole.Navigated:
                    return V17.PointClassType.navigated;
                case PointRole.Estimated:
                case PointRole.Intersection:
                    return V17.PointClassType.estimated;
                case PointRole.Measured:
                case PointRole.LevelRun:
                case PointRole.DirectFace1:
                case PointRole.DirectFace2:
                case PointRole.InverseFace1:
                case PointRole.EdmGps:
                case PointRole.TiltGps:
                case PointRole.ImageGps:
                case PointRole.DirectGps:
                case PointRole.DirectGnss:
                case PointRole.FloatGps:
                case PointRole.FloatGnss:
                case PointRole.PhaseGps:
                case PointRole.PhaseGnss:
                case PointRole.RtkGps:
                case PointRole.PppConvergingGps:
                case PointRole.PppConvergedGps:
                case PointRole.PppRtkGps:
                    return V17.PointClassType.measured;
                case PointRole.LevelCheck:
                case PointRole.TpsCheck:
                case PointRole.GpsCheck:
                    return V17.PointClassType.reference;
                case PointRole.Adjusted:
                case PointRole.AdjustedTps:
                case PointRole.AdjustedGps:
                case PointRole.AdjustedLevel:
                case PointRole.AdjustedHeight:
                case PointRole.AdjustedPosition:
                case PointRole.AdjustedPositionAndHeight:
                case PointRole.AdjustedNetwork:
                    return V17.PointClassType.adjusted;
                case PointRole.Control:
                case PointRole.HeightOnly:
                case PointRole.PositionOnly:
                case PointRole.PositionAndHeight:
                    return V17.PointClassType.control;
                case PointRole.Adaptation:
                    return V17.PointClassType.averaged;
                default:
                    return V17.PointClassType.indefinite;
            }
        }

        /// <summary>
        /// Gives the finer sub-class that goes with ToPointClassType. For example, LevelCheck
        /// yields class reference with sub-class level, RtkGps yields measured with GPSphasexRTK,
        /// and Intersection yields estimated with TPS. Not every measured role has a sub-class:
        /// Measured, EdmGps, TiltGps and ImageGps fall to none, and so does GpsCheck.
        /// </summary>
        private static V17.SubClassType ToSubClassType(PointRole pointRole)
        {
            switch (pointRole)
            {
                case PointRole.LevelRun:
                case PointRole.AdjustedLevel:
                    return V17.SubClassType.level;
                case PointRole.DirectFace1:
                case PointRole.DirectFace2:
                case PointRole.InverseFace1:
                case PointRole.Intersection:
                    return V17.SubClassType.TPS;
                case PointRole.DirectGps:
                case PointRole.DirectGnss:
                    return V17.SubClassType.GPScode;
                case PointRole.FloatGps:
                case PointRole.FloatGnss:
                    return V17.SubClassType.GPSfloat;
                case PointRole.PhaseGps:
                case PointRole.PhaseGnss:
                    return V17.SubClassType.GPSphase;
                // PppRtkGps is reported with the same RTK sub-class as plain RtkGps, while the two
                // other PPP roles keep their own values.
                case PointRole.RtkGps:
                case PointRole.PppRtkGps:
                    return V17.SubClassType.GPSphasexRTK;
                case PointRole.PppConvergingGps:
                    return V17.SubClassType.GPSPPPconverging;
                case PointRole.PppConvergedGps:
                    return V17.SubClassType.GPSPPPconverged;
                case PointRole.LevelCheck:
                    return V17.SubClassType.level;
                case PointRole.TpsCheck:
                    return V17.SubClassType.TPS;
                case PointRole.HeightOnly:
                    return V17.SubClassType.heightOnly;
                case PointRole.PositionOnly:
                    return V17.SubClassType.positionOnly;
                case PointRole.PositionAndHeight:
                    return V17.SubClassType.positionAndHeight;
                default:
                    return V17.SubClassType.none;
            }
        }

        /// <summary>
        /// Unlike the other builders, this one uses LinearUnit for all three axes, including z, and
        /// sets no Specified flags. A position with neither XY nor Z still yields an empty,
        /// non-null element.
        /// </summary>
        private V17.CartesianCoordinateType CreateCartesianCoordinateType(IPosition position)
        {
            // Any CRS kind other than Cartesian returns null, so a caller gets nothing from this
            // builder for geodetic or grid positions.
            if (position.CRS == null || position.CRS.CoordinateSystem != CoordinateSystemKind.Cartesian)
            {
                return null;
            }

            var cartesianCoordinateType = new V17.CartesianCoordinateType();

            if (position.HasXY())
            {
                cartesianCoordinateType.x = position.X.ToDistanceInUnit(this.LinearUnit);
                cartesianCoordinateType.y = position.Y.ToDistanceInUnit(this.LinearUnit);
            }

            if (position.HasZ())
            {
                cartesianCoordinateType.z = position.Z.ToDistanceInUnit(this.LinearUnit);
            }

            return cartesianCoordinateType;
        }

        /// <summary>
        /// X is read as latitude and Y as longitude, both converted to LatLongAngularUnit. Z is
        /// written only for an ellipsoidal or local HeightKind. Any other height kind drops Z
        /// silently.
        /// </summary>
        private V17.CoordinateTypeCoordinatesWGS84Geodetic CreateCoordinateTypeCoordinatesWgs84Geodetic(IPosition position)
        {
            var crs = position.CRS;

            if (crs is null || crs.CoordinateSystem != CoordinateSystemKind.Geodetic)
            {
                return null;
            }

            var coordinateTypeCoordinatesWgs84Geodetic = new V17.CoordinateTypeCoordinatesWGS84Geodetic();

            // The XmlSerializer *Specified convention drops a value type unless its flag is true,
            // so each flag is set together with its value.
            if (position.HasXY())
            {
                coordinateTypeCoordinatesWgs84Geodetic.latSpecified = true;
                coordinateTypeCoordinatesWgs84Geodetic.lonSpecified = true;
                coordinateTypeCoordinatesWgs84Geodetic.lat = position.X.ToLatitudeInUnit(this.LatLongAngularUnit);
                coordinateTypeCoordinatesWgs84Geodetic.lon = position.Y.ToLongitudeInUnit(this.LatLongAngularUnit);
            }

            // Ellipsoidal and local heights go to different attributes, hghtE and hghthO. At most
            // one of them is filled, because HeightKind has a single value.
            if (position.HasZ() && crs.HeightKind == HeightKind.Ellipsoidal)
            {
                coordinateTypeCoordinatesWgs84Geodetic.hghtESpecified = true;
                coordinateTypeCoordinatesWgs84Geodetic.hghtE = position.Z.ToDistanceInUnit(this.HeightUnit);
            }

            if (position.HasZ() && crs.HeightKind == HeightKind.Local)
            {
                coordinateTypeCoordinatesWgs84Geodetic.hghthOSpecified = true;
                coordinateTypeCoordinatesWgs84Geodetic.hghthO = position.Z.ToDistanceInUnit(this.HeightUnit);
            }

            return coordinateTypeCoordinatesWgs84Geodetic;
        }

        /// <summary>
        /// Has the same rules as the WGS84 builder but fills the n/e fields. Here n takes X as
        /// latitude and e takes Y as longitude, so a geodetic CRS gives both elements the same
        /// numbers.
        /// </summary>
        private V17.GeodeticCoordinateType CreateGeodeticCoordinateType(IPosition position)
        {
            var crs = position.CRS;

            if (crs is null || crs.CoordinateSystem != CoordinateSystemKind.Geodetic)
            {
                return null;
            }

            var geodeticCoordinateType = new V17.GeodeticCoordinateType();

            if (position.HasXY())
            {
                geodeticCoordinateType.eSpecified = true;
                geodeticCoordinateType.nSpecified = true;
                geodeticCoordinateType.n = position.X.ToLatitudeInUnit(this.LatLongAngularUnit);
                geodeticCoordinateType.e = position.Y.ToLongitudeInUnit(this.LatLongAngularUnit);
            }

            if (position.HasZ() && crs.HeightKind == HeightKind.Ellipsoidal)
            {
                geodeticCoordinateType.hghtESpecified = true;
                geodeticCoordinateType.hghtE = position.Z.ToDistanceInUnit(this.HeightUnit);
            }

            if (position.HasZ() && crs.HeightKind == HeightKind.Local)
            {
                geodeticCoordinateType.hghthOSpecified = true;
                geodeticCoordinateType.hghthO = position.Z.ToDistanceInUnit(this.HeightUnit);
            }

            return geodeticCoordinateType;
        }

        /// <summary>
        /// Accepts both Grid and Projected CRS kinds. Northing comes from X and easting from Y in
        /// LinearUnit, while heights use HeightUnit.
        /// </summary>
        private V17.GridCoordinateType CreateGridCoordinateType(IPosition position)
        {
            var crs = position.CRS;

            // The nested checks together return null only when the CRS is null or is neither Grid
            // nor Projected. For example, a Projected CRS makes the outer test true, fails the
            // inner one, and continues. A null CRS passes both tests and returns before
            // crs.HeightKind is read.
            if (crs is null || crs.CoordinateSystem != CoordinateSystemKind.Grid)
            {
                if (crs is null || crs.CoordinateSystem != CoordinateSystemKind.Projected)
                {
                    return null;
                }
            }

            var gridCoordinateType = new V17.GridCoordinateType();

            if (position.HasXY())
            {
                gridCoordinateType.eSpecified = true;
                gridCoordinateType.nSpecified = true;
                gridCoordinateType.n = position.X.ToDistanceInUnit(this.LinearUnit);
                gridCoordinateType.e = position.Y.ToDistanceInUnit(this.LinearUnit);
            }

            // Z has the same height split as the geodetic builders. A grid position with a height
            // kind other than ellipsoidal or local is exported without any height.
            if (position.HasZ() && crs.HeightKind == HeightKind.Ellipsoidal)
            {
                gridCoordinateType.hghtESpecified = true;
                gridCoordinateType.hghtE = position.Z.ToDistanceInUnit(this.HeightUnit);
            }

            if (position.HasZ() && crs.HeightKind == HeightKind.Local)
            {
                gridCoordinateType.hghthOSpecified = true;
                gridCoordinateType.hghthO = position.Z.ToDistanceInUnit(this.HeightUnit);
            }

            return gridCoordinateType;
        }
    }
}
