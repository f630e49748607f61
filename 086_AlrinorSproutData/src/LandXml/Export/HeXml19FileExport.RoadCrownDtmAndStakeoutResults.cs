using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    /// <summary>
    /// Class for exporting different LandXML file versions from workspace
    /// </summary>
    internal sealed partial class HeXml19FileExport : LandXml12FileExport
    {
        #region Road Stakeout Exporter

        /// <summary>
        /// Builds the road element for a crown result. The common fields come first, then only the
        /// values that are not NaN are converted to the project's units and flagged as Specified,
        /// so unmeasured values are left out of the file.
        /// </summary>
        private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(IRoadCrownSurveyResult roadCrownSurveyResult, IStakeoutApplication stakeoutApplication)
        {
            var hexagonApplicationRoadRunnerRoad = CreateCommonHexagonApplicationRoadRunnerRoad(roadCrownSurveyResult, stakeoutApplication);

            // The shared builder returning null means this result cannot be exported, so nothing
            // crown specific is added.
            if (hexagonApplicationRoadRunnerRoad == null)
                return null;

            // The offset directions are written only when the application was set up with crown
            // parameters. With any other parameter type they stay unset.
            var parameter = stakeoutApplication.Parameter as IStakeoutRoadCrownParameter;

            if (parameter != null)
            {
#if OTHER_DOMAIN_VERSION // IStakeoutRoadCrownParameter.HorizontalOffsetDirection
                hexagonApplicationRoadRunnerRoad.RoadOffsetDirectionHorizontal = parameter.HorizontalOffsetDirection.ToString();
#endif
#if OTHER_DOMAIN_VERSION // IStakeoutRoadCrownParameter.VerticalOffsetDirection
                hexagonApplicationRoadRunnerRoad.RoadOffsetDirectionVertical = parameter.VerticalOffsetDirection.ToString();
#endif
            }

            if (!double.IsNaN(roadCrownSurveyResult.RightSurfaceGradeWidth))
            {
                hexagonApplicationRoadRunnerRoad.RoadWidthRightSlopeSurface = roadCrownSurveyResult.RightSurfaceGradeWidth.ToDistanceInUnit(LinearUnit);
                // The width is flagged through the offset Specified member, not a width one. That
                // is the flag the schema class ties to this value.
                hexagonApplicationRoadRunnerRoad.RoadOffsetRightSlopeSurfaceSpecified = true;
            }

            if (!double.IsNaN(roadCrownSurveyResult.RightSurfaceGradeRatio))
            {
                // Grade ratios are stored as run over rise, so the reciprocal gives rise over run
                // before the percent conversion. For example, a ratio of 50 (1 in 50) becomes
                // 0.02, which is written as 2 %. A ratio of zero gives an infinite gradient rather
                // than NaN, so it still passes the NaN check above.
                hexagonApplicationRoadRunnerRoad.RoadGradientRightSlopeSurface =
                    (1d / roadCrownSurveyResult.RightSurfaceGradeRatio)
                    .ToSlopeInUnit(SlopeUnit.Percent);
                // The right gradient sets the general RoadGradientSpecified flag. The left
                // gradient further down uses its own flag.
                hexagonApplicationRoadRunnerRoad.RoadGradientSpecified = true;
            }

            if (!double.IsNaN(roadCrownSurveyResult.DeltaHeightRightSurfaceGrade))
            {
                hexagonApplicationRoadRunnerRoad.RoadHeightDiffRightSlopeSurface = roadCrownSurveyResult.DeltaHeightRightSurfaceGrade.ToDistanceInUnit(LinearUnit);
                hexagonApplicationRoadRunnerRoad.RoadHeightDiffRightSlopeSurfaceSpecified = true;
            }

            // The active cross slope is always written as its enum name, with no NaN check.
#if OTHER_DOMAIN_VERSION // IRoadCrownSurveyResult.SideSlope
            hexagonApplicationRoadRunnerRoad.RoadActiveCrossSlope = roadCrownSurveyResult.SideSlope.ToString();
#endif

            if (!double.IsNaN(roadCrownSurveyResult.OffsetLeftStringline))
            {
                hexagonApplicationRoadRunnerRoad.RoadOffsetLeftStringline = roadCrownSurveyResult.OffsetLeftStringline.ToDistanceInUnit(LinearUnit);
                hexagonApplicationRoadRunnerRoad.RoadOffsetLeftStringlineSpecified = true;
            }

            if (!double.IsNaN(roadCrownSurveyResult.OffsetRightStringline))
            {
                hexagonApplicationRoadRunnerRoad.RoadOffsetRightStringline = roadCrownSurveyResult.OffsetRightStringline.ToDistanceInUnit(LinearUnit);
                hexagonApplicationRoadRunnerRoad.RoadOffsetRightStringlineSpecified = true;
            }

            if (!double.IsNaN(roadCrownSurveyResult.DeltaHeightLeftStringline))
            {
                hexagonApplicationRoadRunnerRoad.RoadHeightDiffLeftStringline = roadCrownSurveyResult.DeltaHeightLeftStringline.ToDistanceInUnit(LinearUnit);
                hexagonApplicationRoadRunnerRoad.RoadHeightDiffLeftStringlineSpecified = true;
            }

            if (!double.IsNaN(roadCrownSurveyResult.DeltaHeightRightStringline))
            {
                hexagonApplicationRoadRunnerRoad.RoadHeightDiffRightStringline = roadCrownSurveyResult.DeltaHeightRightStringline.ToDistanceInUnit(LinearUnit);
                hexagonApplicationRoadRunnerRoad.RoadHeightDiffRightStringlineSpecified = true;
            }

            if (!double.IsNaN(roadCrownSurveyResult.LeftSurfaceGradeRatio))
            {
                hexagonApplicationRoadRunnerRoad.RoadGradientLeftSlopeSurface =
                    (1d / roadCrownSurveyResult.LeftSurfaceGradeRatio)
                    .ToSlopeInUnit(SlopeUnit.Percent);
                hexagonApplicationRoadRunnerRoad.RoadGradientLeftSlopeSurfaceSpecified = true;
            }

#if OTHER_DOMAIN_VERSION // IRoadCrownSurveyResult.SurfaceGradeWidth
            if (!double.IsNaN(roadCrownSurveyResult.SurfaceGradeWidth))
            {
                hexagonApplicationRoadRunnerRoad.RoadWidthLeftSlopeSurface = roadCrownSurveyResult.SurfaceGradeWidth.ToDistanceInUnit(LinearUnit);
                hexagonApplicationRoadRunnerRoad.RoadOffsetLeftSlopeSurfaceSpecified = true;
            }
#endif

            if (!double.IsNaN(roadCrownSurveyResult.DeltaHeightLeftSurfaceGrade))
            {
                hexagonApplicationRoadRunnerRoad.RoadHeightDiffLeftSlopeSurface = roadCrownSurveyResult.DeltaHeightLeftSurfaceGrade.ToDistanceInUnit(LinearUnit);
                hexagonApplicationRoadRunnerRoad.RoadHeightDiffLeftSlopeSurfaceSpecified = true;
            }

#if OTHER_DOMAIN_VERSION // IRoadCrownSurveyResult.ActiveVerticalCenterOffset
            if (!double.IsNaN(roadCrownSurveyResult.ActiveVerticalCenterOffset))
            {
                hexagonApplicationRoadRunnerRoad.RoadSurfaceVerticalOffsetToAlignment = roadCrownSurveyResult.ActiveVerticalCenterOffset.ToDistanceInUnit(LinearUnit);
                hexagonApplicationRoadRunnerRoad.RoadSurfaceVerticalOffsetToAlignmentSpecified = true;
            }
#endif

#if OTHER_DOMAIN_VERSION // IRoadCrownSurveyResult.ActiveHorizontalCenterOffset
            if (!double.IsNaN(roadCrownSurveyResult.ActiveHorizontalCenterOffset))
            {
                hexagonApplicationRoadRunnerRoad.RoadSurfaceHorizontalOffsetToAlignment = roadCrownSurveyResult.ActiveHorizontalCenterOffset.ToDistanceInUnit(LinearUnit);
                hexagonApplicationRoadRunnerRoad.RoadSurfaceHorizontalOffsetToAlignmentSpecified = true;
            }
#endif

            return hexagonApplicationRoadRunnerRoad;
        }

        /// <summary>
        /// Builds the road element for a terrain model result. Each height, ratio and direction is
        /// written only when it is not NaN.
        /// </summary>
        private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(IRoadDTMSurveyResult roadDtmSurveyResult, IStakeoutApplication stakeoutApplication)
        {
            var hexagonApplicationRoadRunnerRoad = CreateCommonHexagonApplicationRoadRunnerRoad(roadDtmSurveyResult, stakeoutApplication);

            if (hexagonApplicationRoadRunnerRoad == null)
                return null;

            // The model name and type come from the application parameters and are only set when
            // these are terrain model parameters.
            var parameter = stakeoutApplication.Parameter as IStakeoutRoadDTMParameter;

            if (parameter != null)
            {
                hexagonApplicationRoadRunnerRoad.RRDTMName = parameter.DTMJobName;
#if OTHER_DOMAIN_VERSION // IStakeoutRoadDTMParameter.DTMJobType
                hexagonApplicationRoadRunnerRoad.RRDTMType = parameter.DTMJobType.ToString();
#endif
            }

            if (!double.IsNaN(roadDtmSurveyResult.DTMHeight))
            {
                hexagonApplicationRoadRunnerRoad.RRDTMHeight = roadDtmSurveyResult.DTMHeight.ToDistanceInUnit(LinearUnit);
                hexagonApplicationRoadRunnerRoad.RRDTMHeightSpecified = true;
            }

            if (!double.IsNaN(roadDtmSurveyResult.DeltaHeightDTM))
            {
                hexagonApplicationRoadRunnerRoad.RRDTMDeltaHeight = roadDtmSurveyResult.DeltaHeightDTM.ToDistanceInUnit(LinearUnit);
                hexagonApplicationRoadRunnerRoad.RRDTMDeltaHeightSpecified = true;
            }

#if OTHER_DOMAIN_VERSION // IRoadDTMSurveyResult.TriangleFlowRatio
            if (!double.IsNaN(roadDtmSurveyResult.TriangleFlowRatio))
            {
                // The flow ratio is inverted to rise over run, expressed as a percent slope and
                // then turned into an angle in the project's angular unit. For example, a ratio of
                // 4 gives 0.25, which is 25 %, or an inclination of about 14.04 degrees.
                hexagonApplicationRoadRunnerRoad.RRDTMTriangleFlowRatio = (1d / roadDtmSurveyResult.TriangleFlowRatio)
                    .ToSlopeInUnit(SlopeUnit.Percent)
                    .ToAngleInUnit(AngularUnit);
                hexagonApplicationRoadRunnerRoad.RRDTMTriangleFlowRatioSpecified = true;
            }
#endif

            // This field is a string formatted with the invariant culture, so it has no Specified
            // flag. When the direction is NaN the field is simply left unset.
#if OTHER_DOMAIN_VERSION // IRoadDTMSurveyResult.TriangleFlowDirection
            if (!double.IsNaN(roadDtmSurveyResult.TriangleFlowDirection))
                hexagonApplicationRoadRunnerRoad.RRDTMTriangleFlowDirection = roadDtmSurveyResult.TriangleFlowDirection.ToAngleInUnit(AngularUnit).ToString(InvariantCulture);
#endif

            // HeightDifference is read through IRoadSurveyResult explicitly. The DTM result type
            // may expose a member with the same name in more than one interface, and the cast
            // fixes which one is exported.
            if (!double.IsNaN(((IRoadSurveyResult)roadDtmSurveyResult).HeightDifference))
            {
                hexagonApplicationRoadRunnerRoad.RoadHeightDifferenceDTM = ((IRoadSurveyResult)roadDtmSurveyResult).HeightDifference.ToDistanceInUnit(LinearUnit);
                hexagonApplicationRoadRunnerRoad.RoadHeightDifferenceDTMSpecified = true;
            }

            return hexagonApplicationRoadRunnerRoad;
        }

        /// <summary>
        /// The stakeout overloads below share one pattern. The stakeout result is assigned to its
        /// survey result interface so that the survey overload builds the element, and then
        /// ProcessRoadStakeoutResult adds the stakeout specific values. A null input or a null
        /// element returns null, and the processing step is then skipped.
        /// </summary>
        private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(IRoadXSlopeStakeoutResult roadXSlopeStakeoutResult, IStakeoutApplication stakeoutApplication)
        {
            HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad hexagonApplicationRoadRunnerRoad = null;
            IRoadXSlopmiviLorResult roadXSlopmiviLorResult = roadXSlopeStakeoutResult;

            if (roadXSlopmiviLorResult != null)
            {
                // The argument's static type is the survey interface, so this call resolves to the
                // survey overload and does not recurse into this method.
                hexagonApplicationRoadRunnerRoad = CreateHexagonApplicationRoadRunnerRoad(roadXSlopmiviLorResult, stakeoutApplication);

                if (hexagonApplicationRoadRunnerRoad != null)
                {
                    // This step must run after the element is built, because it fills in the
                    // object the survey overload returned.
                    ProcessRoadStakeoutResult(roadXSlopeStakeoutResult, hexagonApplicationRoadRunnerRoad);
                }
            }

            return hexagonApplicationRoadRunnerRoad;
        }

        private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(IRoadStringlineStakeoutResult roadStringlineStakeoutResult, IStakeoutApplication stakeoutApplication)
        {
            HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad hexagonApplicationRoadRunnerRoad;
            IRoadStringlinmiviLorResult roadStringlinmiviLorResult = roadStringlineStakeoutResult;

            if (roadStringlinmiviLorResult == null)
            {
                return null;
            }

            hexagonApplicationRoadRunnerRoad = CreateHexagonApplicationRoadRunnerRoad(roadStringlinmiviLorResult, stakeoutApplication);

            if (hexagonApplicationRoadRunnerRoad == null)
            {
                return null;
            }
            ProcessRoadStakeoutResult(roadStringlineStakeoutResult, hexagonApplicationRoadRunnerRoad);
            return hexagonApplicationRoadRunnerRoad;
        }

        private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(IRoadSlopeStakeoutResult roadSlopeStakeoutResult, IStakeoutApplication stakeoutApplication)
        {
            HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad hexagonApplicationRoadRunnerRoad = null;
            IRoadSlopmiviLorResult roadSlopmiviLorResult = roadSlopeStakeoutResult;

            if (roadSlopmiviLorResult == null)
                return hexagonApplicationRoadRunnerRoad;

            hexagonApplicationRoadRunnerRoad = CreateHexagonApplicationRoadRunnerRoad(roadSlopmiviLorResult, stakeoutApplication);

            if (hexagonApplicationRoadRunnerRoad != null)
            {
                ProcessRoadStakeoutResult(roadSlopeStakeoutResult, hexagonApplicationRoadRunnerRoad);
            }

            return hexagonApplicationRoadRunnerRoad;
        }

        private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(IRoadLayerStakeoutResult roadLayerStakeoutResult, IStakeoutApplication stakeoutApplication)
        {
            HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad hexagonApplicationRoadRunnerRoad = null;
            IRoadLayerSurveyResult roadLayerSurveyResult = roadLayerStakeoutResult;

            if (roadLayerSurveyResult == null)
                return hexagonApplicationRoadRunnerRoad;

            hexagonApplicationRoadRunnerRoad = CreateHexagonApplicationRoadRunnerRoad(roadLayerSurveyResult, stakeoutApplication);

            if (hexagonApplicationRoadRunnerRoad != null)
            {
                ProcessRoadStakeoutResult(roadLayerStakeoutResult, hexagonApplicationRoadRunnerRoad);
            }

            return hexagonApplicationRoadRunnerRoad;
        }

        /// <summary>
        /// For crown results, the null element check returns early so that
        /// ProcessRoadStakeoutResult never receives null.
        /// </summary>
        private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(IRoadCrownStakeoutResult roadCrownStakeoutResult, IStakeoutApplication stakeoutApplication)
        {
            HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad hexagonApplicationRoadRunnerRoad = null;
            IRoadCrownSurveyResult roadCrownSurveyResult = roadCrownStakeoutResult;

            if (roadCrownSurveyResult != null)
            {
                hexagonApplicationRoadRunnerRoad = CreateHexagonApplicationRoadRunnerRoad(roadCrownSurveyResult, stakeoutApplication);

                if (hexagonApplicationRoadRunnerRoad == null)
                {
                    return null;
                }

                ProcessRoadStakeoutResult(roadCrownStakeoutResult, hexagonApplicationRoadRunnerRoad);
            }

            return hexagonApplicationRoadRunnerRoad;
        }
        #endregion
    }
}
