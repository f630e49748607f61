using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Data.LandXml.HeXml.V18;

namespace Alrinor.Sprout.Data.LandXml.Export
{
	internal sealed partial class HeXml18FileExport : LandXml12FileExport
	{
		/// <summary>
		/// Builds the road result record for one survey measurement, then adds the secondary
		/// surface and reference line values on top of it. Returns null when the result matches
		/// none of the handled kinds, or when the matching builder returns null.
		/// </summary>
		private Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(Alrinor.Sprout.Dom.Stakeout.Applications.IRoadSurveyResult roadSurveyResult, Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutApplication stakeoutApplication)
		{
			Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad = null;
			// Stakeout results are checked first, so a result that is both a stakeout result and
			// one of the survey kinds below goes to the stakeout dispatch. If that dispatch
			// returns null, the survey kinds are not tried.
			Alrinor.Sprout.Dom.Stakeout.Applications.IRoadStakeoutResult iroadStakeoutResult = roadSurveyResult as Alrinor.Sprout.Dom.Stakeout.Applications.IRoadStakeoutResult;
			if (iroadStakeoutResult != null)
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad = this.CreateHexagonApplicationRoadRunnerRoad(iroadStakeoutResult, stakeoutApplication);
			else if (roadSurveyResult is Alrinor.Sprout.Dom.Stakeout.Applications.IRoadCrownSurveyResult iroadCrownSurveyResult)
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad = this.CreateHexagonApplicationRoadRunnerRoad(iroadCrownSurveyResult, stakeoutApplication);
			else if (roadSurveyResult is Alrinor.Sprout.Dom.Stakeout.Applications.IRoadLayerSurveyResult iroadLayerSurveyResult)
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad = this.CreateHexagonApplicationRoadRunnerRoad(iroadLayerSurveyResult, stakeoutApplication);
			else if (roadSurveyResult is Alrinor.Sprout.Dom.Stakeout.Applications.IRoadSlopmiviLorResult iroadSlopmiviLorResult)
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad = this.CreateHexagonApplicationRoadRunnerRoad(iroadSlopmiviLorResult, stakeoutApplication);
			else if (roadSurveyResult is Alrinor.Sprout.Dom.Stakeout.Applications.IRoadStringlinmiviLorResult iroadStringlinmiviLorResult)
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad = this.CreateHexagonApplicationRoadRunnerRoad(iroadStringlinmiviLorResult, stakeoutApplication);
			else if (roadSurveyResult is Alrinor.Sprout.Dom.Stakeout.Applications.IRoadXSlopmiviLorResult iroadXSlopmiviLorResult)
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad = this.CreateHexagonApplicationRoadRunnerRoad(iroadXSlopmiviLorResult, stakeoutApplication);
			else if (roadSurveyResult is Alrinor.Sprout.Dom.Stakeout.Applications.IRoadDTMSurveyResult iroadDTMSurveyResult)
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad = this.CreateHexagonApplicationRoadRunnerRoad(iroadDTMSurveyResult, stakeoutApplication);

			// A null record is returned as is, so the secondary surface and line blocks only ever
			// write into a record that exists.
			if (hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad == null)
				return hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad;

			// Each value below is written only when it is not NaN. Its matching Specified flag is
			// set with it, so an unknown value is left out of the XML instead of being written as
			// zero.
			if (roadSurveyResult.ExtraDTM != null)
			{
				Alrinor.Sprout.Dom.Stakeout.Applications.IRoadReferenceDTMSurveyResult iroadReferenceDtmSurveyResult = roadSurveyResult.ExtraDTM;
				if (!string.IsNullOrEmpty(iroadReferenceDtmSurveyResult.Name))
					hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RRDTMName2ndLayer = iroadReferenceDtmSurveyResult.Name;
#if OTHER_DOMAIN_VERSION
				if (!double.IsNaN(iroadReferenceDtmSurveyResult.NaturalGroundPlan))
				{
					hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RRDTMHeight2ndLayer = HeXmlToDistanceInUnit(iroadReferenceDtmSurveyResult.NaturalGroundPlan, this.LinearUnit);
					hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RRDTMHeight2ndLayerSpecified = true;
				}
				if (!double.IsNaN(iroadReferenceDtmSurveyResult.DeltaHeight))
				{
					hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RRDTMDeltaHeight2ndLayer = HeXmlToDistanceInUnit(iroadReferenceDtmSurveyResult.DeltaHeight, this.LinearUnit);
					hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RRDTMDeltaHeight2ndLayerSpecified = true;
				}
				if (!double.IsNaN(iroadReferenceDtmSurveyResult.NaturalGroundCross))
				{
					Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad runnerRoad1 = hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad;
					// The flow direction is a string field, so it is turned into the chosen angle
					// unit and formatted with the exporter's fixed culture. This keeps the decimal
					// separator the same whatever the machine's locale is.
					double withUnit = iroadReferenceDtmSurveyResult.NaturalGroundCross.ToAngleInUnit(this.AngularUnit);
					string str = withUnit.ToString(LandXml11FileExport.MyCulture.Culture);
					runnerRoad1.RRDTMFlowDir2ndLayer = str;
				}
#endif
				// Infinity is rejected as well as NaN because the value is inverted below. A slope
				// of exactly zero is not excluded, and 1.0 / 0 gives infinity.
#if OTHER_DOMAIN_VERSION
				if (!double.IsNaN(iroadReferenceDtmSurveyResult.NaturalGroundSlope) && !double.IsInfinity(iroadReferenceDtmSurveyResult.NaturalGroundSlope))
				{
					// The stored slope is inverted before it is written as a ratio. For example, a
					// slope of 0.5 gives 2.0.
					hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RRDTMSlope2ndLayer = (1.0 / iroadReferenceDtmSurveyResult.NaturalGroundSlope).ApplyUnit(SlopeUnit.Ratio);
					hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RRDTMSlope2ndLayerSpecified = true;
				}
#endif
			}

			// Without a secondary line the record is complete. The secondary surface values, if
			// any, are already filled in.
			if (roadSurveyResult.ExtraLine == null)
				return hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad;

			// A hard cast, not "as", so an ExtraLine that is not an IRoadReferenceLinmiviLorResult
			// throws InvalidCastException instead of being skipped.
			Alrinor.Sprout.Dom.Stakeout.Applications.IRoadReferenceLinmiviLorResult iroadReferenceLinmiviLorResult = (Alrinor.Sprout.Dom.Stakeout.Applications.IRoadReferenceLinmiviLorResult)roadSurveyResult.ExtraLine;
			if (!string.IsNullOrEmpty(iroadReferenceLinmiviLorResult.Name))
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.Road2ndLineName = iroadReferenceLinmiviLorResult.Name;
#if OTHER_DOMAIN_VERSION
			if (!double.IsNaN(iroadReferenceLinmiviLorResult.ActualScalarOffset))
			{
				// Chainage is converted with ToDistanceInUnit, while the other distances in this
				// block go through HeXmlToDistanceInUnit.
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.Road2ndLineChainage = iroadReferenceLinmiviLorResult.ActualScalarOffset.ToDistanceInUnit(this.LinearUnit);
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.Road2ndLineChainageSpecified = true;
			}
#endif
			if (!double.IsNaN(iroadReferenceLinmiviLorResult.ActualHorizontalOffset))
			{
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.Road2ndLineActualHzOffset = HeXmlToDistanceInUnit(iroadReferenceLinmiviLorResult.ActualHorizontalOffset, this.LinearUnit);
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.Road2ndLineActualHzOffsetSpecified = true;
			}
			if (!double.IsNaN(iroadReferenceLinmiviLorResult.ActualVerticalOffset))
			{
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.Road2ndLineActualVertOffset = HeXmlToDistanceInUnit(iroadReferenceLinmiviLorResult.ActualVerticalOffset, this.LinearUnit);
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.Road2ndLineActualVertOffsetSpecified = true;
			}
			if (!double.IsNaN(iroadReferenceLinmiviLorResult.DefinedHorizontalOffset))
			{
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.Road2ndLineDefinedHzOffset = HeXmlToDistanceInUnit(iroadReferenceLinmiviLorResult.DefinedHorizontalOffset, this.LinearUnit);
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.Road2ndLineDefinedHzOffsetSpecified = true;
			}
#if OTHER_DOMAIN_VERSION
			if (!double.IsNaN(iroadReferenceLinmiviLorResult.ReferenceHeight))
			{
				// The secondary line cut field takes the reference line's ReferenceHeight.
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.Road2ndLineCut = HeXmlToDistanceInUnit(iroadReferenceLinmiviLorResult.ReferenceHeight, this.LinearUnit);
				hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.Road2ndLineCutSpecified = true;
			}
#endif
			return hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad;
		}

		/// <summary>
		/// Sends a stakeout result to the builder for its specific kind. Returns null when either
		/// argument is null or the kind is not one of those tested here. The order of the tests
		/// decides which builder runs when a result implements more than one interface.
		/// </summary>
		private Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(Alrinor.Sprout.Dom.Stakeout.Applications.IRoadStakeoutResult roadStakeoutResult, Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutApplication stakeoutApplication)
		{
			if (roadStakeoutResult == null || stakeoutApplication == null)
				return null;

			Alrinor.Sprout.Dom.Stakeout.Applications.IRoadCrownStakeoutResult iroadCrownStakeoutResult = roadStakeoutResult as Alrinor.Sprout.Dom.Stakeout.Applications.IRoadCrownStakeoutResult;
			if (iroadCrownStakeoutResult != null)
				return this.CreateHexagonApplicationRoadRunnerRoad(iroadCrownStakeoutResult, stakeoutApplication);

			Alrinor.Sprout.Dom.Stakeout.Applications.IRoadLayerStakeoutResult iroadLayerStakeoutResult = roadStakeoutResult as Alrinor.Sprout.Dom.Stakeout.Applications.IRoadLayerStakeoutResult;
			if (iroadLayerStakeoutResult != null)
				return this.CreateHexagonApplicationRoadRunnerRoad(iroadLayerStakeoutResult, stakeoutApplication);

			Alrinor.Sprout.Dom.Stakeout.Applications.IRoadSlopeStakeoutResult iroadSlopeStakeoutResult = roadStakeoutResult as Alrinor.Sprout.Dom.Stakeout.Applications.IRoadSlopeStakeoutResult;
			if (iroadSlopeStakeoutResult != null)
				return this.CreateHexagonApplicationRoadRunnerRoad(iroadSlopeStakeoutResult, stakeoutApplication);

			Alrinor.Sprout.Dom.Stakeout.Applications.IRoadStringlineStakeoutResult stringlineStakeoutResult = roadStakeoutResult as Alrinor.Sprout.Dom.Stakeout.Applications.IRoadStringlineStakeoutResult;
			if (stringlineStakeoutResult != null)
				return this.CreateHexagonApplicationRoadRunnerRoad(stringlineStakeoutResult, stakeoutApplication);

			Alrinor.Sprout.Dom.Stakeout.Applications.IRoadXSlopeStakeoutResult iroadXslopeStakeoutResult = roadStakeoutResult as Alrinor.Sprout.Dom.Stakeout.Applications.IRoadXSlopeStakeoutResult;
			if (iroadXslopeStakeoutResult != null)
				return this.CreateHexagonApplicationRoadRunnerRoad(iroadXslopeStakeoutResult, stakeoutApplication);

			return null;
		}

		/// <summary>
		/// Fills the cross-slope fields on top of the common road record. Returns null when the
		/// common record cannot be built.
		/// </summary>
		private Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(Alrinor.Sprout.Dom.Stakeout.Applications.IRoadXSlopmiviLorResult roadXSlopmiviLorResult, Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutApplication stakeoutApplication)
		{
			Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad runnerRoad1 = this.CreateCommonHexagonApplicationRoadRunnerRoad(roadXSlopmiviLorResult, stakeoutApplication);
			if (runnerRoad1 == null)
				return null;

			// RoadTask is set to an empty string, not left null.
			runnerRoad1.RoadTask = "";
			// Each stringline value follows the same rule: the Specified flag and the value are
			// set together, and only when the source is not NaN.
			if (!double.IsNaN(roadXSlopmiviLorResult.DeltaHeightLeftStringline))
			{
				runnerRoad1.RoadDeltaHeightLeftStringlineSpecified = true;
				runnerRoad1.RoadDeltaHeightLeftStringline = HeXmlToDistanceInUnit(roadXSlopmiviLorResult.DeltaHeightLeftStringline, this.LinearUnit);
			}
			if (!double.IsNaN(roadXSlopmiviLorResult.DeltaHeightRightStringline))
			{
				runnerRoad1.RoadDeltaHeightRightStringlineSpecified = true;
				runnerRoad1.RoadDeltaHeightRightStringline = roadXSlopmiviLorResult.DeltaHeightRightStringline.ToDistanceInUnit(this.LinearUnit);
			}
#if OTHER_DOMAIN_VERSION
			if (!double.IsNaN(roadXSlopmiviLorResult.TwoDDistanceLeftStringline))
			{
				runnerRoad1.Road2DDistanceLeftStringlineSpecified = true;
				runnerRoad1.Road2DDistanceLeftStringline = HeXmlToDistanceInUnit(roadXSlopmiviLorResult.TwoDDistanceLeftStringline, this.LinearUnit);
			}
			if (!double.IsNaN(roadXSlopmiviLorResult.TwoDDistanceRightStringline))
			{
				runnerRoad1.Road2DDistanceRightStringlineSpecified = true;
				runnerRoad1.Road2DDistanceRightStringline = HeXmlToDistanceInUnit(roadXSlopmiviLorResult.TwoDDistanceRightStringline, this.LinearUnit);
			}
#endif
			if (!double.IsNaN(roadXSlopmiviLorResult.OffsetLeftStringline))
			{
				runnerRoad1.RoadOffsetLeftStringlineSpecified = true;
				runnerRoad1.RoadOffsetLeftStringline = HeXmlToDistanceInUnit(roadXSlopmiviLorResult.OffsetLeftStringline, this.LinearUnit);
			}
			if (!double.IsNaN(roadXSlopmiviLorResult.OffsetRightStringline))
			{
				runnerRoad1.RoadOffsetRightStringlineSpecified = true;
				runnerRoad1.RoadOffsetRightStringline = HeXmlToDistanceInUnit(roadXSlopmiviLorResult.OffsetRightStringline, this.LinearUnit);
			}
			if (!double.IsNaN(roadXSlopmiviLorResult.OffsetReferenceStringline))
			{
				runnerRoad1.RoadOffsetReferenceStringlineSpecified = true;
				runnerRoad1.RoadOffsetReferenceStringline = roadXSlopmiviLorResult.OffsetReferenceStringline.ToDistanceInUnit(this.LinearUnit);
			}
			if (!double.IsNaN(roadXSlopmiviLorResult.OffsetSurfaceGrade))
			{
				runnerRoad1.RoadOffsetCrossSlopeSpecified = true;
				// The surface grade offset is converted as a linear distance in the chosen linear
				// unit.
				runnerRoad1.RoadOffsetCrossSlope = HeXmlToDistanceInUnit(roadXSlopmiviLorResult.OffsetSurfaceGrade, this.LinearUnit);
			}
			if (!double.IsNaN(roadXSlopmiviLorResult.PerpendicularOffset))
			{
				runnerRoad1.RoadPerpendicularOffsetSpecified = true;
				runnerRoad1.RoadPerpendicularOffset = roadXSlopmiviLorResult.PerpendicularOffset.ToDistanceInUnit(this.LinearUnit);
			}
			// Only NaN is filtered here. A zero ratio gives infinity after the inversion below.
			if (!double.IsNaN(roadXSlopmiviLorResult.SurfaceGradeRatio))
			{
				runnerRoad1.RoadCrossSlopeRatioSpecified = true;
				// As with the secondary surface slope, the ratio is inverted before writing. For
				// example, 0.25 becomes 4.0.
				runnerRoad1.RoadCrossSlopeRatio = (1.0 / roadXSlopmiviLorResult.SurfaceGradeRatio).ToSlopeInUnit(SlopeUnit.Ratio);
			}
#if OTHER_DOMAIN_VERSION
			if (!double.IsNaN(roadXSlopmiviLorResult.TwoDDistanceReferenceStringline))
			{
				runnerRoad1.Road2DDistanceReferenceStringlineSpecified = true;
				runnerRoad1.Road2DDistanceReferenceStringline = HeXmlToDistanceInUnit(roadXSlopmiviLorResult.TwoDDistanceReferenceStringline, this.LinearUnit);
			}
#endif
			// SideSlopeRatio is copied without a NaN check or unit conversion.
#if OTHER_DOMAIN_VERSION
			runnerRoad1.RoadSideSlopeRatio = roadXSlopmiviLorResult.SideSlopeRatio;
#endif

			// Stringline names come from the application parameters, not from the result. They are
			// written only when the parameter is a cross-slope parameter; otherwise they stay
			// unset.
			Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutRoadXSlopeParameter stakeoutRoadXslopeParameter1 = stakeoutApplication.Parameter as Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutRoadXSlopeParameter;
			if (stakeoutRoadXslopeParameter1 != null)
			{
				runnerRoad1.RoadLeftStringlineName = stakeoutRoadXslopeParameter1.LeftStringlineName;
				runnerRoad1.RoadRightStringlineName = stakeoutRoadXslopeParameter1.RightStringlineName;
			}
			return runnerRoad1;
		}
	}
}
