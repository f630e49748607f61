using System;
using System.Collections.Generic;
using System.Globalization;
using Alrinor.Sprout.Data.LandXml.HeXml.V15;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    /// <summary>
    /// Imports a HeXml 1.5 file.
    /// </summary>
    internal sealed partial class HeXml15FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Unknown point classes fall back to None, the same as indefinite.
        /// </summary>
        private static PointRole ToPointRole(PointClassType hexagonPointClass)
        {
            switch (hexagonPointClass)
            {
                case PointClassType.control:
                    return PointRole.Control;

                case PointClassType.adjusted:
                    return PointRole.RawCheck;

                case PointClassType.reference:
                    return PointRole.Reference;

                case PointClassType.averaged:
                    return PointRole.Averaged;

                case PointClassType.measured:
                    return PointRole.Raw;

                case PointClassType.navigated:
                    return PointRole.Auxiliary;

                case PointClassType.estimated:
                    return PointRole.DeformationCheck;

                case PointClassType.indefinite:
                    return PointRole.None;

                default:
                    return PointRole.None;
            }
        }

        private static PointRole ToPointRole(PointClassType hexagonPointClass, SubClassType hexagonPointSubClass)
        {
            var pointRole = ToPointRole(hexagonPointClass);
            // The subclass refines only Raw and Reference roles, and xRTK also refines Auxiliary.
            // Every other role from the class passes through unchanged. For example, control with
            // TPS stays Control.
            switch (hexagonPointSubClass)
            {
                case SubClassType.TPS:
                    {
                        if (pointRole == PointRole.Raw)
                        {
                            return PointRole.RawOfTotalStation;
                        }

                        if (pointRole == PointRole.Reference)
                        {
                            return PointRole.ReferenceOfTotalStation;
                        }

                        return pointRole;
                    }

                case SubClassType.GPScode:
                    return pointRole == PointRole.Raw ? PointRole.RawOfGnssCode : pointRole;

                case SubClassType.GPSfloat:
                    return pointRole == PointRole.Raw ? PointRole.RawOfGnssFloat : pointRole;

                case SubClassType.GPSphase:
                    return pointRole == PointRole.Raw ? PointRole.RawOfGnssRtk : pointRole;

                case SubClassType.level:
                    {
                        if (pointRole == PointRole.Raw)
                        {
                            return PointRole.RawOfLevel;
                        }

                        if (pointRole == PointRole.Reference)
                        {
                            return PointRole.ReferenceOfLevel;
                        }

                        return pointRole;
                    }

                case SubClassType.GPSphasexRTK:
                    {
                        // xRTK maps both measured and navigated points to RawOfGnssXrtk, unlike
                        // the other GNSS subclasses, which accept measured only.
                        if (!((pointRole == PointRole.Raw) || (pointRole == PointRole.Auxiliary)))
                        {
                            return pointRole;
                        }

                        return PointRole.RawOfGnssXrtk;
                    }

                default:
                    return pointRole;
            }
        }

        /// <summary>
        /// Returns a stroke pattern where 0 means a solid line. Unknown styles also draw solid.
        /// </summary>
        private static int ToStrokePattern(LineStyleType lineStyleType)
        {
            switch (lineStyleType)
            {
                case LineStyleType.Solid:
                    return 0;

                case LineStyleType.Dash:
                    return 0xF0F0;

                case LineStyleType.Dot:
                    return 0xAAAA;

                case LineStyleType.DashDot:
                    return 0xF2F2;

                case LineStyleType.DashDotDot:
                    return 0xFAFA;

                default:
                    return 0;
            }
        }

        private void GetAndProcessTechnicalPoint(HexagonLandXMLPoint hexagonPoint)
        {
            // Points without a uniqueID cannot be keyed in TechnicalPoints, so they are skipped
            // and produce nothing.
            if (string.IsNullOrEmpty(hexagonPoint.uniqueID))
            {
                return;
            }

            var technicalPoint = GetTechnicalPoint(hexagonPoint.uniqueID);
            // A uniqueID with no known technical point gets a new one, tied to its abstract point
            // and registered under that ID. This lets later lookups by the same uniqueID resolve
            // instead of failing again.
            if (technicalPoint is null)
            {
                Logger.Info(CultureInfo.InvariantCulture, "An averaged point ('uniqueID' = {0}) without a related technical point is not supported. Name = {1}.", hexagonPoint, hexagonPoint.uniqueID);
                var abstractPoint = GetOrCreateAbstractPoint(hexagonPoint.uniqueID);
                technicalPoint = new TechnicalPoint
                {
                    AbstractPoint = abstractPoint
                };
                SetDataSource(technicalPoint, DataSource);
                TechnicalPoints.AddChecked(hexagonPoint.uniqueID, technicalPoint);
            }

            // A later averaged point whose abstract point already has an averaged technical point
            // is redirected to that first one. It is not processed again, so all averaged points
            // sharing a PointId resolve to one technical point.
            if (hexagonPoint.@class == PointClassType.averaged
                && technicalPoint.AbstractPoint?.PointId is not null
                && AveragedPoints.TryGetValue(technicalPoint.AbstractPoint.PointId, out var technicalRawPoint))
            {
                TechnicalPoints[hexagonPoint.uniqueID] = technicalRawPoint;
                return;
            }

            ProcessTechnicalPoint(technicalPoint, hexagonPoint);
            TechnicalPoints[hexagonPoint.uniqueID] = technicalPoint;

            if (hexagonPoint.@class == PointClassType.averaged && technicalPoint.AbstractPoint?.PointId is not null)
            {
                // TryAdd keeps the first averaged point registered for a PointId, and later
                // duplicates never replace it. The check above relies on this to find the first
                // one.
                AveragedPoints.TryAdd(technicalPoint.AbstractPoint.PointId, technicalPoint);
            }
        }

        private void ProcessPosition(IPosition position, CartesianCoordinateType hexagonPosition)
        {
            var coordinateReferenceSystem = position.CRS;
            if (coordinateReferenceSystem is not null)
            {
                coordinateReferenceSystem.CoordinateSystem = CoordinateSystemKind.Cartesian;
                // Cartesian positions carry no height reference, so any earlier height kind is
                // cleared.
                coordinateReferenceSystem.HeightKind = HeightKind.None;
            }

            // NaN marks an absent Cartesian component, which leaves the existing coordinate as it
            // was.
            if (!double.IsNaN(hexagonPosition.x))
            {
                position.X = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(hexagonPosition.x, LinearUnit);
            }

            if (!double.IsNaN(hexagonPosition.y))
            {
                position.Y = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(hexagonPosition.y, LinearUnit);
            }

            if (!double.IsNaN(hexagonPosition.z))
            {
                position.Z = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(hexagonPosition.z, LinearUnit);
            }
        }

        private void ProcessPosition(IPosition position, GeodeticCoordinateType hexagonPosition)
        {
            var coordinateReferenceSystem = position.CRS;
            if (coordinateReferenceSystem is not null)
            {
                coordinateReferenceSystem.CoordinateSystem = CoordinateSystemKind.Geographic;

                // Ellipsoidal height wins over orthometric here. HeightKind and Z below use the
                // same precedence, so they always describe the same value.
                if (hexagonPosition.hghtESpecified)
                {
                    coordinateReferenceSystem.HeightKind = HeightKind.Ellipsoidal;
                }
                else if (hexagonPosition.hghtOSpecified)
                {
                    coordinateReferenceSystem.HeightKind = HeightKind.Normal;
                }
            }

            // Latitude goes to X and longitude to Y. Grid northing and easting follow the same
            // order, with northing in X. Absent values leave the existing coordinate untouched.
            if (hexagonPosition.latSpecified)
            {
                position.X = Alrinor.Sprout.Math.Units.UnitExtensions.ToLatitude(hexagonPosition.lat, LatLongAngularUnit);
            }

            if (hexagonPosition.lonSpecified)
            {
                position.Y = Alrinor.Sprout.Math.Units.UnitExtensions.ToLongitude(hexagonPosition.lon, LatLongAngularUnit);
            }

            if (hexagonPosition.hghtESpecified)
            {
                position.Z = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(hexagonPosition.hghtE, HeightUnit);
            }
            else if (hexagonPosition.hghtOSpecified)
            {
                position.Z = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(hexagonPosition.hghtO, HeightUnit);
            }
        }

        private void ProcessPosition(IPosition position, GridCoordinateType hexagonPosition, CoordSysKind coordSysKind)
        {
            var coordinateReferenceSystem = position.CRS;

            if (coordinateReferenceSystem is not null)
            {
                coordinateReferenceSystem.CoordinateSystem = (coordSysKind == CoordSysKind.Vertical) ? CoordinateSystemKind.Vertical : CoordinateSystemKind.Grid;
                // Grid and vertical positions always get the WGS84 datum, whatever the file
                // states.
                coordinateReferenceSystem.GeodeticDatum = Alrinor.Sprout.Dom.GeodeticDatumKind.WGS84;

                // Grid coordinates check in the reverse order from geodetic ones: normal height
                // wins over ellipsoidal. HeightKind and Z below follow that order, so they stay
                // consistent with each other.
                if (hexagonPosition.hghthOSpecified)
                {
                    coordinateReferenceSystem.HeightKind = HeightKind.Normal;
                }
                else if (hexagonPosition.hghthESpecified)
                {
                    coordinateReferenceSystem.HeightKind = HeightKind.Ellipsoidal;
                }
            }

            if (hexagonPosition.nSpecified)
            {
                position.X = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(hexagonPosition.n, LinearUnit);
            }

            if (hexagonPosition.eSpecified)
            {
                position.Y = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(hexagonPosition.e, LinearUnit);
            }

            if (hexagonPosition.hghthOSpecified)
            {
                position.Z = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(hexagonPosition.hghthO, HeightUnit);
            }
            else if (hexagonPosition.hghthESpecified)
            {
                position.Z = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(hexagonPosition.hghthE, HeightUnit);
            }

            // Only vertical systems record which dimensions are present. Grid positions keep their
            // existing dimension settings.
            if (coordSysKind != CoordSysKind.Vertical)
            {
                return;
            }

            // Horizontal counts as present only when both easting and northing are given. Height
            // counts as present when either height is given.
#if OTHER_DOMAIN_VERSION // SetDimensions (guarded above)
            SetDimensions(position, hexagonPosition.eSpecified && hexagonPosition.nSpecified, hexagonPosition.hghthOSpecified || hexagonPosition.hghthESpecified);
#endif
        }
    }
}
