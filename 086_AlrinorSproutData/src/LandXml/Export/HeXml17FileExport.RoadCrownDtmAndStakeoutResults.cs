using Alrinor.Sprout.Data.LandXml.HeXml.V17;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml17FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Crown-survey overload. Returns null when the common builder yields nothing. Otherwise
        /// each optional value is written only when it is not NaN, and its matching Specified flag
        /// is set, so absent measurements are left out of the file instead of being written as NaN.
        /// </summary>
        private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(IRoadCrownSurveyResult roadCrownSurveyResult, IStakeoutApplication stakeoutApplication)
        {
            var applicationResultsApplicationRoadRunnerRoad = CreateCommonHexagonApplicationRoadRunnerRoad(roadCrownSurveyResult, stakeoutApplication);
            if (applicationResultsApplicationRoadRunnerRoad == null)
                return null;

            applicationResultsApplicationRoadRunnerRoad.RoadMethod = "";
#if OTHER_DOMAIN_VERSION // IRoadCrownSurveyResult.ActiveCrossSlope stands in no part
            applicationResultsApplicationRoadRunnerRoad.RoadActiveCrossSlope = roadCrownSurveyResult.ActiveCrossSlope.ToString();
#endif

            if (!double.IsNaN(roadCrownSurveyResult.RightSurfaceGradeRatio))
            {
                applicationResultsApplicationRoadRunnerRoad.RoadRightCrossSlopeRatioSpecified = true;
                // The grade ratio is inverted before formatting. For example, a ratio of 0.02 is
                // written as 50, and a ratio of 0.5 as 2. A ratio of zero passes the NaN check and
                // gives float infinity.
#if OTHER_DOMAIN_VERSION // call/conversion of another domain version (CS1503)
                applicationResultsApplicationRoadRunnerRoad.RoadRightCrossSlopeRatio = (1f / roadCrownSurveyResult.RightSurfaceGradeRatio).ToString(SlopeUnit.None);
#endif
            }

            if (!double.IsNaN(roadCrownSurveyResult.LeftSurfaceGradeRatio))
            {
                applicationResultsApplicationRoadRunnerRoad.RoadLeftCrossSlopeRatioSpecified = true;
#if OTHER_DOMAIN_VERSION // call/conversion of another domain version (CS1503)
                applicationResultsApplicationRoadRunnerRoad.RoadLeftCrossSlopeRatio = (1f / roadCrownSurveyResult.LeftSurfaceGradeRatio).ToString(SlopeUnit.None);
#endif
            }

#if OTHER_DOMAIN_VERSION // IRoadCrownSurveyResult.StakeoutDeltaRightStringlineToCenterline stands in no part
            if (!double.IsNaN(roadCrownSurveyResult.StakeoutDeltaRightStringlineToCenterline))
            {
                applicationResultsApplicationRoadRunnerRoad.RoadRightCrossSlopeHeightDiffSpecified = true;
                applicationResultsApplicationRoadRunnerRoad.RoadRightCrossSlopeHeightDiff = roadCrownSurveyResult.StakeoutDeltaRightStringlineToCenterline.ToDistance(LinearUnit);
            }
#endif

#if OTHER_DOMAIN_VERSION // IRoadCrownSurveyResult.ElevationOfPointOnLeftSurfaceGradeWidth stands in no part
            if (!double.IsNaN(roadCrownSurveyResult.ElevationOfPointOnLeftSurfaceGradeWidth))
            {
                applicationResultsApplicationRoadRunnerRoad.RoadHeightDiffMidStringlineSpecified = true;
                // This element is named for a height difference to the mid stringline but is
                // filled from the elevation on the left surface-grade width. Keep this pairing
                // when renaming either side, because readers of the file depend on the element,
                // not the source property.
                applicationResultsApplicationRoadRunnerRoad.RoadHeightDiffMidStringline = roadCrownSurveyResult.ElevationOfPointOnLeftSurfaceGradeWidth.ToDistance(LinearUnit);
            }
#endif

#if OTHER_DOMAIN_VERSION // IRoadCrownSurveyResult.ElevationOfPointOnSurfaceGradeWidth stands in no part
            if (!double.IsNaN(roadCrownSurveyResult.ElevationOfPointOnSurfaceGradeWidth))
            {
                applicationResultsApplicationRoadRunnerRoad.RoadLevelSpecified = true;
                // RoadLevel uses ToDistanceInUnit while the neighbouring fields use ToDistance.
                // The two conversions are kept distinct here, so changing one to match the other
                // changes the written text.
                applicationResultsApplicationRoadRunnerRoad.RoadLevel = roadCrownSurveyResult.ElevationOfPointOnSurfaceGradeWidth.ToDistanceInUnit(LinearUnit);
            }
#endif

#if OTHER_DOMAIN_VERSION // IRoadCrownSurveyResult.StakeoutDeltaLeftStringlineToCenterline stands in no part
            if (!double.IsNaN(roadCrownSurveyResult.StakeoutDeltaLeftStringlineToCenterline))
            {
                applicationResultsApplicationRoadRunnerRoad.RoadLeftCrossSlopeHeightDiffSpecified = true;
                applicationResultsApplicationRoadRunnerRoad.RoadLeftCrossSlopeHeightDiff = roadCrownSurveyResult.StakeoutDeltaLeftStringlineToCenterline.ToDistance(LinearUnit);
            }
#endif

#if OTHER_DOMAIN_VERSION // IRoadCrownSurveyResult.Offset stands in no part
            if (!double.IsNaN(roadCrownSurveyResult.Offset))
            {
                applicationResultsApplicationRoadRunnerRoad.RoadOffsetMidStringline = roadCrownSurveyResult.Offset.ToDistance(LinearUnit);
                applicationResultsApplicationRoadRunnerRoad.RoadOffsetMidStringlineSpecified = true;
            }
#endif

#if OTHER_DOMAIN_VERSION // IRoadCrownSurveyResult.StakeoutOffsetRightStringlineTo2d stands in no part
            if (!double.IsNaN(roadCrownSurveyResult.StakeoutOffsetRightStringlineTo2d))
            {
                applicationResultsApplicationRoadRunnerRoad.RoadOffsetLeftStringlineSpecified = true;
                // The left-stringline offset element takes the right-stringline 2D stakeout
                // offset. This cross-over is what gets written, so swapping it alters the exported
                // left/right values.
                applicationResultsApplicationRoadRunnerRoad.RoadOffsetLeftStringline = roadCrownSurveyResult.StakeoutOffsetRightStringlineTo2d.ToDistance(LinearUnit);
            }
#endif

            if (!double.IsNaN(roadCrownSurveyResult.OffsetRightStringline))
            {
                applicationResultsApplicationRoadRunnerRoad.RoadOffsetRightStringlineSpecified = true;
                applicationResultsApplicationRoadRunnerRoad.RoadOffsetRightStringline = roadCrownSurveyResult.OffsetRightStringline.ToDistance(LinearUnit);
            }

#if OTHER_DOMAIN_VERSION // IRoadCrownSurveyResult.DeltaHeightToDesignHeight stands in no part
            if (!double.IsNaN(roadCrownSurveyResult.DeltaHeightToDesignHeight))
            {
                applicationResultsApplicationRoadRunnerRoad.RoadDeltaZ = roadCrownSurveyResult.DeltaHeightToDesignHeight.ToDistance(LinearUnit);
                applicationResultsApplicationRoadRunnerRoad.RoadDeltaZSpecified = true;
            }
#endif

            if (!double.IsNaN(roadCrownSurveyResult.RightSurfaceGradeWidth))
            {
                applicationResultsApplicationRoadRunnerRoad.RoadSurfaceGradeWidth = roadCrownSurveyResult.RightSurfaceGradeWidth.ToDistance(LinearUnit);
                applicationResultsApplicationRoadRunnerRoad.RoadSurfaceGradeWidthSpecified = true;
            }

            // Stringline names are added only when the application's parameters are crown
            // parameters. Otherwise these three elements stay unset.
#if OTHER_DOMAIN_VERSION // IStakeoutApplication.Parameters stands in no part
            var istakeoutParam = stakeoutApplication.Parameters as IStakeoutRoadCrownParameter;
#endif

#if OTHER_DOMAIN_VERSION // needs istakeoutParam (guarded above)
            if (istakeoutParam != null)
            {
                applicationResultsApplicationRoadRunnerRoad.RoadLeftStringline = istakeoutParam.LeftStringlineName;
                applicationResultsApplicationRoadRunnerRoad.RoadRightStringline = istakeoutParam.RightStringlineName;
#if OTHER_DOMAIN_VERSION // IStakeoutRoadCrownParameter.CrownStringlineName stands in no part
                applicationResultsApplicationRoadRunnerRoad.RoadCrownStringline = istakeoutParam.CrownStringlineName;
#endif
            }
#endif

            return applicationResultsApplicationRoadRunnerRoad;
        }

        /// <summary>
        /// Terrain-model (DTM) overload. As with the crown overload, a null common record gives
        /// null, and NaN values are skipped.
        /// </summary>
        private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(IRoadDTMSurveyResult roadDtmSurveyResult, IStakeoutApplication stakeoutApplication)
        {
            var applicationResultsApplicationRoadRunnerRoad = CreateCommonHexagonApplicationRoadRunnerRoad(roadDtmSurveyResult, stakeoutApplication);
            if (applicationResultsApplicationRoadRunnerRoad == null)
                return null;

            applicationResultsApplicationRoadRunnerRoad.RoadMethod = "";

            if (!double.IsNaN(roadDtmSurveyResult.FlowDirection))
            {
                // The flow direction is written without a Specified flag, so this element depends
                // only on whether it is assigned. The angle is formatted in the export's angular
                // unit and then in the culture given by LandXmlSpecificationRules.
#if OTHER_DOMAIN_VERSION // call/conversion of another domain version (CS1503)
                applicationResultsApplicationRoadRunnerRoad.RRDTMTriangleFlowDirection = roadDtmSurveyResult.FlowDirection.ToString(AngularUnit).ToString(LandXmlSpecificationRules.CurrentCultureProvider);
#endif
            }

            if (!double.IsNaN(roadDtmSurveyResult.FlowRatio))
            {
                applicationResultsApplicationRoadRunnerRoad.RRDTMTriangleFlowRatioSpecified = true;
                // The flow ratio is inverted as a reciprocal, like the cross-slope ratios. For
                // example, 0.25 becomes 4.
#if OTHER_DOMAIN_VERSION // call/conversion of another domain version (CS1503)
                applicationResultsApplicationRoadRunnerRoad.RRDTMTriangleFlowRatio = (1f / roadDtmSurveyResult.FlowRatio).ToString(SlopeUnit.None).ToString(AngularUnit);
#endif
            }

#if OTHER_DOMAIN_VERSION // IRoadDTMSurveyResult.CurrentGradeBlue stands in no part
            if (!double.IsNaN(roadDtmSurveyResult.CurrentGradeBlue))
            {
                applicationResultsApplicationRoadRunnerRoad.RRDTMTriangleSlope = roadDtmSurveyResult.CurrentGradeBlue.ToDistance(LinearUnit);
                applicationResultsApplicationRoadRunnerRoad.RRDTMTriangleSlopeSpecified = true;
            }
#endif

#if OTHER_DOMAIN_VERSION // IRoadDTMSurveyResult.DeltaHeightToDesignHeight stands in no part
            if (!double.IsNaN(roadDtmSurveyResult.DeltaHeightToDesignHeight))
            {
                // The triangle offset element carries the height difference to the design height,
                // not a horizontal offset.
                applicationResultsApplicationRoadRunnerRoad.RRDTMTriangleOffset = roadDtmSurveyResult.DeltaHeightToDesignHeight.ToDistance(LinearUnit);
                applicationResultsApplicationRoadRunnerRoad.RRDTMTriangleOffsetSpecified = true;
            }
#endif

#if OTHER_DOMAIN_VERSION // IRoadDTMSurveyResult.CurrentGradeRed stands in no part
            if (!double.IsNaN(roadDtmSurveyResult.CurrentGradeRed))
            {
                // The second slope uses ToDistanceInUnit and the first uses ToDistance. This
                // mirrors the RoadLevel/RoadDeltaZ split in the crown overload.
                applicationResultsApplicationRoadRunnerRoad.RRDTMTriangleSlope2 = roadDtmSurveyResult.CurrentGradeRed.ToDistanceInUnit(LinearUnit);
                applicationResultsApplicationRoadRunnerRoad.RRDTMTriangleSlope2Specified = true;
            }
#endif

            // Job and surface names are copied only when the parameters are DTM parameters.
#if OTHER_DOMAIN_VERSION // IStakeoutApplication.Parameters stands in no part
            var istakeoutParam = stakeoutApplication.Parameters as IStakeoutRoadDTMParameter;
#endif
#if OTHER_DOMAIN_VERSION // needs istakeoutParam (guarded above)
            if (istakeoutParam != null)
            {
                applicationResultsApplicationRoadRunnerRoad.RRDTMJobName = istakeoutParam.DTMJobName;
#if OTHER_DOMAIN_VERSION // IStakeoutRoadDTMParameter.DTMSurfaceName stands in no part
                applicationResultsApplicationRoadRunnerRoad.RRDTMSurfaceName = istakeoutParam.DTMSurfaceName;
#endif
            }
#endif

            return applicationResultsApplicationRoadRunnerRoad;
        }

        /// <summary>
        /// Stakeout-result overloads share one pattern. A stakeout result that is not also the
        /// matching survey result gives null, so nothing is exported for it. Otherwise the survey
        /// overload builds the record first, and then ProcessRoadStakeoutResult adds the
        /// stakeout-specific data on top. Keep this order, because the survey overload creates the
        /// record that the second step fills.
        /// </summary>
        private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(IRoadXSlopeStakeoutResult roadXSlopeStakeoutResult, IStakeoutApplication stakeoutApplication)
        {
            if (roadXSlopeStakeoutResult is not IRoadXSlopmiviLorResult roadXSlopmiviLorResult)
                return null;
            var applicationResultsApplicationRoadRunnerRoad = CreateHexagonApplicationRoadRunnerRoad(roadXSlopmiviLorResult, stakeoutApplication);
            if (applicationResultsApplicationRoadRunnerRoad == null)
                return null;

            // RoadMethod is reset to empty after the survey overload returns, so the written value
            // is always empty whatever that overload set.
            applicationResultsApplicationRoadRunnerRoad.RoadMethod = "";
            ProcessRoadStakeoutResult(roadXSlopeStakeoutResult, applicationResultsApplicationRoadRunnerRoad);
            return applicationResultsApplicationRoadRunnerRoad;
        }

        private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(IRoadStringlineStakeoutResult roadStringlineStakeoutResult, IStakeoutApplication stakeoutApplication)
        {
            if (roadStringlineStakeoutResult is not IRoadStringlinmiviLorResult roadStringlinmiviLorResult)
                return null;
            var applicationResultsApplicationRoadRunnerRoad = CreateHexagonApplicationRoadRunnerRoad(roadStringlinmiviLorResult, stakeoutApplication);
            if (applicationResultsApplicationRoadRunnerRoad == null)
                return null;

            applicationResultsApplicationRoadRunnerRoad.RoadMethod = "";
            ProcessRoadStakeoutResult(roadStringlineStakeoutResult, applicationResultsApplicationRoadRunnerRoad);
            return applicationResultsApplicationRoadRunnerRoad;
        }

        private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(IRoadSlopeStakeoutResult roadSlopeStakeoutResult, IStakeoutApplication stakeoutApplication)
        {
            if (roadSlopeStakeoutResult is not IRoadSlopmiviLorResult roadSlopmiviLorResult)
                return null;
            var applicationResultsApplicationRoadRunnerRoad = CreateHexagonApplicationRoadRunnerRoad(roadSlopmiviLorResult, stakeoutApplication);
            if (applicationResultsApplicationRoadRunnerRoad == null)
                return null;

            applicationResultsApplicationRoadRunnerRoad.RoadMethod = "";
            ProcessRoadStakeoutResult(roadSlopeStakeoutResult, applicationResultsApplicationRoadRunnerRoad);
            return applicationResultsApplicationRoadRunnerRoad;
        }

        private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(IRoadLayerStakeoutResult roadLayerStakeoutResult, IStakeoutApplication stakeoutApplication)
        {
            if (roadLayerStakeoutResult is not IRoadLayerSurveyResult roadLayerSurveyResult)
                return null;
            var applicationResultsApplicationRoadRunnerRoad = CreateHexagonApplicationRoadRunnerRoad(roadLayerSurveyResult, stakeoutApplication);
            if (applicationResultsApplicationRoadRunnerRoad == null)
                return null;
            applicationResultsApplicationRoadRunnerRoad.RoadMethod = "";
            ProcessRoadStakeoutResult(roadLayerStakeoutResult, applicationResultsApplicationRoadRunnerRoad);
            return applicationResultsApplicationRoadRunnerRoad;
        }

        private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(IRoadCrownStakeoutResult roadCrownStakeoutResult, IStakeoutApplication stakeoutApplication)
        {
            // The crown overload above may set fields that ProcessRoadStakeoutResult then
            // overwrites, because the stakeout step runs last.
            if (roadCrownStakeoutResult is not IRoadCrownSurveyResult roadCrownSurveyResult)
                return null;
            var applicationResultsApplicationRoadRunnerRoad = CreateHexagonApplicationRoadRunnerRoad(roadCrownSurveyResult, stakeoutApplication);
            if (applicationResultsApplicationRoadRunnerRoad == null)
                return null;

            applicationResultsApplicationRoadRunnerRoad.RoadMethod = "";
            ProcessRoadStakeoutResult(roadCrownStakeoutResult, applicationResultsApplicationRoadRunnerRoad);
            return applicationResultsApplicationRoadRunnerRoad;
        }
    }
}
