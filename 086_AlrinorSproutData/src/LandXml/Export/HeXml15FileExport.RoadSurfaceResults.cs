using System.Globalization;
using Alrinor.Sprout.Data.LandXml.HeXml.V15;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Export
{
	internal sealed partial class HeXml15FileExport : LandXml12FileExport
	{
		private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(IRoadLayerSurveyResult roadLayerSurveyResult, IStakeoutApplication stakeoutApplication)
		{
			HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad roadRunnerRoad = CreateCommonHexagonApplicationRoadRunnerRoad(roadLayerSurveyResult, stakeoutApplication);
			// If the common part cannot be built, no element is produced for this result.
			if (roadRunnerRoad == null)
			{
				return null;
			}
			// Each result type writes its own task type code. Readers of the file tell the task
			// apart by this value.
			roadRunnerRoad.RoadTaskType = "4808";
			// A NaN value means the quantity was not measured. The value is then left out, and its
			// Specified flag stays false so the serializer omits the element instead of writing a
			// default zero.
			if (!double.IsNaN(roadLayerSurveyResult.DeltaHeightLeftStringline))
			{
				roadRunnerRoad.RoadHeightDiffLeftStringline = roadLayerSurveyResult.DeltaHeightLeftStringline.ToDistanceInUnit(LinearUnit);
				roadRunnerRoad.RoadHeightDiffLeftStringlineSpecified = true;
			}
			if (!double.IsNaN(roadLayerSurveyResult.DeltaHeightRightStringline))
			{
				roadRunnerRoad.RoadHeightDiffRightStringline = roadLayerSurveyResult.DeltaHeightRightStringline.ToDistanceInUnit(LinearUnit);
				roadRunnerRoad.RoadHeightDiffRightStringlineSpecified = true;
			}
#if OTHER_DOMAIN_VERSION // IRoadLayerSurveyResult.DeltaHeightDesign
			if (!double.IsNaN(roadLayerSurveyResult.DeltaHeightDesign))
			{
				roadRunnerRoad.RoadHeightDiff = roadLayerSurveyResult.DeltaHeightDesign.ToDistanceInUnit(LinearUnit);
				roadRunnerRoad.RoadHeightDiffSpecified = true;
			}
#endif
#if OTHER_DOMAIN_VERSION // IRoadLayerSurveyResult.DistanceOffset
			if (!double.IsNaN(roadLayerSurveyResult.DistanceOffset))
			{
				roadRunnerRoad.RoadMeasuredDistanceOffset = roadLayerSurveyResult.DistanceOffset.ToDistanceInUnit(LinearUnit);
				roadRunnerRoad.RoadMeasuredDistanceOffsetSpecified = true;
			}
#endif
			if (!double.IsNaN(roadLayerSurveyResult.PerpendicularOffset))
			{
				roadRunnerRoad.RoadSquareOffset = roadLayerSurveyResult.PerpendicularOffset.ToDistanceInUnit(LinearUnit);
				roadRunnerRoad.RoadSquareOffsetSpecified = true;
			}
#if OTHER_DOMAIN_VERSION // IRoadLayerSurveyResult.DistanceHorizontalMonitor
			if (!double.IsNaN(roadLayerSurveyResult.DistanceHorizontalMonitor))
			{
				// This element is a string with no Specified flag. An unmeasured value leaves it
				// unset, and InvariantCulture keeps the decimal point independent of the device
				// locale.
				roadRunnerRoad.RoadHorDistMon = roadLayerSurveyResult.DistanceHorizontalMonitor.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture);
			}
#endif
			if (!double.IsNaN(roadLayerSurveyResult.SurfaceGradeRatio))
			{
				roadRunnerRoad.RoadLayerCrossSlopeSpecified = true;
				// The result holds a grade ratio, so its reciprocal is the slope fraction before
				// conversion to percent: a ratio of 50 gives 1/50 = 0.02, written as 2. A ratio of
				// zero gives infinity in double arithmetic, not an exception.
				roadRunnerRoad.RoadLayerCrossSlope = (1.0 / roadLayerSurveyResult.SurfaceGradeRatio).ToSlopeInUnit(SlopeUnit.Percent);
			}
			// The stringline names are only written when the application parameter is of the layer
			// type. With any other parameter the name elements stay unset while the measured
			// values are still exported.
			IStakeoutRoadLayerParameter layerParameter = stakeoutApplication.Parameter as IStakeoutRoadLayerParameter;
			if (layerParameter != null)
			{
				roadRunnerRoad.RoadLeftStringlineName = layerParameter.LeftStringlineName;
				roadRunnerRoad.RoadRightStringlineName = layerParameter.RightStringlineName;
			}
			return roadRunnerRoad;
		}

		private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(IRoadCrownSurveyResult roadCrownSurveyResult, IStakeoutApplication stakeoutApplication)
		{
			HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad roadRunnerRoad = CreateCommonHexagonApplicationRoadRunnerRoad(roadCrownSurveyResult, stakeoutApplication);
			if (roadRunnerRoad == null)
			{
				return null;
			}
			roadRunnerRoad.RoadTaskType = "4756";
			// The active cross slope records which stringline served as the reference for this
			// crown measurement.
#if OTHER_DOMAIN_VERSION // IRoadCrownSurveyResult.RoadReferenceStringline
			roadRunnerRoad.RoadActiveCrossSlope = ToCrossSlopeType(roadCrownSurveyResult.RoadReferenceStringline);
#endif
			if (!double.IsNaN(roadCrownSurveyResult.DeltaHeightLeftStringline))
			{
				roadRunnerRoad.RoadHeightDiffLeftStringline = roadCrownSurveyResult.DeltaHeightLeftStringline.ToDistanceInUnit(LinearUnit);
				roadRunnerRoad.RoadHeightDiffLeftStringlineSpecified = true;
			}
			if (!double.IsNaN(roadCrownSurveyResult.DeltaHeightRightStringline))
			{
				roadRunnerRoad.RoadHeightDiffRightStringline = roadCrownSurveyResult.DeltaHeightRightStringline.ToDistanceInUnit(LinearUnit);
				roadRunnerRoad.RoadHeightDiffRightStringlineSpecified = true;
			}
			if (!double.IsNaN(roadCrownSurveyResult.DeltaHeightMiddleStringline))
			{
				roadRunnerRoad.RoadHeightDiffMidStringline = roadCrownSurveyResult.DeltaHeightMiddleStringline.ToDistanceInUnit(LinearUnit);
				roadRunnerRoad.RoadHeightDiffMidStringlineSpecified = true;
			}
			if (!double.IsNaN(roadCrownSurveyResult.OffsetLeftStringline))
			{
				roadRunnerRoad.RoadOffsetLeftStringline = roadCrownSurveyResult.OffsetLeftStringline.ToDistanceInUnit(LinearUnit);
				roadRunnerRoad.RoadOffsetLeftStringlineSpecified = true;
			}
			if (!double.IsNaN(roadCrownSurveyResult.OffsetRightStringline))
			{
				roadRunnerRoad.RoadOffsetRightStringline = roadCrownSurveyResult.OffsetRightStringline.ToDistanceInUnit(LinearUnit);
				roadRunnerRoad.RoadOffsetRightStringlineSpecified = true;
			}
#if OTHER_DOMAIN_VERSION // IRoadCrownSurveyResult.DeltaHeightDesign
			if (!double.IsNaN(roadCrownSurveyResult.DeltaHeightDesign))
			{
				roadRunnerRoad.RoadHeightDiff = roadCrownSurveyResult.DeltaHeightDesign.ToDistanceInUnit(LinearUnit);
				roadRunnerRoad.RoadHeightDiffSpecified = true;
			}
#endif
#if OTHER_DOMAIN_VERSION // IRoadCrownSurveyResult.DistanceOffset
			if (!double.IsNaN(roadCrownSurveyResult.DistanceOffset))
			{
				roadRunnerRoad.RoadMeasuredDistanceOffset = roadCrownSurveyResult.DistanceOffset.ToDistanceInUnit(LinearUnit);
				roadRunnerRoad.RoadMeasuredDistanceOffsetSpecified = true;
			}
#endif
			if (!double.IsNaN(roadCrownSurveyResult.OffsetMiddleStringline))
			{
				roadRunnerRoad.RoadOffsetMidStringline = roadCrownSurveyResult.OffsetMiddleStringline.ToDistanceInUnit(LinearUnit);
				roadRunnerRoad.RoadOffsetMidStringlineSpecified = true;
			}
			// The left and right slopes use the same reciprocal conversion as the layer cross
			// slope. Each side is written only when its own ratio was measured.
			if (!double.IsNaN(roadCrownSurveyResult.LeftSurfaceGradeRatio))
			{
				roadRunnerRoad.RoadActiveCrossSlopeLeft = (1.0 / roadCrownSurveyResult.LeftSurfaceGradeRatio).ToSlopeInUnit(SlopeUnit.Percent);
				roadRunnerRoad.RoadActiveCrossSlopeLeftSpecified = true;
			}
			if (!double.IsNaN(roadCrownSurveyResult.RightSurfaceGradeRatio))
			{
				roadRunnerRoad.RoadActiveCrossSlopeRight = (1.0 / roadCrownSurveyResult.RightSurfaceGradeRatio).ToSlopeInUnit(SlopeUnit.Percent);
				roadRunnerRoad.RoadActiveCrossSlopeRightSpecified = true;
			}
#if OTHER_DOMAIN_VERSION // IRoadCrownSurveyResult.PerpendicularOffset
			if (!double.IsNaN(roadCrownSurveyResult.PerpendicularOffset))
			{
				roadRunnerRoad.RoadSquareOffset = roadCrownSurveyResult.PerpendicularOffset.ToDistanceInUnit(LinearUnit);
				roadRunnerRoad.RoadSquareOffsetSpecified = true;
			}
#endif
			// The middle stringline name exists only for crowns. All three names are skipped when
			// the parameter is not a crown parameter.
			IStakeoutRoadCrownParameter crownParameter = stakeoutApplication.Parameter as IStakeoutRoadCrownParameter;
			if (crownParameter != null)
			{
				roadRunnerRoad.RoadLeftStringlineName = crownParameter.LeftStringlineName;
				roadRunnerRoad.RoadRightStringlineName = crownParameter.RightStringlineName;
				roadRunnerRoad.RoadMidStringlineName = crownParameter.MiddleStringlineName;
			}
			return roadRunnerRoad;
		}

		private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(IRoadDTMSurveyResult roadDtmSurveyResult, IStakeoutApplication stakeoutApplication)
		{
			HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad roadRunnerRoad = CreateCommonHexagonApplicationRoadRunnerRoad(roadDtmSurveyResult, stakeoutApplication);
			if (roadRunnerRoad == null)
			{
				return null;
			}
			roadRunnerRoad.RoadTaskType = "5044";
			if (!double.IsNaN(roadDtmSurveyResult.DTMHeight))
			{
				roadRunnerRoad.RRDTMHeight = roadDtmSurveyResult.DTMHeight.ToDistanceInUnit(LinearUnit);
				roadRunnerRoad.RRDTMHeightSpecified = true;
			}
			if (!double.IsNaN(roadDtmSurveyResult.DeltaHeightDTM))
			{
				roadRunnerRoad.RRDTMDeltaHeight = roadDtmSurveyResult.DeltaHeightDTM.ToDistanceInUnit(LinearUnit);
				roadRunnerRoad.RRDTMDeltaHeightSpecified = true;
			}
#if OTHER_DOMAIN_VERSION // IRoadDTMSurveyResult.DeltaHeightDesign
			if (!double.IsNaN(roadDtmSurveyResult.DeltaHeightDesign))
			{
				roadRunnerRoad.RRDTMHeightDiff = roadDtmSurveyResult.DeltaHeightDesign.ToDistanceInUnit(LinearUnit);
				roadRunnerRoad.RRDTMHeightDiffSpecified = true;
			}
#endif
			if (!double.IsNaN(roadDtmSurveyResult.FlowDirection))
			{
				// The flow direction is written as text with InvariantCulture, so files read the
				// same on any locale. A NaN direction leaves the element unset.
				roadRunnerRoad.RRDTMFlowDirection = roadDtmSurveyResult.FlowDirection.ToAngleInUnit(AngularUnit).ToString(CultureInfo.InvariantCulture);
			}
#if OTHER_DOMAIN_VERSION // IRoadDTMSurveyResult.TriangleFlowRatio
			if (!double.IsNaN(roadDtmSurveyResult.TriangleFlowRatio))
			{
				roadRunnerRoad.RRDTMTriangleFlowRatioSpecified = true;
				// The flow ratio is turned into a slope the same way as the cross slopes, then
				// that percent value is passed through the angular unit conversion. Keep this
				// order, because converting to an angle first would change the result.
				roadRunnerRoad.RRDTMTriangleFlowRatio = (1.0 / roadDtmSurveyResult.TriangleFlowRatio).ToSlopeInUnit(SlopeUnit.Percent).ToAngleInUnit(AngularUnit);
			}
#endif
			// The job and model names identify the terrain model the heights were compared
			// against. They are left unset for any other parameter type.
			IStakeoutRoadDTMParameter dtmParameter = stakeoutApplication.Parameter as IStakeoutRoadDTMParameter;
			if (dtmParameter != null)
			{
#if OTHER_DOMAIN_VERSION // IStakeoutRoadDTMParameter.TriangleJobName
				roadRunnerRoad.RRDTMJobName = dtmParameter.TriangleJobName;
#endif
#if OTHER_DOMAIN_VERSION // IStakeoutRoadDTMParameter.TriangleModelName
				roadRunnerRoad.RRDTMModelName = dtmParameter.TriangleModelName;
#endif
			}
			return roadRunnerRoad;
		}

		private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(IRoadXSlopeStakeoutResult roadXSlopeStakeoutResult, IStakeoutApplication stakeoutApplication)
		{
			// The implicit conversion to the survey interface does not change the reference. A
			// null argument is therefore caught here and nothing is exported for it.
			IRoadXSlopmiviLorResult roadXSlopmiviLorResult = roadXSlopeStakeoutResult;
			if (roadXSlopmiviLorResult == null)
			{
				return null;
			}
			// This calls the survey-result overload, which fills every shared field and sets its
			// own task type. The stakeout task type must be assigned after this call, or the
			// survey value would overwrite it.
			HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad roadRunnerRoad = CreateHexagonApplicationRoadRunnerRoad(roadXSlopmiviLorResult, stakeoutApplication);
			if (roadRunnerRoad == null)
			{
				return null;
			}
			// This overwrites the task type set by the survey-result overload. The stakeout fields
			// are then added on top of the survey fields.
			roadRunnerRoad.RoadTaskType = "5014";
			ProcessRoadStakeoutResult(roadXSlopeStakeoutResult, roadRunnerRoad);
			return roadRunnerRoad;
		}

		private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(IRoadStringlineStakeoutResult roadStringlineStakeoutResult, IStakeoutApplication stakeoutApplication)
		{
			IRoadStringlinmiviLorResult roadStringlinmiviLorResult = roadStringlineStakeoutResult;
			if (roadStringlinmiviLorResult == null)
			{
				return null;
			}
			HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad roadRunnerRoad = CreateHexagonApplicationRoadRunnerRoad(roadStringlinmiviLorResult, stakeoutApplication);
			if (roadRunnerRoad == null)
			{
				return null;
			}
			// This is the same pattern as the cross-slope overload. The task type is set after the
			// survey overload has run and before the stakeout fields are added.
			roadRunnerRoad.RoadTaskType = "4948";
			ProcessRoadStakeoutResult(roadStringlineStakeoutResult, roadRunnerRoad);
			return roadRunnerRoad;
		}

		private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(IRoadSlopeStakeoutResult roadSlopeStakeoutResult, IStakeoutApplication stakeoutApplication)
		{
			IRoadSlopmiviLorResult roadSlopmiviLorResult = roadSlopeStakeoutResult;
			if (roadSlopmiviLorResult == null)
			{
				return null;
			}
			HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad roadRunnerRoad = CreateHexagonApplicationRoadRunnerRoad(roadSlopmiviLorResult, stakeoutApplication);
			if (roadRunnerRoad == null)
			{
				return null;
			}
			// The task type must again come after the survey overload call so that it is not
			// overwritten.
			roadRunnerRoad.RoadTaskType = "4886";
			ProcessRoadStakeoutResult(roadSlopeStakeoutResult, roadRunnerRoad);
			return roadRunnerRoad;
		}
	}
}
