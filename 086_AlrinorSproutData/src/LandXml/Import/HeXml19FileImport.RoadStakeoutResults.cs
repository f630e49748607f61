/*
 * Turns road stakeout records from the HeXml V19 schema types into stakeout result objects.
 * CreateRoadStakeoutResult is the entry point. It filters the record, looks up and flags the
 * staked technical point, and then picks a builder from the RoadTaskType string. The slope,
 * stringline and cross-slope builders each take a factory delegate and fill the new object from
 * the record's optional fields, converting distances with LinearUnit and angles with AngularUnit.
 * Each builder finishes with ProcessRoadSurveyResult, and the entry point gives a further
 * ProcessRoadStakeoutResult pass to results that implement IRoadStakeoutResult.
 */
using System;
using System.Globalization;
using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml19FileImport : LandXml12FileImport
    {
        #region Methods

        /// <summary>
        /// Builds a slope result from a road record, using the object returned by creator. The
        /// record is checked before creator, so a null record returns null even when creator is
        /// also null, without throwing. A null object from creator also yields null. Each optional
        /// value is copied only when its Specified flag is true; otherwise the property keeps
        /// whatever the new object already held.
        /// </summary>
        private IStakeoutResult CreateRoadSlopeResult(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad, ITechnicalPoint technicalPoint, Func<IRoadSlopmiviLorResult> creator)
        {
            if (applicationRoadRunnerRoad == null)
            {
                return null;
            }

            if (creator == null)
            {
                throw new ArgumentNullException(nameof(creator));
            }

            var slopeResult = creator();

            if (slopeResult == null)
            {
                return null;
            }

            // Copied without a flag check, unlike the values that follow.
            slopeResult.SlopeManualDesign = applicationRoadRunnerRoad.RoadSlopeManualDesign;

            if (applicationRoadRunnerRoad.RoadSlopeRatioSpecified)
            {
                // The stored ratio is the reciprocal of the slope expressed in SlopeUnit.HEdV. For
                // example, a converted slope of 4 is stored as 0.25.
                slopeResult.SlopeRatio = 1d / applicationRoadRunnerRoad.RoadSlopeRatio.ToSlope(SlopeUnit.HEdV);
            }

            if (applicationRoadRunnerRoad.RoadCurrentRatioSlopeHingeSpecified)
            {
                // The hinge ratio arrives as an angle. It is read in AngularUnit, converted to a
                // HEdV slope, and then inverted in the same way as SlopeRatio.
                slopeResult.Ratio = 1d / applicationRoadRunnerRoad.RoadCurrentRatioSlopeHinge.ToAngle(AngularUnit).ToSlope(SlopeUnit.HEdV);
            }

            if (applicationRoadRunnerRoad.RoadHeightDiff2ndLineSpecified)
            {
                slopeResult.DeltaHeightSecondLine = applicationRoadRunnerRoad.RoadHeightDiff2ndLine.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadHeightDiffSlopeSpecified)
            {
                slopeResult.DeltaHeightSlope = applicationRoadRunnerRoad.RoadHeightDiffSlope.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadDefinedHingeHeightDiffSpecified)
            {
                slopeResult.DeltaHeightHinge = applicationRoadRunnerRoad.RoadDefinedHingeHeightDiff.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadHingeOffsetSpecified)
            {
                slopeResult.OffsetHinge = applicationRoadRunnerRoad.RoadHingeOffset.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadOffsetSlopeSpecified)
            {
                slopeResult.OffsetSlope = applicationRoadRunnerRoad.RoadOffsetSlope.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadOffset2ndLineSpecified)
            {
                slopeResult.OffsetSecondLine = applicationRoadRunnerRoad.RoadOffset2ndLine.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadSlopeDistHingeSpecified)
            {
                slopeResult.SlopeDistanceHinge = applicationRoadRunnerRoad.RoadSlopeDistHinge.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadSquareOffsetSpecified)
            {
                slopeResult.PerpendicularOffset = applicationRoadRunnerRoad.RoadSquareOffset.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadTravellerHeightSpecified)
            {
                slopeResult.TravellerHeight = applicationRoadRunnerRoad.RoadTravellerHeight.ToDistance(LinearUnit);
            }

            // Slope type has no Specified check here and is always mapped through
            // ToSlopeAndDirectionKind.
            slopeResult.SlopeType = ToSlopeAndDirectionKind(applicationRoadRunnerRoad.RoadSlopeType);

            if (applicationRoadRunnerRoad.RoadDirectionToPointSpecified)
            {
                slopeResult.Azimuth = applicationRoadRunnerRoad.RoadDirectionToPoint.ToAngle(AngularUnit);
            }

            // The RRStake differences fill the general stakeout deltas: 1D goes to vertical
            // distance, 2D to horizontal distance and 3D to slope distance, followed by the
            // easting, northing and height deltas.
            if (applicationRoadRunnerRoad.RRStake1DDiffSpecified)
            {
                slopeResult.VerticalDistance = applicationRoadRunnerRoad.RRStake1DDiff.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RRStake2DDiffSpecified)
            {
                slopeResult.HorizontalDistance = applicationRoadRunnerRoad.RRStake2DDiff.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RRStake3DDiffSpecified)
            {
                slopeResult.SlopeDistance = applicationRoadRunnerRoad.RRStake3DDiff.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RRStakeEastingDiffSpecified)
            {
                slopeResult.DeltaEasting = applicationRoadRunnerRoad.RRStakeEastingDiff.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RRStakeNorthingDiffSpecified)
            {
                slopeResult.DeltaNorthing = applicationRoadRunnerRoad.RRStakeNorthingDiff.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RRStakeHeightDiffSpecified)
            {
                slopeResult.DeltaHeight = applicationRoadRunnerRoad.RRStakeHeightDiff.ToDistance(LinearUnit);
            }

            // Runs only after every slope-specific field is set, and passes the technical point
            // along with the record and the filled result.
            ProcessRoadSurveyResult(applicationRoadRunnerRoad, slopeResult, technicalPoint);

            return slopeResult;
        }

        /// <summary>
        /// Entry point for one application record. Returns null when the record is not a
        /// RoadRunnerRoad record, has no task type, names no known technical point, has an
        /// unmatched task type, or produces a result that is not an IRoadSurveyResult.
        /// </summary>
        private IStakeoutResult CreateRoadStakeoutResult(ApplicationType applicationType)
        {
            var applicationRoadRunnerRoad = applicationType as HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad;

            if (applicationRoadRunnerRoad == null)
            {
                return null;
            }

            // Without a task type no builder can be chosen, so the record is skipped.
            if (String.IsNullOrEmpty(applicationRoadRunnerRoad.RoadTaskType))
            {
                return null;
            }

            // StakePointNo must resolve to a technical point, because every builder needs one for
            // ProcessRoadSurveyResult.
            var technicalPoint = GetTechnicalPoint(applicationRoadRunnerRoad.StakePointNo);

            if (technicalPoint == null)
            {
                return null;
            }

            // The Stake flag is set before the task type is matched. The point therefore stays
            // flagged even when no builder matches and null is returned.
            technicalPoint.PointFlags |= TechnicalPointFlags.Stake;

            IStakeoutResult roadResult = null;

            var roadTaskType = applicationRoadRunnerRoad.RoadTaskType;

            // Task types map in pairs to one builder each: sonstiges and End go to the crown
            // builder, RoadReference and Zusatz1 to layer, Fill and Travellermarker to slope,
            // Cutting and StructLine to stringline, and DTM and RoadCrossSlope to cross-slope.
            // Surface alone goes to the DTM builder. Matching is exact and case-sensitive, and any
            // other string leaves roadResult null.
            switch (roadTaskType)
            {
                case "sonstiges":
                    roadResult = CreateRoadCrownResult(applicationRoadRunnerRoad, technicalPoint, () => new RoadCrownSurveyResult());
                    break;
                case "End":
                    roadResult = CreateRoadCrownResult(applicationRoadRunnerRoad, technicalPoint, () => new RoadCrownSurveyResult());
                    break;
                case "RoadReference":
                    roadResult = CreateRoadLayerResult(applicationRoadRunnerRoad, technicalPoint, () => new RoadLayerSurveyResult());
                    break;
                case "Zusatz1":
                    roadResult = CreateRoadLayerResult(applicationRoadRunnerRoad, technicalPoint, () => new RoadLayerSurveyResult());
                    break;
                case "Fill":
                    roadResult = CreateRoadSlopeResult(applicationRoadRunnerRoad, technicalPoint, () => new RoadSlopmiviLorResult());
                    break;
                case "Travellermarker":
                    roadResult = CreateRoadSlopeResult(applicationRoadRunnerRoad, technicalPoint, () => new RoadSlopmiviLorResult());
                    break;
                case "Cutting":
                    roadResult = CreateRoadStringlineResult(applicationRoadRunnerRoad, technicalPoint, () => new RoadStringlinmiviLorResult());
                    break;
                case "StructLine":
                    roadResult = CreateRoadStringlineResult(applicationRoadRunnerRoad, technicalPoint, () => new RoadStringlinmiviLorResult());
                    break;
                case "DTM":
                    roadResult = CreateRoadXSlopeResult(applicationRoadRunnerRoad, technicalPoint, () => new RoadXSlopmiviLorResult());
                    break;
                case "RoadCrossSlope":
                    roadResult = CreateRoadXSlopeResult(applicationRoadRunnerRoad, technicalPoint, () => new RoadXSlopmiviLorResult());
                    break;
                case "Surface":
                    roadResult = CreateRoadDtmResult(applicationRoadRunnerRoad, technicalPoint, () => new RoadDTMSurveyResult());
                    break;
            }

            // The is test is false for null. Unmatched task types, builders that returned null and
            // results not implementing IRoadSurveyResult all end here.
            if (!(roadResult is IRoadSurveyResult))
            {
                return null;
            }

            // Only results that also implement IRoadStakeoutResult receive the extra stakeout
            // processing. All others are returned as they are.
            var roadStakeoutResult = roadResult as IRoadStakeoutResult;

            if (roadStakeoutResult != null)
            {
                ProcessRoadStakeoutResult(applicationRoadRunnerRoad, roadStakeoutResult);
            }

            return roadResult;
        }

        /// <summary>
        /// Builds a stringline result with the same null handling as the slope builder: a null
        /// record returns null, a null creator throws, and a null product returns null.
        /// </summary>
        private IStakeoutResult CreateRoadStringlineResult(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad, ITechnicalPoint technicalPoint, Func<IRoadStringlinmiviLorResult> creator)
        {
            if (applicationRoadRunnerRoad == null)
            {
                return null;
            }

            if (creator == null)
            {
                throw new ArgumentNullException(nameof(creator));
            }

            var stringlineResult = creator();

            if (stringlineResult == null)
            {
                return null;
            }

            double roadOffsetStringline;

            // Unlike the other values, the stringline offset is stored as text and parsed with the
            // invariant culture. "1.25" reads as 1.25 whatever the machine culture is. Null, empty
            // or unparsable text fails TryParse, and StringlineOffset is then left untouched.
            if (Double.TryParse(applicationRoadRunnerRoad.RROffsetStringline, NumberStyles.Any, CultureInfo.InvariantCulture, out roadOffsetStringline))
            {
                stringlineResult.StringlineOffset = roadOffsetStringline.ToDistance(LinearUnit);
            }

            // The height difference to the stringline is a flagged numeric field and is copied
            // only when it is present.
            if (applicationRoadRunnerRoad.RRHeightDiffStringLineSpecified)
            {
                stringlineResult.DeltaHeightStringline = applicationRoadRunnerRoad.RRHeightDiffStringLine.ToDistance(LinearUnit);
            }

            // Common survey processing runs last, after the stringline-specific values are set.
            ProcessRoadSurveyResult(applicationRoadRunnerRoad, stringlineResult, technicalPoint);

            return stringlineResult;
        }

        /// <summary>
        /// Builds a cross-slope result with the same null handling as the slope builder, filling it
        /// from the stringline and cross-slope fields of the record.
        /// </summary>
        private IStakeoutResult CreateRoadXSlopeResult(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad, ITechnicalPoint technicalPoint, Func<IRoadXSlopmiviLorResult> creator)
        {
            if (applicationRoadRunnerRoad == null)
            {
                return null;
            }

            if (creator == null)
            {
                throw new ArgumentNullException(nameof(creator));
            }

            var slopeResult = creator();

            if (slopeResult == null)
            {
                return null;
            }

            // Left, right and reference stringline values, plus the cross-slope values, come as
            // height-difference and offset pairs. Each value is copied only when its flag is set.
            if (applicationRoadRunnerRoad.RoadHeightDiffLeftStringlineSpecified)
            {
                slopeResult.DeltaHeightLeftStringline = applicationRoadRunnerRoad.RoadHeightDiffLeftStringline.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadHeightDiffRightStringlineSpecified)
            {
                slopeResult.DeltaHeightRightStringline = applicationRoadRunnerRoad.RoadHeightDiffRightStringline.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadHeightDiffReferenceStringlineSpecified)
            {
                slopeResult.DeltaHeightReferenceStringline = applicationRoadRunnerRoad.RoadHeightDiffReferenceStringline.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadHeightDifferenceCrossSlopeSpecified)
            {
                // The record's cross-slope fields land on the SurfaceGrade properties of the
                // result.
                slopeResult.DeltaHeightSurfaceGrade = applicationRoadRunnerRoad.RoadHeightDifferenceCrossSlope.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadOffsetLeftStringlineSpecified)
            {
                slopeResult.OffsetLeftStringline = applicationRoadRunnerRoad.RoadOffsetLeftStringline.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadOffsetRightStringlineSpecified)
            {
                slopeResult.OffsetRightStringline = applicationRoadRunnerRoad.RoadOffsetRightStringline.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadOffsetReferenceStringlineSpecified)
            {
                slopeResult.OffsetReferenceStringline = applicationRoadRunnerRoad.RoadOffsetReferenceStringline.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadOffsetCrossSlopeSpecified)
            {
                slopeResult.OffsetSurfaceGrade = applicationRoadRunnerRoad.RoadOffsetCrossSlope.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadSquareOffsetSpecified)
            {
                // Shares RoadSquareOffset with the slope builder, which also maps it to
                // PerpendicularOffset.
                slopeResult.PerpendicularOffset = applicationRoadRunnerRoad.RoadSquareOffset.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadCrossSlopeRatioSpecified)
            {
                // Inverted in the same way as SlopeRatio: a HEdV slope of 50 is stored as 0.02.
                slopeResult.SurfaceGradeRatio = 1d / applicationRoadRunnerRoad.RoadCrossSlopeRatio.ToSlope(SlopeUnit.HEdV);
            }

            if (applicationRoadRunnerRoad.RoadCrossSlopeWidthSpecified)
            {
                slopeResult.SurfaceGradeWidth = applicationRoadRunnerRoad.RoadCrossSlopeWidth.ToDistance(LinearUnit);
            }

            // The reference stringline name has no flag and is copied as it is, null included.
            slopeResult.ReferenceStringlineName = applicationRoadRunnerRoad.RoadReferenceStringlineName;

            // Runs after all cross-slope fields are set, as in the other builders.
            ProcessRoadSurveyResult(applicationRoadRunnerRoad, slopeResult, technicalPoint);

            return slopeResult;
        }

        #endregion
    }
}
