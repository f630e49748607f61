namespace Alrinor.Sprout.Data.LandXml.Export
{
	using Alrinor.Sprout.Data.LandXml.HeXml.V17;
	using Alrinor.Sprout.Dom.Stakeout.Applications;
	using Alrinor.Sprout.Math;
	using Alrinor.Sprout.Math.Units;
	using System.Globalization;

	internal sealed partial class HeXml17FileExport : LandXml12FileExport
	{
		/// <summary>
		/// Builds the road record for any road survey or stakeout result. It returns null when no
		/// result kind matches. Reference line and reference DTM values are added afterwards,
		/// whatever the result kind, but only when a road was created.
		/// </summary>
		private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(IRoadSurveyResult roadSurveyResult, IStakeoutApplication stakeoutApplication)
		{
			HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad road = null;

			// DataLogic classes implement more than one interface, so split the cases
			// so that exactly one class matches a case.
			if ((roadSurveyResult as IRoadStakeoutResult) != null)
			{
				var stakeoutResult = roadSurveyResult as IRoadStakeoutResult;
				road = this.CreateHexagonApplicationRoadRunnerRoad(stakeoutResult, stakeoutApplication);
			}
			else if ((roadSurveyResult as IRoadCrownSurveyResult) != null)
			{
				var crownSurveyResult = roadSurveyResult as IRoadCrownSurveyResult;
				road = this.CreateHexagonApplicationRoadRunnerRoad(crownSurveyResult, stakeoutApplication);
			}
			else if ((roadSurveyResult as IRoadLayerSurveyResult) != null)
			{
				var layerSurveyResult = roadSurveyResult as IRoadLayerSurveyResult;
				road = this.CreateHexagonApplicationRoadRunnerRoad(layerSurveyResult, stakeoutApplication);
			}
			else if ((roadSurveyResult as IRoadSlopmiviLorResult) != null)
			{
				var slopmiviLorResult = roadSurveyResult as IRoadSlopmiviLorResult;
				road = this.CreateHexagonApplicationRoadRunnerRoad(slopmiviLorResult, stakeoutApplication);
			}
			else if ((roadSurveyResult as IRoadStringlinmiviLorResult) != null)
			{
				var stringlinmiviLorResult = roadSurveyResult as IRoadStringlinmiviLorResult;
				road = this.CreateHexagonApplicationRoadRunnerRoad(stringlinmiviLorResult, stakeoutApplication);
			}
			else if ((roadSurveyResult as IRoadXSlopmiviLorResult) != null)
			{
				var xslopmiviLorResult = roadSurveyResult as IRoadXSlopmiviLorResult;
				road = this.CreateHexagonApplicationRoadRunnerRoad(xslopmiviLorResult, stakeoutApplication);
			}
			else if ((roadSurveyResult as IRoadDTMSurveyResult) != null)
			{
				var dtmSurveyResult = roadSurveyResult as IRoadDTMSurveyResult;
				road = this.CreateHexagonApplicationRoadRunnerRoad(dtmSurveyResult, stakeoutApplication);
			}

			// Attach additional info to all road runner road requests.
			if (road != null)
			{
				// A result may be both a reference line result and a reference DTM result, so both
				// blocks can fill the same road.
				var roadReferenceLinmiviLorResult = roadSurveyResult as IRoadReferenceLinmiviLorResult;
				if (roadReferenceLinmiviLorResult != null)
				{
					if (!string.IsNullOrEmpty(roadReferenceLinmiviLorResult.Name))
					{
						road.RoadReferenceLineName = roadReferenceLinmiviLorResult.Name;
					}

#if OTHER_DOMAIN_VERSION // IRoadReferenceLinmiviLorResult.MeasuredHorizontalOffset stands in no part
					if (!double.IsNaN(roadReferenceLinmiviLorResult.MeasuredHorizontalOffset))
					{
						// NaN means no value, so the field and its Specified flag stay unset.
						// Values are converted to the export's linear unit and written with the
						// invariant culture, so the decimal separator does not depend on the
						// machine locale.
						road.Road2ndLineActualHzOffset = roadReferenceLinmiviLorResult.MeasuredHorizontalOffset.ToDistanceInUnit(this.LinearUnit).ToString(CultureInfo.InvariantCulture);
						road.Road2ndLineActualHzOffsetSpecified = true;
					}
#endif

					// Nullable values need both the null check and the NaN check before they are
					// written.
					if (!double.IsNaN(roadReferenceLinmiviLorResult.ActualVerticalOffset))
					{
						road.Road2ndLineActualVertOffset = roadReferenceLinmiviLorResult.ActualVerticalOffset.ToDistanceInUnit(this.LinearUnit);
						road.Road2ndLineActualVertOffsetSpecified = true;
					}

					if (!double.IsNaN(roadReferenceLinmiviLorResult.Chainage))
					{
						road.Road2ndLineActualChainage = roadReferenceLinmiviLorResult.Chainage.ToDistanceInUnit(this.LinearUnit).ToString(CultureInfo.InvariantCulture);
						road.Road2ndLineActualChainageSpecified = true;
					}

					if (!double.IsNaN(roadReferenceLinmiviLorResult.DefinedHorizontalOffset))
					{
						road.Road2ndLineDefinedHzOffset = roadReferenceLinmiviLorResult.DefinedHorizontalOffset.ToDistanceInUnit(this.LinearUnit);
						road.Road2ndLineDefinedHzOffsetSpecified = true;
					}

					if (!double.IsNaN(roadReferenceLinmiviLorResult.DefinedVerticalOffset))
					{
						road.Road2ndLineDefinedVertOffset = roadReferenceLinmiviLorResult.DefinedVerticalOffset.ToDistanceInUnit(this.LinearUnit);
						road.Road2ndLineDefinedVertOffsetSpecified = true;
					}
				}

				var roadReferenceDTMSurveyResult = roadSurveyResult as IRoadReferenceDTMSurveyResult;
				if (roadReferenceDTMSurveyResult != null)
				{
					if (!string.IsNullOrEmpty(roadReferenceDTMSurveyResult.Name))
					{
						road.RRDTMName = roadReferenceDTMSurveyResult.Name;
					}

					if (!double.IsNaN(roadReferenceDTMSurveyResult.DeltaHeightDTM))
					{
						road.RRDTMHeightDifference = roadReferenceDTMSurveyResult.DeltaHeightDTM.ToDistanceInUnit(this.LinearUnit).ToString(CultureInfo.InvariantCulture);
					}

					if (!double.IsNaN(roadReferenceDTMSurveyResult.DTMHeight))
					{
						road.RRDTMHeight = roadReferenceDTMSurveyResult.DTMHeight.ToDistanceInUnit(this.LinearUnit);
						road.RRDTMHeightSpecified = true;
					}

					// A zero or near-zero difference is handled by the inner check, not here.
#if OTHER_DOMAIN_VERSION // IRoadReferenceDTMSurveyResult.DeltaHeightDTM2ndLayer stands in no part
					if (roadReferenceDTMSurveyResult.DeltaHeightDTM2ndLayer != null && !double.IsNaN(roadReferenceDTMSurveyResult.DeltaHeightDTM2ndLayer.Value))
					{
						if (!MathPrecision.AlmostZero(roadReferenceDTMSurveyResult.DeltaHeightDTM2ndLayer.Value))
						{
							// The stored value is inverted before it becomes a ratio, so 0.02
							// gives 1/0.02 = 50. The AlmostZero check keeps a near-zero difference
							// from turning into an infinite or huge ratio; in that case the flow
							// ratio is left unspecified.
							road.RRDTMFlowRatio2ndLayer = (1d / roadReferenceDTMSurveyResult.DeltaHeightDTM2ndLayer.Value).ToSlopeRation(SlopeUnit.Ratio);
							road.RRDTMFlowRatio2ndLayerSpecified = true;
						}
					}
#endif

#if OTHER_DOMAIN_VERSION // IRoadReferenceDTMSurveyResult.FlowDirection2ndLayer stands in no part
					if (roadReferenceDTMSurveyResult.FlowDirection2ndLayer != null && !double.IsNaN(roadReferenceDTMSurveyResult.FlowDirection2ndLayer.Value))
					{
						road.RRDTMFlowDir2ndLayer = roadReferenceDTMSurveyResult.FlowDirection2ndLayer.Value.ToAngularUnit(this.AngularUnit).ToString(NumberFormatInfo.InvariantInfo);
					}
#endif
				}
			}

			return road;
		}

		private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(IRoadStakeoutResult roadStakeoutResult, IStakeoutApplication stakeoutApplication)
		{
			// Returns null when either argument is null or the result is none of the five stakeout
			// kinds below. There is no DTM stakeout case. A null road skips all the reference line
			// and DTM extras in the caller.
			if (roadStakeoutResult != null && stakeoutApplication != null)
			{
				var crownStakeoutResult = roadStakeoutResult as IRoadCrownStakeoutResult;
				if (crownStakeoutResult != null)
				{
					return this.CreateHexagonApplicationRoadRunnerRoad(crownStakeoutResult, stakeoutApplication);
				}

				var layerStakeoutResult = roadStakeoutResult as IRoadLayerStakeoutResult;
				if (layerStakeoutResult != null)
				{
					return this.CreateHexagonApplicationRoadRunnerRoad(layerStakeoutResult, stakeoutApplication);
				}

				var slopeStakeoutResult = roadStakeoutResult as IRoadSlopeStakeoutResult;
				if (slopeStakeoutResult != null)
				{
					return this.CreateHexagonApplicationRoadRunnerRoad(slopeStakeoutResult, stakeoutApplication);
				}

				var stringlineStakeoutResult = roadStakeoutResult as IRoadStringlineStakeoutResult;
				if (stringlineStakeoutResult != null)
				{
					return this.CreateHexagonApplicationRoadRunnerRoad(stringlineStakeoutResult, stakeoutApplication);
				}

				var xSlopeStakeoutResult = roadStakeoutResult as IRoadXSlopeStakeoutResult;
				if (xSlopeStakeoutResult != null)
				{
					return this.CreateHexagonApplicationRoadRunnerRoad(xSlopeStakeoutResult, stakeoutApplication);
				}
			}

			return null;
		}

		private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(IRoadXSlopmiviLorResult roadXSlopmiviLorResult, IStakeoutApplication stakeoutApplication)
		{
			// When the common part cannot be built, null is returned and none of the cross-slope
			// fields are set.
			var road = this.CreateCommonHexagonApplicationRoadRunnerRoad(roadXSlopmiviLorResult, stakeoutApplication);

			if (road != null)
			{
				if (!double.IsNaN(roadXSlopmiviLorResult.SurfaceGradeWidth))
				{
					road.RoadCrossSlopeWidth = roadXSlopmiviLorResult.SurfaceGradeWidth.ToDistanceInUnit(this.LinearUnit);
					road.RoadCrossSlopeWidthSpecified = true;
				}

				if (!double.IsNaN(roadXSlopmiviLorResult.DeltaHeightLeftStringline))
				{
					road.RoadHeightDiffLeftStringline = roadXSlopmiviLorResult.DeltaHeightLeftStringline.ToDistanceInUnit(this.LinearUnit);
					road.RoadHeightDiffLeftStringlineSpecified = true;
				}

				if (!double.IsNaN(roadXSlopmiviLorResult.DeltaHeightRightStringline))
				{
					road.RoadHeightDiffRightStringline = roadXSlopmiviLorResult.DeltaHeightRightStringline.ToDistanceInUnit(this.LinearUnit);
					road.RoadHeightDiffRightStringlineSpecified = true;
				}

				// The reference stringline offset is written both here and to the reference
				// stringline offset field below.
				if (!double.IsNaN(roadXSlopmiviLorResult.OffsetReferenceStringline))
				{
					road.RoadHeightDiffReferenceStringline = roadXSlopmiviLorResult.OffsetReferenceStringline.ToDistanceInUnit(this.LinearUnit);
					road.RoadHeightDiffReferenceStringlineSpecified = true;
				}

				if (!double.IsNaN(roadXSlopmiviLorResult.DeltaHeightSurfaceGrade))
				{
					road.RoadHeightDifferenceCrossSlope = roadXSlopmiviLorResult.DeltaHeightSurfaceGrade.ToDistanceInUnit(this.LinearUnit);
					road.RoadHeightDifferenceCrossSlopeSpecified = true;
				}

				if (!double.IsNaN(roadXSlopmiviLorResult.SurfaceGradeRatio))
				{
					// Inverted like the flow ratio: a surface grade ratio of 0.04 is passed on as
					// 1/0.04 = 25.
					road.RoadCrossSlopeRatio = (1d / roadXSlopmiviLorResult.SurfaceGradeRatio).ToSlopeInUnit(SlopeUnit.Ratio);
					road.RoadCrossSlopeRatioSpecified = true;
				}

				// Assigned without a check, so a null or empty name is copied as it is.
				road.RoadReferenceStringlineName = roadXSlopmiviLorResult.ReferenceStringlineName;

				if (!double.IsNaN(roadXSlopmiviLorResult.OffsetReferenceStringline))
				{
					road.RoadReferenceStringlineOffset = roadXSlopmiviLorResult.OffsetReferenceStringline.ToDistanceInUnit(this.LinearUnit).ToString(CultureInfo.InvariantCulture);
					road.RoadReferenceStringlineOffsetSpecified = true;
				}

				// The right stringline name comes from the stakeout parameters, not from the
				// result. It is only set when the stakeout is a road stakeout with cross-slope
				// parameters.
#if OTHER_DOMAIN_VERSION // IStakeoutApplication.Stakeout stands in no part
				var roadStakeout = stakeoutApplication.Stakeout as IRoadStakeout;
#endif
#if OTHER_DOMAIN_VERSION // needs roadStakeout (guarded above)
				if (roadStakeout != null && roadStakeout.StakeoutRoadParameter != null)
				{
					var roadXSlopeStakeoutParameter = roadStakeout.StakeoutRoadParameter as IStakeoutRoadXSlopeParameter;
					if (roadXSlopeStakeoutParameter != null)
					{
						road.RoadRightStringlineName = roadXSlopeStakeoutParameter.RightStringlineName;
					}
				}
#endif
			}

			return road;
		}
	}
}
