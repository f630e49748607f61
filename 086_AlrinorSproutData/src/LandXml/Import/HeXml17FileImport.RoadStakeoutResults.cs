/*
 * Builds road stakeout result objects from the road-application entries of an imported XML file.
 * CreateRoadStakeoutResult first checks that an entry has a task type and a landmark point it can
 * find, and marks that point. It then uses the task type string to pick a builder and a factory
 * for the concrete result. Each builder creates the result through its factory and copies only the
 * optional values whose Specified flag is set, converting lengths with LinearUnit and angles with
 * AngularUnit. It then hands the result and the point to ProcessRoadSurveyResult, and results that
 * also implement IRoadStakeoutResult get a final pass through ProcessRoadStakeoutResult.
 */
namespace Alrinor.Sprout.Data.LandXml.Import
{
    using System;
    using System.Globalization;

    using Alrinor.Sprout.Data.LandXml.HeXml.V17;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Stakeout.Applications;
    using Alrinor.Sprout.Math.Units;

    internal sealed partial class HeXml17FileImport : LandXml12FileImport
    {
        #region Private methods

        /// <summary>
        /// Fills a slope result created by the factory, so the caller chooses the concrete type. A
        /// null entry returns null before the factory is checked, so a null entry with a null
        /// factory does not throw. A null factory with a real entry throws ArgumentNullException,
        /// and a factory that returns null gives null.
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

            IRoadSlopmiviLorResult surveyResult = creator.Invoke();
            if (surveyResult == null)
            {
                return null;
            }

            // Copied unconditionally, unlike the optional values below, so a missing design value
            // is carried over as whatever the entry holds.
            surveyResult.SlopeManualDesign = applicationRoadRunnerRoad.RoadSlopeManualDesign;

            // Optional XML values carry a Specified flag; when it is false the matching property
            // keeps whatever the factory's new object already holds.
            if (applicationRoadRunnerRoad.RoadSlopeRatioSpecified)
            {
                // Stores the reciprocal of the value converted to ratio units: a converted value
                // of 0.5 is stored as 2.
                surveyResult.SlopeRatio = 1 / applicationRoadRunnerRoad.RoadSlopeRatio.ToSlope(SlopeUnit.Ratio);
            }

            if (applicationRoadRunnerRoad.RoadCurrentRatioSlopeHingeSpecified)
            {
                // The hinge ratio arrives as an angle in the import's AngularUnit, is turned into
                // a ratio slope and then inverted in the same way as SlopeRatio.
                surveyResult.Ratio = 1 / applicationRoadRunnerRoad.RoadCurrentRatioSlopeHinge.ToAngle(AngularUnit).ToSlope(SlopeUnit.Ratio);
            }

            if (applicationRoadRunnerRoad.RoadHeightDiff2ndLineSpecified)
            {
                surveyResult.DeltaHeightSecondLine = applicationRoadRunnerRoad.RoadHeightDiff2ndLine.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadHeightDiffSlopeSpecified)
            {
                surveyResult.DeltaHeightSlope = applicationRoadRunnerRoad.RoadHeightDiffSlope.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadDefinedHingeHeightDiffSpecified)
            {
                surveyResult.DeltaHeightHinge = applicationRoadRunnerRoad.RoadDefinedHingeHeightDiff.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadHingeOffsetSpecified)
            {
                surveyResult.OffsetHinge = applicationRoadRunnerRoad.RoadHingeOffset.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadOffsetSlopeSpecified)
            {
                surveyResult.OffsetSlope = applicationRoadRunnerRoad.RoadOffsetSlope.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadOffset2ndLineSpecified)
            {
                surveyResult.OffsetSecondLine = applicationRoadRunnerRoad.RoadOffset2ndLine.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadSlopeDistHingeSpecified)
            {
                surveyResult.SlopeDistanceHinge = applicationRoadRunnerRoad.RoadSlopeDistHinge.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadSquareOffsetSpecified)
            {
                surveyResult.PerpendicularOffset = applicationRoadRunnerRoad.RoadSquareOffset.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadTravellerHeightSpecified)
            {
                surveyResult.TravellerHeight = applicationRoadRunnerRoad.RoadTravellerHeight.ToDistance(LinearUnit);
            }

            // Set on every call, whether or not the entry carries a slope type, by mapping the raw
            // value through ToSlopeAndDirectionKind.
            surveyResult.SlopeType = ToSlopeAndDirectionKind(applicationRoadRunnerRoad.RoadSlopeType);

            if (applicationRoadRunnerRoad.RoadDirectionToPointSpecified)
            {
                surveyResult.Azimuth = applicationRoadRunnerRoad.RoadDirectionToPoint.ToAngle(AngularUnit);
            }

            // The RRStake differences fill the general stakeout deltas: one-, two- and
            // three-dimensional differences become vertical, horizontal and slope distance,
            // followed by the easting, northing and height deltas.
            if (applicationRoadRunnerRoad.RRStake1DDiffSpecified)
            {
                surveyResult.VerticalDistance = applicationRoadRunnerRoad.RRStake1DDiff.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RRStake2DDiffSpecified)
            {
                surveyResult.HorizontalDistance = applicationRoadRunnerRoad.RRStake2DDiff.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RRStake3DDiffSpecified)
            {
                surveyResult.SlopeDistance = applicationRoadRunnerRoad.RRStake3DDiff.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RRStakeEastingDiffSpecified)
            {
                surveyResult.DeltaEasting = applicationRoadRunnerRoad.RRStakeEastingDiff.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RRStakeNorthingDiffSpecified)
            {
                surveyResult.DeltaNorthing = applicationRoadRunnerRoad.RRStakeNorthingDiff.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RRStakeHeightDiffSpecified)
            {
                surveyResult.DeltaHeight = applicationRoadRunnerRoad.RRStakeHeightDiff.ToDistance(LinearUnit);
            }

            // Called only after every field is copied, so the shared processing receives the fully
            // filled result together with the point.
            this.ProcessRoadSurveyResult(applicationRoadRunnerRoad, surveyResult, technicalPoint);
            return surveyResult;
        }

        /// <summary>
        /// Returns null, not an exception, for each entry it cannot turn into a road survey result.
        /// That covers a non-road application, an empty task type, an unknown landmark, an unlisted
        /// task type, and a builder that returns null.
        /// </summary>
        private IStakeoutResult CreateRoadStakeoutResult(ApplicationType applicationType)
        {
            // The as cast gives null for any other application type, and the task then becomes
            // null, so the empty check below rejects it as well.
            HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad = applicationType as HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad;
            string task = applicationRoadRunnerRoad == null ? null : applicationRoadRunnerRoad.RoadTaskType;
            if (string.IsNullOrEmpty(task))
            {
                return null;
            }

            // The point is looked up by the entry's landmark ID; without a point there is nothing
            // to attach the result to, so null is returned.
            TechnicalPoint technicalPoint = this.GetTechnicalPoint(applicationRoadRunnerRoad.RoadLandmarkID);
            if (technicalPoint == null)
            {
                return null;
            }

            // The DTMHelper flag is OR-ed in, keeping any existing flags. It is set before the
            // builder runs, so it stays on the point even when no result is returned later.
            technicalPoint.PointFlags |= TechnicalPointFlags.DTMHelper;

            IStakeoutResult result = null;
            // Each task type string, matched exactly and case-sensitively, selects a builder and a
            // factory for its concrete result, with pairs of strings sharing a builder. A string
            // not listed leaves result null.
            switch (applicationRoadRunnerRoad.RoadTaskType)
            {
                case "RRSLOPE":
                case "RRNONSTANDARDCLASS":
                    result = this.CreateRoadXSlopeResult(applicationRoadRunnerRoad, technicalPoint, () => new RoadXSlopmiviLorResult());
                    break;

                case "RRXSLOPE":
                case "RRSTRINGLINE":
                    result = this.CreateRoadSlopeResult(applicationRoadRunnerRoad, technicalPoint, () => new RoadSlopmiviLorResult());
                    break;

                case "RRGRADE":
                case "RRBUILDLANEOUTPUT":
                    result = this.CreateRoadStringlineResult(applicationRoadRunnerRoad, technicalPoint, () => new RoadStringlinmiviLorResult());
                    break;

                case "RRBENCH":
                case "RRCROWN":
                    result = this.CreateRoadCrownResult(applicationRoadRunnerRoad, technicalPoint, () => new RoadCrownSurveyResult());
                    break;

                case "RRLAYERONEARTHWORK":
                case "RRLAYERONSUBBASECOURSE":
                    result = this.CreateRoadLayerResult(applicationRoadRunnerRoad, technicalPoint, () => new RoadLayerSurveyResult());
                    break;

                case "RRCOMMON":
                    result = this.CreateRoadDtmResult(applicationRoadRunnerRoad, technicalPoint, () => new RoadDTMSurveyResult());
                    break;
            }

            // A null result fails the is test too, so this single check also rejects unlisted task
            // types and builders that returned null.
            if (!(result is IRoadSurveyResult))
            {
                return null;
            }

            // Only results that also implement IRoadStakeoutResult get the stakeout-specific pass;
            // other road survey results are returned as built.
            IRoadStakeoutResult stakeoutResult = result as IRoadStakeoutResult;
            if (stakeoutResult != null)
            {
                this.ProcessRoadStakeoutResult(applicationRoadRunnerRoad, stakeoutResult);
            }

            return result;
        }

        /// <summary>
        /// Fills a stringline result with the same null rules as the slope builder: null entry
        /// gives null, null factory throws, null product gives null.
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

            IRoadStringlinmiviLorResult surveyResult = creator.Invoke();
            if (surveyResult == null)
            {
                return null;
            }

            // The stringline offset comes as text rather than as an optional number, so it is
            // parsed with the invariant culture: "1.25" gives 1.25 whatever the machine's culture.
            // Null, empty or unparsable text leaves StringlineOffset unset.
            if (double.TryParse(applicationRoadRunnerRoad.RROffsetStringline, NumberStyles.Any, CultureInfo.InvariantCulture, out var result))
            {
                surveyResult.StringlineOffset = result.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RRHeightDiffStringLineSpecified)
            {
                // The height difference to the stringline uses the usual Specified flag and is
                // converted with LinearUnit.
                surveyResult.DeltaHeightStringline = applicationRoadRunnerRoad.RRHeightDiffStringLine.ToDistance(LinearUnit);
            }

            this.ProcessRoadSurveyResult(applicationRoadRunnerRoad, surveyResult, technicalPoint);
            return surveyResult;
        }

        /// <summary>
        /// Fills a cross-slope result covering the left, right and reference stringlines and the
        /// surface grade. It follows the same null rules as the other builders.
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

            IRoadXSlopmiviLorResult surveyResult = creator.Invoke();
            if (surveyResult == null)
            {
                return null;
            }

            // Height differences and offsets for each stringline are copied independently, so a
            // file may supply any subset of them.
            if (applicationRoadRunnerRoad.RoadHeightDiffLeftStringlineSpecified)
            {
                surveyResult.DeltaHeightLeftStringline = applicationRoadRunnerRoad.RoadHeightDiffLeftStringline.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadHeightDiffRightStringlineSpecified)
            {
                surveyResult.DeltaHeightRightStringline = applicationRoadRunnerRoad.RoadHeightDiffRightStringline.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadHeightDiffReferenceStringlineSpecified)
            {
                surveyResult.DeltaHeightReferenceStringline = applicationRoadRunnerRoad.RoadHeightDiffReferenceStringline.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadHeightDifferenceCrossSlopeSpecified)
            {
                surveyResult.DeltaHeightSurfaceGrade = applicationRoadRunnerRoad.RoadHeightDifferenceCrossSlope.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadOffsetLeftStringlineSpecified)
            {
                surveyResult.OffsetLeftStringline = applicationRoadRunnerRoad.RoadOffsetLeftStringline.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadOffsetRightStringlineSpecified)
            {
                surveyResult.OffsetRightStringline = applicationRoadRunnerRoad.RoadOffsetRightStringline.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadOffsetReferenceStringlineSpecified)
            {
                surveyResult.OffsetReferenceStringline = applicationRoadRunnerRoad.RoadOffsetReferenceStringline.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadOffsetCrossSlopeSpecified)
            {
                surveyResult.OffsetSurfaceGrade = applicationRoadRunnerRoad.RoadOffsetCrossSlope.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadSquareOffsetSpecified)
            {
                surveyResult.PerpendicularOffset = applicationRoadRunnerRoad.RoadSquareOffset.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadCrossSlopeRatioSpecified)
            {
                // Inverted in the same way as SlopeRatio: a converted value of 0.25 is stored as
                // 4.
                surveyResult.SurfaceGradeRatio = 1 / applicationRoadRunnerRoad.RoadCrossSlopeRatio.ToSlope(SlopeUnit.Ratio);
            }

            if (applicationRoadRunnerRoad.RoadCrossSlopeWidthSpecified)
            {
                surveyResult.SurfaceGradeWidth = applicationRoadRunnerRoad.RoadCrossSlopeWidth.ToDistance(LinearUnit);
            }

            // Copied without a check, so the stored name is whatever the entry holds, null
            // included.
            surveyResult.ReferenceStringlineName = applicationRoadRunnerRoad.RoadReferenceStringlineName;
            // Same shared processing as in the other builders, run after all fields are set.
            ProcessRoadSurveyResult(applicationRoadRunnerRoad, surveyResult, technicalPoint);
            return surveyResult;
        }
        #endregion
    }
}
