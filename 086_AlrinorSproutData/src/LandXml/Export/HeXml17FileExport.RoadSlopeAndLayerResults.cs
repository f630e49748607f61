namespace Alrinor.Sprout.Data.LandXml.Export
{
    using System.Diagnostics.CodeAnalysis;
    using Alrinor.Sprout.Data.LandXml.HeXml.V17;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Stakeout.Applications;
    using Alrinor.Sprout.Math.Units;

    internal sealed partial class HeXml17FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Builds the road element for a stringline survey result. It returns null whenever the
        /// common builder returns null, so callers must handle a missing element.
        /// </summary>
        private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(
            IRoadStringlinmiviLorResult roadStringlinmiviLorResult,
            IStakeoutApplication stakeoutApplication)
        {
            var result = CreateCommonHexagonApplicationRoadRunnerRoad(roadStringlinmiviLorResult, stakeoutApplication);
            if (result == null)
            {
                return null;
            }

#if OTHER_DOMAIN_VERSION // Hx (no part)
            result.RoadTaskType = Hx.Strings.Label.xml_Application_RoadStringline_TaskType_SurveyStringlineOnX;
#endif

            // NaN marks a value that was not measured. Each field is assigned and flagged as
            // Specified only when its value is a number, so missing values are left out of the
            // file instead of being written as NaN.
            if (!double.IsNaN(roadStringlinmiviLorResult.DeltaHeightStringline))
            {
                result.RoadHeightDiffStringline = roadStringlinmiviLorResult.DeltaHeightStringline.ToDistanceInUnit(this.LinearUnit);
                result.RoadHeightDiffStringlineSpecified = true;
            }

#if OTHER_DOMAIN_VERSION // IRoadStringlinmiviLorResult.Offset stands in no part
            if (!double.IsNaN(roadStringlinmiviLorResult.Offset))
            {
                // This field is a string, so it has no Specified flag, and it is formatted with
                // the invariant culture. That way a job running under a comma-decimal culture
                // still writes a point separator, for example "1.25" rather than "1,25".
                result.RoadOffsetStringline = roadStringlinmiviLorResult.Offset.ToDistanceInUnit(this.LinearUnit).ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
#endif

            // The stringline name is filled in only when the application also carries stringline
            // parameters. Otherwise the name stays at whatever the common builder set.
            var stakeoutRoadStringlineParameter = stakeoutApplication as IStakeoutRoadStringlineParameter;
            if (stakeoutRoadStringlineParameter != null)
            {
                result.RoadStringlineName = stakeoutRoadStringlineParameter.StringlineName;
            }

            return result;
        }

        /// <summary>
        /// Builds the road element for a slope survey result. Every distance is converted to the
        /// job's linear unit and the slope angle to its angular unit. Each value is written only
        /// when it is not NaN.
        /// </summary>
        private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(
            IRoadSlopmiviLorResult roadSlopmiviLorResult,
            IStakeoutApplication stakeoutApplication)
        {
            var result = CreateCommonHexagonApplicationRoadRunnerRoad(roadSlopmiviLorResult, stakeoutApplication);
            if (result == null)
            {
                return null;
            }

            // The slope type is set without a NaN check, so it is always written for a slope
            // result.
            result.RoadSlopeType = ToRoadRunnerSlopeType(roadSlopmiviLorResult.SlopeType);
#if OTHER_DOMAIN_VERSION // Hx (no part)
            result.RoadTaskType = Hx.Strings.Label.xml_Application_RoadSlope_TaskType_SurveySlopeOnX_2;
#endif

#if OTHER_DOMAIN_VERSION // IRoadSlopmiviLorResult.StationInfo stands in no part
            if (!double.IsNaN(roadSlopmiviLorResult.StationInfo))
            {
                result.RoadStationLayer = roadSlopmiviLorResult.StationInfo.ToDistanceInUnit(this.LinearUnit);
                result.RoadStationLayerSpecified = true;
            }
#endif

#if OTHER_DOMAIN_VERSION // IRoadSlopmiviLorResult.OffsetHorizontal stands in no part
            if (!double.IsNaN(roadSlopmiviLorResult.OffsetHorizontal))
            {
                result.RRStake1DDiff = roadSlopmiviLorResult.OffsetHorizontal.ToDistanceInUnit(this.LinearUnit);
                result.RRStake1DDiffSpecified = true;
            }
#endif

            if (!double.IsNaN(roadSlopmiviLorResult.DeltaHeight))
            {
                result.RRStakeHeightDiff = roadSlopmiviLorResult.DeltaHeight.ToDistanceInUnit(this.LinearUnit);
                result.RRStakeHeightDiffSpecified = true;
            }

            if (!double.IsNaN(roadSlopmiviLorResult.DeltaEasting))
            {
                result.RRStakeEastingDiff = roadSlopmiviLorResult.DeltaEasting.ToDistanceInUnit(this.LinearUnit);
                result.RRStakeEastingDiffSpecified = true;
            }

            if (!double.IsNaN(roadSlopmiviLorResult.DeltaNorthing))
            {
                result.RRStakeNorthingDiff = roadSlopmiviLorResult.DeltaNorthing.ToDistanceInUnit(this.LinearUnit);
                result.RRStakeNorthingDiffSpecified = true;
            }

#if OTHER_DOMAIN_VERSION // IRoadSlopmiviLorResult.CutFillAmount stands in no part
            if (!double.IsNaN(roadSlopmiviLorResult.CutFillAmount))
            {
                result.RoadCutFillAmount = roadSlopmiviLorResult.CutFillAmount.ToDistanceInUnit(this.LinearUnit);
                result.RoadCutFillAmountSpecified = true;
            }
#endif

            if (!double.IsNaN(roadSlopmiviLorResult.SlopeDistance))
            {
                result.RRStake3DDiff = roadSlopmiviLorResult.SlopeDistance.ToDistanceInUnit(this.LinearUnit);
                result.RRStake3DDiffSpecified = true;
            }

#if OTHER_DOMAIN_VERSION // IRoadSlopmiviLorResult.SlopeAngle stands in no part
            if (!double.IsNaN(roadSlopmiviLorResult.SlopeAngle))
            {
                result.RoadSlopeAngle = roadSlopmiviLorResult.SlopeAngle.ToDirectionInUnit(this.AngularUnit);
                result.RoadSlopeAngleSpecified = true;
            }
#endif

            if (!double.IsNaN(roadSlopmiviLorResult.SlopeRatio))
            {
                // SlopeRatio is stored as horizontal over vertical, so its inverse is passed to
                // ToSlope. For example, a ratio of 2 gives 1 / 2 = 0.5 before conversion. A ratio
                // of zero gives an infinite input, not NaN, so the guard above does not exclude
                // it.
#if OTHER_DOMAIN_VERSION // call/conversion of another domain version (CS1929)
                result.RoadSlopeRatio = AngleExtensions.ToSlope(1 / roadSlopmiviLorResult.SlopeRatio);
#endif
                result.RoadSlopeRatioSpecified = true;
            }

#if OTHER_DOMAIN_VERSION // IRoadSlopmiviLorResult.CurrentRatioSlopeHinge stands in no part
            if (!double.IsNaN(roadSlopmiviLorResult.CurrentRatioSlopeHinge))
            {
                // The hinge ratio is inverted the same way as the slope ratio, but it is then
                // converted to the job's angular unit. The plain slope ratio is recorded without
                // that conversion, so the two fields are in different units.
                result.RoadCurrentRatioSlopeHinge = AngleExtensions.ToSlope(1 / roadSlopmiviLorResult.CurrentRatioSlopeHinge).ToDirectionInUnit(this.AngularUnit);
                result.RoadCurrentRatioSlopeHingeSpecified = true;
            }
#endif

            if (!double.IsNaN(roadSlopmiviLorResult.SlopeDistanceHinge))
            {
                result.RoadSlopeDistHinge = roadSlopmiviLorResult.SlopeDistanceHinge.ToDistanceInUnit(this.LinearUnit);
                result.RoadSlopeDistHingeSpecified = true;
            }

#if OTHER_DOMAIN_VERSION // IRoadSlopmiviLorResult.HorizontalDistanceHinge stands in no part
            if (!double.IsNaN(roadSlopmiviLorResult.HorizontalDistanceHinge))
            {
                result.RoadHorizDistHinge = roadSlopmiviLorResult.HorizontalDistanceHinge.ToDistanceInUnit(this.LinearUnit);
                // The flag name here differs from the property name, and this is the flag that
                // marks RoadHorizDistHinge as present.
                result.RoadHorizDistHingedSpecified = true;
            }
#endif

#if OTHER_DOMAIN_VERSION // IRoadSlopmiviLorResult.RadialOffset stands in no part
            if (!double.IsNaN(roadSlopmiviLorResult.RadialOffset))
            {
                result.RoadRadialOffset = roadSlopmiviLorResult.RadialOffset.ToDistanceInUnit(this.LinearUnit);
                result.RoadRadialOffsetSpecified = true;
            }
#endif

            if (!double.IsNaN(roadSlopmiviLorResult.PerpendicularOffset))
            {
                result.RoadSquareOffset = roadSlopmiviLorResult.PerpendicularOffset.ToDistanceInUnit(this.LinearUnit);
                result.RoadSquareOffsetSpecified = true;
            }

            if (!double.IsNaN(roadSlopmiviLorResult.TravellerHeight))
            {
                result.RoadTravellerHeight = roadSlopmiviLorResult.TravellerHeight.ToDistanceInUnit(this.LinearUnit);
                result.RoadTravellerHeightSpecified = true;
            }

            // The hinge and cross-line names come only from slope parameters. When the application
            // has none, both names stay unset.
            var stakeoutRoadSlopeParameter = stakeoutApplication as IStakeoutRoadSlopeParameter;
            if (stakeoutRoadSlopeParameter != null)
            {
#if OTHER_DOMAIN_VERSION // IStakeoutRoadSlopeParameter.RoadHinge stands in no part
                result.RoadHingeName = stakeoutRoadSlopeParameter.RoadHinge;
#endif
#if OTHER_DOMAIN_VERSION // IStakeoutRoadSlopeParameter.RoadCross stands in no part
                result.Road2ndLineName = stakeoutRoadSlopeParameter.RoadCross;
#endif
            }

            return result;
        }

        /// <summary>
        /// Builds the road element for a layer survey result, for both the left and right
        /// stringlines. It returns null under the same condition as the other overloads.
        /// </summary>
        private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(
            IRoadLayerSurveyResult roadLayerSurveyResult,
            IStakeoutApplication stakeoutApplication)
        {
            var result = CreateCommonHexagonApplicationRoadRunnerRoad(roadLayerSurveyResult, stakeoutApplication);
            if (result == null)
            {
                return null;
            }

#if OTHER_DOMAIN_VERSION // Hx (no part)
            result.RoadTaskType = Hx.Strings.Label.xml_Application_RoadLayer_TaskType_SurveyLayerOnFGrade;
#endif

            if (!double.IsNaN(roadLayerSurveyResult.SurfaceGradeRatio))
            {
                // The surface grade ratio is inverted before ToSlope in the same way as the slope
                // ratio in the slope overload, and it also stays unconverted to the angular unit.
#if OTHER_DOMAIN_VERSION // call/conversion of another domain version (CS1929)
                result.RoadSlopeRatio = AngleExtensions.ToSlope(1 / roadLayerSurveyResult.SurfaceGradeRatio);
#endif
                result.RoadSlopeRatioSpecified = true;
            }

            if (!double.IsNaN(roadLayerSurveyResult.DeltaHeightLeftStringline))
            {
                result.RoadHeightDiffLeftStringline = roadLayerSurveyResult.DeltaHeightLeftStringline.ToDistanceInUnit(this.LinearUnit);
                result.RoadHeightDiffLeftStringlineSpecified = true;
            }

            if (!double.IsNaN(roadLayerSurveyResult.DeltaHeightRightStringline))
            {
                result.RoadHeightDiffRightStringline = roadLayerSurveyResult.DeltaHeightRightStringline.ToDistanceInUnit(this.LinearUnit);
                result.RoadHeightDiffRightStringlineSpecified = true;
            }

            if (!double.IsNaN(roadLayerSurveyResult.OffsetRightStringline))
            {
                result.RoadOffsetRightStringline = roadLayerSurveyResult.OffsetRightStringline.ToDistanceInUnit(this.LinearUnit);
                result.RoadOffsetRightStringlineSpecified = true;
            }

            if (!double.IsNaN(roadLayerSurveyResult.OffsetLeftStringline))
            {
                result.RoadOffsetLeftStringline = roadLayerSurveyResult.OffsetLeftStringline.ToDistanceInUnit(this.LinearUnit);
                result.RoadOffsetLeftStringlineSpecified = true;
            }

#if OTHER_DOMAIN_VERSION // IRoadLayerSurveyResult.DeltaHeight stands in no part
            if (!double.IsNaN(roadLayerSurveyResult.DeltaHeight))
            {
                result.RoadHeightDiffLayer = roadLayerSurveyResult.DeltaHeight.ToDistanceInUnit(this.LinearUnit);
                result.RoadHeightDiffLayerSpecified = true;
            }
#endif

#if OTHER_DOMAIN_VERSION // IRoadLayerSurveyResult.OffsetHorizontal stands in no part
            if (!double.IsNaN(roadLayerSurveyResult.OffsetHorizontal))
            {
                // As with the stringline offset, this string field is formatted with the invariant
                // culture and has no Specified flag. A NaN offset leaves it unset.
                result.RoadHzOffsetLayer = roadLayerSurveyResult.OffsetHorizontal.ToDistanceInUnit(this.LinearUnit).ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
#endif

            // Both stringline names are copied only when the application exposes layer parameters.
            var stakeoutRoadLayerParameter = stakeoutApplication as IStakeoutRoadLayerParameter;
            if (stakeoutRoadLayerParameter != null)
            {
                result.RoadLeftStringlineName = stakeoutRoadLayerParameter.LeftStringlineName;
                result.RoadRightStringlineName = stakeoutRoadLayerParameter.RightStringlineName;
            }

            return result;
        }
    }
}
