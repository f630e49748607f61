/*
 * Static accessors let export code read road survey results, stakeout parameters and coordinate
 * systems, and write road, RoadRunnerCommon and stakeout records, while holding all of them only
 * as object. Most getters cast their argument to one road result or parameter interface and return
 * one property, and each setter casts its target to one of three record classes and assigns one
 * member. Nothing here links a getter to a setter, so whichever code copies a result into a record
 * chooses the pairing and the order. No fields are kept, so no call depends on an earlier one. A
 * wrong argument type throws InvalidCastException at the cast, and a null target or source throws
 * NullReferenceException at the member access.
 */
using Alrinor.Sprout.Data.LandXml.HeXml.V17;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Stakeout.Applications;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml17FileExport : LandXml12FileExport
    {
        /// <summary>
        /// The Specified flag and its value are set by separate calls, and
        /// SetRoadOffsetRightStringline below assigns only the value, so a value written alone
        /// leaves the flag as the record already held it.
        /// </summary>
        internal static void SetRoadOffsetRightStringlineSpecified(object road, bool value) =>
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)road).RoadOffsetRightStringlineSpecified = value;

        /// <summary>
        /// The cast applies only to the target record; the double is assigned as given, with no
        /// range or NaN check.
        /// </summary>
        internal static void SetRoadOffsetRightStringline(object road, double value) =>
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)road).RoadOffsetRightStringline = value;

        /// <summary>
        /// Cross-slope results are read through IRoadXSlopmiviLorResult; a result of another road
        /// survey kind passed here throws on the cast.
        /// </summary>
        internal static double GetXSlopeOffsetReferenceStringline(object result) =>
            ((IRoadXSlopmiviLorResult)result).OffsetReferenceStringline;

        /// <summary>
        /// Paired with SetRoadOffsetReferenceStringline below; GetXSlopeOffsetReferenceStringline
        /// returns a plain double, so its result can be passed straight to that setter.
        /// </summary>
        internal static void SetRoadOffsetReferenceStringlineSpecified(object road, bool value) =>
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)road).RoadOffsetReferenceStringlineSpecified = value;

        internal static void SetRoadOffsetReferenceStringline(object road, double value) =>
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)road).RoadOffsetReferenceStringline = value;

        /// <summary>
        /// The cross-slope flag is set here, and its value is set by SetRoadOffsetCrossSlope
        /// further down; nothing in either accessor keeps the two consistent.
        /// </summary>
        internal static void SetRoadOffsetCrossSlopeSpecified(object road, bool value) =>
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)road).RoadOffsetCrossSlopeSpecified = value;

        /// <summary>
        /// Like the other result getters, it casts before reading, so a layer or crown result
        /// passed in throws InvalidCastException rather than returning a default.
        /// </summary>
        internal static double GetXSlopeOffsetSurfaceGrade(object result) =>
            ((IRoadXSlopmiviLorResult)result).OffsetSurfaceGrade;

        internal static void SetRoadOffsetCrossSlope(object road, double value) =>
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)road).RoadOffsetCrossSlope = value;

        /// <summary>
        /// PerpendicularOffset exists on the cross-slope, slope and layer result interfaces, and
        /// each has its own getter here because the cast target differs; calling the one for
        /// another result kind throws.
        /// </summary>
        internal static double GetXSlopePerpendicularOffset(object result) =>
            ((IRoadXSlopmiviLorResult)result).PerpendicularOffset;

        /// <summary>
        /// RoadSquareOffsetSpecified and RoadSquareOffset are written by two calls; calling only
        /// the value setter leaves the flag unchanged.
        /// </summary>
        internal static void SetRoadSquareOffsetSpecified(object road, bool value) =>
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)road).RoadSquareOffsetSpecified = value;

        internal static void SetRoadSquareOffset(object road, double value) =>
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)road).RoadSquareOffset = value;

        /// <summary>
        /// This flag belongs to RoadCrossSlopeRatio, whose value setter is SetRoadCrossSlopeRatio
        /// further down among the layer getters, not the width setter that follows.
        /// </summary>
        internal static void SetRoadCrossSlopeRatioSpecified(object road, bool value) =>
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)road).RoadCrossSlopeRatioSpecified = value;

        /// <summary>
        /// The width is assigned as given, with no sign or range check, so a negative or NaN width
        /// is stored unchanged.
        /// </summary>
        internal static void SetRoadCrossSlopeWidth(object road, double value) =>
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)road).RoadCrossSlopeWidth = value;

        /// <summary>
        /// Returns the name as object; the string cast happens only when a setter such as
        /// SetRoadLeftStringlineName assigns it, so a non-string value fails there, not here.
        /// </summary>
        internal static object GetXSlopeReferenceStringlineName(object result) =>
            ((IRoadXSlopmiviLorResult)result).ReferenceStringlineName;

        /// <summary>
        /// Stringline names are read from the stakeout parameter interfaces, while measured values
        /// come from the result interfaces, so this takes the parameter object rather than the
        /// result.
        /// </summary>
        internal static object GetXSlopeLeftStringlineName(object parameter) =>
            ((IStakeoutRoadXSlopeParameter)parameter).LeftStringlineName;

        /// <summary>
        /// The (string) cast lets null through and stores it, but any non-string object throws
        /// InvalidCastException at the assignment.
        /// </summary>
        internal static void SetRoadLeftStringlineName(object road, object name) =>
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)road).RoadLeftStringlineName = (string)name;

        /// <summary>
        /// Same cast rule as SetRoadLeftStringlineName: null is stored and other non-strings throw.
        /// </summary>
        internal static void SetRoadRightStringlineName(object road, object name) =>
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)road).RoadRightStringlineName = (string)name;

        /// <summary>
        /// Stringline results use IRoadStringlinmiviLorResult, not the cross-slope interface, so a
        /// cross-slope result passed here throws on the cast.
        /// </summary>
        internal static double GetStringlineOffset(object result) =>
            ((IRoadStringlinmiviLorResult)result).StringlineOffset;

        /// <summary>
        /// Writes to RoadRunnerCommon rather than to the road record, so the stringline offset name
        /// goes into that record.
        /// </summary>
        internal static void SetCommonOffsetStringline(object common, object name) =>
            ((RoadRunnerCommon)common).RROffsetStringline = (string)name;

        /// <summary>
        /// As on the road record, the RoadRunnerCommon flag and value are separate;
        /// SetCommonHeightDiffStringLine below assigns the value alone.
        /// </summary>
        internal static void SetCommonHeightDiffStringLineSpecified(object common, bool value) =>
            ((RoadRunnerCommon)common).RRHeightDiffStringLineSpecified = value;

        /// <summary>
        /// DeltaHeightStringline is returned unchanged, with no rounding or conversion, so a
        /// reading of 0.0125 reaches a setter as 0.0125.
        /// </summary>
        internal static double GetStringlineDeltaHeight(object result) =>
            ((IRoadStringlinmiviLorResult)result).DeltaHeightStringline;

        internal static void SetCommonHeightDiffStringLine(object common, double value) =>
            ((RoadRunnerCommon)common).RRHeightDiffStringLine = value;

        /// <summary>
        /// Reads the stringline name from IStakeoutRoadStringlineParameter, the parameter side,
        /// following the same split as the cross-slope name getter.
        /// </summary>
        internal static object GetStringlineName(object parameter) =>
            ((IStakeoutRoadStringlineParameter)parameter).StringlineName;

        /// <summary>
        /// Stores the name in RoadStringLineName1 through the string cast; a null name is stored as
        /// null.
        /// </summary>
        internal static void SetRoadStringLineName1(object road, object name) =>
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)road).RoadStringLineName1 = (string)name;

        /// <summary>
        /// SlopeManualDesign comes back as object; SetRoadSlopeManualDesign casts it to string, so
        /// a value of any other runtime type throws there rather than here.
        /// </summary>
        internal static object GetSlopeManualDesign(object result) =>
            ((IRoadSlopmiviLorResult)result).SlopeManualDesign;

        internal static void SetRoadSlopeManualDesign(object road, object design) =>
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)road).RoadSlopeManualDesign = (string)design;

        /// <summary>
        /// SlopeRatio and Ratio are two separate properties of the slope result, and
        /// GetSlopeResultRatio below reads Ratio, so the two getters are not interchangeable.
        /// </summary>
        internal static double GetSlopeRatio(object result) =>
            ((IRoadSlopmiviLorResult)result).SlopeRatio;

        internal static double GetSlopeResultRatio(object result) =>
            ((IRoadSlopmiviLorResult)result).Ratio;

        internal static void SetRoadCurrentRatioSlopeHingeSpecified(object road, bool value) =>
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)road).RoadCurrentRatioSlopeHingeSpecified = value;

        /// <summary>
        /// Returns a plain double that fits SetRoadHeightDiff2ndLine directly; its flag is set by
        /// SetRoadHeightDiff2ndLineSpecified in a separate call.
        /// </summary>
        internal static double GetSlopeDeltaHeightSecondLine(object result) =>
            ((IRoadSlopmiviLorResult)result).DeltaHeightSecondLine;

        internal static void SetRoadHeightDiff2ndLineSpecified(object road, bool value) =>
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)road).RoadHeightDiff2ndLineSpecified = value;

        internal static void SetRoadHeightDiff2ndLine(object road, double value) =>
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)road).RoadHeightDiff2ndLine = value;

        /// <summary>
        /// Reads the slope height difference; the matching record members are
        /// RoadHeightDiffSlopeSpecified and RoadHeightDiffSlope, set by the two accessors that
        /// follow.
        /// </summary>
        internal static double GetSlopeDeltaHeightSlope(object result) =>
            ((IRoadSlopmiviLorResult)result).DeltaHeightSlope;

        internal static void SetRoadHeightDiffSlopeSpecified(object road, bool value) =>
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)road).RoadHeightDiffSlopeSpecified = value;

        internal static void SetRoadHeightDiffSlope(object road, double value) =>
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)road).RoadHeightDiffSlope = value;

        /// <summary>
        /// DeltaHeightHinge is written to a record member with another name,
        /// RoadDefinedHingeHeightDiff, but both ends take a plain double, so passing one to the
        /// other keeps the value exactly.
        /// </summary>
        internal static double GetSlopeDeltaHeightHinge(object result) =>
            ((IRoadSlopmiviLorResult)result).DeltaHeightHinge;

        internal static void SetRoadDefinedHingeHeightDiffSpecified(object road, bool value) =>
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)road).RoadDefinedHingeHeightDiffSpecified = value;

        internal static void SetRoadDefinedHingeHeightDiff(object road, double value) =>
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)road).RoadDefinedHingeHeightDiff = value;

        /// <summary>
        /// Reads the hinge offset; the flag and value setters below write RoadHingeOffsetSpecified
        /// and RoadHingeOffset separately.
        /// </summary>
        internal static double GetSlopeOffsetHinge(object result) =>
            ((IRoadSlopmiviLorResult)result).OffsetHinge;

        internal static void SetRoadHingeOffsetSpecified(object road, bool value) =>
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)road).RoadHingeOffsetSpecified = value;

        internal static void SetRoadHingeOffset(object road, double value) =>
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)road).RoadHingeOffset = value;

        /// <summary>
        /// OffsetSlope and OffsetSecondLine are distinct result properties with distinct record
        /// members, RoadOffsetSlope and RoadOffset2ndLine.
        /// </summary>
        internal static double GetSlopeOffsetSlope(object result) =>
            ((IRoadSlopmiviLorResult)result).OffsetSlope;

        internal static void SetRoadOffsetSlopeSpecified(object road, bool value) =>
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)road).RoadOffsetSlopeSpecified = value;

        internal static void SetRoadOffsetSlope(object road, double value) =>
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)road).RoadOffsetSlope = value;

        internal static double GetSlopeOffsetSecondLine(object result) =>
            ((IRoadSlopmiviLorResult)result).OffsetSecondLine;

        internal static void SetRoadOffset2ndLineSpecified(object road, bool value) =>
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)road).RoadOffset2ndLineSpecified = value;

        internal static void SetRoadOffset2ndLine(object road, double value) =>
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)road).RoadOffset2ndLine = value;

        /// <summary>
        /// SlopeDistanceHinge maps to RoadSlopeDistHinge, which is assigned through
        /// SetRoadSlopeDistHinge as a single call.
        /// </summary>
        internal static double GetSlopeDistanceHinge(object result) =>
            ((IRoadSlopmiviLorResult)result).SlopeDistanceHinge;

        internal static void SetRoadSlopeDistHinge(object road, double value) =>
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)road).RoadSlopeDistHinge = value;

        internal static double GetSlopePerpendicularOffset(object result) =>
            ((IRoadSlopmiviLorResult)result).PerpendicularOffset;

        /// <summary>
        /// Returns TravellerHeight unchanged; SetRoadTravellerHeight below takes it as a plain
        /// double.
        /// </summary>
        internal static double GetSlopeTravellerHeight(object result) =>
            ((IRoadSlopmiviLorResult)result).TravellerHeight;

        internal static void SetRoadTravellerHeight(object road, double value) =>
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)road).RoadTravellerHeight = value;

        /// <summary>
        /// Takes the slope type as object and casts it to string, so null is stored while any other
        /// type throws.
        /// </summary>
        internal static void SetRoadSlopeType(object road, object slopeType) =>
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)road).RoadSlopeType = (string)slopeType;

        /// <summary>
        /// Azimuth is passed through as a raw double, with no unit conversion or range
        /// normalisation, so a value such as 400 stays 400.
        /// </summary>
        internal static double GetSlopeAzimuth(object result) =>
            ((IRoadSlopmiviLorResult)result).Azimuth;

        internal static void SetRoadDirectionToPointSpecified(object road, bool value) =>
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)road).RoadDirectionToPointSpecified = value;

        internal static void SetRoadDirectionToPoint(object road, double value) =>
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)road).RoadDirectionToPoint = value;

        /// <summary>
        /// The slope result exposes vertical, horizontal and slope distances, and the
        /// RoadRunnerCommon stake members below carry 1D, 2D and 3D difference flags and values.
        /// </summary>
        internal static double GetSlopeVerticalDistance(object result) =>
            ((IRoadSlopmiviLorResult)result).VerticalDistance;

        internal static void SetCommonStake1DDiffSpecified(object common, bool value) =>
            ((RoadRunnerCommon)common).RRStake1DDiffSpecified = value;

        internal static double GetSlopeHorizontalDistance(object result) =>
            ((IRoadSlopmiviLorResult)result).HorizontalDistance;

        /// <summary>
        /// The 2D flag and SetCommonStake2DDiff value are set by separate calls, as on the road
        /// record.
        /// </summary>
        internal static void SetCommonStake2DDiffSpecified(object common, bool value) =>
            ((RoadRunnerCommon)common).RRStake2DDiffSpecified = value;

        internal static void SetCommonStake2DDiff(object common, double value) =>
            ((RoadRunnerCommon)common).RRStake2DDiff = value;

        internal static void SetCommonStake3DDiffSpecified(object common, bool value) =>
            ((RoadRunnerCommon)common).RRStake3DDiffSpecified = value;

        internal static double GetSlopeDistance(object result) =>
            ((IRoadSlopmiviLorResult)result).SlopeDistance;

        /// <summary>
        /// The delta getters return the result values as stored, so the sign is kept; a delta of
        /// -0.034 is assigned as -0.034 by SetCommonStakeNorthingDiff.
        /// </summary>
        internal static double GetSlopeDeltaEasting(object result) =>
            ((IRoadSlopmiviLorResult)result).DeltaEasting;

        internal static double GetSlopeDeltaNorthing(object result) =>
            ((IRoadSlopmiviLorResult)result).DeltaNorthing;

        internal static void SetCommonStakeNorthingDiff(object common, double value) =>
            ((RoadRunnerCommon)common).RRStakeNorthingDiff = value;

        internal static double GetSlopeDeltaHeight(object result) =>
            ((IRoadSlopmiviLorResult)result).DeltaHeight;

        internal static void SetCommonStakeHeightDiff(object common, double value) =>
            ((RoadRunnerCommon)common).RRStakeHeightDiff = value;

        /// <summary>
        /// Hinge and second line names come from IStakeoutRoadSlopeParameter as objects, to be cast
        /// by whichever name setter receives them.
        /// </summary>
        internal static object GetSlopeHingeName(object parameter) =>
            ((IStakeoutRoadSlopeParameter)parameter).HingeName;

        internal static object GetSlopeSecondLineName(object parameter) =>
            ((IStakeoutRoadSlopeParameter)parameter).SecondLineName;

        /// <summary>
        /// Layer results are cast to IRoadLayerSurveyResult, a different interface from the crown
        /// result, though both expose left and right stringline height differences, so the getter
        /// must match the result kind.
        /// </summary>
        internal static double GetLayerDeltaHeightLeftStringline(object result) =>
            ((IRoadLayerSurveyResult)result).DeltaHeightLeftStringline;

        internal static double GetLayerDeltaHeightRightStringline(object result) =>
            ((IRoadLayerSurveyResult)result).DeltaHeightRightStringline;

        internal static double GetLayerOffsetLeftStringline(object result) =>
            ((IRoadLayerSurveyResult)result).OffsetLeftStringline;

        internal static double GetLayerOffsetRightStringline(object result) =>
            ((IRoadLayerSurveyResult)result).OffsetRightStringline;

        /// <summary>
        /// The layer version of PerpendicularOffset; it throws for a slope or cross-slope result
        /// even though those expose a property of the same name.
        /// </summary>
        internal static double GetLayerPerpendicularOffset(object result) =>
            ((IRoadLayerSurveyResult)result).PerpendicularOffset;

        internal static double GetLayerOffset(object result) =>
            ((IRoadLayerSurveyResult)result).OffsetLayer;

        internal static double GetLayerSurfaceGradeRatio(object result) =>
            ((IRoadLayerSurveyResult)result).SurfaceGradeRatio;

        /// <summary>
        /// Value setter for the ratio whose flag is set by SetRoadCrossSlopeRatioSpecified; a
        /// double from GetLayerSurfaceGradeRatio can be passed to it directly.
        /// </summary>
        internal static void SetRoadCrossSlopeRatio(object road, double value) =>
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)road).RoadCrossSlopeRatio = value;

        internal static object GetLayerLeftStringlineName(object parameter) =>
            ((IStakeoutRoadLayerParameter)parameter).LeftStringlineName;

        /// <summary>
        /// Returns the SurfaceGradeKind enum itself; turning it into the export form is a separate
        /// step through ConvertCrossSlopeType.
        /// </summary>
        internal static SurfaceGradeKind GetCrownActiveSurfaceGrade(object result) =>
            ((IRoadCrownSurveyResult)result).ActiveSurfaceGrade;

        /// <summary>
        /// Delegates to the static ToCrossSlopeType on LandXml12FileExport and returns its result
        /// as object, so the caller must cast before a typed assignment.
        /// </summary>
        internal static object ConvertCrossSlopeType(SurfaceGradeKind surfaceGradeKind) =>
            LandXml12FileExport.ToCrossSlopeType(surfaceGradeKind);

        /// <summary>
        /// Crown results carry left, right and middle stringline height differences, each read by
        /// its own getter through IRoadCrownSurveyResult.
        /// </summary>
        internal static double GetCrownDeltaHeightLeftStringline(object result) =>
            ((IRoadCrownSurveyResult)result).DeltaHeightLeftStringline;

        internal static void SetRoadHeightDiffLeftStringlineSpecified(object road, bool value) =>
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)road).RoadHeightDiffLeftStringlineSpecified = value;

        internal static double GetCrownDeltaHeightRightStringline(object result) =>
            ((IRoadCrownSurveyResult)result).DeltaHeightRightStringline;

        internal static double GetCrownDeltaHeightMiddleStringline(object result) =>
            ((IRoadCrownSurveyResult)result).DeltaHeightMiddleStringline;

        internal static void SetRoadHeightDiffMidStringlineSpecified(object road, bool value) =>
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)road).RoadHeightDiffMidStringlineSpecified = value;

        /// <summary>
        /// Cross-slope height differences on the left and right are read separately and map to
        /// RoadLeftCrossSlopeHeightDiff and RoadRightCrossSlopeHeightDiff members on the road
        /// record.
        /// </summary>
        internal static double GetCrownDeltaHeightLeftSurfaceGrade(object result) =>
            ((IRoadCrownSurveyResult)result).DeltaHeightLeftSurfaceGrade;

        internal static void SetRoadLeftCrossSlopeHeightDiffSpecified(object road, bool value) =>
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)road).RoadLeftCrossSlopeHeightDiffSpecified = value;

        internal static double GetCrownDeltaHeightRightSurfaceGrade(object result) =>
            ((IRoadCrownSurveyResult)result).DeltaHeightRightSurfaceGrade;

        internal static void SetRoadRightCrossSlopeHeightDiffSpecified(object road, bool value) =>
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)road).RoadRightCrossSlopeHeightDiffSpecified = value;

        internal static void SetRoadRightCrossSlopeHeightDiff(object road, double value) =>
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)road).RoadRightCrossSlopeHeightDiff = value;

        /// <summary>
        /// Crown stringline offsets are read per side; the middle one maps to
        /// RoadOffsetMidStringline through SetRoadOffsetMidStringline below.
        /// </summary>
        internal static double GetCrownOffsetLeftStringline(object result) =>
            ((IRoadCrownSurveyResult)result).OffsetLeftStringline;

        internal static double GetCrownOffsetRightStringline(object result) =>
            ((IRoadCrownSurveyResult)result).OffsetRightStringline;

        internal static double GetCrownOffsetMiddleStringline(object result) =>
            ((IRoadCrownSurveyResult)result).OffsetMiddleStringline;

        internal static void SetRoadOffsetMidStringline(object road, double value) =>
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)road).RoadOffsetMidStringline = value;

        /// <summary>
        /// Left and right grade ratios are separate result properties, with separate Specified
        /// flags on the road record.
        /// </summary>
        internal static double GetCrownLeftSurfaceGradeRatio(object result) =>
            ((IRoadCrownSurveyResult)result).LeftSurfaceGradeRatio;

        internal static void SetRoadLeftCrossSlopeRatioSpecified(object road, bool value) =>
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)road).RoadLeftCrossSlopeRatioSpecified = value;

        internal static void SetRoadRightCrossSlopeRatioSpecified(object road, bool value) =>
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)road).RoadRightCrossSlopeRatioSpecified = value;

        internal static void SetRoadRightCrossSlopeRatio(object road, double value) =>
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)road).RoadRightCrossSlopeRatio = value;

        internal static void SetRoadRightCrossSlopeWidthSpecified(object road, bool value) =>
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)road).RoadRightCrossSlopeWidthSpecified = value;

        /// <summary>
        /// The right grade width is a plain double, assigned unchanged by
        /// SetRoadRightCrossSlopeWidth after its flag is set in a separate call.
        /// </summary>
        internal static double GetCrownRightSurfaceGradeWidth(object result) =>
            ((IRoadCrownSurveyResult)result).RightSurfaceGradeWidth;

        internal static void SetRoadRightCrossSlopeWidth(object road, double value) =>
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)road).RoadRightCrossSlopeWidth = value;

        /// <summary>
        /// Crown names come from IStakeoutRoadCrownParameter; the middle name is stored through
        /// SetRoadMidStringlineName with the usual string cast.
        /// </summary>
        internal static object GetCrownLeftStringlineName(object parameter) =>
            ((IStakeoutRoadCrownParameter)parameter).LeftStringlineName;

        internal static object GetCrownMiddleStringlineName(object parameter) =>
            ((IStakeoutRoadCrownParameter)parameter).MiddleStringlineName;

        internal static void SetRoadMidStringlineName(object road, object name) =>
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)road).RoadMidStringlineName = (string)name;

        /// <summary>
        /// DTM values are read through IRoadDTMSurveyResult and written to RoadRunnerCommon, each
        /// number with its own flag setter.
        /// </summary>
        internal static double GetDtmHeight(object result) =>
            ((IRoadDTMSurveyResult)result).DTMHeight;

        internal static void SetCommonDtmHeightSpecified(object common, bool value) =>
            ((RoadRunnerCommon)common).RRDTMHeightSpecified = value;

        internal static void SetCommonDtmHeight(object common, double value) =>
            ((RoadRunnerCommon)common).RRDTMHeight = value;

        internal static double GetDtmDeltaHeight(object result) =>
            ((IRoadDTMSurveyResult)result).DeltaHeightDTM;

        internal static void SetCommonDtmDeltaHeightSpecified(object common, bool value) =>
            ((RoadRunnerCommon)common).RRDTMDeltaHeightSpecified = value;

        internal static void SetCommonDtmDeltaHeight(object common, double value) =>
            ((RoadRunnerCommon)common).RRDTMDeltaHeight = value;

        /// <summary>
        /// Reads HeightDifference through the general IRoadSurveyResult interface rather than the
        /// DTM one, so any result implementing that interface can be passed here.
        /// </summary>
        internal static double GetRoadHeightDifference(object result) =>
            ((IRoadSurveyResult)result).HeightDifference;

        internal static void SetCommonDtmHeightDiffSpecified(object common, bool value) =>
            ((RoadRunnerCommon)common).RRDTMHeightDiffSpecified = value;

        internal static void SetCommonDtmHeightDiff(object common, double value) =>
            ((RoadRunnerCommon)common).RRDTMHeightDiff = value;

        /// <summary>
        /// Flow direction and flow ratio are separate properties; SetCommonDtmTriangleFlowRatio
        /// takes the ratio as a plain double.
        /// </summary>
        internal static double GetDtmFlowDirection(object result) =>
            ((IRoadDTMSurveyResult)result).FlowDirection;

        internal static double GetDtmFlowRatio(object result) =>
            ((IRoadDTMSurveyResult)result).FlowRatio;

        internal static void SetCommonDtmTriangleFlowRatio(object common, double value) =>
            ((RoadRunnerCommon)common).RRDTMTriangleFlowRatio = value;

        /// <summary>
        /// The DTM name is cast to string before assignment, so null is stored and any other type
        /// throws.
        /// </summary>
        internal static void SetCommonDtmName(object common, object name) =>
            ((RoadRunnerCommon)common).RRDTMName = (string)name;

        /// <summary>
        /// Point ids go to the stakeout record through a string cast; a null id is stored as null.
        /// </summary>
        internal static void SetStakedPointId(object stakeout, object id) =>
            ((HexagonLandXMLApplicationResultsApplicationStakeout)stakeout).StakedPointID = (string)id;

        internal static void SetDesignPointId(object stakeout, object id) =>
            ((HexagonLandXMLApplicationResultsApplicationStakeout)stakeout).DesignPointID = (string)id;

        internal static void SetStakeoutDatumKindSpecified(object stakeout, bool value) =>
            ((HexagonLandXMLApplicationResultsApplicationStakeout)stakeout).StakeoutDatumKindSpecified = value;

        /// <summary>
        /// Maps the domain datum kind to the generated V17 enum through ToGeodeticDatumKindType;
        /// the result is typed, unlike ConvertCrossSlopeType, so it passes to SetStakeoutDatumKind
        /// without a cast.
        /// </summary>
        internal static HeXml.V17.GeodeticDatumKindType ConvertGeodeticDatumKind(Alrinor.Sprout.Dom.GeodeticDatumKind geodeticDatumKind) =>
            ToGeodeticDatumKindType(geodeticDatumKind);

        internal static void SetStakeoutDatumKind(object stakeout, HeXml.V17.GeodeticDatumKindType value) =>
            ((HexagonLandXMLApplicationResultsApplicationStakeout)stakeout).StakeoutDatumKind = value;

        internal static void SetStakeoutHeightKindSpecified(object stakeout, bool value) =>
            ((HexagonLandXMLApplicationResultsApplicationStakeout)stakeout).StakeoutHeightKindSpecified = value;

        /// <summary>
        /// Casts to ICoordinateReferenceSystem and returns IsVertical(); a null or other object
        /// throws rather than returning false.
        /// </summary>
        internal static bool IsVerticalSystem(object coordinateSystem) =>
            ((ICoordinateReferenceSystem)coordinateSystem).IsVertical();

        /// <summary>
        /// The orthometric and ellipsoidal checks are separate calls on the same interface, each
        /// returning the system's own answer.
        /// </summary>
        internal static bool IsOrthometricHeightSystem(object coordinateSystem) =>
            ((ICoordinateReferenceSystem)coordinateSystem).IsHeightOrthometric();

        /// <summary>
        /// The orthometric design height has its flag and value set by two separate calls.
        /// </summary>
        internal static void SetDesignPointOrthoHeightSpecified(object stakeout, bool value) =>
            ((HexagonLandXMLApplicationResultsApplicationStakeout)stakeout).DesignPointOrthoHeightSpecified = value;

        internal static void SetDesignPointOrthoHeight(object stakeout, double value) =>
            ((HexagonLandXMLApplicationResultsApplicationStakeout)stakeout).DesignPointOrthoHeight = value;

        /// <summary>
        /// Same cast rule as IsVerticalSystem: a null or wrong-type object throws instead of
        /// yielding false.
        /// </summary>
        internal static bool IsEllipsoidalHeightSystem(object coordinateSystem) =>
            ((ICoordinateReferenceSystem)coordinateSystem).IsHeightEllipsoidal();

        internal static void SetDesignPointEllHeightSpecified(object stakeout, bool value) =>
            ((HexagonLandXMLApplicationResultsApplicationStakeout)stakeout).DesignPointEllHeightSpecified = value;
    }
}
