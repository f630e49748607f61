using System;
using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Stakeout;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Workspace;
namespace Alrinor.Sprout.Data.LandXml.Import
{
    /// <seealso cref="Alrinor.Sprout.Data.LandXml.Import.LandXml12FileImport" />
    internal sealed partial class HeXml18FileImport : LandXml12FileImport
    {
        #region common stakeout parameter
        /// <summary>
        /// Each parameter is written only when its Specified flag is set. Absent attributes keep
        /// the values already on stakeoutParameter.
        /// </summary>
        private void ProcessStakeoutParameter(RefLineCommon refLineCommon,
                                              IStakeoutPointParameter stakeoutParameter)
        {
            if (refLineCommon.RefLineCutFillValueSpecified)
            {
                // The reference-line cut/fill value feeds OffsetDistance, not a height field.
                var distance = refLineCommon.RefLineCutFillValue.ToDistance(LinearUnit);
#if OTHER_DOMAIN_VERSION
                stakeoutParameter.OffsetDistance = distance;
#endif
            }

            if (refLineCommon.RefLineOffsetSpecified)
            {
                var distance = refLineCommon.RefLineOffset.ToDistance(LinearUnit);
#if OTHER_DOMAIN_VERSION
                stakeoutParameter.SideOffsetDistance = distance;
#endif
            }

            if (refLineCommon.RfLnHghtValSpecified)
            {
                // The target height is converted with the height unit, while the offsets use the
                // linear unit.
                var distance = refLineCommon.RfLnHghtVal.ToDistance(HeightUnit);
#if OTHER_DOMAIN_VERSION
                stakeoutParameter.TargetHeight = distance;
#endif
            }
        }
        #endregion

        #region process RoadStakeout results
        /// <summary>
        /// Processes the <![CDATA[<RoadStakeoutResult>]]> element and convert 
        /// data to data object.
        /// </summary>
        /// <param name="applicationRoadRunnerRoad">The <![CDATA[<RoadStakeoutResult>]]> node.</param>
        private void ProcessRoadStakeoutResult(
                        HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad,
                        IRoadStakeoutResult stakeoutRoadResult)
        {
            // A missing element or target makes this a no-op, so callers can pass optional nodes
            // straight through.
            if (applicationRoadRunnerRoad is null ||
                stakeoutRoadResult is null)
            {
                return;
            }

            // When the actual position is flagged local, it is placed in the local ellipsoid
            // system instead of the survey's coordinate system. The same flag is also passed on to
            // CreatePosition.
#if OTHER_DOMAIN_VERSION
            stakeoutRoadResult.Position =
                CreatePosition(new CoordinateReferenceSystem(applicationRoadRunnerRoad.RRActualIsLocal
                                                                 ? CoordinateReferenceSystem.LocalEllipsoid
                                                                 : State.SurveyInfo.CoordSys),
                               applicationRoadRunnerRoad.RRActualEast,
                               applicationRoadRunnerRoad.RRActualNorth,
                               applicationRoadRunnerRoad.RRActualHeight,
                               applicationRoadRunnerRoad.RRActualLineRef,
                               applicationRoadRunnerRoad.RRActualVertRef,
                               applicationRoadRunnerRoad.RRCurrentDesignElevation,
                               applicationRoadRunnerRoad.RRCurrentDesignStation,
                               applicationRoadRunnerRoad.RRActualIsLocal);
#endif

            // Every field below follows one rule. It is written only when the XML marks it as
            // specified, and otherwise keeps the value already on the result object.
            if (applicationRoadRunnerRoad.RRStakeDirSpecified)
            {
#if OTHER_DOMAIN_VERSION
                stakeoutRoadResult.RelativeDirection =
                    applicationRoadRunnerRoad.RRStakeDir.ToAngle(AngularUnit);
#endif
            }

            if (applicationRoadRunnerRoad.RRActualVertOffSpecified)
            {
                stakeoutRoadResult.VerticalDistance =
                    applicationRoadRunnerRoad.RRActualVertOff.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RRActualVert3DOffSpecified)
            {
#if OTHER_DOMAIN_VERSION
                stakeoutRoadResult.StakeDistance3D =
                    applicationRoadRunnerRoad.RRActualVert3DOff.ToDistance(LinearUnit);
#endif
            }

            // The 3D stake difference is stored as the height difference to ground.
            if (applicationRoadRunnerRoad.RRStake3DDiffSpecified)
            {
#if OTHER_DOMAIN_VERSION
                stakeoutRoadResult.HeightDiffToGround =
                    applicationRoadRunnerRoad.RRStake3DDiff.ToDistance(LinearUnit);
#endif
            }

            // The actual side offset is stored as DeltaEasting.
            if (applicationRoadRunnerRoad.RRActualSideOffSpecified)
            {
                stakeoutRoadResult.DeltaEasting =
                    applicationRoadRunnerRoad.RRActualSideOff.ToDistance(LinearUnit);
            }

            // The stake difference is stored as DeltaOffset.
            if (applicationRoadRunnerRoad.RRStakeDiffSpecified)
            {
                stakeoutRoadResult.DeltaOffset =
                    applicationRoadRunnerRoad.RRStakeDiff.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RRStakeHeightDiffSpecified)
            {
#if OTHER_DOMAIN_VERSION
                stakeoutRoadResult.HeightDiffToTarget =
                    applicationRoadRunnerRoad.RRStakeHeightDiff.ToDistance(LinearUnit);
#endif
            }
        }
        #endregion

        #region RoadDataType
        /// <summary>
        /// processes the RoadSurveyResult element and convert data to the road survey result data object
        /// </summary>
        /// <param name="applicationRoadRunnerRoad">The RoadSurveyResult element</param>
        /// <param name="roadSurveyResult"></param>
        private void ProcessRoadSurveyResult(
                        HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad,
                        IRoadSurveyResult roadSurveyResult,
                        ITechnicalPoint technicalPoint)
        {
            // Returns before TechnicalPoint is set, so a null element leaves the result completely
            // untouched.
            if (applicationRoadRunnerRoad is null ||
                roadSurveyResult is null)
            {
                return;
            }

            // This is assigned before any other field and without a null check, so a null
            // technicalPoint clears any previous link.
            roadSurveyResult.TechnicalPoint = technicalPoint;

            if (applicationRoadRunnerRoad.RoadSlopeLeftSpecified)
            {
                // The stored terrain slope is the reciprocal of the ratio that the angle converts
                // to, so a ratio of 0.5 is stored as 2.0.
#if OTHER_DOMAIN_VERSION
                roadSurveyResult.TerrainSlope =
                    1.0 / applicationRoadRunnerRoad.RoadSlopeLeft.ToAngle(AngularUnit)
                                                   .ToSlope(SlopeUnit.Ratio);
#endif
            }

            // The centerline height is converted with the linear unit, not the height unit.
            if (applicationRoadRunnerRoad.RRCentreLineHeightSpecified)
            {
                roadSurveyResult.CenterlineHeight =
                    applicationRoadRunnerRoad.RRCentreLineHeight.ToDistance(LinearUnit);
            }

            // The centerline offset is a string attribute, so it is parsed here. Invariant culture
            // makes "1.5" read the same on any machine locale. Null, empty or unparsable text
            // leaves CenterlineOffset unchanged.
            if (double.TryParse(applicationRoadRunnerRoad.RRCentreLineOffset,
                                System.Globalization.NumberStyles.Any,
                                System.Globalization.CultureInfo.InvariantCulture,
                                out var centerlineOffset))
            {
                roadSurveyResult.CenterlineOffset = centerlineOffset.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RRCentreLineRadiusSpecified)
            {
                roadSurveyResult.CenterlineRadius =
                    applicationRoadRunnerRoad.RRCentreLineRadius.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RRCentreLineDirectionSpecified)
            {
#if OTHER_DOMAIN_VERSION
                roadSurveyResult.CenterlineDirection =
                    applicationRoadRunnerRoad.RRCentreLineDirection.ToAngle(AngularUnit);
#endif
            }

            // The point type is always overwritten, even when the type attribute is absent. The
            // converter decides what a missing string maps to.
#if OTHER_DOMAIN_VERSION
            roadSurveyResult.PointType =
                Str2RoadPointTypeConverter(applicationRoadRunnerRoad.RRCentreLineType);
#endif

            if (applicationRoadRunnerRoad.RRChainageIncrementSpecified)
            {
                roadSurveyResult.ChainageIncrement =
                    applicationRoadRunnerRoad.RRChainageIncrement.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadDiffToTopOfKerbSpecified)
            {
#if OTHER_DOMAIN_VERSION
                roadSurveyResult.HeightDiffToTopOfKerb =
                    applicationRoadRunnerRoad.RoadDiffToTopOfKerb.ToDistance(LinearUnit);
#endif
            }

            // The design position always uses the survey's coordinate system and is never local.
            // NaN is passed where the stakeout call passes the current design station, because the
            // chainage already fills the earlier slot.
#if OTHER_DOMAIN_VERSION
            roadSurveyResult.Position =
                CreatePosition(new CoordinateReferenceSystem(State.SurveyInfo.CoordSys),
                               applicationRoadRunnerRoad.RRCurrentDesignEast,
                               applicationRoadRunnerRoad.RRCurrentDesignHeight,
                               applicationRoadRunnerRoad.RRCurrentDesignNorth,
                               applicationRoadRunnerRoad.RRCurrentDesignLineRef,
                               applicationRoadRunnerRoad.RRCurrentDesignVertRef,
                               applicationRoadRunnerRoad.RRCurrentDesignChainage,
                               double.NaN,
                               false);
#endif

            // The left and right side offsets fill RoadWidth1 and RoadWidth2 in that order.
            if (applicationRoadRunnerRoad.RoadLeftSideOffsetSpecified)
            {
#if OTHER_DOMAIN_VERSION
                roadSurveyResult.RoadWidth1 =
                    applicationRoadRunnerRoad.RoadLeftSideOffset.ToDistance(LinearUnit);
#endif
            }

            if (applicationRoadRunnerRoad.RoadRightSideOffsetSpecified)
            {
#if OTHER_DOMAIN_VERSION
                roadSurveyResult.RoadWidth2 =
                    applicationRoadRunnerRoad.RoadRightSideOffset.ToDistance(LinearUnit);
#endif
            }

            if (applicationRoadRunnerRoad.RoadLengthVerticalAlignmentSpecified)
            {
#if OTHER_DOMAIN_VERSION
                roadSurveyResult.LengthToVerticalAlignment =
                    applicationRoadRunnerRoad.RoadLengthVerticalAlignment.ToDistance(LinearUnit);
#endif
            }

            if (applicationRoadRunnerRoad.RoadSideSlopeLengthSpecified)
            {
#if OTHER_DOMAIN_VERSION
                roadSurveyResult.RoadSideSlopeLength =
                    applicationRoadRunnerRoad.RoadSideSlopeLength.ToDistance(LinearUnit);
#endif
            }

            if (applicationRoadRunnerRoad.RRHeightDiffCentreLineSpecified)
            {
#if OTHER_DOMAIN_VERSION
                roadSurveyResult.HeightDiffToCenterline =
                    applicationRoadRunnerRoad.RRHeightDiffCentreLine.ToDistance(LinearUnit);
#endif
            }

            if (applicationRoadRunnerRoad.RRNearestTangentPointSpecified)
            {
#if OTHER_DOMAIN_VERSION
                roadSurveyResult.NearestTangentPoint =
                    applicationRoadRunnerRoad.RRNearestTangentPoint.ToDistance(LinearUnit);
#endif
            }

            if (applicationRoadRunnerRoad.RRNearestVerticalTangentPointSpecified)
            {
                roadSurveyResult.DeltaChainageToVerticalTangentPoint =
                    applicationRoadRunnerRoad.RRNearestVerticalTangentPoint.ToDistance(
                        LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadSquareSlopeDistSpecified)
            {
#if OTHER_DOMAIN_VERSION
                roadSurveyResult.RoadSquareSlopeDist =
                    applicationRoadRunnerRoad.RoadSquareSlopeDist.ToDistance(LinearUnit);
#endif
            }

            if (applicationRoadRunnerRoad.RRDistanceAlongSlopeSpecified)
            {
#if OTHER_DOMAIN_VERSION
                roadSurveyResult.SlopeDistance =
                    applicationRoadRunnerRoad.RRDistanceAlongSlope.ToDistance(LinearUnit);
#endif
            }

            if (applicationRoadRunnerRoad.RRVerticalOffsetReferenceFeatureSpecified)
            {
                roadSurveyResult.VerticalOffsetReferenceFeature =
                    applicationRoadRunnerRoad.RRVerticalOffsetReferenceFeature.ToDistance(
                        LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadActualAngletoAlignmentSpecified)
            {
#if OTHER_DOMAIN_VERSION
                roadSurveyResult.RoadActualAngleToAlign =
                    applicationRoadRunnerRoad.RoadActualAngletoAlignment.ToAngle(AngularUnit);
#endif
            }

            if (applicationRoadRunnerRoad.RoadDefinedAngleToAlignmentSpecified)
            {
#if OTHER_DOMAIN_VERSION
                roadSurveyResult.RoadDefinedAngleToAlign =
                    applicationRoadRunnerRoad.RoadDefinedAngleToAlignment.ToAngle(AngularUnit);
#endif
            }

            // An empty direction string is skipped so the current OffsetDirection is kept.
            if (!string.IsNullOrEmpty(applicationRoadRunnerRoad.RRSlopeSurvDirection))
            {
                roadSurveyResult.OffsetDirection =
                    applicationRoadRunnerRoad.RRSlopeSurvDirection.ToRoadDirection();
            }

            // The DTM result object is created only when at least one second-layer attribute is
            // present. Otherwise HeightRelativeToDtm is left untouched, not replaced by an empty
            // object.
            if (!string.IsNullOrEmpty(applicationRoadRunnerRoad.RRDTM2ndLayerName) ||
                applicationRoadRunnerRoad.RRNearestDTMPointSpecified ||
                applicationRoadRunnerRoad.RRDTMHeightDiff2ndLayerSpecified ||
                !string.IsNullOrEmpty(applicationRoadRunnerRoad.RRDTMFlowDir2ndLayer) ||
                applicationRoadRunnerRoad.RRDTMFlowRatio2ndLayerSpecified)
            {
                var heightRADtmSurveyResult = new RoadReferenceDTMSurveyResult();
                // Each DTM field is filled only when present, so a partly populated layer still
                // produces an object with the other fields at their defaults.
                if (!string.IsNullOrEmpty(applicationRoadRunnerRoad.RRDTM2ndLayerName))
                {
                    heightRADtmSurveyResult.Name = applicationRoadRunnerRoad.RRDTM2ndLayerName;
                }

                // The nearest DTM point value is read as a distance and stored as the chainage.
                if (applicationRoadRunnerRoad.RRNearestDTMPointSpecified)
                {
#if OTHER_DOMAIN_VERSION
                    heightRADtmSurveyResult.Chainage =
                        applicationRoadRunnerRoad.RRNearestDTMPoint.ToDistance(LinearUnit);
#endif
                }

                if (applicationRoadRunnerRoad.RRDTMHeightDiff2ndLayerSpecified)
                {
#if OTHER_DOMAIN_VERSION
                    heightRADtmSurveyResult.HeightDifference =
                        applicationRoadRunnerRoad.RRDTMHeightDiff2ndLayer.ToDistance(LinearUnit);
#endif
                }

                // The flow direction arrives as a string, not as a typed value with a Specified
                // flag. A null, empty or unparsable value leaves FlowDirection unset instead of
                // throwing.
                if (double.TryParse(applicationRoadRunnerRoad.RRDTMFlowDir2ndLayer,
                                    System.Globalization.NumberStyles.Any,
                                    System.Globalization.CultureInfo.InvariantCulture,
                                    out var flowDirection))
                {
                    heightRADtmSurveyResult.FlowDirection = flowDirection.ToAngle(AngularUnit);
                }

                if (applicationRoadRunnerRoad.RRDTMFlowRatio2ndLayerSpecified)
                {
                    // A zero ratio is skipped because 1.0 divided by it would give infinity, so
                    // FlowRatio keeps its previous value.
                    if (!applicationRoadRunnerRoad.RRDTMFlowRatio2ndLayer.AlmostZero())
                    {
                        // As with the terrain slope, the flow ratio is stored as a reciprocal, so
                        // a ratio of 0.25 is stored as 4.0.
                        heightRADtmSurveyResult.FlowRatio = 1.0 / applicationRoadRunnerRoad
                                                                    .RRDTMFlowRatio2ndLayer
                                                                    .ToSlope(SlopeUnit.Ratio);
                    }
                }

#if OTHER_DOMAIN_VERSION
                roadSurveyResult.HeightRelativeToDtm = heightRADtmSurveyResult;
#endif
            }

            // The reference-line result is built only when at least one second-line attribute is
            // present. Otherwise HeightRelativeToDesignLine keeps whatever it held before.
            if (!string.IsNullOrEmpty(applicationRoadRunnerRoad.Road2ndLineName) ||
                applicationRoadRunnerRoad.Road2ndLineChainageSpecified ||
                applicationRoadRunnerRoad.Road2ndLineActualVertOffsetSpecified ||
                applicationRoadRunnerRoad.Road2ndLineSideOffsetSpecified ||
                applicationRoadRunnerRoad.Road2ndLineVertOffsetSpecified ||
                applicationRoadRunnerRoad.Road2ndLineActualSideOffsetSpecified)
            {
                var ra = new RoadReferenceLinmiviLorResult();

                if (!string.IsNullOrEmpty(applicationRoadRunnerRoad.Road2ndLineName))
                {
                    ra.Name = applicationRoadRunnerRoad.Road2ndLineName;
                }

                // The chainage is along the second reference line and is converted with the same
                // linear unit as the offsets.
                if (applicationRoadRunnerRoad.Road2ndLineChainageSpecified)
                    ra.Chainage =
                        applicationRoadRunnerRoad.Road2ndLineChainage.ToDistance(LinearUnit);

                if (applicationRoadRunnerRoad.Road2ndLineSideOffsetSpecified)
                {
#if OTHER_DOMAIN_VERSION
                    ra.Offset =
                        applicationRoadRunnerRoad.Road2ndLineSideOffset.ToDistance(
                            LinearUnit);
#endif
                }

                // The actual vertical offset goes to ActualHeight, and the design vertical offset
                // below goes to Height.
                if (applicationRoadRunnerRoad.Road2ndLineActualVertOffsetSpecified)
                {
#if OTHER_DOMAIN_VERSION
                    ra.ActualHeight =
                        applicationRoadRunnerRoad.Road2ndLineActualVertOffset.ToDistance(
                            LinearUnit);
#endif
                }

                // The actual side offset goes to ActualOffset, next to the design side offset
                // stored in Offset above.
                if (applicationRoadRunnerRoad.Road2ndLineActualSideOffsetSpecified)
                {
#if OTHER_DOMAIN_VERSION
                    ra.ActualOffset =
                        applicationRoadRunnerRoad.Road2ndLineActualSideOffset.ToDistance(
                            LinearUnit);
#endif
                }

                if (applicationRoadRunnerRoad.Road2ndLineVertOffsetSpecified)
                {
#if OTHER_DOMAIN_VERSION
                    ra.Height =
                        applicationRoadRunnerRoad.Road2ndLineVertOffset.ToDistance(
                            LinearUnit);
#endif
                }

#if OTHER_DOMAIN_VERSION
                roadSurveyResult.HeightRelativeToDesignLine = ra;
#endif
            }
        }
        #endregion
    }
}
