/*
 * Copies reference-line and road-runner fields from HeXml 1.9 application-result records onto
 * stakeout result and parameter objects through one-line static accessors. Every method except the
 * coordinate-system factory takes its target as object, casts it to one concrete type or
 * interface, and reads or assigns a single property. A target of the wrong type throws
 * InvalidCastException at the cast, and a null target throws on member access. Optional numbers
 * come as a value getter plus an Is...Specified getter, and the value getter never looks at its
 * flag. The methods share no state and need no call order; the caller carries each value from a
 * getter to the matching setter.
 */
using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Stakeout.Applications;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml19FileImport : LandXml12FileImport
    {
        #region Application
        /// <summary>
        /// Reads from the shared RefLineCommon type, so both stakeout and measure records are
        /// accepted if they derive from it. Together with the datum and height kinds read below,
        /// this supplies the arguments that CreateCoordinateReferenceSystemFromRefLine expects.
        /// </summary>
        internal static CoordSysKind GetRefLineCoordSysKind(object a) =>
            ((RefLineCommon)a).RefLineCoordSysKind;

        /// <summary>
        /// Pairs with GetRefLineCoordSysKind. The getter returns the stored enum whether or not
        /// this flag is set, so the flag is what tells a written kind from a default one.
        /// </summary>
        internal static bool IsRefLineCoordSysKindSpecified(object a) =>
            ((RefLineCommon)a).RefLineCoordSysKindSpecified;

        /// <summary>
        /// The return type is written with the full V19 namespace, which pins it to the HeXml 1.9
        /// enum even if another imported namespace declares a type with the same name.
        /// </summary>
        internal static Alrinor.Sprout.Data.LandXml.HeXml.V19.GeodeticDatumKind GetRefLineDatumKind(object a) =>
            ((RefLineCommon)a).RefLineDatumKind;

        internal static bool IsRefLineDatumKindSpecified(object a) =>
            ((RefLineCommon)a).RefLineDatumKindSpecified;

        /// <summary>
        /// Its presence flag is read by IsRefLineHeightKindSpecified, declared further down among
        /// the arc accessors rather than next to this getter.
        /// </summary>
        internal static HeightKindType GetRefLineHeightKind(object a) =>
            ((RefLineCommon)a).RefLineHeightKind;

        /// <summary>
        /// Does no casting and reads no record. It forwards all six arguments unchanged and in the
        /// same order to CreateCoordinateReferenceSystem. For example, a caller passes
        /// GetRefLineCoordSysKind(r), IsRefLineCoordSysKindSpecified(r), GetRefLineDatumKind(r),
        /// IsRefLineDatumKindSpecified(r), GetRefLineHeightKind(r),
        /// IsRefLineHeightKindSpecified(r), and receives that method's result untyped as object.
        /// </summary>
        internal static object CreateCoordinateReferenceSystemFromRefLine(
                CoordSysKind coordinateKindType, bool isCoordinateKindTypeSpecified,
                Alrinor.Sprout.Data.LandXml.HeXml.V19.GeodeticDatumKind geodeticDatumKindType, bool isGeodeticDatumKindTypeSpecified,
                HeightKindType heightKindType, bool isHeightKindTypeSpecified) =>
            CreateCoordinateReferenceSystem(
                coordinateKindType, isCoordinateKindTypeSpecified,
                geodeticDatumKindType, isGeodeticDatumKindTypeSpecified,
                heightKindType, isHeightKindTypeSpecified);

        /// <summary>
        /// From here the design-point and difference getters cast to the RefLineStakeout record
        /// type, not to RefLineCommon. An object that is only a measure record will throw here.
        /// </summary>
        internal static double GetRefLineDesignPointEast(object a) =>
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineDesignPointEast;

        internal static bool IsRefLineDesignPointEastSpecified(object a) =>
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineDesignPointEastSpecified;

        internal static double GetRefLineDesignPointNorth(object a) =>
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineDesignPointNorth;

        internal static bool IsRefLineDesignPointNorthSpecified(object a) =>
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineDesignPointNorthSpecified;

        /// <summary>
        /// The design height is orthometric, as the name says. Like east and north, it has its own
        /// Specified flag, so a point can carry a horizontal position without a height.
        /// </summary>
        internal static double GetRefLineDesignPointOrthoHt(object a) =>
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineDesignPointOrthoHt;

        internal static bool IsRefLineDesignPointOrthoHtSpecified(object a) =>
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineDesignPointOrthoHtSpecified;

        /// <summary>
        /// The flag is declared before its value getter here, unlike the pairs above. Declaration
        /// order has no effect; callers still test the flag before trusting
        /// GetRefLineDesignDistStart.
        /// </summary>
        internal static bool IsRefLineDesignDistStartSpecified(object a) =>
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineDesignDistStartSpecified;

        internal static double GetRefLineDesignDistStart(object a) =>
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineDesignDistStart;

        internal static bool IsRefLineDesignDistEndSpecified(object a) =>
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineDesignDistEndSpecified;

        internal static double GetRefLineDesignDistEnd(object a) =>
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineDesignDistEnd;

        /// <summary>
        /// For the design height offset and the DTM value, only the presence flag is exposed.
        /// </summary>
        internal static bool IsRefLineDesignHtOffsetSpecified(object a) =>
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineDesignHtOffsetSpecified;

        internal static bool IsRefLineDTMSpecified(object a) =>
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineDTMSpecified;

        /// <summary>
        /// The 1D and 2D differences have no Specified accessor, so whatever the record holds is
        /// returned as is.
        /// </summary>
        internal static double GetRefLine1DDiff(object a) =>
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLine1DDiff;

        internal static double GetRefLine2DDiff(object a) =>
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLine2DDiff;

        internal static bool IsRefLine3DDiffSpecified(object a) =>
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLine3DDiffSpecified;

        internal static double GetRefLine3DDiff(object a) =>
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLine3DDiff;

        internal static bool IsRefLineEastingDiffSpecified(object a) =>
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineEastingDiffSpecified;

        internal static double GetRefLineEastingDiff(object a) =>
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineEastingDiff;

        internal static bool IsRefLineNorthingDiffSpecified(object a) =>
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineNorthingDiffSpecified;

        internal static bool IsRefLineHeightDiffSpecified(object a) =>
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineHeightDiffSpecified;

        internal static double GetRefLineHeightDiff(object a) =>
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineHeightDiff;

        internal static bool IsRefLineInOutDiffSpecified(object a) =>
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineInOutDiffSpecified;

        internal static double GetRefLineInOutDiff(object a) =>
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineInOutDiff;

        /// <summary>
        /// Writes onto PointStakeoutResult, a different target type from the
        /// ReferenceLinmiviLorResult setters below. A result object handed to both kinds of setter
        /// must be castable to both types.
        /// </summary>
        internal static void SetPointStakeoutDifferenceLength(object a, double b) =>
            ((PointStakeoutResult)a).DifferenceLength = b;

        internal static void SetPointStakeoutDifferenceCross(object a, double b) =>
            ((PointStakeoutResult)a).DifferenceCross = b;

        internal static bool IsRefLineSlopeDeltaHtSpecified(object a) =>
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineSlopeDeltaHtSpecified;

        internal static double GetRefLineSlopeDeltaHt(object a) =>
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineSlopeDeltaHt;

        /// <summary>
        /// Casts to the concrete ReferenceLinmiviLorResult class, whereas the base-point and
        /// horizontal-hinge setters at the end of the file cast to the IReferenceLinmiviLorResult
        /// interface. An object that only implements the interface fails here.
        /// </summary>
        internal static void SetReferenceLineHeightDifferenceSlope(object a, double b) =>
            ((ReferenceLinmiviLorResult)a).HeightDifferenceSlope = b;

        /// <summary>
        /// No Specified flag accompanies the perpendicular distance, so the stored value is taken
        /// directly.
        /// </summary>
        internal static double GetRefLineDeltaPerpDist(object a) =>
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineDeltaPerpDist;

        internal static void SetReferenceLineHorizontalDistancePerpendicular(object a, double b) =>
            ((ReferenceLinmiviLorResult)a).HorizontalDistancePerpendicular = b;

        internal static bool IsRefLineDeltaHtStartSpecified(object a) =>
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineDeltaHtStartSpecified;

        internal static double GetRefLineDeltaHtStart(object a) =>
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineDeltaHtStart;

        internal static void SetReferenceLineHeightDifferenceStart(object a, double b) =>
            ((ReferenceLinmiviLorResult)a).HeightDifferenceStart = b;

        internal static double GetRefLineDeltaPerpHtLine(object a) =>
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineDeltaPerpHtLine;

        internal static void SetReferenceLineHeightDifferencePerpendicular(object a, double b) =>
            ((ReferenceLinmiviLorResult)a).HeightDifferencePerpendicular = b;

        internal static bool IsRefLineMeasStkOffsetSpecified(object a) =>
            ((RefLineCommon)a).RefLineMeasStkOffsetSpecified;

        internal static double GetRefLineMeasStkOffset(object a) =>
            ((RefLineCommon)a).RefLineMeasStkOffset;

        /// <summary>
        /// Takes the measured stakeout offset read from RefLineCommon by the two accessors above.
        /// It stores the value on the result's Offset property.
        /// </summary>
        internal static void SetReferenceLineOffset(object a, double b) =>
            ((ReferenceLinmiviLorResult)a).Offset = b;

        internal static bool IsRefLineDesignOffsetSpecified(object a) =>
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineDesignOffsetSpecified;

        internal static double GetRefLineDesignOffset(object a) =>
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineDesignOffset;

        /// <summary>
        /// Targets ReferenceLineStakeoutResult, a third result type, distinct from both
        /// PointStakeoutResult and ReferenceLinmiviLorResult.
        /// </summary>
        internal static void SetReferenceLineStakeoutDesignOffsetAcross(object a, double b) =>
            ((ReferenceLineStakeoutResult)a).DesignOffsetAcross = b;

        /// <summary>
        /// Returned untyped. The POI getters pass the record's member on without inspecting or
        /// converting it.
        /// </summary>
        internal static object GetRefLinePOI(object a) =>
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLinePOI;

        internal static object GetRefLineVertPOI(object a) =>
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineVertPOI;

        /// <summary>
        /// The value is cast to string. A null value is stored as null, but a value of any other
        /// type throws InvalidCastException.
        /// </summary>
        internal static void SetReferenceLineStakeoutDesignPointVerticalType(object a, object b) =>
            ((ReferenceLineStakeoutResult)a).DesignPointVerticalType = (string)b;

        /// <summary>
        /// From here the measure getters cast to the ReflineMeasure record type, so a stakeout-only
        /// record will not pass.
        /// </summary>
        internal static object GetRefLineMeasPointID(object a) =>
            ((HexagonLandXMLApplicationResultsApplicationReflineMeasure)a).RefLineMeasPointID;

        internal static bool IsRefLineMeasCutFillSpecified(object a) =>
            ((HexagonLandXMLApplicationResultsApplicationReflineMeasure)a).RefLineMeasCutFillSpecified;

        /// <summary>
        /// Unlike the other setters, the value parameter is already typed CutFillKind, so no cast
        /// is applied to it. The caller converts whatever the record holds before calling.
        /// </summary>
        internal static void SetPointStakeoutCutFill(object a, CutFillKind b) =>
            ((PointStakeoutResult)a).CutFill = b;

        internal static double GetRefLineMeasSdHinge(object a) =>
            ((HexagonLandXMLApplicationResultsApplicationReflineMeasure)a).RefLineMeasSdHinge;

        internal static void SetReferenceLineSlopeDistanceHinge(object a, double b) =>
            ((ReferenceLinmiviLorResult)a).SlopeDistanceHinge = b;

        /// <summary>
        /// This hinge flag is read from the ReflineMeasure type, but GetRefLineMeasHDHinge near the
        /// end reads its value from RefLineCommon. Using the pair together needs an object that
        /// both casts accept.
        /// </summary>
        internal static bool IsRefLineMeasHdHingeSpecified(object a) =>
            ((HexagonLandXMLApplicationResultsApplicationReflineMeasure)a).RefLineMeasHdHingeSpecified;

        internal static double GetRefLineMeasHtDiffHinge(object a) =>
            ((HexagonLandXMLApplicationResultsApplicationReflineMeasure)a).RefLineMeasHtDiffHinge;

        internal static void SetReferenceLineHeightDifferenceHinge(object a, double b) =>
            ((ReferenceLinmiviLorResult)a).HeightDifferenceHinge = b;

        /// <summary>
        /// Reads the point ID from RoadRunnerCommon, a base separate from RefLineCommon, and
        /// returns it untyped.
        /// </summary>
        internal static object GetRoadRunnerPointID(object a) =>
            ((RoadRunnerCommon)a).RRPointID;

        /// <summary>
        /// Returns the nested reference-line stakeout member of the results object without casting
        /// it. Whoever consumes it casts it again, for example through the RefLineStakeout getters
        /// above.
        /// </summary>
        internal static object GetApplicationRefLineStakeout(object a) =>
            ((HexagonLandXMLApplicationResults)a).ApplicationRefLineStakeout;

        internal static object GetApplicationRoadRunnerRoad(object a) =>
            ((HexagonLandXMLApplicationResults)a).ApplicationRoadRunnerRoad;

        internal static object GetRefLineID(object a) =>
            ((RefLineCommon)a).RefLine_ID;

        /// <summary>
        /// The arc-parameter setters each cast the target to StakeoutArcParameter and the value to
        /// string or IPosition. A null value is stored as null.
        /// </summary>
        internal static void SetArcFeatureId(object a, object b) =>
            ((StakeoutArcParameter)a).FeatureId = (string)b;

        internal static bool IsRefLineHeightKindSpecified(object a) =>
            ((RefLineCommon)a).RefLineHeightKindSpecified;

        internal static void SetArcStartPointId(object a, object b) =>
            ((StakeoutArcParameter)a).StartPointId = (string)b;

        /// <summary>
        /// The arc start point exposes easting and orthometric height with their flags.
        /// </summary>
        internal static double GetRefLineArcStartPointEasting(object a) =>
            ((RefLineCommon)a).RefLineArcStartPointEasting;

        internal static bool IsRefLineArcStartPointEastingSpecified(object a) =>
            ((RefLineCommon)a).RefLineArcStartPointEastingSpecified;

        internal static double GetRefLineArcStartPointOrthoHt(object a) =>
            ((RefLineCommon)a).RefLineArcStartPointOrthoHt;

        internal static bool IsRefLineArcStartPointOrthoHtSpecified(object a) =>
            ((RefLineCommon)a).RefLineArcStartPointOrthoHtSpecified;

        internal static object GetRefLineArc2ndPointID(object a) =>
            ((RefLineCommon)a).RefLineArc2ndPointID;

        internal static void SetArcMidPointId(object a, object b) =>
            ((StakeoutArcParameter)a).MidPointId = (string)b;

        internal static double GetRefLineArc2ndPointEasting(object a) =>
            ((RefLineCommon)a).RefLineArc2ndPointEasting;

        internal static bool IsRefLineArc2ndPointEastingSpecified(object a) =>
            ((RefLineCommon)a).RefLineArc2ndPointEastingSpecified;

        internal static double GetRefLineArc2ndPointNorthing(object a) =>
            ((RefLineCommon)a).RefLineArc2ndPointNorthing;

        internal static bool IsRefLineArc2ndPointNorthingSpecified(object a) =>
            ((RefLineCommon)a).RefLineArc2ndPointNorthingSpecified;

        internal static bool IsRefLineArc2ndPointOrthoHtSpecified(object a) =>
            ((RefLineCommon)a).RefLineArc2ndPointOrthoHtSpecified;

        /// <summary>
        /// Stores an IPosition the caller has built, for example from the second point's easting,
        /// northing and height read above. No position is assembled inside this method.
        /// </summary>
        internal static void SetArcMidPosition(object a, object b) =>
            ((StakeoutArcParameter)a).MidPosition = (IPosition)b;

        internal static object GetRefLineArcEndPointID(object a) =>
            ((RefLineCommon)a).RefLineArcEndPointID;

        internal static void SetArcEndPointId(object a, object b) =>
            ((StakeoutArcParameter)a).EndPointId = (string)b;

        internal static double GetRefLineArcEndPointEasting(object a) =>
            ((RefLineCommon)a).RefLineArcEndPointEasting;

        internal static bool IsRefLineArcEndPointEastingSpecified(object a) =>
            ((RefLineCommon)a).RefLineArcEndPointEastingSpecified;

        internal static double GetRefLineArcEndPointNorthing(object a) =>
            ((RefLineCommon)a).RefLineArcEndPointNorthing;

        internal static bool IsRefLineArcEndPointNorthingSpecified(object a) =>
            ((RefLineCommon)a).RefLineArcEndPointNorthingSpecified;

        internal static double GetRefLineArcEndPointOrthoHt(object a) =>
            ((RefLineCommon)a).RefLineArcEndPointOrthoHt;

        internal static void SetArcEndPosition(object a, object b) =>
            ((StakeoutArcParameter)a).EndPosition = (IPosition)b;

        internal static bool IsRefLineArcLengthSpecified(object a) =>
            ((RefLineCommon)a).RefLineArcLengthSpecified;

        /// <summary>
        /// Length and radius both come with presence flags but no value getters in this group. The
        /// double is supplied by the caller and written as given.
        /// </summary>
        internal static void SetArcLength(object a, double b) =>
            ((StakeoutArcParameter)a).Length = b;

        internal static bool IsRefLineArcRadiusSpecified(object a) =>
            ((RefLineCommon)a).RefLineArcRadiusSpecified;

        internal static void SetArcRadius(object a, double b) =>
            ((StakeoutArcParameter)a).Radius = b;

        internal static object GetRefLineStartPointID(object a) =>
            ((RefLineCommon)a).RefLineStartPointID;

        /// <summary>
        /// The line-segment setters cast to StakeoutLineSegmentParameter, a different type from the
        /// arc parameter. A target meant for arcs throws here.
        /// </summary>
        internal static void SetLineSegmentStartPointId(object a, object b) =>
            ((StakeoutLineSegmentParameter)a).StartPointId = (string)b;

        internal static bool IsRefLineStartPointEastSpecified(object a) =>
            ((RefLineCommon)a).RefLineStartPointEastSpecified;

        internal static double GetRefLineStartPointNorth(object a) =>
            ((RefLineCommon)a).RefLineStartPointNorth;

        internal static bool IsRefLineStartPointNorthSpecified(object a) =>
            ((RefLineCommon)a).RefLineStartPointNorthSpecified;

        internal static double GetRefLineStartPointOrthoHeight(object a) =>
            ((RefLineCommon)a).RefLineStartPointOrthoHeight;

        internal static bool IsRefLineStartPointOrthoHeightSpecified(object a) =>
            ((RefLineCommon)a).RefLineStartPointOrthoHeightSpecified;

        /// <summary>
        /// Like the arc positions, the start position arrives as an IPosition and is cast, not
        /// constructed. Null is accepted and stored.
        /// </summary>
        internal static void SetLineSegmentStartPosition(object a, object b) =>
            ((StakeoutLineSegmentParameter)a).StartPosition = (IPosition)b;

        internal static void SetLineSegmentEndPointId(object a, object b) =>
            ((StakeoutLineSegmentParameter)a).EndPointId = (string)b;

        internal static double GetRefLineEndPointEast(object a) =>
            ((RefLineCommon)a).RefLineEndPointEast;

        internal static bool IsRefLineEndPointEastSpecified(object a) =>
            ((RefLineCommon)a).RefLineEndPointEastSpecified;

        internal static bool IsRefLineEndPointNorthSpecified(object a) =>
            ((RefLineCommon)a).RefLineEndPointNorthSpecified;

        internal static bool IsRefLineEndPointOrthoHtSpecified(object a) =>
            ((RefLineCommon)a).RefLineEndPointOrthoHtSpecified;

        internal static void SetLineSegmentEndPosition(object a, object b) =>
            ((StakeoutLineSegmentParameter)a).EndPosition = (IPosition)b;

        internal static bool IsRefLineLengthSpecified(object a) =>
            ((RefLineCommon)a).RefLineLengthSpecified;

        internal static double GetRefLineLength(object a) =>
            ((RefLineCommon)a).RefLineLength;

        internal static void SetLineSegmentLength(object a, double b) =>
            ((StakeoutLineSegmentParameter)a).Length = b;

        internal static bool IsRefLineAzimuthSpecified(object a) =>
            ((RefLineCommon)a).RefLineAzimuthSpecified;

        internal static double GetRefLineAzimuth(object a) =>
            ((RefLineCommon)a).RefLineAzimuth;

        /// <summary>
        /// The azimuth is copied as a raw double, and no unit conversion happens here. The stored
        /// number keeps whatever unit the record used.
        /// </summary>
        internal static void SetLineSegmentAzimuth(object a, double b) =>
            ((StakeoutLineSegmentParameter)a).Azimuth = b;

        /// <summary>
        /// Grade has no Specified flag, so the record's value is taken as is.
        /// </summary>
        internal static double GetRefLineGrade(object a) =>
            ((RefLineCommon)a).RefLineGrade;

        internal static void SetLineSegmentGrade(object a, double b) =>
            ((StakeoutLineSegmentParameter)a).Grade = b;

        /// <summary>
        /// The line type is handed back as object, with no cast or mapping. Interpreting it is up
        /// to the caller.
        /// </summary>
        internal static object GetRefLineType(object a) =>
            ((RefLineCommon)a).RefLineType;

        /// <summary>
        /// The road task type comes from the RoadRunnerRoad record, not from RoadRunnerCommon, so
        /// the two road getters need different record objects or one object castable to both.
        /// </summary>
        internal static object GetRoadTaskType(object a) =>
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadTaskType;

        /// <summary>
        /// The value is cast to the IFeature interface, so any implementation is accepted and a
        /// null value is stored as null.
        /// </summary>
        internal static void SetReferenceFeature(object a, object b) =>
            ((StakeoutReferenceFeatureParameter)a).ReferenceFeature = (IFeature)b;

        internal static object GetRoadLeftStringlineName(object a) =>
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadLeftStringlineName;

        /// <summary>
        /// The road-crown setters target StakeoutRoadCrownParameter. The stringline names read from
        /// the RoadRunnerRoad record are cast to string on assignment.
        /// </summary>
        internal static void SetRoadCrownLeftStringlineName(object a, object b) =>
            ((StakeoutRoadCrownParameter)a).LeftStringlineName = (string)b;

        internal static object GetRoadRightStringlineName(object a) =>
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadRightStringlineName;

        internal static object GetRoadMidStringlineName(object a) =>
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadMidStringlineName;

        internal static void SetRoadCrownMiddleStringlineName(object a, object b) =>
            ((StakeoutRoadCrownParameter)a).MiddleStringlineName = (string)b;

        internal static object GetRoadRunnerDTMJobName(object a) =>
            ((RoadRunnerCommon)a).RRDTMJobName;

        /// <summary>
        /// Takes the job name read from RoadRunnerCommon by the getter above. It is stored on
        /// StakeoutRoadDTMParameter after a string cast.
        /// </summary>
        internal static void SetRoadDTMJobName(object a, object b) =>
            ((StakeoutRoadDTMParameter)a).DTMJobName = (string)b;

        /// <summary>
        /// Each road setter casts to its own parameter type. Passing a StakeoutRoadLayerParameter
        /// to SetRoadXSlopeLeftStringlineName, for example, throws even though both types have a
        /// LeftStringlineName property.
        /// </summary>
        internal static void SetRoadLayerLeftStringlineName(object a, object b) =>
            ((StakeoutRoadLayerParameter)a).LeftStringlineName = (string)b;

        internal static void SetRoadLayerRightStringlineName(object a, object b) =>
            ((StakeoutRoadLayerParameter)a).RightStringlineName = (string)b;

        /// <summary>
        /// The hinge and second-line names go to StakeoutRoadSlopeParameter, with the same string
        /// cast and null handling as the other name setters.
        /// </summary>
        internal static void SetRoadSlopeHingeName(object a, object b) =>
            ((StakeoutRoadSlopeParameter)a).HingeName = (string)b;

        internal static void SetRoadSlopeSecondLineName(object a, object b) =>
            ((StakeoutRoadSlopeParameter)a).SecondLineName = (string)b;

        /// <summary>
        /// Sets a single stringline name on StakeoutRoadStringlineParameter. Null is stored as is.
        /// </summary>
        internal static void SetRoadStringlineName(object a, object b) =>
            ((StakeoutRoadStringlineParameter)a).StringlineName = (string)b;

        internal static void SetRoadXSlopeLeftStringlineName(object a, object b) =>
            ((StakeoutRoadXSlopeParameter)a).LeftStringlineName = (string)b;

        internal static void SetRoadXSlopeRightStringlineName(object a, object b) =>
            ((StakeoutRoadXSlopeParameter)a).RightStringlineName = (string)b;

        /// <summary>
        /// Base-point coordinates come from RefLineCommon with their own presence flags. The caller
        /// combines them into the IPosition that SetReferenceLineBasePoint stores.
        /// </summary>
        internal static double GetRefLineBasePointEast(object a) =>
            ((RefLineCommon)a).RefLineBasePointEast;

        internal static bool IsRefLineBasePointEastSpecified(object a) =>
            ((RefLineCommon)a).RefLineBasePointEastSpecified;

        internal static double GetRefLineBasePointNorth(object a) =>
            ((RefLineCommon)a).RefLineBasePointNorth;

        internal static bool IsRefLineBasePointNorthSpecified(object a) =>
            ((RefLineCommon)a).RefLineBasePointNorthSpecified;

        /// <summary>
        /// Casts to the interface IReferenceLinmiviLorResult rather than the concrete class, so any
        /// implementation of that interface is accepted.
        /// </summary>
        internal static void SetReferenceLineBasePoint(object a, object b) =>
            ((IReferenceLinmiviLorResult)a).BasePoint = (IPosition)b;

        /// <summary>
        /// Reads the horizontal hinge distance from RefLineCommon, whereas its presence flag is
        /// read from the ReflineMeasure type.
        /// </summary>
        internal static double GetRefLineMeasHDHinge(object a) =>
            ((RefLineCommon)a).RefLineMeasHDHinge;

        /// <summary>
        /// Like the base-point setter, this assigns through the IReferenceLinmiviLorResult
        /// interface. It accepts implementations that the concrete-class setters above would
        /// reject.
        /// </summary>
        internal static void SetReferenceLineHorizontalDistanceHinge(object a, double b) =>
            ((IReferenceLinmiviLorResult)a).HorizontalDistanceHinge = b;
        #endregion
    }
}
