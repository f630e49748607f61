using Alrinor.Sprout.Data.LandXml.HeXml.V15;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;
using System.Xml.Serialization;
using LandXmlTypes = Alrinor.Sprout.Data.LandXml.HeXml.V15;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml15FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Maps a drawing stroke pattern value to a line style; only these four exact values get a
        /// non-solid style, and every other value, including zero and negative numbers, is written
        /// as Solid.
        /// </summary>
        private static LandXmlTypes.LineStyleType ToLineStyleType(int strokePattern)
        {
            switch(strokePattern)
            {
                case 61680: return LandXmlTypes.LineStyleType.Dash;
                case 43690: return LandXmlTypes.LineStyleType.Dot;
                case 62194: return LandXmlTypes.LineStyleType.DashDot;
                case 64250: return LandXmlTypes.LineStyleType.DashDotDot;
                default: return LandXmlTypes.LineStyleType.Solid;
            }
        }

        /// <summary>
        /// Maps a point role to its exchange point class. Roles not listed here fall through to
        /// indefinite, so a newly added role is exported as indefinite until it is placed in one of
        /// these groups.
        /// </summary>
        private static LandXmlTypes.PointClassType ToPointClassType(PointRole pointRole)
        {
            switch(pointRole)
            {
                case PointRole.ControlPoint:
                case PointRole.HeightOnlyPoint:
                case PointRole.PositionOnlyPoint:
                case PointRole.PositionAndHeightPoint:
                    return LandXmlTypes.PointClassType.control;
                case PointRole.AdjustedPoint:
                case PointRole.AdjustedGpsPoint:
                case PointRole.AdjustedTpsPoint:
                case PointRole.AdjustedLevelPoint:
                case PointRole.AdjustedControlPoint:
                case PointRole.AdjustedReferencePoint:
                case PointRole.AdjustedStationPoint:
                case PointRole.AdjustedAveragedPoint:
                    return LandXmlTypes.PointClassType.adjusted;
                case PointRole.LevelBenchmark:
                case PointRole.StationPoint:
                case PointRole.ReferencePoint:
                    return LandXmlTypes.PointClassType.reference;
                case PointRole.AveragedPoint:
                    return LandXmlTypes.PointClassType.averaged;
                case PointRole.Point:
                case PointRole.LevelPoint:
                case PointRole.PolarPoint:
                case PointRole.IntersectionPoint:
                case PointRole.PolygonPoint:
                case PointRole.BackSightPoliPoint:
                case PointRole.ControlLinePoint:
                case PointRole.BulkEditPoint:
                case PointRole.CodePoint:
                case PointRole.CodeAveragedPoint:
                case PointRole.FloatPoint:
                case PointRole.FixedPoint:
                case PointRole.PhaseDifferencePoint:
                case PointRole.PhaseDifferenceAveragedPoint:
                case PointRole.RtkPoint:
                case PointRole.ImportedFloatPoint:
                case PointRole.ImportedRtkPoint:
                case PointRole.ImportedFixedPoint:
                    return LandXmlTypes.PointClassType.measured;
                case PointRole.NavigatedPoint:
                    return LandXmlTypes.PointClassType.navigated;
                case PointRole.ObservedPoint:
                case PointRole.MappingRefPoint:
                    return LandXmlTypes.PointClassType.estimated;
                default:
                    return LandXmlTypes.PointClassType.indefinite;
            }
        }

        /// <summary>
        /// Maps a point role to a subclass that is written alongside the class from
        /// ToPointClassType. A role can have a class but no subclass; unlisted roles give none.
        /// </summary>
        private static LandXmlTypes.SubClassType ToSubClassType(PointRole pointRole)
        {
            switch(pointRole)
            {
                case PointRole.LevelPoint:
                case PointRole.AdjustedLevelPoint:
                case PointRole.LevelBenchmark:
                    return LandXmlTypes.SubClassType.level;
                case PointRole.PolarPoint:
                case PointRole.IntersectionPoint:
                case PointRole.PolygonPoint:
                case PointRole.MappingRefPoint:
                case PointRole.StationPoint:
                    return LandXmlTypes.SubClassType.TPS;
                case PointRole.CodePoint:
                case PointRole.CodeAveragedPoint:
                    return LandXmlTypes.SubClassType.GPScode;
                case PointRole.FloatPoint:
                // FixedPoint is grouped with the float roles here, while ImportedFixedPoint goes
                // to GPSphasexRTK below; moving either one changes the subclass written for
                // existing points.
                case PointRole.FixedPoint:
                case PointRole.ImportedFloatPoint:
                    return LandXmlTypes.SubClassType.GPSfloat;
                case PointRole.PhaseDifferencePoint:
                case PointRole.PhaseDifferenceAveragedPoint:
                    return LandXmlTypes.SubClassType.GPSphase;
                case PointRole.RtkPoint:
                case PointRole.ImportedRtkPoint:
                case PointRole.ImportedFixedPoint:
                    return LandXmlTypes.SubClassType.GPSphasexRTK;
                case PointRole.HeightOnlyPoint:
                    return LandXmlTypes.SubClassType.heightOnly;
                case PointRole.PositionOnlyPoint:
                    return LandXmlTypes.SubClassType.positionOnly;
                case PointRole.PositionAndHeightPoint:
                    return LandXmlTypes.SubClassType.positionAndHeight;
                default:
                    return LandXmlTypes.SubClassType.none;
            }
        }

        /// <summary>
        /// Returns null unless the position has a reference system whose coordinate system is
        /// Cartesian, so a caller can try each builder and keep only the one that matches.
        /// </summary>
        private CartesianCoordinateType CreateCartesianCoordinateType(IPosition position)
        {
            CartesianCoordinateType result = default;
#if OTHER_DOMAIN_VERSION // IPosition.GetReferenceSystem
            var crs = position.GetReferenceSystem();
#endif
#if OTHER_DOMAIN_VERSION // crs (guarded above)
            if(crs == null) return default;
#endif
#if OTHER_DOMAIN_VERSION // crs (guarded above)
            if(crs.CoordinateSystem != CoordinateSystemKind.Cartesian) return default;
#endif

            result = new CartesianCoordinateType();

            // An empty object is still returned when neither XY nor Z is present; x, y and z are
            // left at their defaults.
            if(position.HasXY())
            {
                result.x = position.GetX().ToDistanceInUnit(LinearUnit);
                result.y = position.GetY().ToDistanceInUnit(LinearUnit);
            }

            if(position.HasZ())
                result.z = position.GetZ().ToDistanceInUnit(LinearUnit);

            return result;
        }

        /// <summary>
        /// Builds the WGS84 geodetic element only for ellipsoidal reference systems and returns
        /// null for every other kind.
        /// </summary>
        private CoordinateTypeCoordinatesWGS84Geodetic CreateCoordinateTypeCoordinatesWgs84Geodetic(IPosition position)
        {
#if OTHER_DOMAIN_VERSION // IPosition.GetReferenceSystem
            var crs = position.GetReferenceSystem();
#endif
            CoordinateTypeCoordinatesWGS84Geodetic result = default;
#if OTHER_DOMAIN_VERSION // crs (guarded above)
            if(crs == null) return default;
#endif
#if OTHER_DOMAIN_VERSION // crs (guarded above)
            if(crs.CoordinateSystem != CoordinateSystemKind.Ellipsoidal) return default;
#endif

            result = new CoordinateTypeCoordinatesWGS84Geodetic();

            if(position.HasXY())
            {
                // Each Specified flag is set together with its value because XmlSerializer writes
                // an optional value-type attribute only when its flag is true.
                result.latSpecified = true;
#if OTHER_DOMAIN_VERSION // IPosition.GetLatitude
                result.lat = position.GetLatitude().ToLatitudeInUnit(LatLongAngularUnit);
#endif
                result.longSpecified = true;
#if OTHER_DOMAIN_VERSION // IPosition.GetLongitude
                result.@long = position.GetLongitude().ToLongitudeInUnit(LatLongAngularUnit);
#endif
            }

            // Without a Z value only latitude and longitude are written, and the height kind is
            // not checked.
            if(!position.HasZ()) return result;

            // Z goes to exactly one height attribute, chosen by the height kind of the reference
            // system. Any height kind other than ellipsoidal or orthometric writes no height even
            // when Z exists.
#if OTHER_DOMAIN_VERSION // crs (guarded above)
            if(crs.HeightKind == HeightKind.Ellipsoidal)
            {
                result.hghtESpecified = true;
                // Heights use HeightUnit, while plan distances use LinearUnit, so the two can be
                // exported in different units.
                result.hghtE = position.GetZ().ToDistanceInUnit(HeightUnit);
            }
            else
            {
                if(crs.HeightKind == HeightKind.Orthometric)
                {
                    result.hghthOSpecified = true;
                    result.hghthO = position.GetZ().ToDistanceInUnit(HeightUnit);
                }
            }
#endif

            return result;
        }

        /// <summary>
        /// Same layout as the WGS84 builder but fills lat and lon on GeodeticCoordinateType; it
        /// returns null unless the reference system is ellipsoidal.
        /// </summary>
        private GeodeticCoordinateType CreateGeodeticCoordinateType(IPosition position)
        {
            GeodeticCoordinateType result = default;
#if OTHER_DOMAIN_VERSION // IPosition.GetReferenceSystem
            var crs = position.GetReferenceSystem();
#endif
#if OTHER_DOMAIN_VERSION // crs (guarded above)
            if(crs == null) return default;
#endif
#if OTHER_DOMAIN_VERSION // crs (guarded above)
            if(crs.CoordinateSystem != CoordinateSystemKind.Ellipsoidal) return default;
#endif

            result = new GeodeticCoordinateType();

            if(position.HasXY())
            {
                result.latSpecified = true;
#if OTHER_DOMAIN_VERSION // IPosition.GetLatitude
                result.lat = position.GetLatitude().ToLatitudeInUnit(LatLongAngularUnit);
#endif
                result.lonSpecified = true;
#if OTHER_DOMAIN_VERSION // IPosition.GetLongitude
                result.lon = position.GetLongitude().ToLongitudeInUnit(LatLongAngularUnit);
#endif
            }

            if(!position.HasZ()) return result;

#if OTHER_DOMAIN_VERSION // crs (guarded above)
            if(crs.HeightKind == HeightKind.Ellipsoidal)
            {
                result.hghtESpecified = true;
                // Reads the Z property directly where the other builders call GetZ(); both are
                // used only after HasZ() has returned true.
                result.hghtE = position.Z.ToDistanceInUnit(HeightUnit);
            }
            else
            {
                if(crs.HeightKind == HeightKind.Orthometric)
                {
                    result.hghthOSpecified = true;
                    result.hghthO = position.Z.ToDistanceInUnit(HeightUnit);
                }
            }
#endif

            return result;
        }

        /// <summary>
        /// Grid coordinates are produced for both Projected and UTM systems; any other coordinate
        /// system, or a missing one, returns null.
        /// </summary>
        private GridCoordinateType CreateGridCoordinateType(IPosition position)
        {
            GridCoordinateType result = default;
#if OTHER_DOMAIN_VERSION // IPosition.GetReferenceSystem
            var crs = position.GetReferenceSystem();
#endif
#if OTHER_DOMAIN_VERSION // crs (guarded above)
            if(crs == null) return default;
#endif
#if OTHER_DOMAIN_VERSION // crs (guarded above)
            if(crs.CoordinateSystem != CoordinateSystemKind.Projected && crs.CoordinateSystem != CoordinateSystemKind.UTM) return default;
#endif

            result = new GridCoordinateType();

            if(position.HasXY())
            {
                // X is written as easting and Y as northing, both converted to LinearUnit.
                result.eSpecified = true;
                result.e = position.GetX().ToDistanceInUnit(LinearUnit);
                result.nSpecified = true;
                result.n = position.GetY().ToDistanceInUnit(LinearUnit);
            }

            if(!position.HasZ()) return result;

            // Height is placed the same way as in the geodetic builders: ellipsoidal goes to
            // hghtE, orthometric to hghthO, and any other kind is left out.
#if OTHER_DOMAIN_VERSION // crs (guarded above)
            if(crs.HeightKind == HeightKind.Ellipsoidal)
            {
                result.hghtESpecified = true;
                result.hghtE = position.Z.ToDistanceInUnit(HeightUnit);
            }
            else
            {
                if(crs.HeightKind == HeightKind.Orthometric)
                {
                    result.hghthOSpecified = true;
                    result.hghthO = position.Z.ToDistanceInUnit(HeightUnit);
                }
            }
#endif

            return result;
        }
    }
}
