using System.Globalization;
using Alrinor.Sprout.Data.LandXml.HeXml.V16;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Stakeout;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Export
{
	/// <summary>
	///     表示 Hexagon HeXML v1.6 的任務項目數據輸出類別。
	///     版本: 1.6 <br />
	/// </summary>
	internal sealed partial class HeXml16FileExport : LandXml12FileExport
	{
		#region private
		/// <summary>
		///     建立施工放樣應用程式設定測量結果內容。
		/// </summary>
		/// <param name="roadStringlinmiviLorResult">指定道路標線任務測量結果。</param>
		/// <param name="stakeoutApplication">指定施工放樣應用程式設定元件。</param>
		private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(
			IRoadStringlinmiviLorResult roadStringlinmiviLorResult, IStakeoutApplication stakeoutApplication)
		{
			// Every step below runs only when the common builder returns a non-null element; a
			// null result is passed straight back to the caller.
			HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad roadRunnerRoad =
				this.CreateCommonHexagonApplicationRoadRunnerRoad(roadStringlinmiviLorResult, stakeoutApplication);
			if (roadRunnerRoad != null)
			{
				// SchemeIndex is cast to Scheme and mapped to the exported task type, so the index
				// must be a valid Scheme value for the mapping.
#if OTHER_DOMAIN_VERSION
				roadRunnerRoad.RoadTaskType = (taskType)EnumHelper.SchemeToTaskType((Scheme)roadStringlinmiviLorResult.SchemeIndex);
#endif

				// 道路標線
#if OTHER_DOMAIN_VERSION
				if (System.Double.IsNaN(roadStringlinmiviLorResult.DistanceStringline) == false)
				{
					// RoadStringLine is a string and has no Specified flag. The converted distance
					// is written with the invariant culture, so the decimal separator is always a
					// point whatever the machine locale.
					roadRunnerRoad.RoadStringLine = roadStringlinmiviLorResult.DistanceStringline.ToDistanceInUnit(LinearUnit)
						.ToString(CultureInfo.InvariantCulture);
				}
#endif

				// NaN marks a value that was not measured. It is skipped, and its Specified flag
				// stays false so the element is left out of the output.
				if (System.Double.IsNaN(roadStringlinmiviLorResult.DeltaHeightStringline) == false)
				{
					roadRunnerRoad.RRHeightDiffStringLine = roadStringlinmiviLorResult.DeltaHeightStringline.ToDistanceInUnit(LinearUnit);
					roadRunnerRoad.RRHeightDiffStringLineSpecified = true;
				}

				// The design line name is written only when the application's parameter is a
				// stringline parameter; for any other parameter type the name stays unset.
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
				var stakeOutParameter =
					HeXml16CommonFileExport.GetApplicationParameter(stakeoutApplication) as IStakeoutRoadStringlineParameter;
#endif
#if OTHER_DOMAIN_VERSION // uses a guarded local or member
				if (stakeOutParameter != null)
				{
#if OTHER_DOMAIN_VERSION
					roadRunnerRoad.RoadStringLineName = stakeOutParameter.SelectedDistanceStringlineName;
#endif
				}
#endif
			}

			return roadRunnerRoad;
		}

		/// <summary>
		///     建立施工放樣應用程式設定測量結果內容。
		/// </summary>
		/// <param name="roadSlopmiviLorResult">指定道路邊坡任務測量結果。</param>
		/// <param name="stakeoutApplication">指定施工放樣應用程式設定元件。</param>
		private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(
			IRoadSlopmiviLorResult roadSlopmiviLorResult, IStakeoutApplication stakeoutApplication)
		{
			// As with the stringline result, nothing is filled in when the common builder returns
			// null.
			HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad roadRunnerRoad =
				this.CreateCommonHexagonApplicationRoadRunnerRoad(roadSlopmiviLorResult, stakeoutApplication);
			if (roadRunnerRoad != null)
			{
#if OTHER_DOMAIN_VERSION
				roadRunnerRoad.RoadTaskType = (taskType)EnumHelper.SchemeToTaskType((Scheme)roadSlopmiviLorResult.SchemeIndex);
#endif

				// 道路邊坡
				if (System.Double.IsNaN(roadSlopmiviLorResult.VerticalDistance) == false)
				{
					roadRunnerRoad.RRStake1DDiff =
						roadSlopmiviLorResult.VerticalDistance.ToDistanceInUnit(LinearUnit);
					roadRunnerRoad.RRStake1DDiffSpecified = true;
				}

				if (System.Double.IsNaN(roadSlopmiviLorResult.HorizontalDistance) == false)
				{
					roadRunnerRoad.RRStake2DDiff = roadSlopmiviLorResult.HorizontalDistance.ToDistanceInUnit(LinearUnit);
					roadRunnerRoad.RRStake2DDiffSpecified = true;
				}

#if OTHER_DOMAIN_VERSION
				if (System.Double.IsNaN(roadSlopmiviLorResult.DeltaHeightPoint) == false)
				{
					roadRunnerRoad.RRStakeHeightDiff = roadSlopmiviLorResult.DeltaHeightPoint.ToDistanceInUnit(LinearUnit);
					roadRunnerRoad.RRStakeHeightDiffSpecified = true;
				}
#endif

				if (System.Double.IsNaN(roadSlopmiviLorResult.PerpendicularOffset) == false)
				{
					roadRunnerRoad.RoadSquareOffset = roadSlopmiviLorResult.PerpendicularOffset.ToDistanceInUnit(LinearUnit);
					roadRunnerRoad.RoadSquareOffsetSpecified = true;
				}

#if OTHER_DOMAIN_VERSION
				if (System.Double.IsNaN(roadSlopmiviLorResult.DeltaHeightSlopeHinge) == false)
				{
					roadRunnerRoad.RoadHeightDiffSlopeHinge = roadSlopmiviLorResult.DeltaHeightSlopeHinge.ToDistanceInUnit(LinearUnit);
					roadRunnerRoad.RoadHeightDiffSlopeHingeSpecified = true;
				}
#endif

#if OTHER_DOMAIN_VERSION
				if (System.Double.IsNaN(roadSlopmiviLorResult.DistanceSlopeHinge) == false)
				{
					roadRunnerRoad.RoadDirectionSlopeHinge = roadSlopmiviLorResult.DistanceSlopeHinge.ToDistanceInUnit(LinearUnit);
					roadRunnerRoad.RoadDirectionSlopeHingeSpecified = true;
				}
#endif

				if (System.Double.IsNaN(roadSlopmiviLorResult.OffsetHinge) == false)
				{
					roadRunnerRoad.RoadHingeOffset = roadSlopmiviLorResult.OffsetHinge.ToDistanceInUnit(LinearUnit);
					roadRunnerRoad.RoadHingeOffsetSpecified = true;
				}

				// Ratio is inverted before conversion as inclination. For example, a Ratio of 2
				// gives 0.5, which is then expressed in AngularUnit. A Ratio of zero gives an
				// infinite inclination, because only NaN is filtered out.
				if (double.IsNaN(roadSlopmiviLorResult.Ratio) == false)
				{
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
					roadRunnerRoad.RoadCurrentRatioSlopeHinge =
						GetAngleLinearAngle(
							(1.0 / roadSlopmiviLorResult.Ratio).ToSlopeInUnit(SlopeUnit.Inclination), AngularUnit);
#endif
					roadRunnerRoad.RoadCurrentRatioSlopeHingeSpecified = true;
				}

				if (System.Double.IsNaN(roadSlopmiviLorResult.DeltaHeightSlope) == false)
				{
					roadRunnerRoad.RoadHeightDiffSlope = roadSlopmiviLorResult.DeltaHeightSlope.ToDistanceInUnit(LinearUnit);
					roadRunnerRoad.RoadHeightDiffSlopeSpecified = true;
				}

				if (System.Double.IsNaN(roadSlopmiviLorResult.SlopeDistance) == false)
				{
					roadRunnerRoad.RRStake3DDiff = roadSlopmiviLorResult.SlopeDistance.ToDistanceInUnit(LinearUnit);
					roadRunnerRoad.RRStake3DDiffSpecified = true;
				}

				if (System.Double.IsNaN(roadSlopmiviLorResult.OffsetSlope) == false)
				{
					roadRunnerRoad.RoadOffsetSlope = roadSlopmiviLorResult.OffsetSlope.ToDistanceInUnit(LinearUnit);
					roadRunnerRoad.RoadOffsetSlopeSpecified = true;
				}

				// RatioSlope is inverted in the same way, but it stays an inclination slope value
				// and is not converted to an angle. A RatioSlope of 4 gives 0.25.
#if OTHER_DOMAIN_VERSION
				if (double.IsNaN(roadSlopmiviLorResult.RatioSlope) == false)
				{
					roadRunnerRoad.RoadSlopeRatio = (1.0 / roadSlopmiviLorResult.RatioSlope).ToSlopeInUnit(SlopeUnit.Inclination);
					roadRunnerRoad.RoadSlopeRatioSpecified = true;
				}
#endif

				if (System.Double.IsNaN(roadSlopmiviLorResult.SlopeDistanceHinge) == false)
				{
					roadRunnerRoad.RoadSlopeDistHinge = roadSlopmiviLorResult.SlopeDistanceHinge.ToDistanceInUnit(LinearUnit);
					roadRunnerRoad.RoadSlopeDistHingeSpecified = true;
				}

#if OTHER_DOMAIN_VERSION
				if (System.Double.IsNaN(roadSlopmiviLorResult.Offset2ndLine) == false)
				{
					roadRunnerRoad.RoadOffset2ndLine = roadSlopmiviLorResult.Offset2ndLine.ToDistanceInUnit(LinearUnit);
					roadRunnerRoad.RoadOffset2ndLineSpecified = true;
				}
#endif

				if (System.Double.IsNaN(roadSlopmiviLorResult.TravellerHeight) == false)
				{
					roadRunnerRoad.RoadTravellerHeight = roadSlopmiviLorResult.TravellerHeight.ToDistanceInUnit(LinearUnit);
					roadRunnerRoad.RoadTravellerHeightSpecified = true;
				}

				// The slope type is written on every call, whether or not any measured value is
				// present.
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
				roadRunnerRoad.RoadSlopeType = GetSlopeType(roadSlopmiviLorResult.SlopeType);
#endif

				// The azimuth is expressed in the angular unit, not the linear unit.
				if (System.Double.IsNaN(roadSlopmiviLorResult.Azimuth) == false)
				{
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
					roadRunnerRoad.RoadDirectionToPoint = GetAngleLinearAngle(roadSlopmiviLorResult.Azimuth, AngularUnit);
#endif
					roadRunnerRoad.RoadDirectionToPointSpecified = true;
				}

				// 設計坡度
				roadRunnerRoad.RoadSlopeDesignRatio = roadSlopmiviLorResult.SlopeManualDesign;

#if OTHER_DOMAIN_VERSION
				if (System.Double.IsNaN(roadSlopmiviLorResult.DeltaHeightStakePoint) == false)
				{
					roadRunnerRoad.RoadDesignHeightDiff = roadSlopmiviLorResult.DeltaHeightStakePoint.ToDistanceInUnit(LinearUnit);
					roadRunnerRoad.RoadDesignHeightDiffSpecified = true;
				}
#endif

#if OTHER_DOMAIN_VERSION
				if (System.Double.IsNaN(roadSlopmiviLorResult.DistanceStakePoint) == false)
				{
					roadRunnerRoad.RoadDesignStakeDistance = roadSlopmiviLorResult.DistanceStakePoint.ToDistanceInUnit(LinearUnit);
					roadRunnerRoad.RoadDesignStakeDistanceSpecified = true;
				}
#endif

				// The slope name and the hinge stringline name are set only for a slope parameter.
				// Otherwise both stay unset.
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
				var stakeOutParameter =
					HeXml16CommonFileExport.GetApplicationParameter(stakeoutApplication) as IStakeoutRoadSlopeParameter;
#endif
#if OTHER_DOMAIN_VERSION // uses a guarded local or member
				if (stakeOutParameter != null)
				{
#if OTHER_DOMAIN_VERSION
					roadRunnerRoad.RoadSlopeDesignSymbol = stakeOutParameter.SelectedSlopeName;
#endif
#if OTHER_DOMAIN_VERSION
					roadRunnerRoad.RoadHingeStringlineName = stakeOutParameter.SelectedHingeStringlineName;
#endif
				}
#endif
			}

			return roadRunnerRoad;
		}

		/// <summary>
		///     建立施工放樣應用程式設定測量結果內容。
		/// </summary>
		/// <param name="roadLayerSurveyResult">指定道路堆填任務測量結果。</param>
		/// <param name="stakeoutApplication">指定施工放樣應用程式設定元件。</param>
		private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(
			IRoadLayerSurveyResult roadLayerSurveyResult, IStakeoutApplication stakeoutApplication)
		{
			// As with the other builders, nothing is filled in when the common builder returns
			// null.
			HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad roadRunnerRoad =
				this.CreateCommonHexagonApplicationRoadRunnerRoad(roadLayerSurveyResult, stakeoutApplication);
			if (roadRunnerRoad != null)
			{
#if OTHER_DOMAIN_VERSION
				roadRunnerRoad.RoadTaskType = (taskType)EnumHelper.SchemeToTaskType((Scheme)roadLayerSurveyResult.SchemeIndex);
#endif

				// 道路堆填
				if (System.Double.IsNaN(roadLayerSurveyResult.OffsetLayer) == false)
				{
					// Like RoadStringLine, RoadOffsetLayer is a string with no Specified flag. Its
					// presence depends only on it being non-null, and it is formatted with the
					// invariant culture.
					roadRunnerRoad.RoadOffsetLayer = roadLayerSurveyResult.OffsetLayer.ToDistanceInUnit(LinearUnit)
						.ToString(CultureInfo.InvariantCulture);
				}

				if (System.Double.IsNaN(roadLayerSurveyResult.OffsetRightStringline) == false)
				{
					roadRunnerRoad.RoadOffsetRightStringline =
						roadLayerSurveyResult.OffsetRightStringline.ToDistanceInUnit(LinearUnit);
					roadRunnerRoad.RoadOffsetRightStringlineSpecified = true;
				}

				if (System.Double.IsNaN(roadLayerSurveyResult.DeltaHeightRightStringline) == false)
				{
					roadRunnerRoad.RoadHeightDiffRightStringline =
						roadLayerSurveyResult.DeltaHeightRightStringline.ToDistanceInUnit(LinearUnit);
					roadRunnerRoad.RoadHeightDiffRightStringlineSpecified = true;
				}

				if (System.Double.IsNaN(roadLayerSurveyResult.OffsetLeftStringline) == false)
				{
					roadRunnerRoad.RoadOffsetLeftStringline = roadLayerSurveyResult.OffsetLeftStringline.ToDistanceInUnit(LinearUnit);
					roadRunnerRoad.RoadOffsetLeftStringlineSpecified = true;
				}

				if (System.Double.IsNaN(roadLayerSurveyResult.DeltaHeightLeftStringline) == false)
				{
					roadRunnerRoad.RoadHeightDiffLeftStringline =
						roadLayerSurveyResult.DeltaHeightLeftStringline.ToDistanceInUnit(LinearUnit);
					roadRunnerRoad.RoadHeightDiffLeftStringlineSpecified = true;
				}

				if (System.Double.IsNaN(roadLayerSurveyResult.PerpendicularOffset) == false)
				{
					roadRunnerRoad.RoadSquareOffset = roadLayerSurveyResult.PerpendicularOffset.ToDistanceInUnit(LinearUnit);
					roadRunnerRoad.RoadSquareOffsetSpecified = true;
				}

				// Only the left stringline ratio feeds the cross slope. It is inverted first, so a
				// RatioLeftStringline of 50 becomes 0.02 as an inclination.
#if OTHER_DOMAIN_VERSION
				if (double.IsNaN(roadLayerSurveyResult.RatioLeftStringline) == false)
				{
					roadRunnerRoad.RoadCrossSlopeRatio =
						(1.0 / roadLayerSurveyResult.RatioLeftStringline).ToSlopeInUnit(SlopeUnit.Inclination);
					roadRunnerRoad.RoadCrossSlopeRatioSpecified = true;
				}
#endif

				// The right and left stringline names are filled in only for a layer parameter.
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
				var stakeOutParameter =
					HeXml16CommonFileExport.GetApplicationParameter(stakeoutApplication) as IStakeoutRoadLayerParameter;
#endif
#if OTHER_DOMAIN_VERSION // uses a guarded local or member
				if (stakeOutParameter != null)
				{
					roadRunnerRoad.RoadRightStringlineName = stakeOutParameter.RightStringlineName;
					roadRunnerRoad.RoadLeftStringlineName = stakeOutParameter.LeftStringlineName;
				}
#endif
			}

			return roadRunnerRoad;
		}
		#endregion
	}
}
