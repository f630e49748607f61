#region Imports

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Data.LandXml.Properties;
using PointSubClassType = Alrinor.Sprout.Data.LandXml.HeXml.V18.SubClassType;
using PointClassType = Alrinor.Sprout.Data.LandXml.HeXml.V18.PointClassType;

#endregion

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml18FileImport : LandXml12FileImport
    {
        #region Methods

        /// <summary>
        /// The subclass only refines certain base roles; any other combination keeps the role from
        /// the class alone. For example, TPS refines observation and control points, but a
        /// reference point stays as it is.
        /// </summary>
        private static PointRole ToPointRole(PointClassType hexagonPointClass, PointSubClassType hexagonPointSubClass)
        {
            var pointRole = ToPointRole(hexagonPointClass);

            switch (hexagonPointSubClass)
            {
                case PointSubClassType.TPS:
                    if (pointRole == PointRole.LandXmlObservation)
                        pointRole = PointRole.LandXmlObservationTps;
                    else if (pointRole == PointRole.LandXmlControl)
                        pointRole = PointRole.LandXmlControlTps;
                    break;
                case PointSubClassType.GPScode:
                    if (pointRole == PointRole.LandXmlObservation)
                        pointRole = PointRole.LandXmlObservationGpsCode;
                    break;
                case PointSubClassType.GPSfloat:
                    if (pointRole == PointRole.LandXmlObservation)
                        pointRole = PointRole.LandXmlObservationGpsFloat;
                    break;
                case PointSubClassType.GPSphase:
                    if (pointRole == PointRole.LandXmlObservation)
                        pointRole = PointRole.LandXmlObservationGpsPhase;
                    break;
                case PointSubClassType.level:
                    if (pointRole == PointRole.LandXmlObservation)
                        pointRole = PointRole.LandXmlObservationLevel;
                    else if (pointRole == PointRole.LandXmlControl)
                        pointRole = PointRole.LandXmlControlLevel;
                    else if (pointRole == PointRole.LandXmlReference)
                        pointRole = PointRole.LandXmlReferenceLevel;
                    break;
                case PointSubClassType.GPSphasexRTK:
                    // RTK is the only subclass that also refines navigated points, and it turns
                    // them into observation RTK roles.
                    if (pointRole == PointRole.LandXmlObservation || pointRole == PointRole.LandXmlNavigated)
                        pointRole = PointRole.LandXmlObservationGpsRtk;
                    break;
                case PointSubClassType.GPSPPPconverging:
                    if (pointRole == PointRole.LandXmlObservation)
                        pointRole = PointRole.LandXmlObservationConverging;
                    break;
                case PointSubClassType.GPSPPPconverged:
                    if (pointRole == PointRole.LandXmlObservation)
                        pointRole = PointRole.LandXmlObservationConverged;
                    break;
            }

            return pointRole;
        }

        /// <summary>
        /// Patterns are 16-bit masks in which set bits are drawn. Solid and any unknown style both
        /// give 0 rather than 0xffff, so 0 stands for a continuous line here.
        /// </summary>
        private static int ToStrokePattern(LineStyleType lineStyleType)
        {
            switch (lineStyleType)
            {
                case LineStyleType.Solid:
                    return 0;
                case LineStyleType.Dash:
                    // 0xf0f0 repeats four drawn bits followed by four gaps.
                    return 0xf0f0;
                case LineStyleType.Dot:
                    // 0xaaaa alternates single drawn bits and gaps.
                    return 0xaaaa;
                case LineStyleType.DashDot:
                    return 0xf2f2;
                case LineStyleType.DashDotDot:
                    return 0xfafa;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// A point without a unique id is skipped entirely. Points are looked up by name, but a
        /// point created here is first registered under its unique id and then, after processing,
        /// under its name as well.
        /// </summary>
        private void GetAndProcessTechnicalPoint(HexagonLandXMLPoint hexagonPoint)
        {
            if (string.IsNullOrEmpty(hexagonPoint.uniqueID))
                return;

            var technicalPoint = GetTechnicalPoint(hexagonPoint.name);

            if (technicalPoint == null)
            {
                LandXmlFileImport.Logger.Info(CultureInfo.InvariantCulture, Resources.PointHasNoUniqueIDCreatingANewOneByOurself, hexagonPoint, hexagonPoint.name);

                technicalPoint = new TechnicalPoint { AbstractPoint = GetOrCreateAbstractPoint(hexagonPoint.name), DataSource = DataSource };

                TechnicalPoints.AddChecked(hexagonPoint.uniqueID, technicalPoint);
            }

            if (hexagonPoint.@class == PointClassType.averaged)
            {
                var pointId = technicalPoint.AbstractPoint != null ? technicalPoint.AbstractPoint.PointId : null;

                TechnicalPoint averagedPoint;

                // A cached averaged point for the same point id replaces this one under the
                // point's name, and this point is not processed at all.
                if (pointId != null && AveragedPoints.TryGetValue(pointId, out averagedPoint))
                {
                    TechnicalPoints[hexagonPoint.name] = averagedPoint;
                    return;
                }
            }

            ProcessTechnicalPoint(technicalPoint, hexagonPoint);
            TechnicalPoints[hexagonPoint.name] = technicalPoint;

            if (hexagonPoint.@class != PointClassType.averaged)
                return;

            // Only an averaged point with a point id is cached, so a later averaged point of the
            // same id reuses it instead of being processed again.
            if (technicalPoint.AbstractPoint != null && technicalPoint.AbstractPoint.PointId != null)
                AveragedPoints.TryAdd(technicalPoint.AbstractPoint.PointId, technicalPoint);
        }

        /// <summary>
        /// Grid values are applied axis by axis; a NaN component leaves that axis of the position
        /// unchanged. Northing goes to X and easting to Y, so the axis order is north first, not
        /// east first.
        /// </summary>
        private void ProcessPosition(IPosition position, CartesianCoordinateType hexagonPosition)
        {
            var coordinateReferenceSystem = position as ICoordinateReferenceSystem;

            if (coordinateReferenceSystem != null)
            {
                // A grid position carries no height reference, so its height kind is cleared even
                // when a height value is present.
                coordinateReferenceSystem.CoordinateSystem = CoordinateSystemKind.Cartesian;
                coordinateReferenceSystem.HeightKind = HeightKind.None;
            }

            if (!double.IsNaN(hexagonPosition.cartesianN))
                position.X = hexagonPosition.cartesianN.ToDistance(LinearUnit);

            if (!double.IsNaN(hexagonPosition.cartesianE))
                position.Y = hexagonPosition.cartesianE.ToDistance(LinearUnit);

            if (!double.IsNaN(hexagonPosition.cartesianH))
                position.Z = hexagonPosition.cartesianH.ToDistance(LinearUnit);
        }

        private void ProcessPosition(IPosition position, GeodeticCoordinateType hexagonPosition)
        {
            var coordinateReferenceSystem = position as ICoordinateReferenceSystem;

            if (coordinateReferenceSystem != null)
            {
                coordinateReferenceSystem.CoordinateSystem = CoordinateSystemKind.Geodetic;

                // The ellipsoidal height wins when both heights are given; the same order decides
                // Z further down, so height kind and Z always agree. With neither height,
                // HeightKind is left as it was.
                if (hexagonPosition.hghthSpecified)
                    coordinateReferenceSystem.HeightKind = HeightKind.Ellipsoidal;
                else if (hexagonPosition.hghthOSpecified)
                    coordinateReferenceSystem.HeightKind = HeightKind.Orthometric;
            }

            if (hexagonPosition.latSpecified)
                position.X = hexagonPosition.lat.ToAngle(LatLongAngularUnit);

            if (hexagonPosition.lonSpecified)
                position.Y = hexagonPosition.lon.ToAngle(LatLongAngularUnit);

            if (hexagonPosition.hghthSpecified)
                position.Z = hexagonPosition.hghth.ToDistance(HeightUnit);
            else if (hexagonPosition.hghthOSpecified)
                position.Z = hexagonPosition.hghthO.ToDistance(HeightUnit);
        }

        private void ProcessPointQuality(IPosition position, HexagonLandXMLPointPointQuality pointQuality)
        {
            // Without a mean error, the quality created below gets a mean error of 1.0.
            var accuracy = 1.0;

            if (pointQuality.MeanErrorSpecified)
                accuracy = pointQuality.MeanError.ToDistance(LinearUnit);

            // With no covariance component present, the position keeps whatever quality it had,
            // even when a mean error was given.
            if (!pointQuality.QxxSpecified && !pointQuality.QxySpecified && !pointQuality.QxzSpecified &&
                !pointQuality.QyySpecified && !pointQuality.QyzSpecified && !pointQuality.QzzSpecified)
                return;

            // The quality is attached before its components are set; components that are absent
            // keep the defaults of a new Quality.
            IQuality quality = new Quality { MeanError = accuracy };

            position.Quality = quality;

#if OTHER_DOMAIN_VERSION
            if (pointQuality.QxxSpecified)
                quality.Qxx = pointQuality.Qxx;
#endif

#if OTHER_DOMAIN_VERSION
            if (pointQuality.QxySpecified)
                quality.Qxy = pointQuality.Qxy;
#endif

#if OTHER_DOMAIN_VERSION
            if (pointQuality.QxzSpecified)
                quality.Qxz = pointQuality.Qxz;
#endif

#if OTHER_DOMAIN_VERSION
            if (pointQuality.QyySpecified)
                quality.Qyy = pointQuality.Qyy;
#endif

#if OTHER_DOMAIN_VERSION
            if (pointQuality.QyzSpecified)
                quality.Qyz = pointQuality.Qyz;
#endif

#if OTHER_DOMAIN_VERSION
            if (pointQuality.QzzSpecified)
                quality.Qzz = pointQuality.Qzz;
#endif
        }

        #endregion
    }
}
