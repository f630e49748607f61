using Alrinor.Sprout.Data.LandXml.HeXml.V17;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Stakeout;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml17FileImport: LandXml12FileImport
    {
        #region Private Methods

        /// <summary>
        /// Copies the hidden-point intersection inputs into the existing parameter object; a null
        /// on either side leaves it untouched. Unspecified angles and distances become 0.0 rather
        /// than staying unset, so a missing value is indistinguishable from a measured zero.
        /// </summary>
        private static void UpdateIntersectionParameter(HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint hiddenPoint, CogoIntersectionParameter intersectionInfo)
        {
            if (hiddenPoint == null || intersectionInfo == null)
            {
                return;
            }
            intersectionInfo.Bearing1 = hiddenPoint.GPSHiddenPointBearing1Specified ? hiddenPoint.GPSHiddenPointBearing1 : 0.0;
            intersectionInfo.Bearing2 = hiddenPoint.GPSHiddenPointBearing2Specified ? hiddenPoint.GPSHiddenPointBearing2 : 0.0;
            // Any missing link in the reference-point chain yields a null point instead of
            // throwing.
#if OTHER_DOMAIN_VERSION // HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint.GPSHiddenPointReferencePoints: a HeXML element of another schema generation
            var point1 = hiddenPoint.GPSHiddenPointReferencePoints?.BaselineStartPoint?.GPSHiddenPointPosition?.position.ToPoint3();
#endif
#if OTHER_DOMAIN_VERSION // needs point1 (guarded above)
            intersectionInfo.Point1 = point1;
#endif
#if OTHER_DOMAIN_VERSION // HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint.GPSHiddenPointReferencePoints: a HeXML element of another schema generation
            var point2 = hiddenPoint.GPSHiddenPointReferencePoints?.BaselineEndPoint?.GPSHiddenPointPosition?.position.ToPoint3();
#endif
#if OTHER_DOMAIN_VERSION // needs point2 (guarded above)
            intersectionInfo.Point2 = point2;
#endif
#if OTHER_DOMAIN_VERSION // HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint.GPSHiddenPointReferencePoints: a HeXML element of another schema generation
            var point3 = hiddenPoint.GPSHiddenPointReferencePoints?.FirstAzimuthPoint?.GPSHiddenPointPosition?.position.ToPoint3();
#endif
#if OTHER_DOMAIN_VERSION // needs point1, point2 (guarded above)
            intersectionInfo.Point3 = (point3 == null && point1 != null && point2 != null) ? point1.PointAlongAzimuth(point2.Azimuth(point1), 100.0) : point3;
#endif
#if OTHER_DOMAIN_VERSION // HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint.GPSHiddenPointReferencePoints: a HeXML element of another schema generation
            intersectionInfo.Point4 = hiddenPoint.GPSHiddenPointReferencePoints?.SecondAzimuthPoint?.GPSHiddenPointPosition?.position.ToPoint3();
#endif
            // Slope distance wins over horizontal distance when both are specified; only when
            // neither is present does the distance fall back to 0.0.
            intersectionInfo.Distance1 = hiddenPoint.GPSHiddenPointSlopeDist1Specified ? hiddenPoint.GPSHiddenPointSlopeDist1 : hiddenPoint.GPSHiddenPointHzDistance1Specified ? hiddenPoint.GPSHiddenPointHzDistance1 : 0.0;
            intersectionInfo.Distance2 = hiddenPoint.GPSHiddenPointSlopeDist2Specified ? hiddenPoint.GPSHiddenPointSlopeDist2 : hiddenPoint.GPSHiddenPointHzDistance2Specified ? hiddenPoint.GPSHiddenPointHzDistance2 : 0.0;
            intersectionInfo.ElevationAngle1 = hiddenPoint.GPSHiddenPointElevationAngle1Specified ? hiddenPoint.GPSHiddenPointElevationAngle1 : 0.0;
            intersectionInfo.ElevationAngle2 = hiddenPoint.GPSHiddenPointElevationAngle2Specified ? hiddenPoint.GPSHiddenPointElevationAngle2 : 0.0;
#if OTHER_DOMAIN_VERSION // call/conversion of another domain version (CS0266)
            intersectionInfo.Method = ToCogoResultSelectionMethod(hiddenPoint.GPSHiddenPointSelectMethod);
#endif
        }

        /// <summary>
        /// Overwrites the height settings with the NivellEleve kind regardless of what the object
        /// held before; does nothing if either argument is null.
        /// </summary>
        private static void UpdateHeightCalculationType(HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint hiddenPoint, ICogoCalculationParameter cogoHeightResult)
        {
            if (hiddenPoint == null || cogoHeightResult == null)
            {
                return;
            }
            cogoHeightResult.HeightCalculationKind = CogoHeightCalculationKind.NivellEleve;
#if OTHER_DOMAIN_VERSION // string.point stands in no part
            cogoHeightResult.HeightPoint1 = hiddenPoint.GPSHiddenPointHeightPoint1?.point?.ToPoint3();
#endif
            cogoHeightResult.ElevationAngle1 = (hiddenPoint.GPSHiddenPointVElevAngle1Specified) ? (hiddenPoint.GPSHiddenPointVElevAngle1) : (0.0);
            cogoHeightResult.HeightDifference1 = hiddenPoint.GPSHiddenPointDiffHeight1Specified ? hiddenPoint.GPSHiddenPointDiffHeight1 : 0.0;
            cogoHeightResult.HeightOffset1 = hiddenPoint.GPSHiddenPointTargetHeight1Specified ? hiddenPoint.GPSHiddenPointTargetHeight1 : 0.0;
#if OTHER_DOMAIN_VERSION // string.point stands in no part
            cogoHeightResult.HeightPoint2 = hiddenPoint.GPSHiddenPointHeightPoint2?.point?.ToPoint3();
#endif
            // Only the second height observation carries a slope distance; the first has none to
            // set.
            cogoHeightResult.SlopeDistance2 = hiddenPoint.GPSHiddenPointVSlopeDist2Specified ? hiddenPoint.GPSHiddenPointVSlopeDist2 : 0.0;
            cogoHeightResult.ElevationAngle2 = hiddenPoint.GPSHiddenPointVElevAngle2Specified ? hiddenPoint.GPSHiddenPointVElevAngle2 : 0.0;
            cogoHeightResult.HeightDifference2 = hiddenPoint.GPSHiddenPointDiffHeight2Specified ? hiddenPoint.GPSHiddenPointDiffHeight2 : 0.0;
            cogoHeightResult.HeightOffset2 = hiddenPoint.GPSHiddenPointTargetHeight2Specified ? hiddenPoint.GPSHiddenPointTargetHeight2 : 0.0;
        }
        #endregion
    }
}
