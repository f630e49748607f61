namespace Alrinor.Sprout.Data.LandXml.Export
{
    using Alrinor.Sprout.Data.LandXml.HeXml.V18;
    using Alrinor.Sprout.Dom.Stakeout.Applications;
    using Alrinor.Sprout.Math.Units;
    using System.Globalization;

    internal sealed partial class HeXml18FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Maps a layer-staking result onto a road record. Each optional value is written only when
        /// it is not NaN, and its Specified flag is set with it so the serializer emits the
        /// element; a NaN leaves the element out of the file entirely.
        /// </summary>
        private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(IRoadLayerSurveyResult roadLayerSurveyResult, IStakeoutApplication stakeoutApplication)
        {
            // The shared fields come from the common builder; when it returns null there is no
            // record to fill and null is passed on to the caller.
            HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad hexagonRoadRunnerRoad = this.CreateCommonHexagonApplicationRoadRunnerRoad(roadLayerSurveyResult, stakeoutApplication);
            if (hexagonRoadRunnerRoad == null)
            {
                return null;
            }
            // The task type is set before any optional field so that every layer record carries
            // it, even when all measurements are NaN.
            hexagonRoadRunnerRoad.RoadTaskType = RRApplication.Layer_Staking;
            if (roadLayerSurveyResult.PerpendicularOffset.IsNotNaN())
            {
                hexagonRoadRunnerRoad.RoadSquareOffsetSpecified = true;
                hexagonRoadRunnerRoad.RoadSquareOffset = roadLayerSurveyResult.PerpendicularOffset.ToDistanceInUnit(base.LinearUnit);
            }
            if (roadLayerSurveyResult.OffsetRightStringline.IsNotNaN())
            {
                hexagonRoadRunnerRoad.RightStringlineOffsetSpecified = true;
                hexagonRoadRunnerRoad.RightStringlineOffset = roadLayerSurveyResult.OffsetRightStringline.ToDistanceInUnit(base.LinearUnit);
            }
            if (roadLayerSurveyResult.OffsetLeftStringline.IsNotNaN())
            {
                hexagonRoadRunnerRoad.LeftStringlineOffsetSpecified = true;
                hexagonRoadRunnerRoad.LeftStringlineOffset = roadLayerSurveyResult.OffsetLeftStringline.ToDistanceInUnit(base.LinearUnit);
            }
            if (roadLayerSurveyResult.DeltaHeightLayer.IsNotNaN())
            {
                // This element is a string, so it has no Specified flag; the invariant culture
                // keeps the decimal separator a period whatever the device locale, for example
                // "0.125" rather than "0,125".
                hexagonRoadRunnerRoad.RoadLayerHeightDiff = roadLayerSurveyResult.DeltaHeightLayer.ToDistanceInUnit(base.LinearUnit).ToString(CultureInfo.InvariantCulture);
            }
            if (roadLayerSurveyResult.SurfaceGradeRatio.IsNotNaN())
            {
                hexagonRoadRunnerRoad.RoadSurfaceGradeRatioSpecified = true;
                // The stored ratio is inverted before conversion, so a ratio of 4 becomes 0.25 in
                // the source slope unit. A ratio of zero is not NaN, passes the guard and yields
                // infinity here.
                hexagonRoadRunnerRoad.RoadSurfaceGradeRatio = (1.0 / roadLayerSurveyResult.SurfaceGradeRatio).ToSlopeInUnit(SlopeUnit.SourceUnit);
            }
            if (roadLayerSurveyResult.DeltaHeightRightStringline.IsNotNaN())
            {
                hexagonRoadRunnerRoad.RoadHeightDiffRightStringline = roadLayerSurveyResult.DeltaHeightRightStringline.ToDistanceInUnit(base.LinearUnit);
                hexagonRoadRunnerRoad.RoadHeightDiffRightStringlineSpecified = true;
            }
            if (roadLayerSurveyResult.DeltaHeightLeftStringline.IsNotNaN())
            {
                hexagonRoadRunnerRoad.RoadHeightDiffLeftStringline = roadLayerSurveyResult.DeltaHeightLeftStringline.ToDistanceInUnit(base.LinearUnit);
                hexagonRoadRunnerRoad.RoadHeightDiffLeftStringlineSpecified = true;
            }
            // The stringline names come from the application parameters, not the result. If the
            // parameters are of another kind, both names stay unset while the measurements are
            // still written.
#if OTHER_DOMAIN_VERSION
            IStakeoutRoadLayerParameter roadParamters = stakeoutApplication.Parameters as IStakeoutRoadLayerParameter;
            if (roadParamters != null)
            {
                // Name1 holds the left stringline and Name2 the right; the stringline export uses
                // Name1 for its single line.
                hexagonRoadRunnerRoad.RoadStringLineName1 = roadParamters.LeftStringlineName;
                hexagonRoadRunnerRoad.RoadStringLineName2 = roadParamters.RightStringlineName;
            }
#endif
            return hexagonRoadRunnerRoad;
        }

        /// <summary>
        /// Maps a slope-staking result onto a road record, following the same NaN and Specified
        /// pattern as the layer overload.
        /// </summary>
        private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(IRoadSlopmiviLorResult roadSlopmiviLorResult, IStakeoutApplication stakeoutApplication)
        {
            HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad hexagonRoadRunnerRoad = this.CreateCommonHexagonApplicationRoadRunnerRoad(roadSlopmiviLorResult, stakeoutApplication);
            if (hexagonRoadRunnerRoad == null)
            {
                return null;
            }
            if (roadSlopmiviLorResult.DeltaHeightSlope.IsNotNaN())
            {
                hexagonRoadRunnerRoad.RoadHeightDiffSpecified = true;
                hexagonRoadRunnerRoad.RoadHeightDiff = roadSlopmiviLorResult.DeltaHeightSlope.ToDistanceInUnit(base.LinearUnit);
            }
            // The slope type is always written, unlike the guarded values, so it appears even when
            // no measurement is available.
            hexagonRoadRunnerRoad.SlopeType = GetSlopeType(roadSlopmiviLorResult.SlopeType);
#if OTHER_DOMAIN_VERSION
            if (roadSlopmiviLorResult.SlopeAngle.IsNotNaN())
            {
                hexagonRoadRunnerRoad.RoadSlopeAngleSpecified = true;
                hexagonRoadRunnerRoad.RoadSlopeAngle = roadSlopmiviLorResult.SlopeAngle.ToAngleInUnit(base.AngularUnit);
            }
            if (roadSlopmiviLorResult.DeltaHeightAbsolute.IsNotNaN())
            {
                hexagonRoadRunnerRoad.RRStakeHeightDiff = roadSlopmiviLorResult.DeltaHeightAbsolute.ToDistanceInUnit(base.LinearUnit);
                hexagonRoadRunnerRoad.RRStakeHeightDiffSpecified = true;
            }
            if (roadSlopmiviLorResult.HorizontalDifference.IsNotNaN())
            {
                hexagonRoadRunnerRoad.RRStakeNorthingDiff = roadSlopmiviLorResult.HorizontalDifference.ToDistanceInUnit(base.LinearUnit);
                hexagonRoadRunnerRoad.RRStakeNorthingDiffSpecified = true;
            }
#endif
            if (roadSlopmiviLorResult.HorizontalDistance.IsNotNaN())
            {
                hexagonRoadRunnerRoad.HorzCutFillSpecified = true;
                hexagonRoadRunnerRoad.HorzCutFill = roadSlopmiviLorResult.HorizontalDistance.ToDistanceInUnit(base.LinearUnit);
            }
            if (roadSlopmiviLorResult.DeltaHeightSecondLine.IsNotNaN())
            {
                hexagonRoadRunnerRoad.RRStakeHeightDiff2ndLine = roadSlopmiviLorResult.DeltaHeightSecondLine.ToDistanceInUnit(base.LinearUnit);
                hexagonRoadRunnerRoad.RRStakeHeightDiff2ndLineSpecified = true;
            }
            if (roadSlopmiviLorResult.OffsetSecondLine.IsNotNaN())
            {
                hexagonRoadRunnerRoad.RoadOffset2ndLineSpecified = true;
                hexagonRoadRunnerRoad.RoadOffset2ndLine = roadSlopmiviLorResult.OffsetSecondLine.ToDistanceInUnit(base.LinearUnit);
            }
            if (roadSlopmiviLorResult.PerpendicularOffset.IsNotNaN())
            {
                hexagonRoadRunnerRoad.RoadSquareOffset = roadSlopmiviLorResult.PerpendicularOffset.ToDistanceInUnit(base.LinearUnit);
                hexagonRoadRunnerRoad.RoadSquareOffsetSpecified = true;
            }
            if (roadSlopmiviLorResult.DeltaHeightHinge.IsNotNaN())
            {
                hexagonRoadRunnerRoad.RoadDefinedHingeHeightDiffSpecified = true;
                hexagonRoadRunnerRoad.RoadDefinedHingeHeightDiff = roadSlopmiviLorResult.DeltaHeightHinge.ToDistanceInUnit(base.LinearUnit);
            }
#if OTHER_DOMAIN_VERSION
            if (roadSlopmiviLorResult.HingeOffset.IsNotNaN())
            {
                hexagonRoadRunnerRoad.RoadHingeOffsetSpecified = true;
                hexagonRoadRunnerRoad.RoadHingeOffset = roadSlopmiviLorResult.HingeOffset.ToDistanceInUnit(base.LinearUnit);
            }
#endif
            if (roadSlopmiviLorResult.TravellerHeight.IsNotNaN())
            {
                hexagonRoadRunnerRoad.RRStakeHeightDiff1 = roadSlopmiviLorResult.TravellerHeight.ToDistanceInUnit(base.LinearUnit);
                hexagonRoadRunnerRoad.RRStakeHeightDiff1Specified = true;
            }
            if (roadSlopmiviLorResult.VerticalDistance.IsNotNaN())
            {
                hexagonRoadRunnerRoad.Stake3VerticalSpecified = true;
                hexagonRoadRunnerRoad.Stake3Vertical = roadSlopmiviLorResult.VerticalDistance.ToDistanceInUnit(base.LinearUnit);
            }
#if OTHER_DOMAIN_VERSION
            if (roadSlopmiviLorResult.V2IPHeight.IsNotNaN())
            {
                hexagonRoadRunnerRoad.RRStake3DDiffSpecified = true;
                hexagonRoadRunnerRoad.RRStake3DDiff = roadSlopmiviLorResult.V2IPHeight.ToDistanceInUnit(base.LinearUnit);
            }
            if (roadSlopmiviLorResult.TraverseHeight.IsNotNaN())
            {
                hexagonRoadRunnerRoad.RRStakeTraverseHeightSpecified = true;
                hexagonRoadRunnerRoad.RRStakeTraverseHeight = roadSlopmiviLorResult.TraverseHeight.ToDistanceInUnit(base.LinearUnit);
            }
            if (roadSlopmiviLorResult.T2HeightDifference.IsNotNaN())
            {
                hexagonRoadRunnerRoad.RRStakeT2HeightDiffSpecified = true;
                hexagonRoadRunnerRoad.RRStakeT2HeightDiff = roadSlopmiviLorResult.T2HeightDifference.ToDistanceInUnit(base.LinearUnit);
            }
            if (roadSlopmiviLorResult.Stake3HorizontalDistance.IsNotNaN())
            {
                hexagonRoadRunnerRoad.RRStake3HorzDistanceSpecified = true;
                hexagonRoadRunnerRoad.RRStake3HorzDistance = roadSlopmiviLorResult.Stake3HorizontalDistance.ToDistanceInUnit(base.LinearUnit);
            }
            if (roadSlopmiviLorResult.MeasuredSlopeRatio.IsNotNaN())
            {
                hexagonRoadRunnerRoad.RoadMeasuredSlopeSpecified = true;
                // The measured ratio is inverted into a slope and then turned into an angle in the
                // job's angular unit, whereas the design ratio below stays a slope value. Both
                // have the same zero-ratio behaviour as the layer grade.
                hexagonRoadRunnerRoad.RoadMeasuredSlope = (1.0 / roadSlopmiviLorResult.MeasuredSlopeRatio).ToSlopeInUnit(SlopeUnit.SourceUnit).ToAngleInUnit(base.AngularUnit);
            }
#endif
            if (roadSlopmiviLorResult.SlopeRatio.IsNotNaN())
            {
                hexagonRoadRunnerRoad.RoadSlopeRatioSpecified = true;
                hexagonRoadRunnerRoad.RoadSlopeRatio = (1.0 / roadSlopmiviLorResult.SlopeRatio).ToSlopeInUnit(SlopeUnit.SourceUnit);
            }
            // Side and hinge stringline name are only written when the parameters are
            // slope-staking parameters; otherwise those elements keep whatever the common builder
            // left.
#if OTHER_DOMAIN_VERSION
            IStakeoutRoadSlopeParameter roadParameters = stakeoutApplication.Parameters as IStakeoutRoadSlopeParameter;
            if (roadParameters != null)
            {
#if OTHER_DOMAIN_VERSION
                hexagonRoadRunnerRoad.RoadSide = roadParameters.Side;
                hexagonRoadRunnerRoad.RoadHingeStringlineName = roadParameters.HingeStringlineName;
#endif
            }
#endif
            // Copied without a NaN check or unit conversion, since it is not passed through a
            // distance conversion.
            hexagonRoadRunnerRoad.StakeTrvPlnDistance = roadSlopmiviLorResult.SlopeManualDesign;
            // In this overload the task type is set last, after all measurements; the order has no
            // effect on the result because nothing in between reads it.
            hexagonRoadRunnerRoad.RoadTaskType = RRApplication.Slope_Staking;
            return hexagonRoadRunnerRoad;
        }

        /// <summary>
        /// Maps a stringline-staking result onto a road record with the offset to and height
        /// difference from the single stringline.
        /// </summary>
        private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(IRoadStringlinmiviLorResult roadStringlinmiviLorResult, IStakeoutApplication stakeoutApplication)
        {
            HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad hexagonRoadRunnerRoad = this.CreateCommonHexagonApplicationRoadRunnerRoad(roadStringlinmiviLorResult, stakeoutApplication);
            if (hexagonRoadRunnerRoad == null)
            {
                return null;
            }
            hexagonRoadRunnerRoad.RoadTaskType = RRApplication.Stringline_Staking;
#if OTHER_DOMAIN_VERSION
            if (roadStringlinmiviLorResult.OffsetStringline.IsNotNaN())
            {
                // The offset is a string element without a Specified flag, formatted with the
                // invariant culture for a locale-independent decimal separator.
                hexagonRoadRunnerRoad.RoadStringlineOffset = roadStringlinmiviLorResult.OffsetStringline.ToDistanceInUnit(base.LinearUnit).ToString(CultureInfo.InvariantCulture);
            }
#endif
            if (roadStringlinmiviLorResult.DeltaHeightStringline.IsNotNaN())
            {
                hexagonRoadRunnerRoad.RRHeightDiffStringLineSpecified = true;
                hexagonRoadRunnerRoad.RRHeightDiffStringLine = roadStringlinmiviLorResult.DeltaHeightStringline.ToDistanceInUnit(base.LinearUnit);
            }
            // Only the one stringline name is written, into Name1; Name2 is left as the common
            // builder set it.
#if OTHER_DOMAIN_VERSION
            IStakeoutRoadStringlineParameter roadParameters = stakeoutApplication.Parameters as IStakeoutRoadStringlineParameter;
            if (roadParameters != null)
            {
                hexagonRoadRunnerRoad.RoadStringLineName1 = roadParameters.StringlineName;
            }
#endif
            return hexagonRoadRunnerRoad;
        }
    }
}
