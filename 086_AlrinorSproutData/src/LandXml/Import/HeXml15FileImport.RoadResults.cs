using System;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using System.Globalization;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    /// <summary>
    /// Class that implements the HeXML specific import of LandXML files.
    /// </summary>
    internal sealed partial class HeXml15FileImport : LandXml12FileImport
    {
        #region IStakeoutResult CreateReferenceLinmiviLorResult (ApplicationType applicationType)

        /// <summary>
        /// creates the appropriate implementation for IReferenceLinmiviLorResult from applicationType.
        /// </summary>
        private IStakeoutResult CreateReferenceLinmiviLorResult(HeXml.V15.ApplicationType applicationType)
        {
            // Any application type other than a reference-line measurement yields null, so callers
            // can try each creator in turn and keep the first non-null result.
            var hexagonLandXMLApplicationResultsApplicationReflineMeasure = applicationType as HeXml.V15.HexagonLandXMLApplicationResultsApplicationReflineMeasure;
            if (hexagonLandXMLApplicationResultsApplicationReflineMeasure == null) return null;
            // Without a resolvable measured point there is nothing to attach the result to, so the
            // whole result is dropped rather than returned half-filled.
            var technicalPoint = GetTechnicalPoint(hexagonLandXMLApplicationResultsApplicationReflineMeasure.RefLineMeasPointID);
            if (technicalPoint == null) return null;

            var referenceLinmiviLorResult = new ReferenceLinmiviLorResult
                                            {
                                                TechnicalPoint = technicalPoint
                                            };

            // Each *Specified flag guards an optional element; when it is false the value is left
            // unset instead of being imported as zero.
            if (hexagonLandXMLApplicationResultsApplicationReflineMeasure.RefLineMeasSDHingeSpecified)
            {
                referenceLinmiviLorResult.SlopeDistanceHinge = hexagonLandXMLApplicationResultsApplicationReflineMeasure.RefLineMeasSDHinge.ToDistance(LinearUnit);
            }
            if (hexagonLandXMLApplicationResultsApplicationReflineMeasure.RefLineMeasHDHingeSpecified)
            {
                // The stored horizontal hinge distance is assigned to the vertical-distance
                // property; the mapping is kept exactly as written.
#if OTHER_DOMAIN_VERSION // ReferenceLinmiviLorResult.VerticalDistanceFromReferenceLine
                referenceLinmiviLorResult.VerticalDistanceFromReferenceLine = hexagonLandXMLApplicationResultsApplicationReflineMeasure.RefLineMeasHDHinge.ToDistance(LinearUnit);
#endif
            }
            // Runs after the hinge values are set, so the shared processing sees the fields
            // already filled in.
            ProcessReferenceLinmiviLorResult(hexagonLandXMLApplicationResultsApplicationReflineMeasure, referenceLinmiviLorResult);

            return referenceLinmiviLorResult;
        }

        #endregion

        #region IStakeoutResult CreateRoadCrownResult (HeXml.V15.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad)

        /// <summary>
        /// creates the appropriate implementation for IRoadCrownSurveyResult from applicationRoadRunnerRoad.
        /// </summary>
        private IStakeoutResult CreateRoadCrownResult(HeXml.V15.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad, ITechnicalPoint technicalPoint, Func<IRoadCrownSurveyResult> creator)
        {
            // A missing road block returns null before the creator is checked, so a null creator
            // only throws when there is road data to map.
            if (applicationRoadRunnerRoad == null) return null;
            if (creator == null) throw new ArgumentNullException(nameof(creator));

            // The creator decides the concrete result type; returning null from it skips the
            // result instead of failing.
            var roadSurveyResult = creator();
            if (roadSurveyResult == null) return null;

            // Assigned without a Specified check, so the active cross slope is always converted,
            // even when the file did not carry it.
            roadSurveyResult.ActiveSurfaceGrade = ToSurfaceGradeKind(applicationRoadRunnerRoad.RoadActiveCrossSlope);
            if (applicationRoadRunnerRoad.RoadHeightDiffLeftStringlineSpecified) roadSurveyResult.DeltaHeightLeftStringline = applicationRoadRunnerRoad.RoadHeightDiffLeftStringline.ToDistance(LinearUnit);
            if (applicationRoadRunnerRoad.RoadHeightDiffRightStringlineSpecified) roadSurveyResult.DeltaHeightRightStringline = applicationRoadRunnerRoad.RoadHeightDiffRightStringline.ToDistance(LinearUnit);
            if (applicationRoadRunnerRoad.RoadHeightDiffMidStringlineSpecified) roadSurveyResult.DeltaHeightMiddleStringline = applicationRoadRunnerRoad.RoadHeightDiffMidStringline.ToDistance(LinearUnit);
            if (applicationRoadRunnerRoad.RoadLeftCrossSlopeHeightDiffSpecified) roadSurveyResult.DeltaHeightLeftSurfaceGrade = applicationRoadRunnerRoad.RoadLeftCrossSlopeHeightDiff.ToDistance(LinearUnit);
            if (applicationRoadRunnerRoad.RoadRightCrossSlopeHeightDiffSpecified) roadSurveyResult.DeltaHeightRightSurfaceGrade = applicationRoadRunnerRoad.RoadRightCrossSlopeHeightDiff.ToDistance(LinearUnit);
            if (applicationRoadRunnerRoad.RoadOffsetLeftStringlineSpecified) roadSurveyResult.OffsetLeftStringline = applicationRoadRunnerRoad.RoadOffsetLeftStringline.ToDistance(LinearUnit);
            if (applicationRoadRunnerRoad.RoadOffsetRightStringlineSpecified) roadSurveyResult.OffsetRightStringline = applicationRoadRunnerRoad.RoadOffsetRightStringline.ToDistance(LinearUnit);
            if (applicationRoadRunnerRoad.RoadOffsetMidStringlineSpecified) roadSurveyResult.OffsetMiddleStringline = applicationRoadRunnerRoad.RoadOffsetMidStringline.ToDistance(LinearUnit);
            // The file stores a slope that ToSlope turns into a ratio, and the result keeps the
            // reciprocal. For example, a ratio of 0.5 is stored as 1 / 0.5 = 2. A stored zero
            // gives an infinite grade, not an exception, because this is double division.
            if (applicationRoadRunnerRoad.RoadLeftCrossSlopeRatioSpecified) roadSurveyResult.LeftSurfaceGradeRatio = 1.0 / applicationRoadRunnerRoad.RoadLeftCrossSlopeRatio.ToSlope(SlopeUnit.Ratio);
            if (applicationRoadRunnerRoad.RoadRightCrossSlopeRatioSpecified) roadSurveyResult.RightSurfaceGradeRatio = 1.0 / applicationRoadRunnerRoad.RoadRightCrossSlopeRatio.ToSlope(SlopeUnit.Ratio);
            // Only the right-hand width is read here; nothing is set for a left-hand width.
            if (applicationRoadRunnerRoad.RoadRightCrossSlopeWidthSpecified) roadSurveyResult.RightSurfaceGradeWidth = applicationRoadRunnerRoad.RoadRightCrossSlopeWidth.ToDistance(LinearUnit);
            if (applicationRoadRunnerRoad.RoadHeightDiffCrownSpecified) roadSurveyResult.DeltaHeightCrown = applicationRoadRunnerRoad.RoadHeightDiffCrown.ToDistance(LinearUnit);

            // Common road fields and the technical point are applied last, after the
            // crown-specific values.
            ProcessRoadSurveyResult(applicationRoadRunnerRoad, roadSurveyResult, technicalPoint);

            return roadSurveyResult;
        }

        #endregion

        #region IStakeoutResult CreateRoadDtmResult (HeXml.V15.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad)

        /// <summary>
        /// creates the appropriate implementation for IRoadDTMSurveyResult from applicationRoadRunnerRoad.
        /// </summary>
        private IStakeoutResult CreateRoadDtmResult(HeXml.V15.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad, ITechnicalPoint technicalPoint, Func<IRoadDTMSurveyResult> creator)
        {
            if (applicationRoadRunnerRoad == null) return null;
            if (creator == null) throw new ArgumentNullException(nameof(creator));

            var roadDtmSurveyResult = creator();
            if (roadDtmSurveyResult == null) return null;

            // DTM heights are converted with the same linear unit as the other distances in this
            // import.
            if (applicationRoadRunnerRoad.RRDTMHeightSpecified) roadDtmSurveyResult.DTMHeight = applicationRoadRunnerRoad.RRDTMHeight.ToDistance(LinearUnit);
            if (applicationRoadRunnerRoad.RRDTMDeltaHeightSpecified) roadDtmSurveyResult.DeltaHeightDTM = applicationRoadRunnerRoad.RRDTMDeltaHeight.ToDistance(LinearUnit);
            if (applicationRoadRunnerRoad.RRDTMHeightDiffSpecified) roadDtmSurveyResult.HeightDifference = applicationRoadRunnerRoad.RRDTMHeightDiff.ToDistance(LinearUnit);

            // The flow direction arrives as text, not as a typed value with a Specified flag. It
            // is parsed with the invariant culture so a decimal point reads the same on any
            // machine locale. Text that does not parse leaves FlowDirection unset.
            double triangleFlowDirection;
            if (double.TryParse(applicationRoadRunnerRoad.RRDTMTriangleFlowDirection, NumberStyles.Any, CultureInfo.InvariantCulture, out triangleFlowDirection)) roadDtmSurveyResult.FlowDirection = triangleFlowDirection.ToAngle(AngularUnit);
            // The flow ratio is read as an angle in the project's angular unit, turned into a
            // slope ratio, then inverted, in the same way as the slope hinge ratio.
            if (applicationRoadRunnerRoad.RRDTMTriangleFlowRatioSpecified) roadDtmSurveyResult.FlowRatio = 1.0 / applicationRoadRunnerRoad.RRDTMTriangleFlowRatio.ToAngle(AngularUnit).ToSlope(SlopeUnit.Ratio);

            ProcessRoadSurveyResult(applicationRoadRunnerRoad, roadDtmSurveyResult, technicalPoint);

            return roadDtmSurveyResult;
        }

        #endregion

        #region IStakeoutResult CreateRoadLayerResult (HeXml.V15.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad)

        /// <summary>
        /// creates the appropriate implementation for IRoadLayerSurveyResult from applicationRoadRunnerRoad.
        /// </summary>
        private IStakeoutResult CreateRoadLayerResult(HeXml.V15.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad, ITechnicalPoint technicalPoint, Func<IRoadLayerSurveyResult> creator)
        {
            if (applicationRoadRunnerRoad == null) return null;
            if (creator == null) throw new ArgumentNullException(nameof(creator));

            var roadSurveyResult = creator();
            if (roadSurveyResult == null) return null;

            if (applicationRoadRunnerRoad.RoadHeightDiffLeftStringlineSpecified) roadSurveyResult.DeltaHeightLeftStringline = applicationRoadRunnerRoad.RoadHeightDiffLeftStringline.ToDistance(LinearUnit);
            if (applicationRoadRunnerRoad.RoadHeightDiffRightStringlineSpecified) roadSurveyResult.DeltaHeightRightStringline = applicationRoadRunnerRoad.RoadHeightDiffRightStringline.ToDistance(LinearUnit);
            if (applicationRoadRunnerRoad.RoadOffsetLeftStringlineSpecified) roadSurveyResult.OffsetLeftStringline = applicationRoadRunnerRoad.RoadOffsetLeftStringline.ToDistance(LinearUnit);
            if (applicationRoadRunnerRoad.RoadOffsetRightStringlineSpecified) roadSurveyResult.OffsetRightStringline = applicationRoadRunnerRoad.RoadOffsetRightStringline.ToDistance(LinearUnit);
            if (applicationRoadRunnerRoad.RoadSquareOffsetSpecified) roadSurveyResult.PerpendicularOffset = applicationRoadRunnerRoad.RoadSquareOffset.ToDistance(LinearUnit);
            // The layer offset is also text. It is parsed with the invariant culture, and
            // unparseable or missing text leaves OffsetLayer unset.
            double roadHzOffsetLayer;
            if (double.TryParse(applicationRoadRunnerRoad.RoadHzOffsetLayer, NumberStyles.Any, CultureInfo.InvariantCulture, out roadHzOffsetLayer)) roadSurveyResult.OffsetLayer = roadHzOffsetLayer.ToDistance(LinearUnit);
            // This is the reciprocal of the ratio, as with the crown cross slopes.
            if (applicationRoadRunnerRoad.RoadCrossSlopeRatioSpecified) roadSurveyResult.SurfaceGradeRatio = 1.0 / applicationRoadRunnerRoad.RoadCrossSlopeRatio.ToSlope(SlopeUnit.Ratio);

            ProcessRoadSurveyResult(applicationRoadRunnerRoad, roadSurveyResult, technicalPoint);

            return roadSurveyResult;
        }

        #endregion

        #region IStakeoutResult CreateRoadSlopeResult (HeXml.V15.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad)

        /// <summary>
        /// creates the appropriate implementation for IRoadSlopmiviLorResult from applicationRoadRunnerRoad.
        /// </summary>
        private IStakeoutResult CreateRoadSlopeResult(HeXml.V15.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad, ITechnicalPoint technicalPoint, Func<IRoadSlopmiviLorResult> creator)
        {
            if (applicationRoadRunnerRoad == null) return null;
            if (creator == null) throw new ArgumentNullException(nameof(creator));

            var roadSurveyResult = creator();
            if (roadSurveyResult == null) return null;

            // Copied as is, with no Specified check, so the file's value always replaces the
            // default.
            roadSurveyResult.SlopeManualDesign = applicationRoadRunnerRoad.RoadSlopeManualDesign;
            // The design slope ratio is converted directly from a slope value and inverted.
            if (applicationRoadRunnerRoad.RoadSlopeRatioSpecified) roadSurveyResult.SlopeRatio = 1.0 / applicationRoadRunnerRoad.RoadSlopeRatio.ToSlope(SlopeUnit.Ratio);
            // The current hinge ratio is stored as an angle, so it first goes through the angular
            // unit and only then becomes an inverted slope ratio.
            if (applicationRoadRunnerRoad.RoadCurrentRatioSlopeHingeSpecified) roadSurveyResult.Ratio = 1.0 / applicationRoadRunnerRoad.RoadCurrentRatioSlopeHinge.ToAngle(AngularUnit).ToSlope(SlopeUnit.Ratio);
            if (applicationRoadRunnerRoad.RoadHeightDiff2ndLineSpecified) roadSurveyResult.DeltaHeightSecondLine = applicationRoadRunnerRoad.RoadHeightDiff2ndLine.ToDistance(LinearUnit);
            if (applicationRoadRunnerRoad.RoadHeightDiffSlopeSpecified) roadSurveyResult.DeltaHeightSlope = applicationRoadRunnerRoad.RoadHeightDiffSlope.ToDistance(LinearUnit);
            if (applicationRoadRunnerRoad.RoadDefinedHingeHeightDiffSpecified) roadSurveyResult.DeltaHeightHinge = applicationRoadRunnerRoad.RoadDefinedHingeHeightDiff.ToDistance(LinearUnit);
            if (applicationRoadRunnerRoad.RoadHingeOffsetSpecified) roadSurveyResult.OffsetHinge = applicationRoadRunnerRoad.RoadHingeOffset.ToDistance(LinearUnit);
            if (applicationRoadRunnerRoad.RoadOffsetSlopeSpecified) roadSurveyResult.OffsetSlope = applicationRoadRunnerRoad.RoadOffsetSlope.ToDistance(LinearUnit);
            if (applicationRoadRunnerRoad.RoadOffset2ndLineSpecified) roadSurveyResult.OffsetSecondLine = applicationRoadRunnerRoad.RoadOffset2ndLine.ToDistance(LinearUnit);
            if (applicationRoadRunnerRoad.RoadSlopeDistHingeSpecified) roadSurveyResult.SlopeDistanceHinge = applicationRoadRunnerRoad.RoadSlopeDistHinge.ToDistance(LinearUnit);
            if (applicationRoadRunnerRoad.RoadSquareOffsetSpecified) roadSurveyResult.PerpendicularOffset = applicationRoadRunnerRoad.RoadSquareOffset.ToDistance(LinearUnit);
            if (applicationRoadRunnerRoad.RoadTravellerHeightSpecified) roadSurveyResult.TravellerHeight = applicationRoadRunnerRoad.RoadTravellerHeight.ToDistance(LinearUnit);
            // Always assigned; the conversion helper receives whatever slope type the file holds,
            // including an absent one.
            roadSurveyResult.SlopeType = ToSlopeAndDirectionKind(applicationRoadRunnerRoad.RoadSlopeType);
            // The direction to the point is read as an azimuth in the project's angular unit.
            if (applicationRoadRunnerRoad.RoadDirectionToPointSpecified) roadSurveyResult.Azimuth = applicationRoadRunnerRoad.RoadDirectionToPoint.ToAngle(AngularUnit);

            // Shared road processing comes last, as in the other road creators, so every
            // slope-specific field is already set.
            ProcessRoadSurveyResult(applicationRoadRunnerRoad, roadSurveyResult, technicalPoint);

            return roadSurveyResult;
        }

        #endregion
    }
}
