using Alrinor.Sprout.Data;
using Alrinor.Sprout.Data.LandXml.HeXml.V16;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;
using System;
using System.Globalization;
using Alrinor.Sprout.Data.LandXml;
using Alrinor.Sprout.Extensions.Collections;
using Alrinor.Sprout.Math;
using V15 = Alrinor.Sprout.Data.LandXml.HeXml.V15;
using Alrinor.Sprout.Geometry;

namespace Alrinor.Sprout.Data.LandXml.Export
{
	internal sealed partial class HeXml16FileExport : LandXml12FileExport
	{
		#region Registers

		private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(
			IRoadSurveyResult roadSurveyResult,
			IStakeoutApplication stakeoutApplication)
		{
			HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad = null;

			// Each cast is taken up front, and the chain below picks the first one that matches.
			// Stakeout results are tested first, so a result that also implements one of the
			// survey interfaces is exported as a stakeout record. Reordering the chain changes
			// which overload handles such results.
			IRoadStakeoutResult roadStakeoutResult = roadSurveyResult as IRoadStakeoutResult;
			IRoadCrownSurveyResult roadCrownSurveyResult = roadSurveyResult as IRoadCrownSurveyResult;
			IRoadLayerSurveyResult roadLayerSurveyResult = roadSurveyResult as IRoadLayerSurveyResult;
			IRoadSlopmiviLorResult roadSlopmiviLorResult = roadSurveyResult as IRoadSlopmiviLorResult;
			IRoadStringlinmiviLorResult roadStringlinmiviLorResult = roadSurveyResult as IRoadStringlinmiviLorResult;
			IRoadXSlopmiviLorResult roadXSlopmiviLorResult = roadSurveyResult as IRoadXSlopmiviLorResult;
			IRoadDTMSurveyResult roadDTMSurveyResult = roadSurveyResult as IRoadDTMSurveyResult;

			if (roadStakeoutResult != null)
			{
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad = this.CreateHexagonApplicationRoadRunnerRoad(roadStakeoutResult, stakeoutApplication);
			}
			else if (roadCrownSurveyResult != null)
			{
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad = this.CreateHexagonApplicationRoadRunnerRoad(roadCrownSurveyResult, stakeoutApplication);
			}
			else if (roadLayerSurveyResult != null)
			{
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad = this.CreateHexagonApplicationRoadRunnerRoad(roadLayerSurveyResult, stakeoutApplication);
			}
			else if (roadSlopmiviLorResult != null)
			{
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad = this.CreateHexagonApplicationRoadRunnerRoad(roadSlopmiviLorResult, stakeoutApplication);
			}
			else if (roadStringlinmiviLorResult != null)
			{
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad = this.CreateHexagonApplicationRoadRunnerRoad(roadStringlinmiviLorResult, stakeoutApplication);
			}
			else if (roadXSlopmiviLorResult != null)
			{
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad = this.CreateHexagonApplicationRoadRunnerRoad(roadXSlopmiviLorResult, stakeoutApplication);
			}
			else if (roadDTMSurveyResult != null)
			{
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad = this.CreateHexagonApplicationRoadRunnerRoad(roadDTMSurveyResult, stakeoutApplication);
			}

			// When no overload recognises the result type, or the chosen overload gets a null
			// application, nothing is exported and the extra terrain and second-line data are
			// skipped as well.
			if (hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad == null)
			{
				return hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad;
			}

			// Reference-terrain fields are added on top of whatever the type-specific overload
			// already filled in. Each value is written only when it is not NaN, and its Specified
			// flag is set alongside it so the serializer emits the element.
			if (roadSurveyResult.ExtraDTM != null)
			{
				IRoadReferenceDTMSurveyResult roadReferenceDTMSurveyResult = roadSurveyResult.ExtraDTM;
#if OTHER_DOMAIN_VERSION
				if (!string.IsNullOrEmpty(roadReferenceDTMSurveyResult.ReferenceStringlineName))
				{
					hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadReferenceDTMStringlineName = roadReferenceDTMSurveyResult.ReferenceStringlineName;
				}
#endif
#if OTHER_DOMAIN_VERSION
				if (!double.IsNaN(roadReferenceDTMSurveyResult.ReferenceSlope) && !Math.MathPrecision.AlmostZero(roadReferenceDTMSurveyResult.ReferenceSlope))
				{
					// Stored as the reciprocal because the ratio unit expects its input the other
					// way round, so a reference slope of 0.5 is written as 2.0 before unit
					// conversion. The check above excludes NaN and values almost zero, so the
					// division never produces infinity here.
					hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadReferenceDTMGrade = (1.0 / roadReferenceDTMSurveyResult.ReferenceSlope).ToSlopeInUnit(SlopeUnit.Ratio);
					hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadReferenceDTMGradeSpecified = true;
				}
#endif
#if OTHER_DOMAIN_VERSION
				if (!double.IsNaN(roadReferenceDTMSurveyResult.DeltaHeightReferenceStringline))
				{
					hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadReferenceDTMHeightDifference = roadReferenceDTMSurveyResult.DeltaHeightReferenceStringline.ToLinearInUnit(LinearUnit);
					hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadReferenceDTMHeightDifferenceSpecified = true;
				}
#endif
#if OTHER_DOMAIN_VERSION
				if (!double.IsNaN(roadReferenceDTMSurveyResult.OffsetReferenceStringline))
				{
					hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadReferenceDTMOOS = roadReferenceDTMSurveyResult.OffsetReferenceStringline.ToLinearInUnit(LinearUnit);
					hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadReferenceDTMOOSSpecified = true;
				}
#endif
#if OTHER_DOMAIN_VERSION
				if (!double.IsNaN(roadReferenceDTMSurveyResult.ReferenceDirection))
				{
					// The direction has no Specified flag. It is converted to the job's angular
					// unit and written as invariant-culture text, so the decimal separator does
					// not depend on the machine's locale.
					hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadReferenceDTMDirection = roadReferenceDTMSurveyResult.ReferenceDirection.ToAngleInUnit(AngularUnit).ToString(CultureInfo.InvariantCulture);
				}
#endif
			}

			// The second-line block runs after the reference-terrain block and is independent of
			// it. The early return below leaves any reference-terrain values already set in place.
#if OTHER_DOMAIN_VERSION
			IRoadReferenceLinmiviLorResult roadReferenceLinmiviLorResult = roadSurveyResult.ExtraReferenceLine;
#endif
#if OTHER_DOMAIN_VERSION
			if (roadReferenceLinmiviLorResult == null)
			{
				return hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad;
			}
#endif

#if OTHER_DOMAIN_VERSION
			if (!double.IsNaN(roadReferenceLinmiviLorResult.DefinedHorizontalOffset))
			{
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.Road2ndLineDefinedHzOffset = roadReferenceLinmiviLorResult.DefinedHorizontalOffset.ToDistanceInUnit(LinearUnit);
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.Road2ndLineDefinedHzOffsetSpecified = true;
			}
#endif
#if OTHER_DOMAIN_VERSION
			if (!double.IsNaN(roadReferenceLinmiviLorResult.DefinedVerticalOffset))
			{
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.Road2ndLineDefinedVertOffset = roadReferenceLinmiviLorResult.DefinedVerticalOffset.ToDistanceInUnit(LinearUnit);
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.Road2ndLineDefinedVertOffsetSpecified = true;
			}
#endif
#if OTHER_DOMAIN_VERSION
			if (!double.IsNaN(roadReferenceLinmiviLorResult.ActualVerticalOffset))
			{
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.Road2ndLineActualVertOffset = roadReferenceLinmiviLorResult.ActualVerticalOffset.ToDistanceInUnit(LinearUnit);
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.Road2ndLineActualVertOffsetSpecified = true;
			}
#endif
#if OTHER_DOMAIN_VERSION
			if (!double.IsNaN(roadReferenceLinmiviLorResult.ActualHorizontalOffset))
			{
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.Road2ndLineActualHzOffset = roadReferenceLinmiviLorResult.ActualHorizontalOffset.ToDistanceInUnit(LinearUnit);
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.Road2ndLineActualHzOffsetSpecified = true;
			}
#endif
#if OTHER_DOMAIN_VERSION
			if (!string.IsNullOrEmpty(roadReferenceLinmiviLorResult.Road2ndLineName))
			{
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.Road2ndLineName = roadReferenceLinmiviLorResult.Road2ndLineName;
			}
#endif
#if OTHER_DOMAIN_VERSION
			if (!double.IsNaN(roadReferenceLinmiviLorResult.PolylineDistance))
			{
				// Polyline distance goes through the distance conversion, while the other offsets
				// here use the linear conversion.
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.Road2ndLinePolylineDistance = roadReferenceLinmiviLorResult.PolylineDistance.ToDistanceInUnit(LinearUnit);
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.Road2ndLinePolylineDistanceSpecified = true;
			}
#endif
			return hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad;
		}

		/// <summary>
		/// Picks the stakeout overload for the concrete stakeout type and checks crown, layer,
		/// slope, stringline and cross-slope in that order. A null result or null application
		/// yields null. Stakeout types not listed here, such as terrain-model stakeout, also yield
		/// null.
		/// </summary>
		private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(IRoadStakeoutResult roadStakeoutResult, IStakeoutApplication stakeoutApplication)
		{
			if (roadStakeoutResult == null || stakeoutApplication == null)
			{
				return null;
			}

			IRoadCrownStakeoutResult roadCrownStakeoutResult = roadStakeoutResult as IRoadCrownStakeoutResult;
			if (roadCrownStakeoutResult != null)
			{
				return this.CreateHexagonApplicationRoadRunnerRoad(roadCrownStakeoutResult, stakeoutApplication);
			}

			IRoadLayerStakeoutResult roadLayerStakeoutResult = roadStakeoutResult as IRoadLayerStakeoutResult;
			if (roadLayerStakeoutResult != null)
			{
				return this.CreateHexagonApplicationRoadRunnerRoad(roadLayerStakeoutResult, stakeoutApplication);
			}

			IRoadSlopeStakeoutResult roadSlopeStakeoutResult = roadStakeoutResult as IRoadSlopeStakeoutResult;
			if (roadSlopeStakeoutResult != null)
			{
				return this.CreateHexagonApplicationRoadRunnerRoad(roadSlopeStakeoutResult, stakeoutApplication);
			}

			IRoadStringlineStakeoutResult roadStringlineStakeoutResult = roadStakeoutResult as IRoadStringlineStakeoutResult;
			if (roadStringlineStakeoutResult != null)
			{
				return this.CreateHexagonApplicationRoadRunnerRoad(roadStringlineStakeoutResult, stakeoutApplication);
			}

			IRoadXSlopeStakeoutResult roadXSlopeStakeoutResult = roadStakeoutResult as IRoadXSlopeStakeoutResult;
			if (roadXSlopeStakeoutResult != null)
			{
				return this.CreateHexagonApplicationRoadRunnerRoad(roadXSlopeStakeoutResult, stakeoutApplication);
			}
			return null;
		}

		/// <summary>
		/// Builds the cross-slope record on top of the common record. Each numeric field is
		/// converted to the job's linear unit and written only when it is not NaN, with its
		/// Specified flag set so the serializer includes it.
		/// </summary>
		private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(IRoadXSlopmiviLorResult roadXSlopmiviLorResult, IStakeoutApplication stakeoutApplication)
		{
			HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad = this.CreateCommonHexagonApplicationRoadRunnerRoad(roadXSlopmiviLorResult, stakeoutApplication);
			if (hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad == null)
			{
				return null;
			}
			// Cross-slope records always carry an empty task string, never null.
			hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadTask = "";
			if (!double.IsNaN(roadXSlopmiviLorResult.SurfaceGradeRatio))
			{
				// Inverted the same way as the reference-terrain grade, so a surface grade ratio
				// of 0.25 is written as 4.0 in ratio units. Only NaN is checked before dividing,
				// so a grade of exactly zero yields positive infinity and a negative zero yields
				// negative infinity.
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadCrossSlopeRatio = (1.0 / roadXSlopmiviLorResult.SurfaceGradeRatio).ToSlopeInUnit(SlopeUnit.Ratio);
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadCrossSlopeRatioSpecified = true;
			}
#if OTHER_DOMAIN_VERSION
			if (!double.IsNaN(roadXSlopmiviLorResult.DesignHeightSurfaceGrade))
			{
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadDesignHeightCrossSlope = roadXSlopmiviLorResult.DesignHeightSurfaceGrade.ToLinearInUnit(LinearUnit);
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadDesignHeightCrossSlopeSpecified = true;
			}
#endif
#if OTHER_DOMAIN_VERSION
			if (!double.IsNaN(roadXSlopmiviLorResult.DeltaCrossSlope))
			{
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadDeltaCrossSlope = roadXSlopmiviLorResult.DeltaCrossSlope.ToLinearInUnit(LinearUnit);
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadDeltaCrossSlopeSpecified = true;
			}
#endif
			if (!double.IsNaN(roadXSlopmiviLorResult.OffsetSurfaceGrade))
			{
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadOffsetCrossSlope = roadXSlopmiviLorResult.OffsetSurfaceGrade.ToDistanceInUnit(LinearUnit);
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadOffsetCrossSlopeSpecified = true;
			}
			if (!double.IsNaN(roadXSlopmiviLorResult.DeltaHeightSurfaceGrade))
			{
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadHeightDifferenceCrossSlope = roadXSlopmiviLorResult.DeltaHeightSurfaceGrade.ToDistanceInUnit(LinearUnit);
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadHeightDifferenceCrossSlopeSpecified = true;
			}
			if (!double.IsNaN(roadXSlopmiviLorResult.DeltaHeightReferenceStringline))
			{
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadHeightDifferenceReferenceStringline = roadXSlopmiviLorResult.DeltaHeightReferenceStringline.ToDistanceInUnit(LinearUnit);
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadHeightDifferenceReferenceStringlineSpecified = true;
			}
			if (!double.IsNaN(roadXSlopmiviLorResult.OffsetReferenceStringline))
			{
				// Reference and right-stringline offsets use the distance conversion, while the
				// left-stringline offset uses the linear conversion.
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadOffsetReferenceStringline = roadXSlopmiviLorResult.OffsetReferenceStringline.ToDistanceInUnit(LinearUnit);
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadOffsetReferenceStringlineSpecified = true;
			}
			// Copied without a null or empty check, unlike the names in the reference-terrain and
			// second-line blocks, so a null name is passed through unchanged.
			hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadReferenceStringlineName = roadXSlopmiviLorResult.ReferenceStringlineName;
			if (!double.IsNaN(roadXSlopmiviLorResult.OffsetLeftStringline))
			{
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadOffsetLeftStringline = roadXSlopmiviLorResult.OffsetLeftStringline.ToDistanceInUnit(LinearUnit);
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadOffsetLeftStringlineSpecified = true;
			}
			if (!double.IsNaN(roadXSlopmiviLorResult.DeltaHeightLeftStringline))
			{
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadHeightDifferenceLeftStringline = roadXSlopmiviLorResult.DeltaHeightLeftStringline.ToDistanceInUnit(LinearUnit);
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadHeightDifferenceLeftStringlineSpecified = true;
			}
			if (!double.IsNaN(roadXSlopmiviLorResult.OffsetRightStringline))
			{
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadOffsetRightStringline = roadXSlopmiviLorResult.OffsetRightStringline.ToDistanceInUnit(LinearUnit);
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadOffsetRightStringlineSpecified = true;
			}
			if (!double.IsNaN(roadXSlopmiviLorResult.DeltaHeightRightStringline))
			{
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadHeightDifferenceRightStringline = roadXSlopmiviLorResult.DeltaHeightRightStringline.ToDistanceInUnit(LinearUnit);
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadHeightDifferenceRightStringlineSpecified = true;
			}

			// Left and right stringline names come from the application's parameters rather than
			// from the result. When the parameters are not cross-slope parameters, these names are
			// left as the common record set them.
#if OTHER_DOMAIN_VERSION
			IStakeoutRoadXSlopeParameter stakeoutRoadXSlopeParameter = stakeoutApplication.Parameters as IStakeoutRoadXSlopeParameter;
#endif
#if OTHER_DOMAIN_VERSION
			if (stakeoutRoadXSlopeParameter != null)
			{
#if OTHER_DOMAIN_VERSION
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadLeftStringlineName = stakeoutRoadXSlopeParameter.LeftData;
#endif
#if OTHER_DOMAIN_VERSION
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadRightStringlineName = stakeoutRoadXSlopeParameter.RightData;
#endif
			}
#endif
			return hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad;
		}

		#endregion Registers
	}
}
