using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Import
{
	internal sealed partial class HeXml18FileImport : LandXml12FileImport
	{
		/// <summary>
		/// These accessors take object and cast to the concrete serializer type. Passing any other
		/// type throws InvalidCastException, and passing null throws NullReferenceException on the
		/// member access.
		/// </summary>
		internal static object GetRefLineMeasurePointId(object a)
		{
			return ((HexagonLandXMLApplicationResultsApplicationReflineMeasure)a).RefLineMeasPointID;
		}

		/// <summary>
		/// The serializer sets a *Specified flag only when the element was present in the file. The
		/// paired value property reads 0 when the element is absent, so callers must test the flag
		/// first, or a missing value imports as a real zero.
		/// </summary>
		internal static bool IsRefLineMeasureCutFillSpecified(object a)
		{
			return ((HexagonLandXMLApplicationResultsApplicationReflineMeasure)a).RefLineMeasCutFillSpecified;
		}

		/// <summary>
		/// Returns 0 when the cut/fill element was absent. Check IsRefLineMeasureCutFillSpecified
		/// first.
		/// </summary>
		internal static double GetRefLineMeasureCutFill(object a)
		{
			return ((HexagonLandXMLApplicationResultsApplicationReflineMeasure)a).RefLineMeasCutFill;
		}

		internal static bool IsRefLineMeasureSlopeDistanceHingeSpecified(object a)
		{
			return ((HexagonLandXMLApplicationResultsApplicationReflineMeasure)a).RefLineMeasSdHingeSpecified;
		}

		internal static double GetRefLineMeasureSlopeDistanceHinge(object a)
		{
			return ((HexagonLandXMLApplicationResultsApplicationReflineMeasure)a).RefLineMeasSdHinge;
		}

		/// <summary>
		/// The setters cast the target to the concrete result type. A mismatched result object
		/// throws InvalidCastException, not a silent no-op.
		/// </summary>
		internal static void SetReferenceLineSlopeDistanceHinge(object a, double b)
		{
			((ReferenceLinmiviLorResult)a).SlopeDistanceHinge = b;
		}

		internal static bool IsRefLineMeasureHorizontalDistanceHingeSpecified(object a)
		{
			return ((HexagonLandXMLApplicationResultsApplicationReflineMeasure)a).RefLineMeasHdHingeSpecified;
		}

		internal static void SetHorizontalDistanceHinge(object a, double b)
		{
			((ReferenceLinmiviLorResult)a).HorizontalDistanceHinge = b;
		}

		/// <summary>
		/// This value has no Specified check among the accessors of this class. A reading of 0
		/// cannot be told apart from an absent element here.
		/// </summary>
		internal static double GetRefLineMeasureHeightDifferenceHinge(object a)
		{
			return ((HexagonLandXMLApplicationResultsApplicationReflineMeasure)a).RefLineMeasHtDiffHinge;
		}

		internal static void SetHeightDifferenceHinge(object a, double b)
		{
			((ReferenceLinmiviLorResult)a).HeightDifferenceHinge = b;
		}

		internal static object GetRoadRunnerPointId(object a)
		{
			return ((RoadRunnerCommon)a).RRPointID;
		}

		internal static object GetRoadTaskType(object a)
		{
			return ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadTaskType;
		}

		/// <summary>
		/// Computes the 32-bit FNV-1a hash of the string: start from the offset basis 2166136261,
		/// then for each UTF-16 char XOR it into the hash and multiply by the FNV prime 16777619.
		/// The multiply wraps modulo 2^32 because the project does not enable checked arithmetic.
		/// Each char is a full 16-bit code unit, not a byte, so non-ASCII text hashes differently
		/// from a byte-wise FNV-1a over UTF-8. For example, "a" gives 0xE40C292C. A null or empty
		/// string never enters the loop and returns the offset basis unchanged, so the two hash
		/// alike.
		/// </summary>
		internal static uint ComputeStringHash(object a)
		{
			// A non-string argument throws InvalidCastException here. A null reference passes the
			// cast and is handled by the null check below.
			string text = (string)a;
			uint hash = 2166136261u;
			if (text != null)
			{
				for (int i = 0; i < text.Length; i++)
				{
					// XOR comes before the multiply. Swapping them gives FNV-1, which yields
					// different values for the same input.
					hash = (text[i] ^ hash) * 16777619u;
				}
			}
			return hash;
		}

		internal static object GetApplicationReflineMeasure(object a)
		{
			return ((HexagonLandXMLApplicationResults)a).ApplicationReflineMeasure;
		}

		internal static object GetApplicationRefLineStakeout(object a)
		{
			return ((HexagonLandXMLApplicationResults)a).ApplicationRefLineStakeout;
		}

		internal static object GetRefLineId(object a)
		{
			return ((RefLineCommon)a).RefLine_ID;
		}

		/// <summary>
		/// The string cast accepts null, so an absent ID in the file is carried over as a null
		/// FeatureId. A non-string value throws.
		/// </summary>
		internal static void SetArcFeatureId(object a, object b)
		{
			((StakeoutArcParameter)a).FeatureId = (string)b;
		}

		internal static bool IsRefLineDatumKindSpecified(object a)
		{
			return ((RefLineCommon)a).RefLineDatumKindSpecified;
		}

		internal static void SetArcStartPointId(object a, object b)
		{
			((StakeoutArcParameter)a).StartPointId = (string)b;
		}

		/// <summary>
		/// Easting, northing and orthometric height each have their own Specified flag. Build a
		/// position only after checking the ones that matter, since any absent part reads as 0.
		/// </summary>
		internal static double GetArcStartPointEasting(object a)
		{
			return ((RefLineCommon)a).RefLineArcStartPointEasting;
		}

		internal static bool IsArcStartPointEastingSpecified(object a)
		{
			return ((RefLineCommon)a).RefLineArcStartPointEastingSpecified;
		}

		internal static double GetArcStartPointNorthing(object a)
		{
			return ((RefLineCommon)a).RefLineArcStartPointNorthing;
		}

		internal static bool IsArcStartPointNorthingSpecified(object a)
		{
			return ((RefLineCommon)a).RefLineArcStartPointNorthingSpecified;
		}

		/// <summary>
		/// The start point's orthometric height has no Specified accessor here, unlike the second
		/// and end points.
		/// </summary>
		internal static double GetArcStartPointOrthoHeight(object a)
		{
			return ((RefLineCommon)a).RefLineArcStartPointOrthoHt;
		}

		internal static void SetArcStartPosition(object a, object b)
		{
			((StakeoutArcParameter)a).StartPosition = (IPosition)b;
		}

		/// <summary>
		/// The arc's "2nd" point from the file feeds the mid point of the arc parameter (see
		/// SetArcMidPointId and SetArcMidPosition).
		/// </summary>
		internal static object GetArcSecondPointId(object a)
		{
			return ((RefLineCommon)a).RefLineArc2ndPointID;
		}

		internal static void SetArcMidPointId(object a, object b)
		{
			((StakeoutArcParameter)a).MidPointId = (string)b;
		}

		internal static double GetArcSecondPointEasting(object a)
		{
			return ((RefLineCommon)a).RefLineArc2ndPointEasting;
		}

		internal static bool IsArcSecondPointEastingSpecified(object a)
		{
			return ((RefLineCommon)a).RefLineArc2ndPointEastingSpecified;
		}

		internal static double GetArcSecondPointNorthing(object a)
		{
			return ((RefLineCommon)a).RefLineArc2ndPointNorthing;
		}

		internal static bool IsArcSecondPointNorthingSpecified(object a)
		{
			return ((RefLineCommon)a).RefLineArc2ndPointNorthingSpecified;
		}

		internal static double GetArcSecondPointOrthoHeight(object a)
		{
			return ((RefLineCommon)a).RefLineArc2ndPointOrthoHt;
		}

		internal static bool IsArcSecondPointOrthoHeightSpecified(object a)
		{
			return ((RefLineCommon)a).RefLineArc2ndPointOrthoHtSpecified;
		}

		internal static void SetArcMidPosition(object a, object b)
		{
			((StakeoutArcParameter)a).MidPosition = (IPosition)b;
		}

		internal static object GetArcEndPointId(object a)
		{
			return ((RefLineCommon)a).RefLineArcEndPointID;
		}

		internal static void SetArcEndPointId(object a, object b)
		{
			((StakeoutArcParameter)a).EndPointId = (string)b;
		}

		/// <summary>
		/// The end-point easting has no Specified accessor here, while northing and height do.
		/// </summary>
		internal static double GetArcEndPointEasting(object a)
		{
			return ((RefLineCommon)a).RefLineArcEndPointEasting;
		}

		internal static double GetArcEndPointNorthing(object a)
		{
			return ((RefLineCommon)a).RefLineArcEndPointNorthing;
		}

		internal static bool IsArcEndPointNorthingSpecified(object a)
		{
			return ((RefLineCommon)a).RefLineArcEndPointNorthingSpecified;
		}

		internal static double GetArcEndPointOrthoHeight(object a)
		{
			return ((RefLineCommon)a).RefLineArcEndPointOrthoHt;
		}

		internal static bool IsArcEndPointOrthoHeightSpecified(object a)
		{
			return ((RefLineCommon)a).RefLineArcEndPointOrthoHtSpecified;
		}

		internal static bool IsArcLengthSpecified(object a)
		{
			return ((RefLineCommon)a).RefLineArcLengthSpecified;
		}

		/// <summary>
		/// The value reads 0 when the element is absent. Pair it with IsArcLengthSpecified.
		/// </summary>
		internal static double GetArcLength(object a)
		{
			return ((RefLineCommon)a).RefLineArcLength;
		}

		internal static void SetArcLength(object a, double b)
		{
			((StakeoutArcParameter)a).Length = b;
		}

		internal static bool IsArcRadiusSpecified(object a)
		{
			return ((RefLineCommon)a).RefLineArcRadiusSpecified;
		}

		internal static double GetArcRadius(object a)
		{
			return ((RefLineCommon)a).RefLineArcRadius;
		}

		internal static void SetLineSegmentFeatureId(object a, object b)
		{
			((StakeoutLineSegmentParameter)a).FeatureId = (string)b;
		}

		internal static void SetLineSegmentStartPointId(object a, object b)
		{
			((StakeoutLineSegmentParameter)a).StartPointId = (string)b;
		}

		internal static double GetLineStartPointEast(object a)
		{
			return ((RefLineCommon)a).RefLineStartPointEast;
		}

		internal static bool IsLineStartPointEastSpecified(object a)
		{
			return ((RefLineCommon)a).RefLineStartPointEastSpecified;
		}

		/// <summary>
		/// The start-point northing has no Specified accessor here. An absent value reads as 0.
		/// </summary>
		internal static double GetLineStartPointNorth(object a)
		{
			return ((RefLineCommon)a).RefLineStartPointNorth;
		}

		internal static double GetLineStartPointOrthoHeight(object a)
		{
			return ((RefLineCommon)a).RefLineStartPointOrthoHeight;
		}

		internal static bool IsLineStartPointOrthoHeightSpecified(object a)
		{
			return ((RefLineCommon)a).RefLineStartPointOrthoHeightSpecified;
		}

		internal static void SetLineSegmentStartPosition(object a, object b)
		{
			((StakeoutLineSegmentParameter)a).StartPosition = (IPosition)b;
		}

		internal static void SetLineSegmentEndPointId(object a, object b)
		{
			((StakeoutLineSegmentParameter)a).EndPointId = (string)b;
		}

		internal static double GetLineEndPointEast(object a)
		{
			return ((RefLineCommon)a).RefLineEndPointEast;
		}

		internal static bool IsLineEndPointEastSpecified(object a)
		{
			return ((RefLineCommon)a).RefLineEndPointEastSpecified;
		}

		internal static bool IsLineEndPointNorthSpecified(object a)
		{
			return ((RefLineCommon)a).RefLineEndPointNorthSpecified;
		}

		internal static double GetLineEndPointOrthoHeight(object a)
		{
			return ((RefLineCommon)a).RefLineEndPointOrthoHt;
		}

		internal static bool IsLineEndPointOrthoHeightSpecified(object a)
		{
			return ((RefLineCommon)a).RefLineEndPointOrthoHtSpecified;
		}

		internal static bool IsLineLengthSpecified(object a)
		{
			return ((RefLineCommon)a).RefLineLengthSpecified;
		}

		internal static void SetLineSegmentLength(object a, double b)
		{
			((StakeoutLineSegmentParameter)a).Length = b;
		}

		internal static bool IsLineAzimuthSpecified(object a)
		{
			return ((RefLineCommon)a).RefLineAzimuthSpecified;
		}

		/// <summary>
		/// The value is passed through with no unit conversion in this method.
		/// </summary>
		internal static double GetLineAzimuth(object a)
		{
			return ((RefLineCommon)a).RefLineAzimuth;
		}

		internal static void SetLineSegmentAzimuth(object a, double b)
		{
			((StakeoutLineSegmentParameter)a).Azimuth = b;
		}

		/// <summary>
		/// The grade has no Specified accessor here and is passed through unconverted, unlike the
		/// centre-line grade, which goes through ConvertToSlope.
		/// </summary>
		internal static double GetLineGrade(object a)
		{
			return ((RefLineCommon)a).RefLineGrade;
		}

		internal static void SetLineSegmentGrade(object a, double b)
		{
			((StakeoutLineSegmentParameter)a).Grade = b;
		}

		internal static object GetRefLineType(object a)
		{
			return ((RefLineCommon)a).RefLineType;
		}

		/// <summary>
		/// The cast to IFeature throws for any object that does not implement it. Null passes
		/// through.
		/// </summary>
		internal static void SetReferenceFeature(object a, object b)
		{
			((StakeoutReferenceFeatureParameter)a).ReferenceFeature = (IFeature)b;
		}

		internal static object GetRoadLeftStringlineName(object a)
		{
			return ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadLeftStringlineName;
		}

		internal static void SetCrownLeftStringlineName(object a, object b)
		{
			((StakeoutRoadCrownParameter)a).LeftStringlineName = (string)b;
		}

		internal static object GetRoadMidStringlineName(object a)
		{
			return ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadMidStringlineName;
		}

		internal static void SetCrownMiddleStringlineName(object a, object b)
		{
			((StakeoutRoadCrownParameter)a).MiddleStringlineName = (string)b;
		}

		internal static object GetRoadRunnerDtmJobName(object a)
		{
			return ((RoadRunnerCommon)a).RRDTMJobName;
		}

		internal static void SetDtmJobName(object a, object b)
		{
			((StakeoutRoadDTMParameter)a).DTMJobName = (string)b;
		}

		internal static void SetLayerLeftStringlineName(object a, object b)
		{
			((StakeoutRoadLayerParameter)a).LeftStringlineName = (string)b;
		}

		internal static object GetRoadRightStringlineName(object a)
		{
			return ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadRightStringlineName;
		}

		internal static object GetRoadHingeName(object a)
		{
			return ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadHingeName;
		}

		internal static void SetSlopeHingeName(object a, object b)
		{
			((StakeoutRoadSlopeParameter)a).HingeName = (string)b;
		}

		internal static object GetRoadSecondLineName(object a)
		{
			return ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).Road2ndLineName;
		}

		internal static void SetSlopeSecondLineName(object a, object b)
		{
			((StakeoutRoadSlopeParameter)a).SecondLineName = (string)b;
		}

		/// <summary>
		/// This reads the first stringline name only. The same source name may also feed other
		/// parameter kinds, such as a layer or a cross-slope.
		/// </summary>
		internal static object GetRoadStringlineName1(object a)
		{
			return ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadStringLineName1;
		}

		internal static void SetStringlineName(object a, object b)
		{
			((StakeoutRoadStringlineParameter)a).StringlineName = (string)b;
		}

		internal static void SetCrossSlopeRightStringlineName(object a, object b)
		{
			((StakeoutRoadXSlopeParameter)a).RightStringlineName = (string)b;
		}

		internal static bool IsBasePointEastSpecified(object a)
		{
			return ((RefLineCommon)a).RefLineBasePointEastSpecified;
		}

		internal static double GetBasePointNorth(object a)
		{
			return ((RefLineCommon)a).RefLineBasePointNorth;
		}

		internal static bool IsBasePointNorthSpecified(object a)
		{
			return ((RefLineCommon)a).RefLineBasePointNorthSpecified;
		}

		/// <summary>
		/// The setters from here on target interfaces, so any result type implementing
		/// IReferenceLinmiviLorResult is accepted.
		/// </summary>
		internal static void SetBasePoint(object a, object b)
		{
			((IReferenceLinmiviLorResult)a).BasePoint = (IPosition)b;
		}

		/// <summary>
		/// This reads the common RefLineMeasHDHinge, a different member from the measure-specific
		/// RefLineMeasHdHinge above. The two differ only by case.
		/// </summary>
		internal static double GetCommonHorizontalDistanceHinge(object a)
		{
			return ((RefLineCommon)a).RefLineMeasHDHinge;
		}

		internal static bool IsCommonSlopeDistanceHingeSpecified(object a)
		{
			return ((RefLineCommon)a).RefLineMeasSDHingeSpecified;
		}

		internal static double GetCommonSlopeDistanceHinge(object a)
		{
			return ((RefLineCommon)a).RefLineMeasSDHinge;
		}

		internal static void SetSlopeDistanceHinge(object a, double b)
		{
			((IReferenceLinmiviLorResult)a).SlopeDistanceHinge = b;
		}

		internal static bool IsDesignChainageSpecified(object a)
		{
			return ((RefLineCommon)a).RefLineMeasStkDesignChainageSpecified;
		}

		internal static bool IsStakeChainageSpecified(object a)
		{
			return ((RefLineCommon)a).RefLineMeasStkChainageSpecified;
		}

		/// <summary>
		/// The stake chainage has its own Specified flag, separate from the design chainage flag.
		/// Check each before use.
		/// </summary>
		internal static double GetStakeChainage(object a)
		{
			return ((RefLineCommon)a).RefLineMeasStkChainage;
		}

		internal static void SetDeltaChainage(object a, double b)
		{
			((IReferenceLinmiviLorResult)a).DeltaChainage = b;
		}

		internal static void SetOffset(object a, double b)
		{
			((IReferenceLinmiviLorResult)a).Offset = b;
		}

		internal static bool IsDesignHingeHorizontalSpecified(object a)
		{
			return ((RefLineCommon)a).RefLineDesignHingeHorSpecified;
		}

		internal static void SetHorizontalOffsetHinge(object a, double b)
		{
			((IReferenceLinmiviLorResult)a).HorizontalOffsetHinge = b;
		}

		internal static bool IsDesignHingeVerticalSpecified(object a)
		{
			return ((RefLineCommon)a).RefLineDesignHingeVertSpecified;
		}

		/// <summary>
		/// Returns 0 when absent. Pair it with IsDesignHingeVerticalSpecified.
		/// </summary>
		internal static double GetDesignHingeVertical(object a)
		{
			return ((RefLineCommon)a).RefLineDesignHingeVert;
		}

		internal static void SetVerticalOffsetHinge(object a, double b)
		{
			((IReferenceLinmiviLorResult)a).VerticalOffsetHinge = b;
		}

		internal static bool IsStakeDistanceStartSpecified(object a)
		{
			return ((RefLineCommon)a).RefLineMeasStkDistStartSpecified;
		}

		internal static bool IsStakeDistanceEndSpecified(object a)
		{
			return ((RefLineCommon)a).RefLineMeasStkDistEndSpecified;
		}

		/// <summary>
		/// The end distance reads 0 when absent. Check IsStakeDistanceEndSpecified first.
		/// </summary>
		internal static double GetStakeDistanceEnd(object a)
		{
			return ((RefLineCommon)a).RefLineMeasStkDistEnd;
		}

		internal static bool IsDesignSlopeRatioSpecified(object a)
		{
			return ((RefLineCommon)a).RefLineDesignSlopeRatioSpecified;
		}

		internal static void SetSlopeRatioDesign(object a, double b)
		{
			((IReferenceLinmiviLorResult)a).SlopeRatioDesign = b;
		}

		/// <summary>
		/// The design point carries both an ellipsoid and an orthometric height, each with its own
		/// flag. Either one, both or neither may be present.
		/// </summary>
		internal static bool IsDesignPointEllipsoidHeightSpecified(object a)
		{
			return ((RoadRunnerCommon)a).RRDesignPointEllHeightSpecified;
		}

		internal static double GetDesignPointEasting(object a)
		{
			return ((RoadRunnerCommon)a).RRDesignPointEasting;
		}

		internal static bool IsDesignPointEastingSpecified(object a)
		{
			return ((RoadRunnerCommon)a).RRDesignPointEastingSpecified;
		}

		internal static double GetDesignPointNorthing(object a)
		{
			return ((RoadRunnerCommon)a).RRDesignPointNorthing;
		}

		internal static bool IsDesignPointNorthingSpecified(object a)
		{
			return ((RoadRunnerCommon)a).RRDesignPointNorthingSpecified;
		}

		internal static double GetDesignPointOrthoHeight(object a)
		{
			return ((RoadRunnerCommon)a).RRDesignPointOrthoHeight;
		}

		internal static bool IsDesignPointOrthoHeightSpecified(object a)
		{
			return ((RoadRunnerCommon)a).RRDesignPointOrthoHeightSpecified;
		}

		internal static double GetDesignPointEllipsoidHeight(object a)
		{
			return ((RoadRunnerCommon)a).RRDesignPointEllHeight;
		}

		/// <summary>
		/// The cast to IPosition throws for any other type. Null passes through and clears the
		/// design position.
		/// </summary>
		internal static void SetDesignPosition(object a, object b)
		{
			((IRoadStakeoutResult)a).DesignPosition = (IPosition)b;
		}

		internal static bool IsRoadDirectionToPointSpecified(object a)
		{
			return ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadDirectionToPointSpecified;
		}

		/// <summary>
		/// The road's direction to the point is the source for the result Azimuth (see
		/// SetRoadAzimuth). It is passed through unconverted.
		/// </summary>
		internal static double GetRoadDirectionToPoint(object a)
		{
			return ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadDirectionToPoint;
		}

		internal static void SetRoadAzimuth(object a, double b)
		{
			((IRoadStakeoutResult)a).Azimuth = b;
		}

		internal static bool IsStake1DDiffSpecified(object a)
		{
			return ((RoadRunnerCommon)a).RRStake1DDiffSpecified;
		}

		/// <summary>
		/// The 1D, 2D and 3D differences are separate optional elements. Each reads 0 unless its
		/// own Specified flag is true.
		/// </summary>
		internal static double GetStake1DDiff(object a)
		{
			return ((RoadRunnerCommon)a).RRStake1DDiff;
		}

		internal static bool IsStake2DDiffSpecified(object a)
		{
			return ((RoadRunnerCommon)a).RRStake2DDiffSpecified;
		}

		internal static double GetStake2DDiff(object a)
		{
			return ((RoadRunnerCommon)a).RRStake2DDiff;
		}

		internal static void SetRoadHorizontalDistance(object a, double b)
		{
			((IRoadStakeoutResult)a).HorizontalDistance = b;
		}

		internal static bool IsStake3DDiffSpecified(object a)
		{
			return ((RoadRunnerCommon)a).RRStake3DDiffSpecified;
		}

		internal static void SetRoadSlopeDistance(object a, double b)
		{
			((IRoadStakeoutResult)a).SlopeDistance = b;
		}

		internal static bool IsStakeEastingDiffSpecified(object a)
		{
			return ((RoadRunnerCommon)a).RRStakeEastingDiffSpecified;
		}

		/// <summary>
		/// The easting and northing differences are independent optional values. One may be present
		/// without the other.
		/// </summary>
		internal static double GetStakeEastingDiff(object a)
		{
			return ((RoadRunnerCommon)a).RRStakeEastingDiff;
		}

		internal static bool IsStakeNorthingDiffSpecified(object a)
		{
			return ((RoadRunnerCommon)a).RRStakeNorthingDiffSpecified;
		}

		internal static double GetStakeNorthingDiff(object a)
		{
			return ((RoadRunnerCommon)a).RRStakeNorthingDiff;
		}

		internal static void SetDeltaNorthing(object a, double b)
		{
			((IRoadStakeoutResult)a).DeltaNorthing = b;
		}

		internal static bool IsStakeHeightDiffSpecified(object a)
		{
			return ((RoadRunnerCommon)a).RRStakeHeightDiffSpecified;
		}

#if OTHER_VERSION // another version of SetDeltaHeight; the fuller one is built from HeXml18FileImport.ImageAlignmentAndLevelAccessors.cs
		internal static void SetDeltaHeight(object a, double b)
		{
			((IRoadStakeoutResult)a).DeltaHeight = b;
		}
#endif

		/// <summary>
		/// The cast to ITechnicalPoint throws for any other type. Null clears the technical point.
		/// </summary>
		internal static void SetTechnicalPoint(object a, object b)
		{
			((IPointSurveyResult)a).TechnicalPoint = (ITechnicalPoint)b;
		}

		internal static bool IsCentreLineGradeSpecified(object a)
		{
			return ((RoadRunnerCommon)a).RRCentreLineGradeSpecified;
		}

		internal static double GetCentreLineGrade(object a)
		{
			return ((RoadRunnerCommon)a).RRCentreLineGrade;
		}

		/// <summary>
		/// Delegates to the ToSlope extension with the given slope unit. The same input number
		/// gives different results for different units, so the unit must match how the file stores
		/// the grade.
		/// </summary>
		internal static double ConvertToSlope(double a, SlopeUnit b)
		{
			return a.ToSlope(b);
		}

		/// <summary>
		/// Expects the already converted slope value from ConvertToSlope, not the raw file grade.
		/// </summary>
		internal static void SetCenterlineGrade(object a, double b)
		{
			((IRoadSurveyResult)a).CenterlineGrade = b;
		}

		internal static bool IsCentreLineHeightSpecified(object a)
		{
			return ((RoadRunnerCommon)a).RRCentreLineHeightSpecified;
		}

		/// <summary>
		/// Returns object, not double. The caller must handle absence and convert before calling
		/// SetCenterlineOffset, which takes a double.
		/// </summary>
		internal static object GetOffsetCentreLine(object a)
		{
			return ((RoadRunnerCommon)a).RROffsetCentreLine;
		}

		internal static void SetCenterlineOffset(object a, double b)
		{
			((IRoadSurveyResult)a).CenterlineOffset = b;
		}

		/// <summary>
		/// The radius has no Specified accessor here. An absent radius reads as 0 and is
		/// indistinguishable from a zero radius.
		/// </summary>
		internal static double GetCentreLineRadius(object a)
		{
			return ((RoadRunnerCommon)a).RRCentreLineRadius;
		}

		internal static void SetCenterlineRadius(object a, double b)
		{
			((IRoadSurveyResult)a).CenterlineRadius = b;
		}

		internal static bool IsCentreLineTangentSpecified(object a)
		{
			return ((RoadRunnerCommon)a).RRCentreLineTangentSpecified;
		}
	}
}
