using static Alrinor.Sprout.Math.Units.UnitExtensions;
using System;
using System.Globalization;
using Alrinor.Sprout.Data.LandXml.HeXml.V15;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Geometry;

namespace Alrinor.Sprout.Data.LandXml.Export;

internal sealed partial class HeXml15FileExport : LandXml12FileExport
{
    /// <summary>
    /// Returns null when the result is null or the survey-level element cannot be built; otherwise
    /// marks the road task as a stakeout.
    /// </summary>
    private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad? CreateHexagonApplicationRoadRunnerRoad(IRoadLayerStakeoutResult? roadLayerStakeoutResult,
                                                                                                               IStakeoutApplication? stakeoutApplication)
    {
        if (roadLayerStakeoutResult is null)
        {
            return null;
        }

        // The upcast selects the survey-result overload for the shared road fields; the
        // stakeout-specific data is added afterwards.
        IRoadLayerSurveyResult roadLayerSurveyResult = roadLayerStakeoutResult;
        HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad? roadRunnerRoad = CreateHexagonApplicationRoadRunnerRoad(roadLayerSurveyResult, stakeoutApplication);
        if (roadRunnerRoad is null)
        {
            return null;
        }

        roadRunnerRoad.RoadTaskType = "Stakeout";
        ProcessRoadStakeoutResult(roadLayerStakeoutResult, roadRunnerRoad);

        return roadRunnerRoad;
    }

    private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad? CreateHexagonApplicationRoadRunnerRoad(IRoadCrownStakeoutResult? roadCrownStakeoutResult, IStakeoutApplication? stakeoutApplication)
    {
        if (roadCrownStakeoutResult is null)
        {
            return null;
        }

        IRoadCrownSurveyResult roadCrownSurveyResult = roadCrownStakeoutResult;
        HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad? roadRunnerRoad = CreateHexagonApplicationRoadRunnerRoad(roadCrownSurveyResult, stakeoutApplication);
        if (roadRunnerRoad is null)
        {
            return null;
        }

        roadRunnerRoad.RoadTaskType = "Stakeout";
        ProcessRoadStakeoutResult(roadCrownStakeoutResult, roadRunnerRoad);

        return roadRunnerRoad;
    }

    private HexagonLandXMLApplicationResultsApplicationStakeout? CreateHexagonApplicationStakeout(IPointStakeoutResult? pointStakeoutResult, IStakeoutApplication? stakeoutApplication)
    {
#if OTHER_DOMAIN_VERSION // IPointStakeoutResult.Point
        if (pointStakeoutResult?.Point is null || stakeoutApplication is null)
        {
            return null;
        }
#endif

        // A point without a unique id cannot be linked to its design point, so the whole result is
        // skipped with a warning rather than exported half-filled.
#if OTHER_DOMAIN_VERSION // IPointStakeoutResult.Point
        if (!TryGetUniqueId(pointStakeoutResult.Point, out string? uniqueId))
        {
            LandXmlFileExport.Logger.Warn("No unique identification for the stakeout point {Point}, skipping...", pointStakeoutResult.Point);

            return null;
        }
#endif

        var hexagonStakeout = new HexagonLandXMLApplicationResultsApplicationStakeout();

#if OTHER_DOMAIN_VERSION // HexagonLandXMLApplicationResultsApplicationStakeout.SetDesignPointId
        hexagonStakeout.SetDesignPointId(uniqueId);
#endif
#if OTHER_DOMAIN_VERSION // HexagonLandXMLApplicationResultsApplicationStakeout.SetApplicationSoftware, HexagonXMlFileExport (guarded above)
        hexagonStakeout.SetApplicationSoftware(HexagonXMlFileExport.SoftwareName);
#endif
        int version = 1;
        hexagonStakeout.ApplicationVersionNumber = version.ToString(CultureInfo.InvariantCulture);
#if OTHER_DOMAIN_VERSION // HexagonLandXMLApplicationResultsApplicationStakeout.SetApplicationNumber
        hexagonStakeout.SetApplicationNumber(GetApplicationNumber(stakeoutApplication));
#endif

        var result = hexagonStakeout;
        // Each coordinate system attribute is emitted only when its source is meaningful: an
        // Ignored kind, the SixParameter datum and HeightKind.None each leave their element
        // unspecified.
#if OTHER_DOMAIN_VERSION // GetGeoidModelKind (guarded above), HexagonLandXMLApplicationResultsApplicationStakeout.SetDesignPointOrthoHeightSpecified, HexagonLandXMLApplicationRe
        if (pointStakeoutResult.DesignPosition?.CoordinateReferenceSystem is { } cs)
        {
            if (cs.Kind is not CoordinateSystemKind.Ignored)
            {
                result.CoordinateKindSpecified = true;
                result.CoordinateKind = ToCoordinateKindType(cs.Kind);
            }

            if (cs.GeodeticDatum != Alrinor.Sprout.Dom.GeodeticDatumKind.SixParameter)
            {
                result.StakeoutDatumKindSpecified = true;
                result.StakeoutDatumKind = ToStakeoutDatumKind(cs.GeodeticDatum);
            }

            if (cs.HeightKind is not HeightKind.None)
            {
                result.StakeoutGeoidModelSpecified = true;
                result.StakeoutGeoidModel = GetGeoidModelKind(cs.HeightKind);
            }

            // Design coordinates are written as easting and northing only for projected or local
            // systems; other systems export no design position.
            if (cs.IsProjected() || cs.IsLocal())
            {
                result.DesignPointEasting = pointStakeoutResult.DesignPosition.X.ToDistanceInUnit(LinearUnit);
                result.DesignPointNorthing = pointStakeoutResult.DesignPosition.Y.ToDistanceInUnit(LinearUnit);

                if (cs.IsHeightOrthometric())
                {
                    // The specified flag follows HasValidHeight while the value is written
                    // regardless, so an invalid height is carried but not emitted.
                    result.SetDesignPointOrthoHeightSpecified(pointStakeoutResult.DesignPosition.HasValidHeight());
                    result.SetDesignPointOrthometricHeight(pointStakeoutResult.DesignPosition.Z.ToDistanceInUnit(LinearUnit));
                }
                else if (cs.IsHeightEllipsoidal())
                {
                    result.DesignPointEllHeight = pointStakeoutResult.DesignPosition.Z.ToDistanceInUnit(LinearUnit);
                    result.DesignPointEllHeightSpecified = pointStakeoutResult.DesignPosition.HasValidHeight();
                }
            }
        }
#endif

        // NaN marks an unmeasured azimuth or height offset, and those elements are then left out
        // instead of written as NaN.
        if (!double.IsNaN(pointStakeoutResult.Azimuth))
        {
            result.StakedPointAzimuthSpecified = true;
            result.StakedPointAzimuth = pointStakeoutResult.Azimuth.ToAngleInUnit(AngularUnit);
        }

        if (!double.IsNaN(pointStakeoutResult.HeightOffset))
        {
            result.DesignPointHeightOffsetSpecified = true;
            // The height offset is converted with HeightUnit, unlike the design coordinates and
            // terrain height, which use LinearUnit.
            result.DesignPointHeightOffset = pointStakeoutResult.HeightOffset.ToDistanceInUnit(HeightUnit);
        }

        // Terrain height is always flagged as present; when no elevation exists the value comes
        // from GetElevationOrDefault rather than being left out.
        result.StakeoutDTMHeightSpecified = true;
#if OTHER_DOMAIN_VERSION // IPointStakeoutResult.GetElevationOrDefault
        result.StakeoutDTMHeight = pointStakeoutResult.GetElevationOrDefault().ToDistanceInUnit(LinearUnit);
#endif
        // DesignPointID is assigned after SetDesignPointId(uniqueId) ran, so the point's own
        // PointId replaces whatever that call stored in this property.
#if OTHER_DOMAIN_VERSION // IPointStakeoutResult.PointId
        result.DesignPointID = pointStakeoutResult.PointId;
#endif
        // DateTime.MinValue stands for an unset execution date, so no start time is exported for
        // it.
#if OTHER_DOMAIN_VERSION // IStakeoutApplication.ExecutionCreationDate
        if (stakeoutApplication.ExecutionCreationDate != DateTime.MinValue)
        {
            result.ApplicationStartDateTimeSpecified = true;
            result.ApplicationStartDateTime = stakeoutApplication.ExecutionCreationDate;
        }
#endif

        return result;
    }
}
