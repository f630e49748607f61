/*
 * Copies road stringline stakeout results and staked target points into the HeXml 1.8 export
 * elements. FillDesignElementsForRoadStringline reads a newer stakeout result first. Where one of
 * its sections is null, it falls back to the older result object. It then writes the slope, layer,
 * crown and DTM values into one road runner element, with a NaN number turning off the matching
 * Specified flag. It also settles _roadStringlineHeightReference, which stays on the instance
 * after the call. FillStakingElements runs the base class fill first, then overwrites the IDs, the
 * reference system kinds and the design point values.
 */
using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using System.Globalization;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml18FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Height reference chosen by the last FillDesignElementsForRoadStringline call. It starts
        /// as None and is reset to None at the top of each call, so a previous stringline's value
        /// does not carry into the next one; the chosen value stays on the instance after the call
        /// returns.
        /// </summary>
        private ApplicationHeightReference _roadStringlineHeightReference = ApplicationHeightReference.None;

        /// <summary>
        /// Maps one stringline result onto the road runner element. Slope, layer, crown, the DTM
        /// parameter and the road parameter come from the newer StakeoutRoadStringlineResult and
        /// fall back to the older RoadStringlinmiviLorResult when the newer one is null; the DTM
        /// survey values have no fallback. A NaN number means missing: its Specified flag is set
        /// false and the value property is not assigned.
        /// </summary>
        private void FillDesignElementsForRoadStringline(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad roadRunner, ResultRoadStringline roadStringlineResult)
        {
            // Reset first so every call starts from None rather than from the previous
            // stringline's reference.
            _roadStringlineHeightReference = ApplicationHeightReference.None;
            XmlRoadStringlineParamter roadStringlineParameter = roadStringlineResult.XmlRoadStringlineParamter;
            // Without the design parameter, the point name, coordinates, design height and Z
            // offset are not written at all.
            if (roadStringlineParameter != null)
            {
                roadRunner.RoadPointName = this.ToStakeableName(roadStringlineParameter.RoadStringlinePointName);
                roadRunner.RoadPointEasting = roadStringlineParameter.RoadStringlineEasting;
                roadRunner.RoadPointNorthing = roadStringlineParameter.RoadStringlineNorthing;
                // Height and Z offset carry their own flags from the parameter, and the value is
                // copied only when its flag is true. For example, a parameter with
                // RoadStringlineHeightSpecified false leaves RRStringlineDesignHeight unassigned.
                roadRunner.RRStringlineDesignHeightSpecified = roadStringlineParameter.RoadStringlineHeightSpecified;
                if (roadRunner.RRStringlineDesignHeightSpecified)
                {
                    roadRunner.RRStringlineDesignHeight = roadStringlineParameter.RoadStringlineHeight;
                }

                roadRunner.RRStringlineDesignZOffsetSpecified = roadStringlineParameter.RoadStringlineZOffsetSpecified;
                if (roadRunner.RRStringlineDesignZOffsetSpecified)
                {
                    roadRunner.RRStringlineDesignZOffset = roadStringlineParameter.RoadStringlineZOffset;
                }
            }

            // The newer result is read with no null check, so the caller must pass a result whose
            // StakeoutRoadStringlineResult is set.
            IStakeoutRoadStringlineResult roadStringlinmiviLorResult = roadStringlineResult.StakeoutRoadStringlineResult;
            // The delta is assigned even when it is NaN; in that case only the Specified flag set
            // next keeps it out of the output.
            roadRunner.RRHeightDiffStringLine = roadStringlinmiviLorResult.DeltaHeightStringline;
            roadRunner.RRHeightDiffStringLineSpecified = !double.IsNaN(roadStringlinmiviLorResult.DeltaHeightStringline);

            // The older result may be null. Each later section missing from the newer result is
            // looked up here instead.
            IRoadStringlinmiviLorResult roadStringlinmiviLorResultOld = roadStringlineResult.RoadStringlinmiviLorResult;
            // The option decides the height reference unless it is FromResults. In that case the
            // older result's reference is used, or Ground when there is no older result. A slope
            // result with a hinge offset can still replace this value further down.
            _roadStringlineHeightReference = Options.RoadStringlineTargetPointHeightReference;
            if (_roadStringlineHeightReference == ApplicationHeightReference.FromResults)
            {
                _roadStringlineHeightReference = roadStringlinmiviLorResultOld == null ? ApplicationHeightReference.Ground : roadStringlinmiviLorResultOld.HeightReference;
            }

            // The slope design kind defaults to NotUsed and becomes UseDefaultValue only when the
            // newer result has a slope section. A slope taken from the older result fills the
            // slope values below but leaves the kind at NotUsed; both kinds are written as enum
            // names.
            roadRunner.RoadSlopeManualDesign = RoadStakeoutUseSlopeKind.NotUsed.ToString();
            IRoadSlopmiviLorResult roadSlopeResult = roadStringlinmiviLorResult.StakeoutRoadSlopeResult;
            if (roadSlopeResult != null)
            {
                roadRunner.RoadSlopeManualDesign = StakeoutUseKind.UseDefaultValue.ToString();
            }
            else if (roadStringlinmiviLorResultOld != null)
            {
                roadSlopeResult = roadStringlinmiviLorResultOld.SlopeStakeResult;
            }

            // A slope from either source fills the same element fields.
            if (roadSlopeResult != null)
            {
            // RoadSlope Element
                roadRunner.RoadSlopeRatioSpecified = !double.IsNaN(roadSlopeResult.SlopeRatio);
                if (roadRunner.RoadSlopeRatioSpecified)
                {
                    roadRunner.RoadSlopeRatio = roadSlopeResult.SlopeRatio;
                }

                roadRunner.ResultRoadSlopeRatioSpecified = !double.IsNaN(roadSlopeResult.Ratio);
                if (roadRunner.ResultRoadSlopeRatioSpecified)
                {
                    roadRunner.ResultRoadSlopeRatio = roadSlopeResult.Ratio;
                }

                // The current hinge ratio is written only when AreEqual reports the design slope
                // ratio and the result ratio as equal. It is then written as an angle in degrees
                // from ToAngleInUnit, not as the raw ratio.
                roadRunner.RoadCurrentRatioSlopeHingeSpecified = AreEqual(roadSlopeResult.SlopeRatio, roadSlopeResult.Ratio);
                if (roadRunner.RoadCurrentRatioSlopeHingeSpecified)
                {
                    roadRunner.RoadCurrentRatioSlopeHinge = roadSlopeResult.Ratio.ToAngleInUnit(AngularUnit.Degrees);
                }

                roadRunner.RoadHeightDiff2ndLineSpecified = !double.IsNaN(roadSlopeResult.DeltaHeightSecondLine);
                if (roadRunner.RoadHeightDiff2ndLineSpecified)
                {
                    roadRunner.RoadHeightDiff2ndLine = roadSlopeResult.DeltaHeightSecondLine;
                }

                roadRunner.RoadHeightDiffSlopeSpecified = !double.IsNaN(roadSlopeResult.DeltaHeightSlope);
                if (roadRunner.RoadHeightDiffSlopeSpecified)
                {
                    roadRunner.RoadHeightDiffSlope = roadSlopeResult.DeltaHeightSlope;
                }

                roadRunner.RoadDefinedHingeHeightDiffSpecified = !double.IsNaN(roadSlopeResult.DeltaHeightHinge);
                if (roadRunner.RoadDefinedHingeHeightDiffSpecified)
                {
                    roadRunner.RoadDefinedHingeHeightDiff = roadSlopeResult.DeltaHeightHinge;
                }

                // Hinge-dependent values, the slope type and the slope height reference are
                // written only when the hinge offset is a number. With a NaN hinge offset, these
                // Specified flags and values keep whatever the element already held.
                if (!double.IsNaN(roadSlopeResult.OffsetHinge))
                {
                    roadRunner.RoadOffsetSlopeSpecified = !double.IsNaN(roadSlopeResult.OffsetSlope);
                    if (roadRunner.RoadOffsetSlopeSpecified)
                    {
                        roadRunner.RoadOffsetSlope = roadSlopeResult.OffsetSlope;
                    }

                    roadRunner.RoadOffset2ndLineSpecified = !double.IsNaN(roadSlopeResult.OffsetSecondLine);
                    if (roadRunner.RoadOffset2ndLineSpecified)
                    {
                        roadRunner.RoadOffset2ndLine = roadSlopeResult.OffsetSecondLine;
                    }

                    roadRunner.RoadSlopeDistHingeSpecified = !double.IsNaN(roadSlopeResult.SlopeDistanceHinge);
                    if (roadRunner.RoadSlopeDistHingeSpecified)
                    {
                        roadRunner.RoadSlopeDistHinge = roadSlopeResult.SlopeDistanceHinge;
                    }

                    roadRunner.RoadTravellerHeightSpecified = !double.IsNaN(roadSlopeResult.TravellerHeight);
                    if (roadRunner.RoadTravellerHeightSpecified)
                    {
                        roadRunner.RoadTravellerHeight = roadSlopeResult.TravellerHeight;
                    }

                    roadRunner.RoadSlopeType = ToRoadRunnerSlopeType(roadSlopeResult.SlopeRatioKind);
                    // With the slope option set to FromResults, the slope result's reference
                    // replaces the one chosen from the stringline option above, so the slope's
                    // reference wins when both apply.
                    if (Options.RoadSlopeHeightReference == ApplicationHeightReference.FromResults)
                    {
                        _roadStringlineHeightReference = roadSlopeResult.HeightReference;
                    }
                }

                // Direction and the stake differences are written whether or not a hinge offset
                // exists.
                roadRunner.RoadDirectionToPointSpecified = !double.IsNaN(roadSlopeResult.Azimuth);
                if (roadRunner.RoadDirectionToPointSpecified)
                {
                    roadRunner.RoadDirectionToPoint = roadSlopeResult.Azimuth;
                }

                roadRunner.RRStake1DDiffSpecified = !double.IsNaN(roadSlopeResult.VerticalDistance);
                if (roadRunner.RRStake1DDiffSpecified)
                {
                    roadRunner.RRStake1DDiff = roadSlopeResult.VerticalDistance;
                }

                roadRunner.RRStake2DDiffSpecified = !double.IsNaN(roadSlopeResult.HorizontalDistance);
                if (roadRunner.RRStake2DDiffSpecified)
                {
                    roadRunner.RRStake2DDiff = roadSlopeResult.HorizontalDistance;
                }

                roadRunner.RRStake3DDiffSpecified = !double.IsNaN(roadSlopeResult.SlopeDistance);
                if (roadRunner.RRStake3DDiffSpecified)
                {
                    roadRunner.RRStake3DDiff = roadSlopeResult.SlopeDistance;
                }

                roadRunner.RRStakeEastingDiffSpecified = !double.IsNaN(roadSlopeResult.DeltaEasting);
                if (roadRunner.RRStakeEastingDiffSpecified)
                {
                    roadRunner.RRStakeEastingDiff = roadSlopeResult.DeltaEasting;
                }

                roadRunner.RRStakeNorthingDiffSpecified = !double.IsNaN(roadSlopeResult.DeltaNorthing);
                if (roadRunner.RRStakeNorthingDiffSpecified)
                {
                    roadRunner.RRStakeNorthingDiff = roadSlopeResult.DeltaNorthing;
                }

                roadRunner.RRStakeHeightDiffSpecified = !double.IsNaN(roadSlopeResult.DeltaHeight);
                if (roadRunner.RRStakeHeightDiffSpecified)
                {
                    roadRunner.RRStakeHeightDiff = roadSlopeResult.DeltaHeight;
                }

                // The slope parameter is read with no null check, so every slope result used here
                // must carry its StakeoutRoadSlopeParameter.
                IStakeoutRoadSlopeParameter roadSlopeParameter = roadSlopeResult.StakeoutRoadSlopeParameter;
                roadRunner.RoadHingeName = roadSlopeParameter.HingeName;
                roadRunner.RoadSecondLineName = roadSlopeParameter.SecondLineName;
            }
            
            // RoadLayer Element
            IRoadLayerSurveyResult roadLayerResult = roadStringlinmiviLorResult.StakeoutRoadLayerResult;
            // Layer values come from the newer result, or else from the older result's
            // LayerStakeResult.
            if (roadLayerResult == null && roadStringlinmiviLorResultOld != null)
            {
                roadLayerResult = roadStringlinmiviLorResultOld.LayerStakeResult;
            }

            if (roadLayerResult != null)
            {
                roadRunner.RoadHingeHeightDiffSpecified = !double.IsNaN(roadLayerResult.DeltaHeightLeftStringline);
                if (roadRunner.RoadHingeHeightDiffSpecified)
                {
                    roadRunner.RoadHingeHeightDiff = roadLayerResult.DeltaHeightLeftStringline;
                }

                roadRunner.RoadRightHingeHeightDiffSpecified = !double.IsNaN(roadLayerResult.DeltaHeightRightStringline);
                if (roadRunner.RoadRightHingeHeightDiffSpecified)
                {
                    roadRunner.RoadRightHingeHeightDiff = roadLayerResult.DeltaHeightRightStringline;
                }

                roadRunner.RoadOffsetLeftStringlineSpecified = !double.IsNaN(roadLayerResult.OffsetLeftStringline);
                if (roadRunner.RoadOffsetLeftStringlineSpecified)
                {
                    roadRunner.RoadOffsetLeftStringline = roadLayerResult.OffsetLeftStringline;
                }

                roadRunner.RoadOffsetRightStringlineSpecified = !double.IsNaN(roadLayerResult.OffsetRightStringline);
                if (roadRunner.RoadOffsetRightStringlineSpecified)
                {
                    roadRunner.RoadOffsetRightStringline = roadLayerResult.OffsetRightStringline;
                }

                roadRunner.RoadPerpendicularOffsetSpecified = !double.IsNaN(roadLayerResult.PerpendicularOffset);
                if (roadRunner.RoadPerpendicularOffsetSpecified)
                {
                    roadRunner.RoadPerpendicularOffset = roadLayerResult.PerpendicularOffset;
                }

                // Unlike the other layer values, the layer offset goes into a text property,
                // RoadHzOffsetLayer, while its flag is RoadOffsetLayerSpecified.
                roadRunner.RoadOffsetLayerSpecified = !double.IsNaN(roadLayerResult.OffsetLayer);
                if (roadRunner.RoadOffsetLayerSpecified)
                {
                    // The layer offset is stored as text using the invariant culture's number
                    // format.
                    roadRunner.RoadHzOffsetLayer = roadLayerResult.OffsetLayer.ToString(CultureInfo.InvariantCulture);
                }

                roadRunner.RoadCrossSlopeRatioSpecified = !double.IsNaN(roadLayerResult.SurfaceGradeRatio);
                if (roadRunner.RoadCrossSlopeRatioSpecified)
                {
                    // The layer cross slope ratio is multiplied by 100, so 0.025 is written as
                    // 2.5. The crown side ratios below are copied without scaling.
                    roadRunner.RoadCrossSlopeRatio = roadLayerResult.SurfaceGradeRatio * 100;
                }

                // The active cross slope flag follows the ratio flag. The active cross slope kind
                // itself is set below from SurfaceGradeKind in every case.
                roadRunner.RoadActiveCrossSlopeSpecified = roadRunner.RoadCrossSlopeRatioSpecified;

                // Stringline names are read from the layer parameter with no null check.
                IStakeoutRoadLayerParameter roardLayerParameter = roadLayerResult.StakeoutRoadLayerParameter;
                roadRunner.RoadLeftStringlineName = roardLayerParameter.LeftStringlineName;
                roadRunner.RoadRightStringlineName = roardLayerParameter.RightStringlineName;
                roadRunner.RoadActiveCrossSlope = ToCrossSlopeType(roadLayerResult.SurfaceGradeKind);
            }

            // RoadCrown Element
            IRoadCrownSurveyResult roadCrownSurveyResult = roadStringlinmiviLorResult.StakeoutRoadCrownResult;
            // Crown values fall back to the older result's CrownStakeResult in the same way as the
            // layer values.
            if (roadCrownSurveyResult == null && roadStringlinmiviLorResultOld != null)
            {
                roadCrownSurveyResult = roadStringlinmiviLorResultOld.CrownStakeResult;
            }
            
            // The crown block writes several of the same fields as the layer block: the hinge
            // height differences, the left and right offsets and the stringline names. When both
            // sections exist, the crown values are the ones left in the element.
            if (roadCrownSurveyResult != null)
            {
                roadRunner.RoadHingeHeightDiffSpecified = !double.IsNaN(roadCrownSurveyResult.DeltaHeightLeftStringline);
                if (roadRunner.RoadHingeHeightDiffSpecified)
                {
                    roadRunner.RoadHingeHeightDiff = roadCrownSurveyResult.DeltaHeightLeftStringline;
                }

                roadRunner.RoadRightHingeHeightDiffSpecified = !double.IsNaN(roadCrownSurveyResult.DeltaHeightRightStringline);
                if (roadRunner.RoadRightHingeHeightDiffSpecified)
                {
                    roadRunner.RoadRightHingeHeightDiff = roadCrownSurveyResult.DeltaHeightRightStringline;
                }

                // No Specified flag is handled here for the middle height difference, and the
                // value is assigned as read.
                roadRunner.RoadHeightDiffMidStringline = roadCrownSurveyResult.DeltaHeightMiddleStringline;

                roadRunner.RoadLeftCrossSlopeHeightDiffSpecified = !double.IsNaN(roadCrownSurveyResult.DeltaHeightLeftSurfaceGrade);
                if (roadRunner.RoadLeftCrossSlopeHeightDiffSpecified)
                {
                    roadRunner.RoadLeftCrossSlopeHeightDiff = roadCrownSurveyResult.DeltaHeightLeftSurfaceGrade;
                }

                roadRunner.RoadRightCrossSlopeHeightDiffSpecified = !double.IsNaN(roadCrownSurveyResult.DeltaHeightRightSurfaceGrade);
                if (roadRunner.RoadRightCrossSlopeHeightDiffSpecified)
                {
                    roadRunner.RoadRightCrossSlopeHeightDiff = roadCrownSurveyResult.DeltaHeightRightSurfaceGrade;
                }

                roadRunner.RoadOffsetLeftStringlineSpecified = !double.IsNaN(roadCrownSurveyResult.OffsetLeftStringline);
                if (roadRunner.RoadOffsetLeftStringlineSpecified)
                {
                    roadRunner.RoadOffsetLeftStringline = roadCrownSurveyResult.OffsetLeftStringline;
                }

                roadRunner.RoadOffsetRightStringlineSpecified = !double.IsNaN(roadCrownSurveyResult.OffsetRightStringline);
                if (roadRunner.RoadOffsetRightStringlineSpecified)
                {
                    roadRunner.RoadOffsetRightStringline = roadCrownSurveyResult.OffsetRightStringline;
                }

                roadRunner.RoadOffsetMidStringlineSpecified = !double.IsNaN(roadCrownSurveyResult.OffsetMiddleStringline);
                if (roadRunner.RoadOffsetMidStringlineSpecified)
                {
                    roadRunner.RoadOffsetMidStringline = roadCrownSurveyResult.OffsetMiddleStringline;
                }

                roadRunner.RoadLeftCrossSlopeRatioSpecified = !double.IsNaN(roadCrownSurveyResult.LeftSurfaceGradeRatio);
                if (roadRunner.RoadLeftCrossSlopeRatioSpecified)
                {
                    roadRunner.RoadLeftCrossSlopeRatio = roadCrownSurveyResult.LeftSurfaceGradeRatio;
                }

                roadRunner.RoadRightCrossSlopeRatioSpecified = !double.IsNaN(roadCrownSurveyResult.RightSurfaceGradeRatio);
                if (roadRunner.RoadRightCrossSlopeRatioSpecified)
                {
                    roadRunner.RoadRightCrossSlopeRatio = roadCrownSurveyResult.RightSurfaceGradeRatio;
                }

                // The right cross slope width is turned off for every crown result.
                roadRunner.RoadRightCrossSlopeWidthSpecified = false;
                IStakeoutRoadCrownParameter roadCrownParameter = roadCrownSurveyResult.StakeoutRoadCrownParameter;
                roadRunner.RoadLeftStringlineName = roadCrownParameter.LeftStringlineName;
                roadRunner.RoadRightStringlineName = roadCrownParameter.RightStringlineName;
                roadRunner.RoadMidStringlineName = roadCrownParameter.MiddleStringlineName;
            }

            // RoadDTM Element
            IRoadDTMSurveyResult roadDTMSurveyResult = roadStringlinmiviLorResult.StakeoutRoadDTMResult;
            // DTM survey values come only from the newer result; there is no older fallback for
            // them.
            if (roadDTMSurveyResult != null)
            {
                roadRunner.RRDTMHeightSpecified = !double.IsNaN(roadDTMSurveyResult.DTMHeight);
                if (roadRunner.RRDTMHeightSpecified)
                {
                    roadRunner.RRDTMHeight = roadDTMSurveyResult.DTMHeight;
                }

                roadRunner.RRDTMDeltaHeightSpecified = !double.IsNaN(roadDTMSurveyResult.DeltaHeightDTM);
                if (roadRunner.RRDTMDeltaHeightSpecified)
                {
                    roadRunner.RRDTMDeltaHeight = roadDTMSurveyResult.DeltaHeightDTM;
                }

                roadRunner.RRDTMHeightDiffSpecified = !double.IsNaN(roadDTMSurveyResult.HeightDifference);
                if (roadRunner.RRDTMHeightDiffSpecified)
                {
                    roadRunner.RRDTMHeightDiff = roadDTMSurveyResult.HeightDifference;
                }

                // Flow direction is written as the text its value's ToString returns.
                roadRunner.RRDTMTriangleFlowDirection = roadDTMSurveyResult.FlowDirection.ToString();
                roadRunner.RRDTMTriangleFlowRatioSpecified = !double.IsNaN(roadDTMSurveyResult.FlowRatio);
                if (roadRunner.RRDTMTriangleFlowRatioSpecified)
                {
                    roadRunner.RRDTMTriangleFlowRatio = roadDTMSurveyResult.FlowRatio;
                }
            }

            // Unlike the DTM survey values, the DTM parameter falls back to the older result's
            // DTMStakeParameter. A job name can therefore be written even when no DTM values are.
            IStakeoutRoadDTMParameter roadDTMParameter = roadStringlinmiviLorResult.StakeoutRoadDTMParameter;
            if (roadDTMParameter == null && roadStringlinmiviLorResultOld != null)
            {
                roadDTMParameter = roadStringlinmiviLorResultOld.DTMStakeParameter;
            }

            if (roadDTMParameter != null)
            {
                roadRunner.RRDTMJobName = roadDTMParameter.DTMJobName;
            }

            // The road parameter falls back to the older result's OldParameter, and its
            // RoadElementName is the value written into RRDTMName.
            IStakeoutRoadParameter roadParameter = roadStringlinmiviLorResult.XmlRoadResult;
            if (roadParameter == null && roadStringlinmiviLorResultOld != null)
            {
                roadParameter = roadStringlinmiviLorResultOld.OldParameter;
            }

            if (roadParameter != null)
            {
                roadRunner.RRDTMName = roadParameter.RoadElementName;
            }
        }

        /// <inheritdoc/>
        protected override void FillStakingElements(HexagonLandXMLApplicationResultsApplicationStakeout stakeoutElement, TargetPointType targetPoint)
        {
            // The base class fills its part first, so the assignments after it overwrite any
            // properties both set.
            base.FillStakingElements(stakeoutElement, targetPoint);
            // The staked and design point IDs are the same converted target point name.
            stakeoutElement.StakedPointID = this.ToStakeableName(targetPoint.Name);
            stakeoutElement.DesignPointID = stakeoutElement.StakedPointID;
            // When _targetPointReferenceSystem is null, the coordinate system, datum and height
            // kind flags are all false and no design height is written.
            CheckCoordinateReferenceSystem(_targetPointReferenceSystem);
            stakeoutElement.StakeoutCoordinateSystemKindSpecified = _targetPointReferenceSystem != null;
            if (_targetPointReferenceSystem != null)
            {
                stakeoutElement.StakeoutCoordinateSystemKind = ToCoordinateKindType(_targetPointReferenceSystem.CoordinateSystemKind);
            }

            stakeoutElement.StakeoutDatumKindSpecified = _targetPointReferenceSystem != null; ;
            if (_targetPointReferenceSystem != null)
            {
                stakeoutElement.StakeoutDatumKind = ToGeodeticDatumKindType(_targetPointReferenceSystem.GeodeticDatumKind);
            }

            // Only the height kind flag is set here. Easting and northing are copied in every
            // case, whatever the reference system.
            stakeoutElement.StakeoutHeightKindSpecified = _targetPointReferenceSystem != null;
            stakeoutElement.DesignPointEasting = targetPoint.Easting;
            stakeoutElement.DesignPointNorthing = targetPoint.Northing;
            // The single target height goes into either the orthometric or the ellipsoidal
            // property, depending on the reference system. If the height is neither kind, no
            // design height is written.
            if (_targetPointReferenceSystem != null)
            {
                if (_targetPointReferenceSystem.IsHeightOrthometric())
                {
                    stakeoutElement.DesignPointOrthoHeightSpecified = !double.IsNaN(targetPoint.Height);
                    if (stakeoutElement.DesignPointOrthoHeightSpecified)
                    {
                        stakeoutElement.DesignPointOrthoHeight = targetPoint.Height;
                    }
                }
                else if (_targetPointReferenceSystem.IsHeightEllipsoidal())
                {
                    stakeoutElement.DesignPointEllHeightSpecified = !double.IsNaN(targetPoint.Height);
                    if (stakeoutElement.DesignPointEllHeightSpecified)
                    {
                        stakeoutElement.DesignPointEllHeight = targetPoint.Height;
                    }
                }
            }

            // A NaN azimuth leaves the staked azimuth out of the element.
            stakeoutElement.StakedPointAzimuthSpecified = !double.IsNaN(targetPoint.Azimuth);
            if (stakeoutElement.StakedPointAzimuthSpecified)
            {
                stakeoutElement.StakedPointAzimuth = targetPoint.Azimuth;
            }

            // A zero offset is treated like a missing one: 0 and NaN leave the element out, while
            // 0.15 is written.
            stakeoutElement.DesignPointHeightOffsetSpecified = (!double.IsNaN(targetPoint.HeightOffset)) && (targetPoint.HeightOffset != 0);
            if (stakeoutElement.DesignPointHeightOffsetSpecified)
            {
                stakeoutElement.DesignPointHeightOffset = targetPoint.HeightOffset;
            }
        }
    }
}
