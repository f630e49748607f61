using System;
using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml19FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Builds the road element for a stringline stakeout result; returns null when the common
        /// builder yields nothing, so callers must handle a missing element.
        /// </summary>
        private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(IRoadStringlinmiviLorResult roadStringlinmiviLorResult, IStakeoutApplication stakeoutApplication) {
            HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad landXmlApplicationResultsApplicationRoadRunnerRoad = this.CreateCommonHexagonApplicationRoadRunnerRoad(roadStringlinmiviLorResult, stakeoutApplication);
            // Without the shared base element there is nothing to extend, so no task-specific
            // values are written.
            if (landXmlApplicationResultsApplicationRoadRunnerRoad == null) {
                return null;
            }
#if OTHER_DOMAIN_VERSION // ApplicationConstants missing
            landXmlApplicationResultsApplicationRoadRunnerRoad.RoadTaskType = ApplicationConstants.RoadTaskTypeStringline3Dposition;
#endif
            // NaN marks a value that was not measured; such values are left out of the export
            // instead of being written as NaN.
#if OTHER_DOMAIN_VERSION // IRoadStringlinmiviLorResult.Offset
            if (!double.IsNaN(roadStringlinmiviLorResult.Offset)) {
                // RoadOffset is a string field, so the converted value is formatted with the
                // export's internal number format rather than the current culture, keeping the
                // decimal separator stable across machines.
                landXmlApplicationResultsApplicationRoadRunnerRoad.RoadOffset = this.ToLocalUnit(roadStringlinmiviLorResult.Offset, LinearUnit).ToString(FileExportOptions.InternalNumberFormatInfo);
            }
#endif
#if OTHER_DOMAIN_VERSION // IRoadStringlinmiviLorResult.Height
            if (!double.IsNaN(roadStringlinmiviLorResult.Height)) {
                // Each optional numeric field is only written when its paired Specified flag is
                // true, so the flag and the value must always be set together.
                landXmlApplicationResultsApplicationRoadRunnerRoad.RRStakeHeightDiffSpecified = true;
                landXmlApplicationResultsApplicationRoadRunnerRoad.RRStakeHeightDiff = this.ToLocalUnit(roadStringlinmiviLorResult.Height, LinearUnit);
            }
#endif
            // The hinge name is taken only when the application's parameter is a stringline
            // parameter; any other parameter type leaves RoadHingeName unset.
            IStakeoutRoadStringlineParameter stakeoutRoadStringlineParameter = stakeoutApplication.Parameter as IStakeoutRoadStringlineParameter;
            if (stakeoutRoadStringlineParameter != null) {
#if OTHER_DOMAIN_VERSION // IStakeoutRoadStringlineParameter.HingePoint
                landXmlApplicationResultsApplicationRoadRunnerRoad.RoadHingeName = stakeoutRoadStringlineParameter.HingePoint;
#endif
            }
            return landXmlApplicationResultsApplicationRoadRunnerRoad;
        }

        /// <summary>
        /// Builds the road element for a slope stakeout result, filling every measured value that
        /// is not NaN and converting it to the job's units.
        /// </summary>
        private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(IRoadSlopmiviLorResult roadSlopmiviLorResult, IStakeoutApplication stakeoutApplication) {
            HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad = this.CreateCommonHexagonApplicationRoadRunnerRoad(roadSlopmiviLorResult, stakeoutApplication);
            if (unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad == null) {
                return null;
            }
#if OTHER_DOMAIN_VERSION // ApplicationConstants missing
            unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadTaskType = ApplicationConstants.RoadTaskTypeSlope3Dposition;
#endif
            // ManualDesign is copied unconditionally, unlike the NaN-guarded numeric fields below.
#if OTHER_DOMAIN_VERSION // IRoadSlopmiviLorResult.ManualDesign
            unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadSlopeManualDesign = roadSlopmiviLorResult.ManualDesign;
#endif
#if OTHER_DOMAIN_VERSION // IRoadSlopmiviLorResult.RatioDesign
            if (!double.IsNaN(roadSlopmiviLorResult.RatioDesign)) {
                unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadSlopeRatioSpecified = true;
                // The design ratio is inverted before conversion, so a ratio of 2.0 is passed on
                // as 0.5 in Ratio000 form before being turned into degrees. A ratio of 0 gives 1.0
                // / 0 = infinity, which is not caught by the NaN check.
                unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadSlopeRatio = (1.0 / roadSlopmiviLorResult.RatioDesign).ToDegrees(SlopeUnit.Ratio000);
            }
#endif
            if (!double.IsNaN(roadSlopmiviLorResult.Ratio)) {
                unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadSlopeAngleSpecified = true;
                // Same inversion as the design ratio, followed by a second conversion from degrees
                // into the job's angular unit; RoadSlopeRatio above stays in degrees with no
                // angular-unit step.
#if OTHER_DOMAIN_VERSION // double.ToDegrees
                unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadSlopeAngle = (1.0 / roadSlopmiviLorResult.Ratio).ToSlopeInUnit(SlopeUnit.Ratio000).ToDegrees(this.AngularUnit);
#endif
            }
            if (!double.IsNaN(roadSlopmiviLorResult.DeltaHeightSecondLine)) {
                unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadOffset2ndLineDiffSpecified = true;
                unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadOffset2ndLineDiff = this.ToLocalUnit(roadSlopmiviLorResult.DeltaHeightSecondLine, LinearUnit);
            }
            if (!double.IsNaN(roadSlopmiviLorResult.DeltaHeightHinge)) {
                unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadHingeHeightDiffSpecified = true;
                unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadHingeHeightDiff = this.ToLocalUnit(roadSlopmiviLorResult.DeltaHeightHinge, LinearUnit);
            }
#if OTHER_DOMAIN_VERSION // IRoadSlopmiviLorResult.HeightStakepoint
            if (!double.IsNaN(roadSlopmiviLorResult.HeightStakepoint)) {
                // This and several later fields go through ToDistanceInUnit rather than
                // ToLocalUnit; both take LinearUnit, so any change to one conversion path should
                // be checked against the other.
                unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadDefinedHingeHeightDiff = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistanceInUnit(roadSlopmiviLorResult.HeightStakepoint, LinearUnit);
                unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadDefinedHingeHeightDiffSpecified = true;
            }
#endif
            if (!double.IsNaN(roadSlopmiviLorResult.OffsetHinge)) {
                unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadHingeOffset = this.ToLocalUnit(roadSlopmiviLorResult.OffsetHinge, LinearUnit);
                unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadHingeOffsetSpecified = true;
            }
            if (!double.IsNaN(roadSlopmiviLorResult.OffsetSlope)) {
                unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadOffsetSlopeSpecified = true;
                unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadOffsetSlope = this.ToLocalUnit(roadSlopmiviLorResult.OffsetSlope, LinearUnit);
            }
            if (!double.IsNaN(roadSlopmiviLorResult.OffsetSecondLine)) {
                unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadOffset2ndLine = this.ToLocalUnit(roadSlopmiviLorResult.OffsetSecondLine, LinearUnit);
                unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadOffset2ndLineSpecified = true;
            }
            if (!double.IsNaN(roadSlopmiviLorResult.SlopeDistanceHinge)) {
                unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadSlopeDistHinge = this.ToLocalUnit(roadSlopmiviLorResult.SlopeDistanceHinge, LinearUnit);
                unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadSlopeDistHingeSpecified = true;
            }
#if OTHER_DOMAIN_VERSION // IRoadSlopmiviLorResult.OffsetFinal
            if (!double.IsNaN(roadSlopmiviLorResult.OffsetFinal)) {
                unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadSquareOffsetSpecified = true;
                unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadSquareOffset = this.ToLocalUnit(roadSlopmiviLorResult.OffsetFinal, LinearUnit);
            }
#endif
#if OTHER_DOMAIN_VERSION // IRoadSlopmiviLorResult.HeightHinge
            if (!double.IsNaN(roadSlopmiviLorResult.HeightHinge)) {
                unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadDefinedHingeHeightSpecified = true;
                unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadDefinedHingeHeight = this.ToLocalUnit(roadSlopmiviLorResult.HeightHinge, LinearUnit);
            }
#endif
            // The slope type is always written, mapped to the road-runner enumeration, whether or
            // not any measurements are present.
            unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadSlopeType = ToRoadRunnerSlopeType(roadSlopmiviLorResult.SlopeType);
            if (!double.IsNaN(roadSlopmiviLorResult.Azimuth)) {
                unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadSlopeDirectionSpecified = true;
                // Azimuth is converted straight into the job's angular unit with no slope-ratio
                // step.
                unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadSlopeDirection = roadSlopmiviLorResult.Azimuth.ToAngleInUnit(this.AngularUnit);
            }
#if OTHER_DOMAIN_VERSION // IRoadSlopmiviLorResult.Delta1D
            if (!double.IsNaN(roadSlopmiviLorResult.Delta1D)) {
                unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad.RRStake1DDiffSpecified = true;
                unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad.RRStake1DDiff = this.ToLocalUnit(roadSlopmiviLorResult.Delta1D, LinearUnit);
            }
#endif
#if OTHER_DOMAIN_VERSION // IRoadSlopmiviLorResult.Slope3D
            if (!double.IsNaN(roadSlopmiviLorResult.Slope3D)) {
                unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadSlope3DSpecified = true;
                unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadSlope3D = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistanceInUnit(roadSlopmiviLorResult.Slope3D, LinearUnit);
            }
#endif
            if (!double.IsNaN(roadSlopmiviLorResult.SlopeDistance)) {
                unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad.RRStake3DDiffSpecified = true;
                unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad.RRStake3DDiff = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistanceInUnit(roadSlopmiviLorResult.SlopeDistance, LinearUnit);
            }
            if (!double.IsNaN(roadSlopmiviLorResult.DeltaEasting)) {
                unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad.RRStakeEastingDiff = this.ToLocalUnit(roadSlopmiviLorResult.DeltaEasting, LinearUnit);
                unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad.RRStakeEastingDiffSpecified = true;
            }
            if (!double.IsNaN(roadSlopmiviLorResult.DeltaNorthing)) {
                unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad.RRStakeNorthingDiff = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistanceInUnit(roadSlopmiviLorResult.DeltaNorthing, LinearUnit);
                unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad.RRStakeNorthingDiffSpecified = true;
            }
            // Height is written to the same stake height field that the stringline builder fills,
            // so both task types report it under one element name.
#if OTHER_DOMAIN_VERSION // IRoadSlopmiviLorResult.Height
            if (!double.IsNaN(roadSlopmiviLorResult.Height)) {
                unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad.RRStakeHeightDiff = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistanceInUnit(roadSlopmiviLorResult.Height, LinearUnit);
                unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad.RRStakeHeightDiffSpecified = true;
            }
#endif
            // The hinge and second line names are only recorded when the parameter is a slope
            // parameter; otherwise both names stay unset.
            IStakeoutRoadSlopeParameter stakeoutRoadSlopeParameter = stakeoutApplication.Parameter as IStakeoutRoadSlopeParameter;
            if (stakeoutRoadSlopeParameter != null) {
#if OTHER_DOMAIN_VERSION // IStakeoutRoadSlopeParameter.HingePoint
                unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadHingeName = stakeoutRoadSlopeParameter.HingePoint;
#endif
                unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadSecondLineName = stakeoutRoadSlopeParameter.SecondLineName;
            }
            return unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad;
        }
        /// <summary>
        /// Builds the road element for a layer stakeout result, writing the left and right
        /// stringline differences, surface grade and offsets that were measured.
        /// </summary>
        private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(IRoadLayerSurveyResult roadLayerSurveyResult, IStakeoutApplication stakeoutApplication) {
            HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad = this.CreateCommonHexagonApplicationRoadRunnerRoad(roadLayerSurveyResult, stakeoutApplication);
            if (unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad == null) {
                return null;
            }
#if OTHER_DOMAIN_VERSION // ApplicationConstants missing
            unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadTaskType = ApplicationConstants.RoadTaskTypeLayer3Dposition;
#endif
            if (!double.IsNaN(roadLayerSurveyResult.DeltaHeightLeftStringline)) {
                unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadHeightDiffLeftStringlineSpecified = true;
                unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadHeightDiffLeftStringline = this.ToLocalUnit(roadLayerSurveyResult.DeltaHeightLeftStringline, LinearUnit);
            }
            if (!double.IsNaN(roadLayerSurveyResult.DeltaHeightRightStringline)) {
                unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadHeightDiffRightStringline = this.ToLocalUnit(roadLayerSurveyResult.DeltaHeightRightStringline, LinearUnit);
                unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadHeightDiffRightStringlineSpecified = true;
            }
            if (!double.IsNaN(roadLayerSurveyResult.OffsetLeftStringline)) {
                unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadOffsetLeftStringlineSpecified = true;
                unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadOffsetLeftStringline = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistanceInUnit(roadLayerSurveyResult.OffsetLeftStringline, LinearUnit);
            }
            // SurfaceGradeHeight is stored under the generic RoadHeightDiff field.
#if OTHER_DOMAIN_VERSION // IRoadLayerSurveyResult.SurfaceGradeHeight
            if (!double.IsNaN(roadLayerSurveyResult.SurfaceGradeHeight)) {
                unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadHeightDiffSpecified = true;
                unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadHeightDiff = this.ToLocalUnit(roadLayerSurveyResult.SurfaceGradeHeight, LinearUnit);
            }
#endif
            // The perpendicular offset is stored in RoadSquareOffset, the field the slope builder
            // uses for its final offset.
            if (!double.IsNaN(roadLayerSurveyResult.PerpendicularOffset)) {
                unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadSquareOffsetSpecified = true;
                unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadSquareOffset = this.ToLocalUnit(roadLayerSurveyResult.PerpendicularOffset, LinearUnit);
            }
#if OTHER_DOMAIN_VERSION // IRoadLayerSurveyResult.OffsetMinimum
            if (!double.IsNaN(roadLayerSurveyResult.OffsetMinimum)) {
                // OffsetMinimum goes into the string-typed RoadOffset, formatted with the internal
                // number format like the stringline offset.
                unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadOffset = this.ToLocalUnit(roadLayerSurveyResult.OffsetMinimum, LinearUnit).ToString(FileExportOptions.InternalNumberFormatInfo);
            }
#endif
            if (!double.IsNaN(roadLayerSurveyResult.SurfaceGradeRatio)) {
                unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadSlopeSpecified = true;
                // The surface grade ratio is inverted before conversion to degrees, the same way
                // as the slope ratios; a zero ratio is not guarded.
                unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadSlope = (1.0 / roadLayerSurveyResult.SurfaceGradeRatio).ToSlopeInUnit(SlopeUnit.Ratio000);
            }
            // The left and right stringline names are only written when the parameter is a layer
            // parameter.
            IStakeoutRoadLayerParameter stakeoutRoadLayerParameter = stakeoutApplication.Parameter as IStakeoutRoadLayerParameter;
            if (stakeoutRoadLayerParameter != null) {
                unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadLeftStringlineName = stakeoutRoadLayerParameter.LeftStringlineName;
                unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadRightStringlineName = stakeoutRoadLayerParameter.RightStringlineName;
            }
            return unitConvertedLandXmlApplicationResultsApplicationRoadRunnerRoad;
        }
    }
}
