using System;
using System.Globalization;
using System.Linq;

using Alrinor.Sprout.Data.LandXml.HeXml.V16;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Math.Units;


namespace Alrinor.Sprout.Data.LandXml.Import
{
    /// <summary>
    /// Importer for the instrument's version 16 XML export. It builds on the LandXML 1.2 import and
    /// adds stakeout results read from the ApplicationResults section.
    /// </summary>
    internal sealed partial class HeXml16FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Turns one road application into a road survey or stakeout result. It returns null when
        /// the input is not a road application, has no task type, names an unknown point or has an
        /// unrecognised task type.
        /// </summary>
        private IStakeoutResult CreateRoadStakeoutResult(ApplicationType applicationType)
        {
            var applicationRoadRunnerRoad = applicationType as HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad;
            if (string.IsNullOrEmpty(applicationRoadRunnerRoad?.RoadTaskType))
            {
                return null;
            }

            TechnicalPoint technicalPoint;
            IStakeoutResult stakeoutResult;

            technicalPoint = GetTechnicalPoint(applicationRoadRunnerRoad.RRPointID);
            if (technicalPoint == null)
            {
                return null;
            }

            // Flags are OR-ed so that any flags the point already has are kept. The point is
            // marked only once a road task type is present and the point is found.
            technicalPoint.PointFlags = technicalPoint.PointFlags | TechnicalPointFlags.Stakeout;
            stakeoutResult = null;

            // Each task type appears in a Select and a Stake form that share one builder. The
            // factory passed in decides which concrete result the builder fills.
            switch (applicationRoadRunnerRoad.RoadTaskType)
            {
                case "Road_CrownSelect":
                    stakeoutResult = CreateRoadCrownResult(applicationRoadRunnerRoad, technicalPoint, () => new RoadCrownSurveyResult());
                    break;
                case "Road_CrownStake":
                    stakeoutResult = CreateRoadCrownResult(applicationRoadRunnerRoad, technicalPoint, () => new RoadCrownStakeoutResult());
                    break;
                case "Road_LayerSelect":
                    stakeoutResult = CreateRoadLayerResult(applicationRoadRunnerRoad, technicalPoint, () => new RoadLayerSurveyResult());
                    break;
                case "Road_LayerStake":
                    stakeoutResult = CreateRoadLayerResult(applicationRoadRunnerRoad, technicalPoint, () => new RoadLayerStakeoutResult());
                    break;
                case "Road_SlopeSelect":
                    stakeoutResult = CreateRoadSlopeResult(applicationRoadRunnerRoad, technicalPoint, () => new RoadSlopmiviLorResult());
                    break;
                case "Road_SlopeStake":
                    stakeoutResult = CreateRoadSlopeResult(applicationRoadRunnerRoad, technicalPoint, () => new RoadSlopeStakeoutResult());
                    break;
                case "Road_StringlineSelect":
                    stakeoutResult = CreateRoadStringlineResult(applicationRoadRunnerRoad, technicalPoint, () => new RoadStringlinmiviLorResult());
                    break;
                case "Road_StringlineStake":
                    stakeoutResult = CreateRoadStringlineResult(applicationRoadRunnerRoad, technicalPoint, () => new RoadStringlineStakeoutResult());
                    break;
                case "Road_XSlopeSelect":
                    stakeoutResult = CreateRoadXSlopeResult(applicationRoadRunnerRoad, technicalPoint, () => new RoadXSlopmiviLorResult());
                    break;
                case "Road_XSlopeStake":
                    stakeoutResult = CreateRoadXSlopeResult(applicationRoadRunnerRoad, technicalPoint, () => new RoadXSlopeStakeoutResult());
                    break;
                // The terrain model task has no Select variant. Its Stake task builds a survey
                // result, so it never passes the IRoadStakeoutResult test below.
                case "Road_DtmStake":
                    stakeoutResult = CreateRoadDtmResult(applicationRoadRunnerRoad, technicalPoint, () => new RoadDTMSurveyResult());
                    break;
            }

            // Every road result must implement IRoadSurveyResult. An unknown RoadTaskType leaves
            // stakeoutResult null, and the pattern test fails on null, so such tasks are dropped
            // here instead of returned.
            if (!(stakeoutResult is IRoadSurveyResult))
            {
                return null;
            }

            // Only the "Stake" variants carry stakeout data, so only they get
            // ProcessRoadStakeoutResult. "Select" variants and the DTM case are returned after the
            // survey fields alone.
            var roadStakeoutResult = stakeoutResult as IRoadStakeoutResult;
            if (roadStakeoutResult != null)
            {
                ProcessRoadStakeoutResult(applicationRoadRunnerRoad, roadStakeoutResult);
            }

            return stakeoutResult;
        }

        /// <summary>
        /// Fills stringline fields and then the common road survey fields. A null creator is
        /// treated as a coding error and throws, while a null application or a null created result
        /// returns null.
        /// </summary>
        private IStakeoutResult CreateRoadStringlineResult(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad, ITechnicalPoint technicalPoint, Func<IRoadStringlinmiviLorResult> creator)
        {
            if (applicationRoadRunnerRoad == null)
            {
                return null;
            }

            if (creator is null)
            {
                throw new ArgumentNullException("creator");
            }

            var roadStringlinmiviLorResult = creator();
            if (roadStringlinmiviLorResult == null)
            {
                return null;
            }

            // The stringline offset comes as text. It is parsed in the invariant culture so that a
            // decimal point reads the same on every machine. Text that does not parse, including
            // empty or null text, leaves the offset unset rather than failing the import.
            if (double.TryParse(
                applicationRoadRunnerRoad.RROffsetStringline,
                NumberStyles.Any,
                CultureInfo.InvariantCulture,
                out var result))
            {
                roadStringlinmiviLorResult.StringlineOffset = result.ToDistance(LinearUnit);
            }

            // Each value is copied only when its Specified flag is set, so an absent element
            // leaves the result's default in place instead of writing zero.
            if (applicationRoadRunnerRoad.RRHeightDiffStringLineSpecified)
            {
                roadStringlinmiviLorResult.DeltaHeightStringline = applicationRoadRunnerRoad.RRHeightDiffStringLine.ToDistance(LinearUnit);
            }

            ProcessRoadSurveyResult(applicationRoadRunnerRoad, roadStringlinmiviLorResult, technicalPoint);
            return roadStringlinmiviLorResult;
        }

        /// <summary>
        /// Fills cross-slope fields and then the common road survey fields. The null handling is
        /// the same as in the stringline builder.
        /// </summary>
        private IStakeoutResult CreateRoadXSlopeResult(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad, ITechnicalPoint technicalPoint, Func<IRoadXSlopmiviLorResult> creator)
        {
            if (applicationRoadRunnerRoad == null)
            {
                return null;
            }

            if (creator is null)
            {
                throw new ArgumentNullException("creator");
            }

            var roadXSlopmiviLorResult = creator();
            if (roadXSlopmiviLorResult == null)
            {
                return null;
            }

            if (applicationRoadRunnerRoad.RoadHeightDiffLeftStringlineSpecified)
            {
                roadXSlopmiviLorResult.DeltaHeightLeftStringline = applicationRoadRunnerRoad.RoadHeightDiffLeftStringline.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadHeightDiffRightStringlineSpecified)
            {
                roadXSlopmiviLorResult.DeltaHeightRightStringline = applicationRoadRunnerRoad.RoadHeightDiffRightStringline.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadHeightDiffReferenceStringlineSpecified)
            {
                roadXSlopmiviLorResult.DeltaHeightReferenceStringline = applicationRoadRunnerRoad.RoadHeightDiffReferenceStringline.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadHeightDifferenceCrossSlopeSpecified)
            {
                roadXSlopmiviLorResult.DeltaHeightSurfaceGrade = applicationRoadRunnerRoad.RoadHeightDifferenceCrossSlope.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadOffsetLeftStringlineSpecified)
            {
                roadXSlopmiviLorResult.OffsetLeftStringline = applicationRoadRunnerRoad.RoadOffsetLeftStringline.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadOffsetRightStringlineSpecified)
            {
                roadXSlopmiviLorResult.OffsetRightStringline = applicationRoadRunnerRoad.RoadOffsetRightStringline.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadOffsetReferenceStringlineSpecified)
            {
                roadXSlopmiviLorResult.OffsetReferenceStringline = applicationRoadRunnerRoad.RoadOffsetReferenceStringline.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadOffsetCrossSlopeSpecified)
            {
                roadXSlopmiviLorResult.OffsetSurfaceGrade = applicationRoadRunnerRoad.RoadOffsetCrossSlope.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadSquareOffsetSpecified)
            {
                roadXSlopmiviLorResult.PerpendicularOffset = applicationRoadRunnerRoad.RoadSquareOffset.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadCrossSlopeRatioSpecified)
            {
                // The stored ratio is the reciprocal of the slope read as a percentage. For
                // example, a value that converts to 2 gives a ratio of 0.5. A zero slope divides
                // by zero; if the value is a double, this yields infinity rather than an
                // exception.
                roadXSlopmiviLorResult.SurfaceGradeRatio = 1 / applicationRoadRunnerRoad.RoadCrossSlopeRatio.ToSlope(Sprout.Math.Units.SlopeUnit.Percent);
            }

            if (applicationRoadRunnerRoad.RoadCrossSlopeWidthSpecified)
            {
                roadXSlopmiviLorResult.SurfaceGradeWidth = applicationRoadRunnerRoad.RoadCrossSlopeWidth.ToDistance(LinearUnit);
            }

            // The name is copied without checks and may be null.
            roadXSlopmiviLorResult.ReferenceStringlineName = applicationRoadRunnerRoad.RoadReferenceStringlineName;
            ProcessRoadSurveyResult(applicationRoadRunnerRoad, roadXSlopmiviLorResult, technicalPoint);
            return roadXSlopmiviLorResult;
        }

        /// <summary>
        /// Walks each application list in turn: point, reference line measure, reference line
        /// stakeout, road, then level. A null list is skipped. Point and level stakeouts pass no
        /// parameter builder, while the others pass CreateStakeoutParameters.
        /// </summary>
        private void CreateStakeoutApplications()
        {
            var hexagonLandXMLApplicationResults = rawHexagonLandXml.ApplicationResults;
            if (hexagonLandXMLApplicationResults == null)
            {
                return;
            }

            if (hexagonLandXMLApplicationResults.ApplicationStakeout != null)
            {
                var applicationStakeout = hexagonLandXMLApplicationResults.ApplicationStakeout;
                for (int i = 0; i < applicationStakeout.Length; i++)
                {
                    var stakeout = applicationStakeout[i];
#if OTHER_DOMAIN_VERSION // uses a guarded local or member
                    GetAndProcessStakeoutApplication(stakeout, null, CreatePointStakeoutResult);
#endif
                }
            }

            if (hexagonLandXMLApplicationResults.ApplicationReflineMeasure != null)
            {
                var applicationReflineMeasure = hexagonLandXMLApplicationResults.ApplicationReflineMeasure;
                for (int j = 0; j < applicationReflineMeasure.Length; j++)
                {
                    var reflineMeasure = applicationReflineMeasure[j];
                    GetAndProcessStakeoutApplication(
                        reflineMeasure,
                        CreateStakeoutParameters,
                        CreateReferenceLinmiviLorResult);
                }
            }

            if (hexagonLandXMLApplicationResults.ApplicationRefLineStakeout != null)
            {
                var applicationRefLineStakeout = hexagonLandXMLApplicationResults.ApplicationRefLineStakeout;
                for (int k = 0; k < applicationRefLineStakeout.Length; k++)
                {
                    var refLineStakeout = applicationRefLineStakeout[k];
                    GetAndProcessStakeoutApplication(
                        refLineStakeout,
                        CreateStakeoutParameters,
                        CreateReferenceLineStakeoutResult);
                }
            }

            if (hexagonLandXMLApplicationResults.ApplicationRoadRunnerRoad != null)
            {
                var applicationRoadRunnerRoad = hexagonLandXMLApplicationResults.ApplicationRoadRunnerRoad;
                for (int l = 0; l < applicationRoadRunnerRoad.Length; l++)
                {
                    var roadRunnerRoad = applicationRoadRunnerRoad[l];
                    GetAndProcessStakeoutApplication(roadRunnerRoad, CreateStakeoutParameters, CreateRoadStakeoutResult);
                }
            }

            // The level list comes last, so the early return here skips nothing that follows.
            if (hexagonLandXMLApplicationResults.ApplicationLevelStakeout == null)
            {
                return;
            }

            var applicationLevelStakeout = hexagonLandXMLApplicationResults.ApplicationLevelStakeout;
            for (int m = 0; m < applicationLevelStakeout.Length; m++)
            {
                var levelStakeout = applicationLevelStakeout[m];
#if OTHER_DOMAIN_VERSION // uses a guarded local or member
                GetAndProcessStakeoutApplication(levelStakeout, null, CreatePointLevelStakeoutResult);
#endif
            }
        }
    }
}
