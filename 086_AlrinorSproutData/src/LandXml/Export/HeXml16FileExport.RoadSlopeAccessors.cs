/*
 * Copies road stakeout results and parameters into LandXML result elements through one-line static
 * accessors, each of which casts an object argument to one interface or element type and reads or
 * writes a single property. Getters read from the road result interfaces (cross-slope, stringline,
 * slope, layer, crown, DTM and the general survey result) or from the stakeout parameter
 * interfaces that carry stringline, hinge and second-line names. Setters write to the road result
 * element or to RoadRunnerCommon. Because every argument is typed object, the compiler cannot
 * check pairings: a source or target of the wrong runtime type throws InvalidCastException, and a
 * null one throws NullReferenceException. A value setter and its ...Specified flag setter are
 * separate calls, and neither changes the other's property.
 */
using Alrinor.Sprout.Data.LandXml.HeXml.V16;
using Alrinor.Sprout.Dom.Stakeout.Applications;

namespace Alrinor.Sprout.Data.LandXml.Export
{
  internal sealed partial class HeXml16FileExport : LandXml12FileExport
  {
  /// <summary>
  /// Writes only the flag half of the left-stringline height-difference pair;
  /// SetRoadHeightDiffLeftStringline below writes the number, so a caller that wants both must make
  /// both calls.
  /// </summary>
  internal static void SetRoadHeightDiffLeftStringlineSpecified(object a, bool value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadHeightDiffLeftStringlineSpecified = value;

  /// <summary>
  /// Writes only the number and leaves RoadHeightDiffLeftStringlineSpecified as it was.
  /// </summary>
  internal static void SetRoadHeightDiffLeftStringline(object a, double value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadHeightDiffLeftStringline = value;

  /// <summary>
  /// The cross-slope getters read IRoadXSlopmiviLorResult. Layer and crown results expose
  /// properties with the same names through their own interfaces. Use the getter that matches the
  /// result type, because the casts are not interchangeable.
  /// </summary>
  internal static double GetXSlopeDeltaHeightRightStringline(object a) => ((IRoadXSlopmiviLorResult)a).DeltaHeightRightStringline;

  /// <summary>
  /// Flag half of the right-stringline height-difference pair, set apart from the value written by
  /// SetRoadHeightDiffRightStringline.
  /// </summary>
  internal static void SetRoadHeightDiffRightStringlineSpecified(object a, bool value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadHeightDiffRightStringlineSpecified = value;

  /// <summary>
  /// The target must be the road result element; a RoadRunnerCommon instance passes the cast only
  /// if it is also that element type.
  /// </summary>
  internal static void SetRoadHeightDiffRightStringline(object a, double value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadHeightDiffRightStringline = value;

  /// <summary>
  /// Flag for the reference-stringline height difference; the number is written separately by
  /// SetRoadHeightDiffReferenceStringline.
  /// </summary>
  internal static void SetRoadHeightDiffReferenceStringlineSpecified(object a, bool value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadHeightDiffReferenceStringlineSpecified = value;

  /// <summary>
  /// Cross-slope getter: the source must implement IRoadXSlopmiviLorResult, or the cast throws
  /// before the property is read.
  /// </summary>
  internal static double GetXSlopeDeltaHeightReferenceStringline(object a) => ((IRoadXSlopmiviLorResult)a).DeltaHeightReferenceStringline;

  internal static void SetRoadHeightDiffReferenceStringline(object a, double value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadHeightDiffReferenceStringline = value;

  /// <summary>
  /// Reads the surface-grade height difference from the cross-slope result, not from a crown
  /// result, which splits it into left and right values.
  /// </summary>
  internal static double GetXSlopeDeltaHeightSurfaceGrade(object a) => ((IRoadXSlopmiviLorResult)a).DeltaHeightSurfaceGrade;

  /// <summary>
  /// Writes only the flag for the cross-slope height difference, not a height value.
  /// </summary>
  internal static void SetRoadHeightDifferenceCrossSlopeSpecified(object a, bool value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadHeightDifferenceCrossSlopeSpecified = value;

  internal static double GetXSlopeOffsetLeftStringline(object a) => ((IRoadXSlopmiviLorResult)a).OffsetLeftStringline;

  /// <summary>
  /// Writes the left offset without touching RoadOffsetLeftStringlineSpecified, which has its own
  /// setter further down.
  /// </summary>
  internal static void SetRoadOffsetLeftStringline(object a, double value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadOffsetLeftStringline = value;

  internal static double GetXSlopeOffsetRightStringline(object a) => ((IRoadXSlopmiviLorResult)a).OffsetRightStringline;

  internal static void SetRoadOffsetRightStringline(object a, double value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadOffsetRightStringline = value;

  /// <summary>
  /// Flag for the reference-stringline offset; the value goes through
  /// SetRoadOffsetReferenceStringline.
  /// </summary>
  internal static void SetRoadOffsetReferenceStringlineSpecified(object a, bool value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadOffsetReferenceStringlineSpecified = value;

  internal static double GetXSlopeOffsetReferenceStringline(object a) => ((IRoadXSlopmiviLorResult)a).OffsetReferenceStringline;

  internal static void SetRoadOffsetReferenceStringline(object a, double value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadOffsetReferenceStringline = value;

  /// <summary>
  /// Writes only the cross-slope offset flag.
  /// </summary>
  internal static void SetRoadOffsetCrossSlopeSpecified(object a, bool value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadOffsetCrossSlopeSpecified = value;

  internal static double GetXSlopeOffsetSurfaceGrade(object a) => ((IRoadXSlopmiviLorResult)a).OffsetSurfaceGrade;

  /// <summary>
  /// Reads PerpendicularOffset through the cross-slope interface; slope and layer results have
  /// their own getters of the same property name, each with its own cast.
  /// </summary>
  internal static double GetXSlopePerpendicularOffset(object a) => ((IRoadXSlopmiviLorResult)a).PerpendicularOffset;

  /// <summary>
  /// Flag half of the square-offset pair; SetRoadSquareOffset writes the number.
  /// </summary>
  internal static void SetRoadSquareOffsetSpecified(object a, bool value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadSquareOffsetSpecified = value;

  internal static void SetRoadSquareOffset(object a, double value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadSquareOffset = value;

  /// <summary>
  /// Surface-grade width from a cross-slope result; crown results give a separate right-side width
  /// through GetCrownRightSurfaceGradeWidth.
  /// </summary>
  internal static double GetXSlopeSurfaceGradeWidth(object a) => ((IRoadXSlopmiviLorResult)a).SurfaceGradeWidth;

  /// <summary>
  /// Flag for the cross-slope width; SetRoadCrossSlopeWidth writes the value.
  /// </summary>
  internal static void SetRoadCrossSlopeWidthSpecified(object a, bool value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadCrossSlopeWidthSpecified = value;

  internal static void SetRoadCrossSlopeWidth(object a, double value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadCrossSlopeWidth = value;

  /// <summary>
  /// The name arrives as object and is cast to string: null passes through as null, and any
  /// non-string value throws InvalidCastException.
  /// </summary>
  internal static void SetRoadReferenceStringlineName(object a, object b) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadReferenceStringlineName = (string)b;

  /// <summary>
  /// Name getters read the stakeout parameter interface rather than a result interface, and return
  /// object so their output fits the object-typed name setters.
  /// </summary>
  internal static object GetXSlopeLeftStringlineName(object a) => ((IStakeoutRoadXSlopeParameter)a).LeftStringlineName;

  internal static void SetRoadLeftStringlineName(object a, object b) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadLeftStringlineName = (string)b;

  internal static object GetXSlopeRightStringlineName(object a) => ((IStakeoutRoadXSlopeParameter)a).RightStringlineName;

  /// <summary>
  /// Returns a double, while SetRROffsetStringline below takes a string, so this number must be
  /// turned into text before it can reach that setter; a boxed double fails its cast.
  /// </summary>
  internal static double GetStringlineOffset(object a) => ((IRoadStringlinmiviLorResult)a).StringlineOffset;

  /// <summary>
  /// RR-prefixed setters cast their target to RoadRunnerCommon instead of the road result element.
  /// </summary>
  internal static void SetRROffsetStringline(object a, object b) => ((RoadRunnerCommon)a).RROffsetStringline = (string)b;

  /// <summary>
  /// Stringline height difference, read from IRoadStringlinmiviLorResult rather than from a
  /// cross-slope or layer result.
  /// </summary>
  internal static double GetStringlineDeltaHeight(object a) => ((IRoadStringlinmiviLorResult)a).DeltaHeightStringline;

  internal static void SetRRHeightDiffStringLine(object a, double value) => ((RoadRunnerCommon)a).RRHeightDiffStringLine = value;

  /// <summary>
  /// Stringline name comes from IStakeoutRoadStringlineParameter, a different interface from the
  /// cross-slope and layer parameters that expose left and right names.
  /// </summary>
  internal static object GetStringlineName(object a) => ((IStakeoutRoadStringlineParameter)a).StringlineName;

  internal static void SetRoadStringLineName1(object a, object b) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadStringLineName1 = (string)b;

  /// <summary>
  /// Stores whatever string it is given; a non-string value throws at the cast.
  /// </summary>
  internal static void SetRoadSlopeManualDesign(object a, object b) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadSlopeManualDesign = (string)b;

  /// <summary>
  /// SlopeRatio and Ratio (GetSlopeRatio below) are two distinct properties of the slope result, so
  /// the similar getter names are not interchangeable.
  /// </summary>
  internal static double GetSlopeSlopeRatio(object a) => ((IRoadSlopmiviLorResult)a).SlopeRatio;

  /// <summary>
  /// Flag for the slope ratio; the number itself is not written by this setter.
  /// </summary>
  internal static void SetRoadSlopeRatioSpecified(object a, bool value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadSlopeRatioSpecified = value;

  internal static double GetSlopeRatio(object a) => ((IRoadSlopmiviLorResult)a).Ratio;

  /// <summary>
  /// Height difference to the second line of the slope result.
  /// </summary>
  internal static double GetSlopeDeltaHeightSecondLine(object a) => ((IRoadSlopmiviLorResult)a).DeltaHeightSecondLine;

  /// <summary>
  /// Flag half of the second-line height-difference pair; SetRoadHeightDiff2ndLine writes the
  /// value.
  /// </summary>
  internal static void SetRoadHeightDiff2ndLineSpecified(object a, bool value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadHeightDiff2ndLineSpecified = value;

  internal static void SetRoadHeightDiff2ndLine(object a, double value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadHeightDiff2ndLine = value;

  /// <summary>
  /// Flag for the slope height difference, set apart from SetRoadHeightDiffSlope.
  /// </summary>
  internal static void SetRoadHeightDiffSlopeSpecified(object a, bool value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadHeightDiffSlopeSpecified = value;

  internal static double GetSlopeDeltaHeightSlope(object a) => ((IRoadSlopmiviLorResult)a).DeltaHeightSlope;

  internal static void SetRoadHeightDiffSlope(object a, double value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadHeightDiffSlope = value;

  /// <summary>
  /// Height difference at the hinge; SetRoadDefinedHingeHeightDiffSpecified and
  /// SetRoadDefinedHingeHeightDiff write the flag and value on the element.
  /// </summary>
  internal static double GetSlopeDeltaHeightHinge(object a) => ((IRoadSlopmiviLorResult)a).DeltaHeightHinge;

  internal static void SetRoadDefinedHingeHeightDiffSpecified(object a, bool value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadDefinedHingeHeightDiffSpecified = value;

  internal static void SetRoadDefinedHingeHeightDiff(object a, double value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadDefinedHingeHeightDiff = value;

  /// <summary>
  /// Writes only the hinge offset flag.
  /// </summary>
  internal static void SetRoadHingeOffsetSpecified(object a, bool value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadHingeOffsetSpecified = value;

  internal static double GetSlopeOffsetSlope(object a) => ((IRoadSlopmiviLorResult)a).OffsetSlope;

  /// <summary>
  /// Offset to the second line; RoadOffset2ndLineSpecified is set by the next accessor.
  /// </summary>
  internal static double GetSlopeOffsetSecondLine(object a) => ((IRoadSlopmiviLorResult)a).OffsetSecondLine;

  internal static void SetRoadOffset2ndLineSpecified(object a, bool value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadOffset2ndLineSpecified = value;

  /// <summary>
  /// Slope distance to the hinge, distinct from the plain SlopeDistance read by
  /// GetSlopeSlopeDistance.
  /// </summary>
  internal static double GetSlopeSlopeDistanceHinge(object a) => ((IRoadSlopmiviLorResult)a).SlopeDistanceHinge;

  internal static void SetRoadSlopeDistHinge(object a, double value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadSlopeDistHinge = value;

  internal static double GetSlopePerpendicularOffset(object a) => ((IRoadSlopmiviLorResult)a).PerpendicularOffset;

  /// <summary>
  /// Traveller height from the slope result, written to RoadTravellerHeight without a flag.
  /// </summary>
  internal static double GetSlopeTravellerHeight(object a) => ((IRoadSlopmiviLorResult)a).TravellerHeight;

  internal static void SetRoadTravellerHeight(object a, double value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadTravellerHeight = value;

  /// <summary>
  /// Returns the SlopeAndDirectionKind enum, which the element cannot store directly.
  /// </summary>
  internal static SlopeAndDirectionKind GetSlopeType(object a) => ((IRoadSlopmiviLorResult)a).SlopeType;

  /// <summary>
  /// Passes the enum to ToRoadRunnerSlopeType and returns its result typed as object.
  /// </summary>
  internal static object ConvertSlopeType(SlopeAndDirectionKind slopeAndDirectionKind) => ToRoadRunnerSlopeType(slopeAndDirectionKind);

  /// <summary>
  /// Accepts the output of ConvertSlopeType only when it is a string or null; any other object
  /// throws InvalidCastException at the cast.
  /// </summary>
  internal static void SetRoadSlopeType(object a, object b) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadSlopeType = (string)b;

  /// <summary>
  /// Azimuth of the slope result; SetRoadDirectionToPoint writes a double, so it needs no
  /// conversion.
  /// </summary>
  internal static double GetSlopeAzimuth(object a) => ((IRoadSlopmiviLorResult)a).Azimuth;

  internal static void SetRoadDirectionToPoint(object a, double value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadDirectionToPoint = value;

  internal static double GetSlopeVerticalDistance(object a) => ((IRoadSlopmiviLorResult)a).VerticalDistance;

  /// <summary>
  /// Stake difference setters write RoadRunnerCommon properties, each with its own flag setter
  /// where one is present.
  /// </summary>
  internal static void SetRRStake1DDiff(object a, double value) => ((RoadRunnerCommon)a).RRStake1DDiff = value;

  internal static void SetRRStake2DDiffSpecified(object a, bool value) => ((RoadRunnerCommon)a).RRStake2DDiffSpecified = value;

  /// <summary>
  /// Horizontal distance from the slope result; RRStake2DDiff and its flag are set by the
  /// neighbouring accessors.
  /// </summary>
  internal static double GetSlopeHorizontalDistance(object a) => ((IRoadSlopmiviLorResult)a).HorizontalDistance;

  internal static void SetRRStake2DDiff(object a, double value) => ((RoadRunnerCommon)a).RRStake2DDiff = value;

  /// <summary>
  /// Plain slope distance, not the hinge slope distance.
  /// </summary>
  internal static double GetSlopeSlopeDistance(object a) => ((IRoadSlopmiviLorResult)a).SlopeDistance;

  internal static void SetRRStake3DDiffSpecified(object a, bool value) => ((RoadRunnerCommon)a).RRStake3DDiffSpecified = value;

  /// <summary>
  /// Easting difference; RRStakeEastingDiffSpecified and RRStakeEastingDiff are set by separate
  /// calls.
  /// </summary>
  internal static double GetSlopeDeltaEasting(object a) => ((IRoadSlopmiviLorResult)a).DeltaEasting;

  internal static void SetRRStakeEastingDiffSpecified(object a, bool value) => ((RoadRunnerCommon)a).RRStakeEastingDiffSpecified = value;

  internal static void SetRRStakeEastingDiff(object a, double value) => ((RoadRunnerCommon)a).RRStakeEastingDiff = value;

  /// <summary>
  /// Northing difference, with the same split between flag and value setters as easting.
  /// </summary>
  internal static double GetSlopeDeltaNorthing(object a) => ((IRoadSlopmiviLorResult)a).DeltaNorthing;

  internal static void SetRRStakeNorthingDiffSpecified(object a, bool value) => ((RoadRunnerCommon)a).RRStakeNorthingDiffSpecified = value;

  internal static void SetRRStakeNorthingDiff(object a, double value) => ((RoadRunnerCommon)a).RRStakeNorthingDiff = value;

  /// <summary>
  /// Total height difference of the slope result; only its flag setter follows here.
  /// </summary>
  internal static double GetSlopeDeltaHeight(object a) => ((IRoadSlopmiviLorResult)a).DeltaHeight;

  internal static void SetRRStakeHeightDiffSpecified(object a, bool value) => ((RoadRunnerCommon)a).RRStakeHeightDiffSpecified = value;

  /// <summary>
  /// Hinge name from IStakeoutRoadSlopeParameter, returned as object for SetRoadHingeName.
  /// </summary>
  internal static object GetSlopeHingeName(object a) => ((IStakeoutRoadSlopeParameter)a).HingeName;

  internal static void SetRoadHingeName(object a, object b) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadHingeName = (string)b;

  /// <summary>
  /// Second-line name, written to Road2ndLineName with the same string cast rule.
  /// </summary>
  internal static object GetSlopeSecondLineName(object a) => ((IStakeoutRoadSlopeParameter)a).SecondLineName;

  internal static void SetRoad2ndLineName(object a, object b) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).Road2ndLineName = (string)b;

  /// <summary>
  /// Layer getters cast to IRoadLayerSurveyResult; a cross-slope or crown result fails this cast
  /// even where property names match.
  /// </summary>
  internal static double GetLayerDeltaHeightLeftStringline(object a) => ((IRoadLayerSurveyResult)a).DeltaHeightLeftStringline;

  internal static double GetLayerDeltaHeightRightStringline(object a) => ((IRoadLayerSurveyResult)a).DeltaHeightRightStringline;

  internal static double GetLayerOffsetLeftStringline(object a) => ((IRoadLayerSurveyResult)a).OffsetLeftStringline;

  /// <summary>
  /// Flag for the left-stringline offset; the value setter is SetRoadOffsetLeftStringline.
  /// </summary>
  internal static void SetRoadOffsetLeftStringlineSpecified(object a, bool value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadOffsetLeftStringlineSpecified = value;

  internal static double GetLayerOffsetRightStringline(object a) => ((IRoadLayerSurveyResult)a).OffsetRightStringline;

  internal static double GetLayerPerpendicularOffset(object a) => ((IRoadLayerSurveyResult)a).PerpendicularOffset;

  /// <summary>
  /// Returns a double, while SetRoadHzOffsetLayer takes a string; a boxed double would fail that
  /// setter's cast, so the number must become text first.
  /// </summary>
  internal static double GetLayerOffsetLayer(object a) => ((IRoadLayerSurveyResult)a).OffsetLayer;

  internal static void SetRoadHzOffsetLayer(object a, object b) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadHzOffsetLayer = (string)b;

  /// <summary>
  /// Layer surface-grade ratio; the paired flag is RoadCrossSlopeRatioSpecified.
  /// </summary>
  internal static double GetLayerSurfaceGradeRatio(object a) => ((IRoadLayerSurveyResult)a).SurfaceGradeRatio;

  internal static void SetRoadCrossSlopeRatioSpecified(object a, bool value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadCrossSlopeRatioSpecified = value;

  /// <summary>
  /// Left and right names for a layer come from IStakeoutRoadLayerParameter, not the cross-slope
  /// parameter interface.
  /// </summary>
  internal static object GetLayerLeftStringlineName(object a) => ((IStakeoutRoadLayerParameter)a).LeftStringlineName;

  internal static object GetLayerRightStringlineName(object a) => ((IStakeoutRoadLayerParameter)a).RightStringlineName;

  /// <summary>
  /// Returns a SurfaceGradeKind enum, while SetRoadActiveCrossSlope takes a string, so a boxed enum
  /// passed straight through would throw at the cast.
  /// </summary>
  internal static SurfaceGradeKind GetCrownActiveSurfaceGrade(object a) => ((IRoadCrownSurveyResult)a).ActiveSurfaceGrade;

  internal static void SetRoadActiveCrossSlope(object a, object b) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadActiveCrossSlope = (string)b;

  internal static double GetCrownDeltaHeightLeftStringline(object a) => ((IRoadCrownSurveyResult)a).DeltaHeightLeftStringline;

  internal static double GetCrownDeltaHeightRightStringline(object a) => ((IRoadCrownSurveyResult)a).DeltaHeightRightStringline;

  /// <summary>
  /// Middle-stringline values exist only on crown results; there is no cross-slope or layer
  /// counterpart here.
  /// </summary>
  internal static double GetCrownDeltaHeightMiddleStringline(object a) => ((IRoadCrownSurveyResult)a).DeltaHeightMiddleStringline;

  internal static void SetRoadHeightDiffMidStringline(object a, double value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadHeightDiffMidStringline = value;

  /// <summary>
  /// Left surface-grade height difference; its flag is RoadLeftCrossSlopeHeightDiffSpecified.
  /// </summary>
  internal static double GetCrownDeltaHeightLeftSurfaceGrade(object a) => ((IRoadCrownSurveyResult)a).DeltaHeightLeftSurfaceGrade;

  internal static void SetRoadLeftCrossSlopeHeightDiffSpecified(object a, bool value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadLeftCrossSlopeHeightDiffSpecified = value;

  /// <summary>
  /// Right surface-grade height difference; the next two accessors write its flag and value
  /// separately.
  /// </summary>
  internal static double GetCrownDeltaHeightRightSurfaceGrade(object a) => ((IRoadCrownSurveyResult)a).DeltaHeightRightSurfaceGrade;

  internal static void SetRoadRightCrossSlopeHeightDiffSpecified(object a, bool value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadRightCrossSlopeHeightDiffSpecified = value;

  internal static void SetRoadRightCrossSlopeHeightDiff(object a, double value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadRightCrossSlopeHeightDiff = value;

  internal static double GetCrownOffsetLeftStringline(object a) => ((IRoadCrownSurveyResult)a).OffsetLeftStringline;

  /// <summary>
  /// Flag for the right-stringline offset; SetRoadOffsetRightStringline writes the value.
  /// </summary>
  internal static void SetRoadOffsetRightStringlineSpecified(object a, bool value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadOffsetRightStringlineSpecified = value;

  internal static double GetCrownOffsetRightStringline(object a) => ((IRoadCrownSurveyResult)a).OffsetRightStringline;

  internal static double GetCrownOffsetMiddleStringline(object a) => ((IRoadCrownSurveyResult)a).OffsetMiddleStringline;

  /// <summary>
  /// Flag half of the middle-stringline offset pair; SetRoadOffsetMidStringline writes the number.
  /// </summary>
  internal static void SetRoadOffsetMidStringlineSpecified(object a, bool value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadOffsetMidStringlineSpecified = value;

  internal static void SetRoadOffsetMidStringline(object a, double value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadOffsetMidStringline = value;

  /// <summary>
  /// Left cross-slope ratio of a crown result; SetRoadLeftCrossSlopeRatio writes it.
  /// </summary>
  internal static double GetCrownLeftSurfaceGradeRatio(object a) => ((IRoadCrownSurveyResult)a).LeftSurfaceGradeRatio;

  internal static void SetRoadLeftCrossSlopeRatio(object a, double value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadLeftCrossSlopeRatio = value;

  internal static double GetCrownRightSurfaceGradeRatio(object a) => ((IRoadCrownSurveyResult)a).RightSurfaceGradeRatio;

  /// <summary>
  /// Flag for the right cross-slope ratio, separate from SetRoadRightCrossSlopeRatio.
  /// </summary>
  internal static void SetRoadRightCrossSlopeRatioSpecified(object a, bool value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadRightCrossSlopeRatioSpecified = value;

  internal static void SetRoadRightCrossSlopeRatio(object a, double value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadRightCrossSlopeRatio = value;

  /// <summary>
  /// Right-side width only; the crown result has no left-width getter among these accessors.
  /// </summary>
  internal static double GetCrownRightSurfaceGradeWidth(object a) => ((IRoadCrownSurveyResult)a).RightSurfaceGradeWidth;

  internal static void SetRoadRightCrossSlopeWidth(object a, double value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadRightCrossSlopeWidth = value;

  /// <summary>
  /// Right and middle stringline names take the string cast rule: null stays null, other types
  /// throw.
  /// </summary>
  internal static void SetRoadRightStringlineName(object a, object b) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadRightStringlineName = (string)b;

  internal static void SetRoadMidStringlineName(object a, object b) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadMidStringlineName = (string)b;

  /// <summary>
  /// DTM height, read from IRoadDTMSurveyResult.
  /// </summary>
  internal static double GetDtmHeight(object a) => ((IRoadDTMSurveyResult)a).DTMHeight;

  /// <summary>
  /// Flag for the DTM height difference; SetRRDTMDeltaHeight writes the value.
  /// </summary>
  internal static void SetRRDTMDeltaHeightSpecified(object a, bool value) => ((RoadRunnerCommon)a).RRDTMDeltaHeightSpecified = value;

  internal static double GetDtmDeltaHeight(object a) => ((IRoadDTMSurveyResult)a).DeltaHeightDTM;

  internal static void SetRRDTMDeltaHeight(object a, double value) => ((RoadRunnerCommon)a).RRDTMDeltaHeight = value;

  /// <summary>
  /// Casts to IRoadSurveyResult, a broader interface than the DTM one, so it reads any result that
  /// implements it.
  /// </summary>
  internal static double GetRoadHeightDifference(object a) => ((IRoadSurveyResult)a).HeightDifference;

  /// <summary>
  /// Flag half of the DTM height-difference pair, written apart from SetRRDTMHeightDiff.
  /// </summary>
  internal static void SetRRDTMHeightDiffSpecified(object a, bool value) => ((RoadRunnerCommon)a).RRDTMHeightDiffSpecified = value;

  internal static void SetRRDTMHeightDiff(object a, double value) => ((RoadRunnerCommon)a).RRDTMHeightDiff = value;

  /// <summary>
  /// Returns a double, while SetRRDTMTriangleFlowDirection takes a string, so the direction must be
  /// formatted before it can be written.
  /// </summary>
  internal static double GetDtmFlowDirection(object a) => ((IRoadDTMSurveyResult)a).FlowDirection;

  internal static void SetRRDTMTriangleFlowDirection(object a, object b) => ((RoadRunnerCommon)a).RRDTMTriangleFlowDirection = (string)b;

  /// <summary>
  /// Flag for the triangle flow ratio; only this flag is written, not a ratio value.
  /// </summary>
  internal static void SetRRDTMTriangleFlowRatioSpecified(object a, bool value) => ((RoadRunnerCommon)a).RRDTMTriangleFlowRatioSpecified = value;

  /// <summary>
  /// Flow ratio of the DTM triangle, read as a double.
  /// </summary>
  internal static double GetDtmFlowRatio(object a) => ((IRoadDTMSurveyResult)a).FlowRatio;
  }
}
