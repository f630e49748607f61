using System;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Data.LandXml.HeXml.V13;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml13FileImport : LandXml12FileImport
    {

		/// <summary>
		/// Builds the survey result for one road stakeout record, chosen by its road task type. It
		/// returns null when the record has no task type, its point cannot be found, or the task
		/// type is not handled.
		/// </summary>
		private IStakeoutResult CreateRoadStakeoutResult(ApplicationType applicationType)
		{
			var applicationRoadRunner = applicationType as HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad;
			var roadTaskType = applicationRoadRunner?.RoadTaskType;

			// Non-road application types arrive here as null through the cast and are skipped
			// without error.
			if (string.IsNullOrEmpty(roadTaskType))
				return null;

			var technicalPoint = GetTechnicalPoint(applicationRoadRunner.RRPointID);
			if (technicalPoint == null)
				return null;

			// The point is flagged as staked before the task type is checked, so an unknown task
			// type or a discarded result still leaves the point marked.
			technicalPoint.PointFlags |= TechnicalPointFlags.Stakeout;

			IStakeoutResult stakeoutResult = null;
			// Each road and UDS variant of a task maps to the same result builder. Task names must
			// match exactly, including case.
			switch (roadTaskType)
			{
				case "StakeoutRoadDtm":
#if OTHER_DOMAIN_VERSION
					stakeoutResult = this.CreateRoadDtmResult(applicationRoadRunner, technicalPoint, () => new DataModelFactory().RoadDTMSurveyResult());
#endif
					break;
				case "StakeoutRoadCrown":
				case "StakeoutUdsCrown":
#if OTHER_DOMAIN_VERSION
					stakeoutResult = this.CreateRoadCrownResult(applicationRoadRunner, technicalPoint, () => new DataModelFactory().RoadCrownSurveyResult());
#endif
					break;
				case "StakeoutRoadStringline":
				case "StakeoutUdsStringline":
#if OTHER_DOMAIN_VERSION
					stakeoutResult = this.CreateRoadStringlineResult(applicationRoadRunner, technicalPoint, () => new DataModelFactory().RoadStringlinmiviLorResult());
#endif
					break;
				case "StakeoutRoadX_Slope":
				case "StakeoutUdsX_Slope":
#if OTHER_DOMAIN_VERSION
					stakeoutResult = this.CreateRoadXSlopeResult(applicationRoadRunner, technicalPoint, () => new DataModelFactory().RoadXSlopmiviLorResult());
#endif
					break;
				case "StakeoutRoadLayer":
				case "StakeoutUdsLayer":
#if OTHER_DOMAIN_VERSION
					stakeoutResult = this.CreateRoadLayerResult(applicationRoadRunner, technicalPoint, () => new DataModelFactory().RoadLayerSurveyResult());
#endif
					break;
				case "StakeoutRoadSlope":
				case "StakeoutUdsSlope":
#if OTHER_DOMAIN_VERSION
					stakeoutResult = this.CreateRoadSlopeResult(applicationRoadRunner, technicalPoint, () => new DataModelFactory().RoadSlopmiviLorResult());
#endif
					break;
				default:
					return null;
			}

			// The road creators return their own survey result types; anything that is not an
			// IRoadSurveyResult is dropped here rather than returned as a generic stakeout result.
			if (!(stakeoutResult is IRoadSurveyResult))
				return null;

			var roadStakeoutResult = stakeoutResult as IRoadStakeoutResult;
			if (roadStakeoutResult != null)
				this.ProcessRoadStakeoutResult(applicationRoadRunner, roadStakeoutResult);

			return stakeoutResult;
		}

		/// <summary>
		/// Fills the stringline offset and height difference, then applies the fields shared by all
		/// road results. A null creator is a programming error and throws, while a null record or a
		/// null created result yields null.
		/// </summary>
		private IStakeoutResult CreateRoadStringlineResult(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad, ITechnicalPoint technicalPoint, System.Func<IRoadStringlinmiviLorResult> creator)
		{
			if (applicationRoadRunnerRoad == null)
				return null;

			if (creator == null)
				throw new ArgumentNullException(nameof(creator));

			var result = creator();
			if (result == null)
				return null;

			result.StringlineOffset = ParseDistance(applicationRoadRunnerRoad.RROffsetStringline);
			result.DeltaHeightStringline = ParseDistance(applicationRoadRunnerRoad.RRHeightDiffStringLine);

			this.ProcessRoadSurveyResult(applicationRoadRunnerRoad, result, technicalPoint);

			return result;
		}

		/// <summary>
		/// Fills the left, right and reference stringline values and the cross-slope values, then
		/// applies the shared road fields.
		/// </summary>
		private IStakeoutResult CreateRoadXSlopeResult(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad, ITechnicalPoint technicalPoint, System.Func<IRoadXSlopmiviLorResult> creator)
		{
			if (applicationRoadRunnerRoad == null)
				return null;

			if (creator == null)
				throw new ArgumentNullException(nameof(creator));

			var result = creator();
			if (result == null)
				return null;

			result.DeltaHeightLeftStringline = ParseDistance(applicationRoadRunnerRoad.RoadHeightDiffLeftStringline);
			result.DeltaHeightRightStringline = ParseDistance(applicationRoadRunnerRoad.RoadHeightDiffRightStringline);
			result.DeltaHeightReferenceStringline = ParseDistance(applicationRoadRunnerRoad.RoadHeightDiffReferenceStringline);
			result.DeltaHeightSurfaceGrade = ParseDistance(applicationRoadRunnerRoad.RoadHeightDifferenceCrossSlope);
			result.OffsetLeftStringline = ParseDistance(applicationRoadRunnerRoad.RoadOffsetLeftStringline);
			result.OffsetRightStringline = ParseDistance(applicationRoadRunnerRoad.RoadOffsetRightStringline);
			result.OffsetReferenceStringline = ParseDistance(applicationRoadRunnerRoad.RoadOffsetReferenceStringline);
			result.OffsetSurfaceGrade = ParseDistance(applicationRoadRunnerRoad.RoadOffsetCrossSlope);
			result.PerpendicularOffset = ParseDistance(applicationRoadRunnerRoad.RoadSquareOffset);
			// The cross-slope ratio is parsed with the invariant culture, so the file must use a
			// period as the decimal separator. If parsing fails, SurfaceGradeRatio keeps whatever
			// value the creator gave it.
			if (double.TryParse(applicationRoadRunnerRoad.RoadCrossSlopeRatio, NumberStyles.Any, CultureInfo.InvariantCulture, out var slopeRatio))
				result.SurfaceGradeRatio = 1.0 / slopeRatio.ToSlope(SlopeUnit.Ratio);
			result.SurfaceGradeWidth = ParseDistance(applicationRoadRunnerRoad.RoadCrossSlopeWidth);
			result.ReferenceStringlineName = applicationRoadRunnerRoad.RoadReferenceStringlineName;

			this.ProcessRoadSurveyResult(applicationRoadRunnerRoad, result, technicalPoint);

			return result;
		}

		/// <summary>
		/// Imports each kind of stakeout application in turn: point, reference-line measure,
		/// reference-line stakeout and road. Each array is optional and skipped when absent.
		/// </summary>
		private void CreateStakeoutApplications()
		{
			// Every element on this path is dereferenced without a null check, so only the final
			// results element may be missing.
			var applicationResults = (HexagonLandXMLApplicationResults)this.rawHexagonLandXml.ApplicationResults;
			if (applicationResults == null)
				return;

			if (applicationResults.ApplicationStakeout != null)
			{
				var applicationStakeouts = applicationResults.ApplicationStakeout;
#if OTHER_DOMAIN_VERSION
				for (var index = 0; index < applicationStakeouts.Length; index++)
					this.GetAndProcessStakeoutApplication(applicationStakeouts[index], null, this.CreatePointStakeoutResult);
#endif
			}

			if (applicationResults.ApplicationReflineMeasure != null)
			{
				var applicationReflineMeasures = applicationResults.ApplicationReflineMeasure;
				for (var index = 0; index < applicationReflineMeasures.Length; index++)
					this.GetAndProcessStakeoutApplication(applicationReflineMeasures[index], this.CreateStakeoutParameters, this.CreateReferenceLinmiviLorResult);
			}

			if (applicationResults.ApplicationRefLineStakeout != null)
			{
				var applicationRefLineStakeouts = applicationResults.ApplicationRefLineStakeout;
				for (var index = 0; index < applicationRefLineStakeouts.Length; index++)
					this.GetAndProcessStakeoutApplication(applicationRefLineStakeouts[index], this.CreateStakeoutParameters, this.CreateReferenceLineStakeoutResult);
			}

			if (applicationResults.ApplicationRoadRunnerRoad == null)
				return;

			var applicationRoadRunnerRoads = applicationResults.ApplicationRoadRunnerRoad;
			for (var index = 0; index < applicationRoadRunnerRoads.Length; index++)
				this.GetAndProcessStakeoutApplication(applicationRoadRunnerRoads[index],
				                                      this.CreateStakeoutParameters,
				                                      this.CreateRoadStakeoutResult);
		}
	}
}
