using static Alrinor.Sprout.Math.Units.UnitExtensions;
namespace Alrinor.Sprout.Data.LandXml.Import
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Xml.Linq;

    using Dom;

    using Extensions;

    using HeXml.V16;

    using Math.Units;

    using Model;

    using GeodeticDatumKind = Dom.GeodeticDatumKind;

    /// <summary>
    /// Import class for file format Hexagon 1.6
    /// </summary>
    internal sealed partial class HeXml16FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Overload for the CoordinateKindType enum. Values not listed map to Unknown.
        /// </summary>
        private static CoordinateSystemKind ToCoordinateSystemKind(CoordinateKindType hexagonCoordinatesSystemKind)
        {
            switch (hexagonCoordinatesSystemKind)
            {
                case CoordinateKindType.cartesian:
                    return CoordinateSystemKind.Cartesian;

                case CoordinateKindType.ellipsoidal:
                    return CoordinateSystemKind.Ellipsoidal;

                case CoordinateKindType.grid:
                    return CoordinateSystemKind.Grid;

                case CoordinateKindType.vertical:
                    return CoordinateSystemKind.Vertical;
            }

            return CoordinateSystemKind.Unknown;
        }

        /// <summary>
        /// Overload for the CoordSysKind enum, with the same mapping. Values not listed map to
        /// Unknown.
        /// </summary>
        private static CoordinateSystemKind ToCoordinateSystemKind(CoordSysKind hexagonCoordinatesSystemKind)
        {
            switch (hexagonCoordinatesSystemKind)
            {
                case CoordSysKind.Cartesian:
                    return CoordinateSystemKind.Cartesian;

                case CoordSysKind.Ellipsoidal:
                    return CoordinateSystemKind.Ellipsoidal;

                case CoordSysKind.Grid:
                    return CoordinateSystemKind.Grid;

                case CoordSysKind.Vertical:
                    return CoordinateSystemKind.Vertical;
            }

            return CoordinateSystemKind.Unknown;
        }

        /// <summary>
        /// Only Local and Global are carried over; every other value becomes Undefined.
        /// </summary>
        private static GeodeticDatumKind ToGeodeticDatumKind(GeodeticDatumKindType hexagonGeodeticDatumKind)
        {
            if (hexagonGeodeticDatumKind == GeodeticDatumKindType.Local)
            {
                return GeodeticDatumKind.Local;
            }

            if (hexagonGeodeticDatumKind == GeodeticDatumKindType.Global)
            {
                return GeodeticDatumKind.Global;
            }

            return GeodeticDatumKind.Undefined;
        }

        /// <summary>
        /// Same mapping as the overload above, for the HeXml.V16 datum enum.
        /// </summary>
        private static GeodeticDatumKind ToGeodeticDatumKind(HeXml.V16.GeodeticDatumKind hexagonGeodeticDatumKind)
        {
            if (hexagonGeodeticDatumKind == HeXml.V16.GeodeticDatumKind.Local)
            {
                return GeodeticDatumKind.Local;
            }

            if (hexagonGeodeticDatumKind == HeXml.V16.GeodeticDatumKind.Global)
            {
                return GeodeticDatumKind.Global;
            }

            return GeodeticDatumKind.Undefined;
        }

        /// <summary>
        /// Values not listed fall back to Undefined, like undefined itself.
        /// </summary>
        private static HeightKind ToHeightKind(HeightKindType hexagonHeightKind)
        {
            switch (hexagonHeightKind)
            {
                case HeightKindType.undefined:
                        return HeightKind.Undefined;

                case HeightKindType.ellipsoidal:
                    return HeightKind.Ellipsoidal;

                case HeightKindType.orthometric:
                    return HeightKind.Orthometric;
            }

            return HeightKind.Undefined;
        }

        /// <summary>
        /// Any point class not listed maps to Indefinite, the same as indefinite itself.
        /// </summary>
        private static PointRole ToPointRole(PointClassType hexagonPointClass)
        {
            switch (hexagonPointClass)
            {
                case PointClassType.control:
                    return PointRole.Control;

                case PointClassType.adjusted:
                    return PointRole.PointWithAdjustedCoordinates;

                case PointClassType.reference:
                    return PointRole.ReferencePoint;

                case PointClassType.averaged:
                    return PointRole.AveragedPoint;

                case PointClassType.measured:
                    return PointRole.ProvisionalCoordinatesPoint;

                case PointClassType.navigated:
                    return PointRole.GPSCoordinates;

                case PointClassType.estimated:
                    return PointRole.EstimatedCoordinatesPoint;

                case PointClassType.indefinite:
                    return PointRole.Indefinite;
            }

            return PointRole.Indefinite;
        }

        /// <summary>
        /// The subclass refines the role only for the base roles handled below. Any other class and
        /// subclass pair keeps the role from the point class. For example, measured with TPS
        /// becomes ProvisionalCoordinatesTPSPoint, while reference with TPS becomes
        /// ControlPointToBeMeasured.
        /// </summary>
        private static PointRole ToPointRole(
            PointClassType hexagonPointClass,
            SubClassType hexagonPointSubClass)
        {
            var pointRole = ToPointRole(hexagonPointClass);

            switch (hexagonPointSubClass)
            {
                case SubClassType.TPS:
                    if (pointRole == PointRole.ProvisionalCoordinatesPoint)
                    {
                        pointRole = PointRole.ProvisionalCoordinatesTPSPoint;
                    }
                    else if (pointRole == PointRole.ReferencePoint)
                    {
                        pointRole = PointRole.ControlPointToBeMeasured;
                    }

                    break;

                case SubClassType.GPScode:
                    if (pointRole == PointRole.ProvisionalCoordinatesPoint)
                    {
                        pointRole = PointRole.ProvisionalCoordinatesGPSCodePoint;
                    }

                    break;

                case SubClassType.GPSfloat:
                    if (pointRole == PointRole.ProvisionalCoordinatesPoint)
                    {
                        pointRole = PointRole.ProvisionalCoordinatesGPSFloatPoint;
                    }

                    break;

                case SubClassType.GPSphase:
                    if (pointRole == PointRole.ProvisionalCoordinatesPoint)
                    {
                        pointRole = PointRole.ProvisionalCoordinatesGPSPhasePoint;
                    }

                    break;

                case SubClassType.GPSphasexRTK:
                    // Unlike the other GPS subclasses, RTK also refines navigated points, not only
                    // measured ones.
                    if (pointRole == PointRole.ProvisionalCoordinatesPoint || pointRole == PointRole.GPSCoordinates)
                    {
                        pointRole = PointRole.ProvisionalCoordinatesGPSRTKPoint;
                    }

                    break;

                // A measured point with the level subclass maps to BaseOrMeasuredGPSCoordinates.
                case SubClassType.level:
                    if (pointRole == PointRole.ProvisionalCoordinatesPoint)
                    {
                        pointRole = PointRole.BaseOrMeasuredGPSCoordinates;
                    }
                    else if (pointRole == PointRole.ReferencePoint)
                    {
                        pointRole = PointRole.ReferenceLevelPoint;
                    }

                    break;
            }

            return pointRole;
        }

        /// <summary>
        /// Returns a stroke pattern value for the line style. Solid and any style not listed both
        /// give 0.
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
            }

            return 0;
        }

        /// <summary>
        /// Registers the point under its name on first sight. Averaged points that share a point id
        /// all end up mapped to the first one processed. Points with a null or empty name are
        /// skipped entirely.
        /// </summary>
        private void GetAndProcessTechnicalPoint(HexagonLandXMLPoint hexagonPoint)
        {
            if (string.IsNullOrEmpty(hexagonPoint.name))
            {
                return;
            }

            var point = this.GetTechnicalPoint(hexagonPoint.name);
            if (point == null)
            {
                Logger.Info(CultureInfo.InvariantCulture, "Creating technical point for {0} with name {1}.", hexagonPoint, hexagonPoint.name);

                point = new TechnicalPoint { AbstractPoint = this.GetOrCreateAbstractPoint(hexagonPoint.name), DataSource = this.DataSource };

                this.TechnicalPoints.AddChecked(hexagonPoint.name, point);
            }

            // An averaged point whose id is already registered is not processed again. Its name is
            // redirected to the shared point, so any TechnicalPoint created just above is dropped
            // from the map.
            if (hexagonPoint.pntClass == PointClassType.averaged)
            {
                var pointId = point.AbstractPoint?.PointId;
                if (pointId != null && this.AveragedPoints.TryGetValue(pointId, out var averagedPoint))
                {
                    this.TechnicalPoints[hexagonPoint.name] = averagedPoint;
                    return;
                }
            }

            this.ProcessTechnicalPoint(point, hexagonPoint);

            // Reassigns the entry so the name maps to this processed instance, whatever the entry
            // held before.
            this.TechnicalPoints[hexagonPoint.name] = point;

            // TryAdd keeps the first averaged point for an id. Later averaged points with the same
            // id collapse onto it in the check above.
            if (hexagonPoint.pntClass == PointClassType.averaged && point.AbstractPoint?.PointId != null)
            {
                this.AveragedPoints.TryAdd(point.AbstractPoint.PointId, point);
            }
        }

        private void ProcessPointQuality(IPosition position, HexagonLandXMLPointPointQuality pointQuality)
        {
            // Used as the standard deviation when no mean error is given.
            double deviation = 1;

            if (pointQuality.MeanErrorSpecified)
            {
                deviation = pointQuality.MeanError.ToDistance(this.LinearUnit);
            }

            // Without any cofactor, no Quality is created, even if a mean error is present, and
            // the position's existing Quality is left as it is.
            if (!pointQuality.QxxSpecified
                && !pointQuality.QxySpecified
                && !pointQuality.QxzSpecified
                && !pointQuality.QyySpecified
                && !pointQuality.QyzSpecified
                && !pointQuality.QzzSpecified)
            {
                return;
            }

            // Quality is attached before it is filled. Cofactors that are not specified keep the
            // defaults of Quality.
#if OTHER_DOMAIN_VERSION
            IQuality quality = new Quality { StandardDeviation = deviation };
#endif

#if OTHER_DOMAIN_VERSION
            position.Quality = quality;
#endif

            if (pointQuality.QxxSpecified)
            {
                // Axis order maps x, y, z to indices 1, 2, 3. For example, Qxz goes to Q13.
#if OTHER_DOMAIN_VERSION
                quality.Q11 = pointQuality.Qxx;
#endif
            }

            if (pointQuality.QxySpecified)
            {
#if OTHER_DOMAIN_VERSION
                quality.Q12 = pointQuality.Qxy;
#endif
            }

            if (pointQuality.QxzSpecified)
            {
#if OTHER_DOMAIN_VERSION
                quality.Q13 = pointQuality.Qxz;
#endif
            }

            if (pointQuality.QyySpecified)
            {
#if OTHER_DOMAIN_VERSION
                quality.Q22 = pointQuality.Qyy;
#endif
            }

            if (pointQuality.QyzSpecified)
            {
#if OTHER_DOMAIN_VERSION
                quality.Q23 = pointQuality.Qyz;
#endif
            }

            if (pointQuality.QzzSpecified)
            {
#if OTHER_DOMAIN_VERSION
                quality.Q33 = pointQuality.Qzz;
#endif
            }
        }

        private void ProcessPosition(IPosition position, CartesianCoordinateType hexagonPosition)
        {
            // Direct cast, so a system that does not implement ICoordinateReferenceSystem throws
            // here. A null system is only skipped.
#if OTHER_DOMAIN_VERSION
            var coordinateReferenceSystem = (ICoordinateReferenceSystem)position.CoordinateReferenceSystem;
#endif

#if OTHER_DOMAIN_VERSION // uses a guarded local or member
            if (coordinateReferenceSystem != null)
            {
                // The system is forced to Cartesian with an undefined height kind, whatever it
                // held before.
                coordinateReferenceSystem.CoordinateSystem = CoordinateSystemKind.Cartesian;
                coordinateReferenceSystem.HeightKind = HeightKind.Undefined;
            }
#endif

            // NaN marks a missing component; the position keeps its previous value. Easting goes
            // to X, northing to Y and height to Z, each converted from the file's linear unit.
            if (!double.IsNaN(hexagonPosition.e))
            {
                position.X = hexagonPosition.e.ToDistance(this.LinearUnit);
            }

            if (!double.IsNaN(hexagonPosition.n))
            {
                position.Y = hexagonPosition.n.ToDistance(this.LinearUnit);
            }

            if (!double.IsNaN(hexagonPosition.h))
            {
                position.Z = hexagonPosition.h.ToDistance(this.LinearUnit);
            }
        }
    }
}
