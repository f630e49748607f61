/*
 * Turns the road application records of a HeXml 1.8 LandXML import into typed road survey results.
 * CreateRoadStakeoutResult takes a generic application record, finds its technical point and picks
 * a builder from the road task type. Each builder gets a factory delegate for the result object.
 * It copies only the fields whose Specified flag is set, converting raw numbers through the base
 * importer's LinearUnit and AngularUnit. It then calls ProcessRoadSurveyResult for the shared road
 * fields. Results that are also road stakeout results get ProcessRoadStakeoutResult last.
 */
namespace Alrinor.Sprout.Data.LandXml.Import
{
    using Alrinor.Sprout.Data.LandXml.HeXml.V18;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Stakeout.Applications;
    using Alrinor.Sprout.Math.Units;
    using System;
    using System.Globalization;

    internal sealed partial class HeXml18FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Builds a slope result. Any field whose Specified flag is false keeps whatever value the
        /// factory's new object already held, so a missing value is never turned into zero.
        /// </summary>
        private IStakeoutResult CreateRoadSlopeResult(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad, ITechnicalPoint technicalPoint, Func<IRoadSlopmiviLorResult> creator)
        {
            // A missing record ends the build before the factory is checked, so a null record with
            // a null factory returns null instead of throwing.
            if (applicationRoadRunnerRoad == null)
            {
                return null;
            }
            if (creator == null)
            {
                throw new ArgumentNullException("creator");
            }
            // A factory that returns null is treated as "no result", not as an error.
            IRoadSlopmiviLorResult surveyResult = creator();
            if (surveyResult == null)
            {
                return null;
            }
            surveyResult.SlopeManualDesign = applicationRoadRunnerRoad.RoadSlopeManualDesign;
            if (applicationRoadRunnerRoad.RoadSlopeRatioSpecified)
            {
                // The file stores the slope in the opposite orientation, so the converted ratio is
                // inverted. For example, 0.5 from ToSlope is stored as 2.0.
                surveyResult.SlopeRatio = 1.0 / applicationRoadRunnerRoad.RoadSlopeRatio.ToSlope(SlopeUnit.Ratio);
            }
            if (applicationRoadRunnerRoad.RoadCurrentRatioSlopeHingeSpecified)
            {
                // The hinge value is read as an angle in the importer's angular unit, turned into
                // a ratio slope and then inverted like SlopeRatio.
                surveyResult.Ratio = 1.0 / applicationRoadRunnerRoad.RoadCurrentRatioSlopeHinge.ToAngle(base.AngularUnit).ToSlope(SlopeUnit.Ratio);
            }
            if (applicationRoadRunnerRoad.RoadHeightDiff2ndLineSpecified)
            {
                surveyResult.DeltaHeightSecondLine = applicationRoadRunnerRoad.RoadHeightDiff2ndLine.ToDistance(base.LinearUnit);
            }
            if (applicationRoadRunnerRoad.RoadHeightDiffSlopeSpecified)
            {
                surveyResult.DeltaHeightSlope = applicationRoadRunnerRoad.RoadHeightDiffSlope.ToDistance(base.LinearUnit);
            }
            if (applicationRoadRunnerRoad.RoadDefinedHingeHeightDiffSpecified)
            {
                surveyResult.DeltaHeightHinge = applicationRoadRunnerRoad.RoadDefinedHingeHeightDiff.ToDistance(base.LinearUnit);
            }
            if (applicationRoadRunnerRoad.RoadHingeOffsetSpecified)
            {
                surveyResult.OffsetHinge = applicationRoadRunnerRoad.RoadHingeOffset.ToDistance(base.LinearUnit);
            }
            if (applicationRoadRunnerRoad.RoadOffsetSlopeSpecified)
            {
                surveyResult.OffsetSlope = applicationRoadRunnerRoad.RoadOffsetSlope.ToDistance(base.LinearUnit);
            }
            if (applicationRoadRunnerRoad.RoadOffset2ndLineSpecified)
            {
                surveyResult.OffsetSecondLine = applicationRoadRunnerRoad.RoadOffset2ndLine.ToDistance(base.LinearUnit);
            }
            if (applicationRoadRunnerRoad.RoadSlopeDistHingeSpecified)
            {
                surveyResult.SlopeDistanceHinge = applicationRoadRunnerRoad.RoadSlopeDistHinge.ToDistance(base.LinearUnit);
            }
            if (applicationRoadRunnerRoad.RoadSquareOffsetSpecified)
            {
                surveyResult.PerpendicularOffset = applicationRoadRunnerRoad.RoadSquareOffset.ToDistance(base.LinearUnit);
            }
            if (applicationRoadRunnerRoad.RoadTravellerHeightSpecified)
            {
                surveyResult.TravellerHeight = applicationRoadRunnerRoad.RoadTravellerHeight.ToDistance(base.LinearUnit);
            }
            // Slope type has no Specified flag and is always set, mapped by the shared LandXml 1.2
            // helper.
            surveyResult.SlopeType = LandXml12FileImport.ToSlopeAndDirectionKind(applicationRoadRunnerRoad.RoadSlopeType);
            if (applicationRoadRunnerRoad.RoadDirectionToPointSpecified)
            {
                surveyResult.Azimuth = applicationRoadRunnerRoad.RoadDirectionToPoint.ToAngle(base.AngularUnit);
            }
            // The RRStake differences fill the generic stakeout deltas: 1D is vertical, 2D is
            // horizontal and 3D is slope distance.
            if (applicationRoadRunnerRoad.RRStake1DDiffSpecified)
            {
                surveyResult.VerticalDistance = applicationRoadRunnerRoad.RRStake1DDiff.ToDistance(base.LinearUnit);
            }
            if (applicationRoadRunnerRoad.RRStake2DDiffSpecified)
            {
                surveyResult.HorizontalDistance = applicationRoadRunnerRoad.RRStake2DDiff.ToDistance(base.LinearUnit);
            }
            if (applicationRoadRunnerRoad.RRStake3DDiffSpecified)
            {
                surveyResult.SlopeDistance = applicationRoadRunnerRoad.RRStake3DDiff.ToDistance(base.LinearUnit);
            }
            if (applicationRoadRunnerRoad.RRStakeEastingDiffSpecified)
            {
                surveyResult.DeltaEasting = applicationRoadRunnerRoad.RRStakeEastingDiff.ToDistance(base.LinearUnit);
            }
            if (applicationRoadRunnerRoad.RRStakeNorthingDiffSpecified)
            {
                surveyResult.DeltaNorthing = applicationRoadRunnerRoad.RRStakeNorthingDiff.ToDistance(base.LinearUnit);
            }
            if (applicationRoadRunnerRoad.RRStakeHeightDiffSpecified)
            {
                surveyResult.DeltaHeight = applicationRoadRunnerRoad.RRStakeHeightDiff.ToDistance(base.LinearUnit);
            }
            // Shared road fields and the technical point link are applied only after all
            // slope-specific fields are set.
            this.ProcessRoadSurveyResult(applicationRoadRunnerRoad, surveyResult, technicalPoint);
            return surveyResult;
        }

        /// <summary>
        /// Entry point for one application record. It returns null when the record is not a road
        /// record, has no task type, has no known technical point, or has a task type not listed
        /// below.
        /// </summary>
        private IStakeoutResult CreateRoadStakeoutResult(ApplicationType applicationType)
        {
            HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad = applicationType as HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad;
            // A cast that fails gives a null record, and this collapses to a null task type so the
            // empty check below covers both cases.
            string taskType = applicationRoadRunnerRoad != null ? applicationRoadRunnerRoad.RoadTaskType : null;
            if (string.IsNullOrEmpty(taskType))
            {
                return null;
            }
            // FOM_PNO identifies the point this result belongs to. A result without a point is
            // dropped.
            TechnicalPoint technicalPoint = this.GetTechnicalPoint(applicationRoadRunnerRoad.FOM_PNO);
            if (technicalPoint == null)
            {
                return null;
            }
            // The point is flagged as calculated before the task type is checked, so the flag
            // stays set even when no result is produced below.
            technicalPoint.PointFlags |= TechnicalPointFlags.IsCalculated;
            IStakeoutResult result = null;
            // Each result kind accepts two task type strings. Matching is exact and
            // case-sensitive, and any other string leaves the result null.
            switch (applicationRoadRunnerRoad.RoadTaskType)
            {
                case "RoadXSlope":
                case "RoadCrossSlope":
                    result = this.CreateRoadXSlopeResult(applicationRoadRunnerRoad, technicalPoint, () => new RoadXSlopmiviLorResult());
                    break;
                case "RoadDTM":
                    result = this.CreateRoadDtmResult(applicationRoadRunnerRoad, technicalPoint, () => new RoadDTMSurveyResult());
                    break;
                case "RoadCrest":
                case "RoadRoadway":
                    result = this.CreateRoadCrownResult(applicationRoadRunnerRoad, technicalPoint, () => new RoadCrownSurveyResult());
                    break;
                case "RoadLayer":
                case "RoadLayerAlt":
                    result = this.CreateRoadLayerResult(applicationRoadRunnerRoad, technicalPoint, () => new RoadLayerSurveyResult());
                    break;
                case "RoadString":
                case "RoadStringLine":
                    result = this.CreateRoadStringlineResult(applicationRoadRunnerRoad, technicalPoint, () => new RoadStringlinmiviLorResult());
                    break;
                case "RoadSlope":
                case "RoadWidenRD":
                    result = this.CreateRoadSlopeResult(applicationRoadRunnerRoad, technicalPoint, () => new RoadSlopmiviLorResult());
                    break;
            }
            // A null result fails this type test too, so unknown task types and builders that
            // return null both end here.
            if (!(result is IRoadSurveyResult))
            {
                return null;
            }
            // Stakeout-specific processing is optional. It runs only when the built result also
            // implements the stakeout interface, and always after the survey fields are in place.
            IRoadStakeoutResult stakeoutResult = result as IRoadStakeoutResult;
            if (stakeoutResult != null)
            {
                this.ProcessRoadStakeoutResult(applicationRoadRunnerRoad, stakeoutResult);
            }
            return result;
        }

        /// <summary>
        /// Builds a stringline result. It follows the same null-record, null-factory and
        /// null-product rules as the slope builder.
        /// </summary>
        private IStakeoutResult CreateRoadStringlineResult(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad, ITechnicalPoint technicalPoint, Func<IRoadStringlinmiviLorResult> creator)
        {
            if (applicationRoadRunnerRoad == null)
            {
                return null;
            }
            if (creator == null)
            {
                throw new ArgumentNullException("creator");
            }
            IRoadStringlinmiviLorResult surveyResult = creator();
            if (surveyResult == null)
            {
                return null;
            }
            double distance;
            // Unlike the other fields, the stringline offset arrives as text. It is parsed with
            // the invariant culture and NumberStyles.Any, so "1,234.5" reads as 1234.5. A null or
            // unparsable string leaves StringlineOffset unset.
            if (double.TryParse(applicationRoadRunnerRoad.RROffsetStringline, NumberStyles.Any, CultureInfo.InvariantCulture, out distance))
            {
                surveyResult.StringlineOffset = distance.ToDistance(base.LinearUnit);
            }
            if (applicationRoadRunnerRoad.RRHeightDiffStringLineSpecified)
            {
                surveyResult.DeltaHeightStringline = applicationRoadRunnerRoad.RRHeightDiffStringLine.ToDistance(base.LinearUnit);
            }
            // Shared road fields are applied last, as in the other builders.
            this.ProcessRoadSurveyResult(applicationRoadRunnerRoad, surveyResult, technicalPoint);
            return surveyResult;
        }

        /// <summary>
        /// Builds a cross slope result from the left, right and reference stringline values and the
        /// surface grade values. It follows the same null handling as the slope builder.
        /// </summary>
        private IStakeoutResult CreateRoadXSlopeResult(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad, ITechnicalPoint technicalPoint, Func<IRoadXSlopmiviLorResult> creator)
        {
            if (applicationRoadRunnerRoad == null)
            {
                return null;
            }
            if (creator == null)
            {
                throw new ArgumentNullException("creator");
            }
            IRoadXSlopmiviLorResult surveyResult = creator();
            if (surveyResult == null)
            {
                return null;
            }
            // Each height difference and offset is copied only when its Specified flag is set, and
            // it is converted from the importer's linear unit.
            if (applicationRoadRunnerRoad.RoadHeightDiffLeftStringlineSpecified)
            {
                surveyResult.DeltaHeightLeftStringline = applicationRoadRunnerRoad.RoadHeightDiffLeftStringline.ToDistance(base.LinearUnit);
            }
            if (applicationRoadRunnerRoad.RoadHeightDiffRightStringlineSpecified)
            {
                surveyResult.DeltaHeightRightStringline = applicationRoadRunnerRoad.RoadHeightDiffRightStringline.ToDistance(base.LinearUnit);
            }
            if (applicationRoadRunnerRoad.RoadHeightDiffReferenceStringlineSpecified)
            {
                surveyResult.DeltaHeightReferenceStringline = applicationRoadRunnerRoad.RoadHeightDiffReferenceStringline.ToDistance(base.LinearUnit);
            }
            if (applicationRoadRunnerRoad.RoadHeightDifferenceCrossSlopeSpecified)
            {
                surveyResult.DeltaHeightSurfaceGrade = applicationRoadRunnerRoad.RoadHeightDifferenceCrossSlope.ToDistance(base.LinearUnit);
            }
            if (applicationRoadRunnerRoad.RoadOffsetLeftStringlineSpecified)
            {
                surveyResult.OffsetLeftStringline = applicationRoadRunnerRoad.RoadOffsetLeftStringline.ToDistance(base.LinearUnit);
            }
            if (applicationRoadRunnerRoad.RoadOffsetRightStringlineSpecified)
            {
                surveyResult.OffsetRightStringline = applicationRoadRunnerRoad.RoadOffsetRightStringline.ToDistance(base.LinearUnit);
            }
            if (applicationRoadRunnerRoad.RoadOffsetReferenceStringlineSpecified)
            {
                surveyResult.OffsetReferenceStringline = applicationRoadRunnerRoad.RoadOffsetReferenceStringline.ToDistance(base.LinearUnit);
            }
            if (applicationRoadRunnerRoad.RoadOffsetCrossSlopeSpecified)
            {
                surveyResult.OffsetSurfaceGrade = applicationRoadRunnerRoad.RoadOffsetCrossSlope.ToDistance(base.LinearUnit);
            }
            // The square offset maps to PerpendicularOffset here, just as it does for slope
            // results.
            if (applicationRoadRunnerRoad.RoadSquareOffsetSpecified)
            {
                surveyResult.PerpendicularOffset = applicationRoadRunnerRoad.RoadSquareOffset.ToDistance(base.LinearUnit);
            }
            if (applicationRoadRunnerRoad.RoadCrossSlopeRatioSpecified)
            {
                // The cross slope ratio is inverted like the slope ratio, so 0.25 from ToSlope is
                // stored as 4.0.
                surveyResult.SurfaceGradeRatio = 1.0 / applicationRoadRunnerRoad.RoadCrossSlopeRatio.ToSlope(SlopeUnit.Ratio);
            }
            if (applicationRoadRunnerRoad.RoadCrossSlopeWidthSpecified)
            {
                surveyResult.SurfaceGradeWidth = applicationRoadRunnerRoad.RoadCrossSlopeWidth.ToDistance(base.LinearUnit);
            }
            // The reference stringline name has no Specified flag and is copied as is, so a
            // missing name is stored as null.
            surveyResult.ReferenceStringlineName = applicationRoadRunnerRoad.RoadReferenceStringlineName;
            this.ProcessRoadSurveyResult(applicationRoadRunnerRoad, surveyResult, technicalPoint);
            return surveyResult;
        }
    }
}
