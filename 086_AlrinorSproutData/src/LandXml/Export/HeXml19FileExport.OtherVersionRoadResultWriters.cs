using System;
using System.IO;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Data.LandXml.HeXml.V19;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml19FileExport
    {
        #region road methods

        /// <summary>
        /// Exports a reference-line stakeout as a RefLineStakeout element and increments count by
        /// one per result.
        /// </summary>
        private static void ExportReferenceLine(HexagonLandXMLApplicationResults applicationResults,
            IReferenceLineStakeoutResult result, ref int count)
        {
            // count is passed by ref so the caller can total every result this class exports; it
            // goes up before the element is added.
            count++;
            AddSimpleElement<HexagonLandXMLApplicationResultsApplicationRefLineStakeout>(
                applicationResults,
                "RefLineStakeout",
                v =>
                {
                    v.TypeSpecified = true;
                    v.Type = result.StakeoutRefLineType;
                    v.RefLineDesignOffsetSpecified = true;
                    v.RefLineDesignOffset = result.DesignOffsetAcross;
                    // The point-of-interest type is written as its name, not as a number.
                    v.RefLinePOI = result.DesignPointHorizontalType.Name();
                });

        }

        /// <summary>
        /// Exports a stagger stake against a reference DTM. The second DTM layer and the extra line
        /// are optional, and each group of fields is filled only when its source is present.
        /// </summary>
        private static void ExportRoadStaggerStake(HexagonLandXMLApplicationResults applicationResults,
            IRoadReferenceDTMSurveyResult result, ref int count)
        {
            count++;
            // These checks are made once, outside the lambda, and each field below is guarded by
            // them, so a missing layer or line never dereferences null.
#if OTHER_DOMAIN_VERSION // IRoadReferenceDTMSurveyResult.ExtraDTM
            bool hasExtraDtm = result.ExtraDTM != null;
#endif
#if OTHER_DOMAIN_VERSION // IRoadReferenceDTMSurveyResult.ExtraLine
            bool hasExtraLine = result.ExtraLine != null;
#endif
            AddSimpleElement<HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad>(
                applicationResults,
                "Road",
                v =>
                {
                    v.Name = result.Name;
                    v.RRDTM2ndLayerName = hasExtraDtm ? result.ExtraDTM.Name : null;
                    // When there is no second DTM layer, the values become NaN or null and their
                    // Specified flags stay false, so the serializer leaves these fields out
                    // instead of writing placeholders.
                    v.RRDTMHeight2ndLayer = hasExtraDtm ? result.ExtraDTM.Height : double.NaN;
                    v.RRDTMHeight2ndLayerSpecified = hasExtraDtm;
                    v.RRDTMHeightDiff2ndLayerSpecified = hasExtraDtm;
                    v.RRDTMHeightDiff2ndLayer = hasExtraDtm ? result.DeltaHeightDTM : double.NaN;
                    v.RRDTMFlowDir2ndLayer = hasExtraDtm ? result.FlowDirection.ToInvariantString() : null;
                    v.RRDTMFlowRatio2ndLayer = hasExtraDtm ? result.FlowRatio : double.NaN;
                    // The flow-ratio flag also needs a non-zero ratio, so a zero ratio is left out
                    // even when the second DTM layer exists; the ratio value itself is still set.
                    v.RRDTMFlowRatio2ndLayerSpecified = hasExtraDtm && !MathPrecision.AlmostZero(result.FlowRatio);
                    v.Road2ndLineName = hasExtraLine ? result.ExtraLine.Name : null;
                    v.Road2ndLineChainage = hasExtraLine ? result.ExtraLine.Chainage : double.NaN;
                    v.Road2ndLineActualVertOffset = hasExtraLine ? result.ExtraLine.ActualVerticalOffset : double.NaN;
                    v.Road2ndLineActualVertOffsetSpecified = hasExtraLine;
                    v.Road2ndLineDefinedHzOffset = hasExtraLine ? result.ExtraLine.DefinedHorizontalOffset : double.NaN;
                    v.Road2ndLineDefinedHzOffsetSpecified = hasExtraLine;
                    v.Road2ndLineDefinedVertOffset = hasExtraLine ? result.ExtraLine.DefinedVerticalOffset : double.NaN;
                    v.Road2ndLineDefinedVertOffsetSpecified = hasExtraLine;
                    // The task type is written only when an extra line exists and its
                    // SurveyTaskType has a value; otherwise it stays null and is omitted.
                    v.RoadTaskType = hasExtraLine
                        ? (result.ExtraLine.SurveyTaskType.HasValue ? result.ExtraLine.SurveyTaskType.Value.Name() : null)
                        : null;
                });
        }

        /// <summary>
        /// Exports a cross-slope transfer between left, right and reference stringlines as a Road
        /// element.
        /// </summary>
        private static void ExportRoadTransferStake(HexagonLandXMLApplicationResults applicationResults,
            IRoadXSlopmiviLorResult result, ref int count)
        {

            count++;
            AddSimpleElement<HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad>(
                applicationResults,
                "Road",
                v =>
                {
                    v.Name = result.Name;
                    v.RoadHeightDiffLeftStringlineSpecified = true;
                    v.RoadHeightDiffLeftStringline = result.DeltaHeightLeftStringline;
                    v.RoadHeightDiffRightStringlineSpecified = true;
                    v.RoadHeightDiffRightStringline = result.DeltaHeightRightStringline;
                    v.RoadHeightDiffReferenceStringlineSpecified = true;
                    v.RoadHeightDiffReferenceStringline = result.DeltaHeightReferenceStringline;
                    v.RoadHeightDifferenceCrossSlopeSpecified = true;
                    v.RoadHeightDifferenceCrossSlope = result.DeltaHeightSurfaceGrade;
                    v.RoadOffsetLeftStringlineSpecified = true;
                    v.RoadOffsetLeftStringline = result.OffsetLeftStringline;
                    v.RoadOffsetRightStringlineSpecified = true;
                    v.RoadOffsetRightStringline = result.OffsetRightStringline;
                    // Assigned without a matching Specified flag, unlike the other offsets here;
                    // whether it appears depends on how the generated type serializes this member.
                    v.RoadOffsetCrossSlope = result.OffsetReferenceStringline;
                    v.RoadSquareOffsetSpecified = true;
                    v.RoadSquareOffset = result.OffsetSurfaceGrade;
                    v.RoadCrossSlopeRatioSpecified = true;
                    v.RoadCrossSlopeRatio = result.SurfaceGradeRatio;
                    v.RoadCrossSlopeWidth = result.SurfaceGradeWidth;
                    v.RoadLeftStringlineName = result.Stakeout.LeftStringlineName;
                    v.RoadRightStringlineName = result.Stakeout.RightStringlineName;
                });
        }

        /// <summary>
        /// Exports a single-stringline stake result with its offset and height difference.
        /// </summary>
        private static void ExportRoadStringlineStake(HexagonLandXMLApplicationResults applicationResults,
            IRoadStringlinmiviLorResult result, 
            ref int count)
        {
            count++;
            AddSimpleElement<HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad>(
                applicationResults,
                "Road",
                v =>
                {
                    v.Name = result.Name;
                    // The offset is written as an invariant-culture string, so a value such as
                    // 1.25 always uses a dot as the decimal separator, whatever the device locale.
                    v.RROffsetStringline = result.StringlineOffset.ToInvariantString();
                    v.RRHeightDiffStringLineSpecified = true;
                    v.RRHeightDiffStringLine = result.DeltaHeightStringline;
                    v.RoadStringLineName1 = result.Stakeout.StringlineName;
                });

        }

        /// <summary>
        /// Exports a layer transfer between left and right stringlines, with the layer offsets
        /// written as invariant strings.
        /// </summary>
        private static void ExportRoadTransferLayerStake(HexagonLandXMLApplicationResults applicationResults,
            IRoadLayerSurveyResult result, ref int count)
        {

            count++;
            AddSimpleElement<HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad>(
                applicationResults,
                "Road",
                v =>
                {
                    v.Name = result.Name;
                    v.RoadHeightDiffLeftStringlineSpecified = true;
                    v.RoadHeightDiffLeftStringline = result.DeltaHeightLeftStringline;
                    v.RoadHeightDiffRightStringlineSpecified = true;
                    v.RoadHeightDiffRightStringline = result.DeltaHeightRightStringline;
                    v.RoadOffsetLeftStringlineSpecified = true;
                    v.RoadOffsetLeftStringline = result.OffsetLeftStringline;
                    v.RoadOffsetRightStringlineSpecified = true;
                    v.RoadOffsetRightStringline = result.OffsetRightStringline;
                    // String-typed fields use the invariant culture so the decimal separator does
                    // not depend on the device locale.
                    v.RoadHzOffsetLayer = result.PerpendicularOffset.ToInvariantString();
                    v.RoadVtOffsetLayer = result.OffsetLayer.ToInvariantString();
                    v.RoadSquareOffsetSpecified = true;
                    // Both the square offset and the vertical layer offset come from OffsetLayer,
                    // so the two fields always carry the same number.
                    v.RoadSquareOffset = result.OffsetLayer;
                    v.RoadCrossSlopeRatioSpecified = true;
                    v.RoadCrossSlopeRatio = result.SurfaceGradeRatio;
                    v.RoadLeftStringlineName = result.Stakeout.LeftStringlineName;
                    v.RoadRightStringlineName = result.Stakeout.RightStringlineName;
                });
        }

        /// <summary>
        /// Exports a slope stake from the hinge, with ratios, design deltas and the stake deltas
        /// for position and height.
        /// </summary>
        private static void ExportRoadSlopeStakeKind(HexagonLandXMLApplicationResults applicationResults,
            IRoadSlopmiviLorResult result,  ref int count)
        {

            count++;
            AddSimpleElement<HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad>(
                applicationResults,
                "Road",
                v =>
                {
                    v.Name = result.Name;
                    v.RoadHingeNameSpecified = true;
                    v.RoadHingeName = result.Stakeout.HingeName;
                    v.RoadSlopeNameSpecified = true;
                    v.RoadSlopeName = result.Stakeout.SecondLineName;
                    // This flag takes the result's IsManualDesignSpecified, so the manual-design
                    // field is written only for manually designed slopes; no value is assigned to
                    // RoadSlopeManualDesign here.
                    v.RoadSlopeManualDesignSpecified = result.IsManualDesignSpecified;
                    v.RoadSlopeRatioSpecified = true;
                    v.RoadSlopeRatio = result.SlopeRatio;
                    v.RoadCurrentRatioSlopeHingeSpecified = true;
                    v.RoadCurrentRatioSlopeHinge = result.Ratio;
                    v.RoadHeightDiff2ndLineSpecified = true;
                    v.RoadHeightDiff2ndLine = result.DeltaHeightSecondLine;
                    v.RoadHeightDiffSlopeSpecified = true;
                    v.RoadHeightDiffSlope = result.DeltaHeightSlope;
                    v.RoadDefinedHingeHeightDiff = result.DeltaHeightHinge;
                    v.RoadHingeOffset = result.OffsetHinge;
                    v.RoadOffsetSlopeSpecified = true;
                    v.RoadOffsetSlope = result.OffsetSlope;
                    v.RoadOffset2ndLine = result.OffsetSecondLine;
                    v.RoadSlopeDistHingeSpecified = true;
                    v.RoadSlopeDistHinge = result.SlopeDistanceHinge;
                    v.RoadHzOffsetSlope = result.PerpendicularOffset.ToInvariantString();
                    v.RoadTravellerHeightSpecified = true;
                    v.RoadTravellerHeight = result.TravellerHeight;
                    v.RoadDirectionToPointSpecified = true;
                    v.RoadDirectionToPoint = result.Azimuth;
                    v.RoadVertDistToPoint = result.VerticalDistance.ToInvariantString();
                    v.RRStake1DDiffSpecified = true;
                    v.RRStake1DDiff = result.VerticalDistance;
                    v.RRStake2DDiffSpecified = true;
                    v.RRStake2DDiff = result.HorizontalDistance;
                    v.RRStake3DDiffSpecified = true;
                    v.RRStake3DDiff = result.SlopeDistance;
                    v.RRStakeEastingDiffSpecified = true;
                    v.RRStakeEastingDiff = result.DeltaEasting;
                    v.RRStakeNorthingDiffSpecified = true;
                    v.RRStakeNorthingDiff = result.DeltaNorthing;
                    v.RRStakeHeightDiffSpecified = true;
                    v.RRStakeHeightDiff = result.DeltaHeight;
                    v.RoadTaskType = result.SurveyTaskType.HasValue ? result.SurveyTaskType.Value.Name() : null;
                });
        }

        /// <summary>
        /// Exports a crown stake with height differences to the left, right and middle stringlines;
        /// the middle one is written as the crown stringline.
        /// </summary>
        private static void ExportRoadCrownSlopeStakeKind(HexagonLandXMLApplicationResults applicationResults,
            IRoadCrownSurveyResult result, ref int count)
        {
            count++;
            AddSimpleElement<HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad>(
                applicationResults,
                "Road",
                v =>
                {
                    v.Name = result.Name;
                    // ToCrossSlopeType maps the active surface grade to the cross-slope type
                    // written to the file.
                    v.RoadSlopeType = ToCrossSlopeType(result.ActiveSurfaceGrade);
                    v.RoadHeightDiffLeftStringlineSpecified = true;
                    v.RoadHeightDiffLeftStringline = result.DeltaHeightLeftStringline;
                    v.RoadHeightDiffRightStringlineSpecified = true;
                    v.RoadHeightDiffRightStringline = result.DeltaHeightRightStringline;
                    v.RoadHeightDiffCrownStringlineSpecified = true;
                    v.RoadHeightDiffCrownStringline = result.DeltaHeightMiddleStringline;
                });
        }

        #endregion
    }
}
