using System;
using System.Globalization;
using System.Xml.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V15;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    /// <summary>
    /// LandXml 1.2 file format exporter for Hexagon use cases
    /// </summary>
    internal sealed partial class HeXml15FileExport : LandXml12FileExport
    {
        #region application stakeout

        /// <summary>
        /// Builds the reference-line stakeout extension record. Returns null when the result, its
        /// staked point or the application is missing, or when the staked point has no unique id,
        /// so callers must handle a null record.
        /// </summary>
#if OTHER_DOMAIN_VERSION // CS0161
        private HexagonLandXMLApplicationResultsApplicationRefLineStakeout CreateHexagonApplicationRefLineStakeout(IReferenceLineStakeoutResult referenceLineStakeoutResult, IStakeoutApplication stakeoutApplication)
        {
            ITechnicalPoint technicalPoint = referenceLineStakeoutResult?.StakedPoint;
            string stakePointId;

            if (technicalPoint == null || stakeoutApplication == null)
            {
                return null;
            }

            // The record is keyed by the staked point id, so without an id there is nothing to
            // link it to. The point is logged and skipped instead of being written with an empty
            // key.
            if (!TryGetUniqueId(technicalPoint, out stakePointId))
            {
                Logger.Warn("Unable to store Hexagon application result in our proprietary element as the designPoint misses an ID", technicalPoint);
                return null;
            }

            HexagonLandXMLApplicationResultsApplicationRefLineStakeout result;

            result = new HexagonLandXMLApplicationResultsApplicationRefLineStakeout { RefLineStakePointID = stakePointId };
            result.AppName = "RefLineStakeout";
            // The instance id is always written as "1" for this record type.
            int instanceId = 1;
            result.InstanceId = instanceId.ToString(CultureInfo.InvariantCulture);
            result.AppId = GetApplicationNumber(stakeoutApplication);

            // DateTime.MinValue means no date is known. In that case the date is left unspecified
            // rather than serialized as year 1.
            if (stakeoutApplication.DateTime != DateTime.MinValue)
            {
                result.AppDateTimeSpecified = true;
                result.AppDateTime = stakeoutApplication.DateTime;
            }

            result.RefLineDesignPointID = referenceLineStakeoutResult?.DesignPosition?.Id;

            // This line dereferences referenceLineStakeoutResult without the null-conditional used
            // above. That only works because the early return already guarantees it is non-null.
            ICoordinateReferenceSystem crs = referenceLineStakeoutResult.DesignPosition?.CRS;

            if (crs != null)
            {
                // Each Specified flag stays false for Unknown kinds, so the attribute is left out
                // instead of being written with a default enum value.
                if (crs.Kind != CoordinateSystemKind.Unknown)
                {
                    result.RefLineCoordinateSystemTypeSpecified = true;
                    result.RefLineCoordinateSystemType = ToCoordinateSystemKindType(crs.Kind);
                }

                if (crs.GeodeticDatum != Alrinor.Sprout.Dom.GeodeticDatumKind.Unknown)
                {
                    result.RefLinePlanimetricTypeSpecified = true;
                    result.RefLinePlanimetricType = ToGeodeticDatumKindType(crs.GeodeticDatum);
                }

                if (crs.Height != HeightKind.Unknown)
                {
                    result.RefLinePlaneHeightTypeSpecified = true;
                    result.RefLinePlaneHeightType = ToHeightKindType(crs.Height);
                }

                // Design coordinates are written only for local-grid or vertical systems. The
                // values are still assigned when HasXY or HasZ is false, but the Specified flag
                // keeps them out of the output.
                if (crs.IsLocalGrid() || crs.IsVertical())
                {
                    result.RefLineDesignPointEastSpecified = referenceLineStakeoutResult.DesignPosition.HasXY();
                    result.RefLineDesignPointEast = referenceLineStakeoutResult.DesignPosition.X.ToDistanceInUnit(LinearUnit);
                    result.RefLineDesignPointNorthSpecified = referenceLineStakeoutResult.DesignPosition.HasXY();
                    result.RefLineDesignPointNorth = referenceLineStakeoutResult.DesignPosition.Y.ToDistanceInUnit(LinearUnit);

                    if (referenceLineStakeoutResult.DesignPosition.IsHeightOrthometric())
                    {
                        result.RefLineDesignPointOrthoHtSpecified = referenceLineStakeoutResult.DesignPosition.HasZ();
                        result.RefLineDesignPointOrthoHt = referenceLineStakeoutResult.DesignPosition.Z.ToDistanceInUnit(LinearUnit);
                    }
                }
            }

            // NaN marks a value that was not measured or computed. Every optional numeric field
            // below is written only when its value is not NaN.
            if (!double.IsNaN(referenceLineStakeoutResult.Chainage))
            {
                result.RefLineChainage = referenceLineStakeoutResult.Chainage.ToDistanceInUnit(LinearUnit);
                result.RefLineChainageSpecified = true;
            }

            if (!double.IsNaN(referenceLineStakeoutResult.CutFill))
            {
                result.RefLineCutFill = referenceLineStakeoutResult.CutFill.ToDistanceInUnit(LinearUnit);
                result.RefLineCutFillSpecified = true;
            }

            if (!double.IsNaN(referenceLineStakeoutResult.DesignOffsetHeight))
            {
                result.RefLineDesignHtOffsetSpecified = true;
                result.RefLineDesignHtOffset = referenceLineStakeoutResult.DesignOffsetHeight.ToDistanceInUnit(LinearUnit);
            }

            // Height mode has no NaN sentinel, so it is always marked as specified.
            result.RefLineHeightModeSpecified = true;
            result.RefLineHeightMode = referenceLineStakeoutResult.HeightMode;

            if (!double.IsNaN(referenceLineStakeoutResult.Offset))
            {
                result.RefLineOffsetSpecified = true;
                result.RefLineOffset = referenceLineStakeoutResult.Offset.ToDistanceInUnit(LinearUnit);
            }

            if (!double.IsNaN(referenceLineStakeoutResult.HeightDifference))
            {
                result.RefLineHeightDiffSpecified = true;
                result.RefLineHeightDiff = referenceLineStakeoutResult.HeightDifference.ToDistanceInUnit(HeightUnit);
            }

            result.RefLineDesignPointPOI = referenceLineStakeoutResult.DesignPointNumberOfInterest;
            result.RefLineVertPOI = referenceLineStakeoutResult.HeightNumberOfInterest;

            // The result is applied first and the application parameters second. Any field set by
            // both ends up with the parameter value.
            ProcessRefLineCommon(referenceLineStakeoutResult, result);
            ProcessRefLineCommon(stakeoutApplication.Parameters, result);

            return result;
        }
#endif

        /// <summary>
        /// Dispatches on the concrete road survey type and then adds the second-layer DTM and
        /// secondary reference-line values shared by all types. Returns null for a null result or
        /// for a type not listed below.
        /// </summary>
        private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(IRoadSurveyResult roadSurveyResult, IStakeoutApplication stakeoutApplication)
        {
            HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad roadRunnerRoad = null;

            if (roadSurveyResult == null)
            {
                return null;
            }

            // The order of these type tests matters if a result implements more than one
            // interface, because the first match wins.
            if (roadSurveyResult is IRoadStakeoutResult roadStakeoutResult)
            {
                roadRunnerRoad = CreateHexagonApplicationRoadRunnerRoad(roadStakeoutResult, stakeoutApplication);
            }
            else if (roadSurveyResult is IRoadCrownSurveyResult roadCrownSurveyResult)
            {
                roadRunnerRoad = CreateHexagonApplicationRoadRunnerRoad(roadCrownSurveyResult, stakeoutApplication);
            }
            else if (roadSurveyResult is IRoadLayerSurveyResult roadLayerSurveyResult)
            {
                roadRunnerRoad = CreateHexagonApplicationRoadRunnerRoad(roadLayerSurveyResult, stakeoutApplication);
            }
            else if (roadSurveyResult is IRoadSlopmiviLorResult roadSlopmiviLorResult)
            {
                roadRunnerRoad = CreateHexagonApplicationRoadRunnerRoad(roadSlopmiviLorResult, stakeoutApplication);
            }
            else if (roadSurveyResult is IRoadStringlinmiviLorResult roadStringLinmiviLorResult)
            {
                roadRunnerRoad = CreateHexagonApplicationRoadRunnerRoad(roadStringLinmiviLorResult, stakeoutApplication);
            }
            else if (roadSurveyResult is IRoadXSlopmiviLorResult roadXSlopmiviLorResult)
            {
                roadRunnerRoad = CreateHexagonApplicationRoadRunnerRoad(roadXSlopmiviLorResult, stakeoutApplication);
            }
            else if (roadSurveyResult is IRoadDTMSurveyResult roadDTMSurveyResult)
            {
                roadRunnerRoad = CreateHexagonApplicationRoadRunnerRoad(roadDTMSurveyResult, stakeoutApplication);
            }

            // An unrecognized subtype gives no record, so the shared extras below are never
            // written on their own.
            if (roadRunnerRoad == null)
            {
                return null;
            }

            if (roadSurveyResult.ExtraDTM != null)
            {
                IRoadReferenceDTMSurveyResult roadSurveyResultExtraDTM = roadSurveyResult.ExtraDTM;

#if OTHER_DOMAIN_VERSION // IRoadReferenceDTMSurveyResult.LayerName
                if (!string.IsNullOrEmpty(roadSurveyResultExtraDTM.LayerName))
                {
                    roadRunnerRoad.RRDTM2ndLayerName = roadSurveyResultExtraDTM.LayerName;
                }
#endif

#if OTHER_DOMAIN_VERSION // IRoadReferenceDTMSurveyResult.Height
                if (!double.IsNaN(roadSurveyResultExtraDTM.Height))
                {
                    roadRunnerRoad.RRDTMHeight2ndLayer = roadSurveyResultExtraDTM.Height.ToDistanceInUnit(LinearUnit);
                    roadRunnerRoad.RRDTMHeight2ndLayerSpecified = true;
                }
#endif

#if OTHER_DOMAIN_VERSION // IRoadReferenceDTMSurveyResult.HeightDifferenceFromReferenceSurface
                if (!double.IsNaN(roadSurveyResultExtraDTM.HeightDifferenceFromReferenceSurface))
                {
                    roadRunnerRoad.RRDTMHeightDiff2ndLayer = roadSurveyResultExtraDTM.HeightDifferenceFromReferenceSurface.ToDistanceInUnit(LinearUnit);
                    roadRunnerRoad.RRDTMHeightDiff2ndLayerSpecified = true;
                }
#endif

                // The flow direction is stored as a string. It is converted to the job's angular
                // unit and formatted with round-trip invariant number formatting, so the decimal
                // separator and full precision do not depend on the culture.
                if (!double.IsNaN(roadSurveyResultExtraDTM.FlowDirection))
                {
#if OTHER_DOMAIN_VERSION // CreateRoundTripInvariantNumberFormatInfo (guarded above)
                    roadRunnerRoad.LRDSideFacing = roadSurveyResultExtraDTM.FlowDirection.ToAngleInUnit(AngularUnit).ToString(CreateRoundTripInvariantNumberFormatInfo());
#endif
                }

                // The stored value is the reciprocal of the flow ratio, expressed in percent, so a
                // ratio of 0 is skipped to avoid dividing by zero. For example, a ratio of 50
                // gives 1/50 = 0.02, which is written as a percent slope.
                if (!double.IsNaN(roadSurveyResultExtraDTM.FlowRatio) && roadSurveyResultExtraDTM.FlowRatio != 0)
                {
                    roadRunnerRoad.RRDTMFlowRatio2ndLayer = (1.0 / roadSurveyResultExtraDTM.FlowRatio).ToSlopeInUnit(SlopeUnit.Percent);
                    roadRunnerRoad.RRDTMFlowRatio2ndLayerSpecified = true;
                }
            }

#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.ReferenceLine
            if (roadSurveyResult.ReferenceLine != null)
            {
                // This is a direct cast rather than an "as" cast. A reference line of any other
                // type throws InvalidCastException instead of being skipped.
                var roadReferenceLine = (IRoadReferenceLinmiviLorResult)roadSurveyResult.ReferenceLine;

                // An empty or null name leaves the element out rather than writing an empty
                // attribute.
                if (!string.IsNullOrEmpty(roadReferenceLine.Name))
                {
                    roadRunnerRoad.Road2ndLineName = roadReferenceLine.Name;
                }

                if (!double.IsNaN(roadReferenceLine.Chainage))
                {
                    roadRunnerRoad.Road2ndLineChainage = roadReferenceLine.Chainage.ToDistanceInUnit(LinearUnit);
                    roadRunnerRoad.Road2ndLineChainageSpecified = true;
                }

                if (!double.IsNaN(roadReferenceLine.ActualHorizontalOffset))
                {
                    roadRunnerRoad.Road2ndLineActualHzOffset = roadReferenceLine.ActualHorizontalOffset.ToDistanceInUnit(LinearUnit);
                    roadRunnerRoad.Road2ndLineActualHzOffsetSpecified = true;
                }

                if (!double.IsNaN(roadReferenceLine.DefinedHorizontalOffset))
                {
                    roadRunnerRoad.Road2ndLineDefinedHzOffset = roadReferenceLine.DefinedHorizontalOffset.ToDistanceInUnit(LinearUnit);
                    roadRunnerRoad.Road2ndLineDefinedHzOffsetSpecified = true;
                }

                if (!double.IsNaN(roadReferenceLine.ActualVerticalOffset))
                {
                    roadRunnerRoad.Road2ndLineActualVertOffset = roadReferenceLine.ActualVerticalOffset.ToDistanceInUnit(LinearUnit);
                    roadRunnerRoad.Road2ndLineActualVertOffsetSpecified = true;
                }

                if (!double.IsNaN(roadReferenceLine.DefinedVerticalOffset))
                {
                    roadRunnerRoad.Road2ndLineDefinedVertOffset = roadReferenceLine.DefinedVerticalOffset.ToDistanceInUnit(LinearUnit);
                    roadRunnerRoad.Road2ndLineDefinedVertOffsetSpecified = true;
                }
            }
#endif

            return roadRunnerRoad;
        }
        #endregion
    }
}
