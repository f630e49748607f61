/*
 * Gives the HeXml 1.3 import a set of static one-line bridges between the generated HeXml
 * stakeout, reference-line and road element classes and the Sprout result and parameter objects.
 * Each getter reads one property from a generated element and returns it unchanged. Many values
 * have an Is...Specified companion that returns the presence flag stored beside them. Each setter
 * writes one property of a PointStakeoutResult, ReferenceLineStakeoutResult,
 * ReferenceLinmiviLorResult or Stakeout*Parameter object. No state is kept, since every member is
 * static and touches only its arguments. Identifier and name getters return object, so the caller
 * has to convert them before handing them to the string-typed setters.
 */
namespace Alrinor.Sprout.Data.LandXml.Import
{
    using Alrinor.Sprout.Data.LandXml.HeXml.V13;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Stakeout.Applications;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Math.Units;

    /// <summary>
    /// This class handles the importing of HeXml to Sprout data types.
    /// </summary>
    internal sealed partial class HeXml13FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Returns the generated CoordinateKindType value as stored; no conversion to a Sprout type
        /// happens here. A null stakeout argument throws a NullReferenceException on the member
        /// access, and the same holds for every accessor in this class.
        /// </summary>
        internal static CoordinateKindType GetStakeoutCoordinateSystemKind(HexagonLandXMLApplicationResultsApplicationStakeout stakeout)
        {
            return stakeout.StakeoutCoordinateSystemKind;
        }

        /// <summary>
        /// Reads only the presence flag and never looks at StakeoutCoordinateSystemKind itself. A
        /// caller that wants to know whether the kind was supplied has to check this flag
        /// separately from reading the kind.
        /// </summary>
        internal static bool IsStakeoutCoordinateSystemKindSpecified(HexagonLandXMLApplicationResultsApplicationStakeout stakeout)
        {
            return stakeout.StakeoutCoordinateSystemKindSpecified;
        }

        /// <summary>
        /// Returns GeodeticDatumKindType, while GetRefLineDatumKind further down returns the
        /// separate V13 GeodeticDatumKind enum. Values from the stakeout path and the
        /// reference-line path are different types and can't be mixed without conversion.
        /// </summary>
        internal static GeodeticDatumKindType GetStakeoutDatumKind(HexagonLandXMLApplicationResultsApplicationStakeout stakeout)
        {
            return stakeout.StakeoutDatumKind;
        }

        /// <summary>
        /// Exposes only the flag for the stakeout height kind; this method does not read the
        /// height-kind value.
        /// </summary>
        internal static bool IsStakeoutHeightKindSpecified(HexagonLandXMLApplicationResultsApplicationStakeout stakeout)
        {
            return stakeout.StakeoutHeightKindSpecified;
        }

        /// <summary>
        /// Easting and northing come back as raw doubles. Nothing here checks units, range or a
        /// presence flag before a caller builds a position from them.
        /// </summary>
        internal static double GetDesignPointEasting(HexagonLandXMLApplicationResultsApplicationStakeout stakeout)
        {
            return stakeout.DesignPointEasting;
        }

        internal static double GetDesignPointNorthing(HexagonLandXMLApplicationResultsApplicationStakeout stakeout)
        {
            return stakeout.DesignPointNorthing;
        }

        /// <summary>
        /// The orthometric design height is a plain double; IsDesignPointOrthoHeightSpecified tells
        /// whether the element carried it.
        /// </summary>
        internal static double GetDesignPointOrthoHeight(HexagonLandXMLApplicationResultsApplicationStakeout stakeout)
        {
            return stakeout.DesignPointOrthoHeight;
        }

        /// <summary>
        /// Orthometric and ellipsoidal design heights each have their own flag, so a caller can
        /// tell which of the two heights the element supplied.
        /// </summary>
        internal static bool IsDesignPointOrthoHeightSpecified(HexagonLandXMLApplicationResultsApplicationStakeout stakeout)
        {
            return stakeout.DesignPointOrthoHeightSpecified;
        }

        /// <summary>
        /// The ellipsoidal design height is returned as is, with no check of its flag in
        /// IsDesignPointEllHeightSpecified.
        /// </summary>
        internal static double GetDesignPointEllHeight(HexagonLandXMLApplicationResultsApplicationStakeout stakeout)
        {
            return stakeout.DesignPointEllHeight;
        }

        internal static bool IsDesignPointEllHeightSpecified(HexagonLandXMLApplicationResultsApplicationStakeout stakeout)
        {
            return stakeout.DesignPointEllHeightSpecified;
        }

        /// <summary>
        /// Hands the position reference straight to the DesignPosition setter. No position is built
        /// and no null check is made here.
        /// </summary>
        internal static void SetDesignPosition(PointStakeoutResult result, IPosition position)
        {
            result.DesignPosition = position;
        }

        /// <summary>
        /// The azimuth flag and value are separate calls, and GetStakedPointAzimuth returns the raw
        /// number in whatever unit the element holds.
        /// </summary>
        internal static bool IsStakedPointAzimuthSpecified(HexagonLandXMLApplicationResultsApplicationStakeout stakeout)
        {
            return stakeout.StakedPointAzimuthSpecified;
        }

        internal static double GetStakedPointAzimuth(HexagonLandXMLApplicationResultsApplicationStakeout stakeout)
        {
            return stakeout.StakedPointAzimuth;
        }

        /// <summary>
        /// Calls UnitExtensions.ToAngle through its full name on purpose. An unqualified
        /// ToAngle(value, unit) inside this method would bind to this same static method and
        /// recurse until the stack overflows.
        /// </summary>
        internal static double ToAngle(double value, AngularUnit unit)
        {
            return Alrinor.Sprout.Math.Units.UnitExtensions.ToAngle(value, unit);
        }

        /// <summary>
        /// Stores the azimuth double as passed. Any unit conversion, such as through ToAngle above,
        /// has to happen before this call.
        /// </summary>
        internal static void SetAzimuth(PointStakeoutResult result, double azimuth)
        {
            result.Azimuth = azimuth;
        }

        /// <summary>
        /// Reads only the flag for the design height offset. The offset value itself is not touched
        /// by this method.
        /// </summary>
        internal static bool IsDesignPointHeightOffsetSpecified(HexagonLandXMLApplicationResultsApplicationStakeout stakeout)
        {
            return stakeout.DesignPointHeightOffsetSpecified;
        }

        /// <summary>
        /// Writes the CutFillKind chosen by the caller; nothing is computed here.
        /// </summary>
        internal static void SetCutFill(PointStakeoutResult result, CutFillKind cutFill)
        {
            result.CutFill = cutFill;
        }

        /// <summary>
        /// The DTM height flag is a plain bool of the same type SetUseDtmHeight takes, so it can be
        /// passed on directly.
        /// </summary>
        internal static bool IsStakeoutDtmHeightSpecified(HexagonLandXMLApplicationResultsApplicationStakeout stakeout)
        {
            return stakeout.StakeoutDTMHeightSpecified;
        }

        internal static void SetUseDtmHeight(PointStakeoutResult result, bool useDtmHeight)
        {
            result.UseDTMHeight = useDtmHeight;
        }

        /// <summary>
        /// The stake point ID is typed as object, so a caller must convert it to a string before it
        /// reaches a string-typed setter.
        /// </summary>
        internal static object GetRefLineStakePointId(HexagonLandXMLApplicationResultsApplicationRefLineStakeout refLineStakeout)
        {
            return refLineStakeout.RefLineStakePointID;
        }

        /// <summary>
        /// Targets PointSurveyResult rather than PointStakeoutResult and stores the technical point
        /// reference unchanged.
        /// </summary>
        internal static void SetTechnicalPoint(PointSurveyResult result, ITechnicalPoint technicalPoint)
        {
            result.TechnicalPoint = technicalPoint;
        }

        /// <summary>
        /// This takes RefLineCommon rather than a stakeout element, so it serves any caller holding
        /// a RefLineCommon. The same is true of the other RefLineCommon accessors below.
        /// </summary>
        internal static bool IsRefLineCoordSysKindSpecified(RefLineCommon refLine)
        {
            return refLine.RefLineCoordSysKindSpecified;
        }

        internal static bool IsRefLineDatumKindSpecified(RefLineCommon refLine)
        {
            return refLine.RefLineDatumKindSpecified;
        }

        internal static HeightKindType GetRefLineHeightKind(RefLineCommon refLine)
        {
            return refLine.RefLineHeightKind;
        }

        /// <summary>
        /// Forwards the three kinds and their three presence flags to
        /// CreateCoordinateReferenceSystem in the same order and returns its result as object. Each
        /// kind sits directly before its own flag. Swapping two bool arguments at a call site would
        /// still compile but would pair a value with the wrong flag. The types match
        /// GetRefLineCoordSysKind, GetRefLineDatumKind and GetRefLineHeightKind, so their results
        /// can be passed in without conversion.
        /// </summary>
        internal static object CreateRefLineCoordinateReferenceSystem(CoordSysKind coordinateKindType, bool isCoordinateKindTypeSpecified, Alrinor.Sprout.Data.LandXml.HeXml.V13.GeodeticDatumKind geodeticDatumKindType, bool isGeodeticDatumKindTypeSpecified, HeightKindType heightKindType, bool isHeightKindTypeSpecified)
        {
            return CreateCoordinateReferenceSystem(coordinateKindType, isCoordinateKindTypeSpecified, geodeticDatumKindType, isGeodeticDatumKindTypeSpecified, heightKindType, isHeightKindTypeSpecified);
        }

        /// <summary>
        /// The east value is returned with no flag check, while the north coordinate is reached
        /// here through its flag.
        /// </summary>
        internal static double GetRefLineDesignPointEast(HexagonLandXMLApplicationResultsApplicationRefLineStakeout refLineStakeout)
        {
            return refLineStakeout.RefLineDesignPointEast;
        }

        internal static bool IsRefLineDesignPointNorthSpecified(HexagonLandXMLApplicationResultsApplicationRefLineStakeout refLineStakeout)
        {
            return refLineStakeout.RefLineDesignPointNorthSpecified;
        }

        /// <summary>
        /// The orthometric height and its flag, in IsRefLineDesignPointOrthoHtSpecified, follow the
        /// same value-plus-flag pattern as the stakeout design heights.
        /// </summary>
        internal static double GetRefLineDesignPointOrthoHt(HexagonLandXMLApplicationResultsApplicationRefLineStakeout refLineStakeout)
        {
            return refLineStakeout.RefLineDesignPointOrthoHt;
        }

        internal static bool IsRefLineDesignPointOrthoHtSpecified(HexagonLandXMLApplicationResultsApplicationRefLineStakeout refLineStakeout)
        {
            return refLineStakeout.RefLineDesignPointOrthoHtSpecified;
        }

        /// <summary>
        /// DesignOffsetAlongStart and DesignOffsetAlongEnd are separate properties, and each setter
        /// writes only its own one.
        /// </summary>
        internal static void SetDesignOffsetAlongStart(ReferenceLineStakeoutResult result, double offset)
        {
            result.DesignOffsetAlongStart = offset;
        }

        internal static bool IsRefLineDesignDistEndSpecified(HexagonLandXMLApplicationResultsApplicationRefLineStakeout refLineStakeout)
        {
            return refLineStakeout.RefLineDesignDistEndSpecified;
        }

        /// <summary>
        /// The distance to the end is read as a raw double. SetDesignOffsetAlongEnd then stores
        /// whatever value the caller passes, whether read directly or derived.
        /// </summary>
        internal static double GetRefLineDesignDistEnd(HexagonLandXMLApplicationResultsApplicationRefLineStakeout refLineStakeout)
        {
            return refLineStakeout.RefLineDesignDistEnd;
        }

        internal static void SetDesignOffsetAlongEnd(ReferenceLineStakeoutResult result, double offset)
        {
            result.DesignOffsetAlongEnd = offset;
        }

        /// <summary>
        /// The design height offset has no flag accessor in this class, so its value is read
        /// unconditionally.
        /// </summary>
        internal static double GetRefLineDesignHtOffset(HexagonLandXMLApplicationResultsApplicationRefLineStakeout refLineStakeout)
        {
            return refLineStakeout.RefLineDesignHtOffset;
        }

        /// <summary>
        /// Stores the height offset on the ReferenceLineStakeoutResult as given.
        /// </summary>
        internal static void SetDesignOffsetHeight(ReferenceLineStakeoutResult result, double offset)
        {
            result.DesignOffsetHeight = offset;
        }

        /// <summary>
        /// Reports only whether the reference-line stakeout element carried its DTM entry.
        /// </summary>
        internal static bool IsRefLineDtmSpecified(HexagonLandXMLApplicationResultsApplicationRefLineStakeout refLineStakeout)
        {
            return refLineStakeout.RefLineDTMSpecified;
        }

        /// <summary>
        /// The measured stake offset comes from RefLineCommon, whereas the design offset in
        /// GetRefLineDesignOffset comes from the stakeout element. The two are read from different
        /// objects.
        /// </summary>
        internal static bool IsRefLineMeasStkOffsetSpecified(RefLineCommon refLine)
        {
            return refLine.RefLineMeasStkOffsetSpecified;
        }

        internal static double GetRefLineMeasStkOffset(RefLineCommon refLine)
        {
            return refLine.RefLineMeasStkOffset;
        }

        internal static double GetRefLineDesignOffset(HexagonLandXMLApplicationResultsApplicationRefLineStakeout refLineStakeout)
        {
            return refLineStakeout.RefLineDesignOffset;
        }

        /// <summary>
        /// Both the POI and the vertical POI are returned as object, so the caller decides their
        /// concrete type before use.
        /// </summary>
        internal static object GetRefLinePoi(HexagonLandXMLApplicationResultsApplicationRefLineStakeout refLineStakeout)
        {
            return refLineStakeout.RefLinePOI;
        }

        internal static object GetRefLineVertPoi(HexagonLandXMLApplicationResultsApplicationRefLineStakeout refLineStakeout)
        {
            return refLineStakeout.RefLineVertPOI;
        }

        /// <summary>
        /// The slope distance to the hinge is read here, and its flag is read by
        /// IsRefLineMeasSdHingeSpecified further down. The horizontal distance and its flag follow
        /// just below.
        /// </summary>
        internal static double GetRefLineMeasSdHinge(RefLineCommon refLine)
        {
            return refLine.RefLineMeasSDHinge;
        }

        internal static bool IsRefLineMeasHdHingeSpecified(RefLineCommon refLine)
        {
            return refLine.RefLineMeasHDHingeSpecified;
        }

        /// <summary>
        /// The horizontal hinge distance pairs with SetHorizontalDistanceHinge, just as the slope
        /// distance pairs with SetSlopeDistanceHinge.
        /// </summary>
        internal static double GetRefLineMeasHdHinge(RefLineCommon refLine)
        {
            return refLine.RefLineMeasHDHinge;
        }

        /// <summary>
        /// The road task type is returned as object and is not interpreted here.
        /// </summary>
        internal static object GetRoadTaskType(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad road)
        {
            return road.RoadTaskType;
        }

        /// <summary>
        /// Uses C#'s string ==, which compares by value, ordinal and case-sensitive. For example,
        /// "Road" and "road" give false, two nulls give true, and null against any string gives
        /// false.
        /// </summary>
        internal static bool AreStringsEqual(string first, string second)
        {
            return first == second;
        }

        /// <summary>
        /// Entry step for the element getters: it takes the HexagonLandXML root and returns its
        /// ApplicationResults. The four getters below then take that results object.
        /// </summary>
        internal static HexagonLandXMLApplicationResults GetApplicationResults(HexagonLandXML landXml)
        {
            return landXml.ApplicationResults;
        }

        /// <summary>
        /// Each application getter returns its child as object. A caller must test or cast it to
        /// the concrete HeXml element type before using the accessors above. A null child comes
        /// back as null, but a null results argument throws.
        /// </summary>
        internal static object GetApplicationStakeout(HexagonLandXMLApplicationResults results)
        {
            return results.ApplicationStakeout;
        }

        internal static object GetApplicationReflineMeasure(HexagonLandXMLApplicationResults results)
        {
            return results.ApplicationReflineMeasure;
        }

        internal static object GetApplicationRefLineStakeout(HexagonLandXMLApplicationResults results)
        {
            return results.ApplicationRefLineStakeout;
        }

        internal static object GetApplicationRoadRunnerRoad(HexagonLandXMLApplicationResults results)
        {
            return results.ApplicationRoadRunnerRoad;
        }

        /// <summary>
        /// The reference-line ID is typed as object, like the other ID getters, and must be turned
        /// into a string before SetArcFeatureId or SetLineSegmentFeatureId can take it.
        /// </summary>
        internal static object GetRefLineId(RefLineCommon refLine)
        {
            return refLine.RefLine_ID;
        }

        internal static void SetArcFeatureId(StakeoutArcParameter parameter, string featureId)
        {
            parameter.FeatureId = featureId;
        }

        /// <summary>
        /// Returns CoordSysKind, the exact type that CreateRefLineCoordinateReferenceSystem expects
        /// as its first argument.
        /// </summary>
        internal static CoordSysKind GetRefLineCoordSysKind(RefLineCommon refLine)
        {
            return refLine.RefLineCoordSysKind;
        }

        /// <summary>
        /// The full namespace pins the V13 GeodeticDatumKind, whatever other namespaces the using
        /// directives bring in.
        /// </summary>
        internal static Alrinor.Sprout.Data.LandXml.HeXml.V13.GeodeticDatumKind GetRefLineDatumKind(RefLineCommon refLine)
        {
            return refLine.RefLineDatumKind;
        }

        /// <summary>
        /// Together with IsRefLineCoordSysKindSpecified and IsRefLineDatumKindSpecified, this
        /// supplies the three flags for CreateRefLineCoordinateReferenceSystem.
        /// </summary>
        internal static bool IsRefLineHeightKindSpecified(RefLineCommon refLine)
        {
            return refLine.RefLineHeightKindSpecified;
        }

        /// <summary>
        /// The arc start point ID is object and must be converted before it goes to
        /// SetArcStartPointId, which takes a string.
        /// </summary>
        internal static object GetRefLineArcStartPointId(RefLineCommon refLine)
        {
            return refLine.RefLineArcStartPointID;
        }

        internal static void SetArcStartPointId(StakeoutArcParameter parameter, string pointId)
        {
            parameter.StartPointId = pointId;
        }

        /// <summary>
        /// Each start coordinate has its own flag, so an element can carry some coordinates and not
        /// others. These getters return values regardless of the flags.
        /// </summary>
        internal static double GetRefLineArcStartPointEasting(RefLineCommon refLine)
        {
            return refLine.RefLineArcStartPointEasting;
        }

        internal static bool IsRefLineArcStartPointEastingSpecified(RefLineCommon refLine)
        {
            return refLine.RefLineArcStartPointEastingSpecified;
        }

        internal static double GetRefLineArcStartPointNorthing(RefLineCommon refLine)
        {
            return refLine.RefLineArcStartPointNorthing;
        }

        internal static bool IsRefLineArcStartPointNorthingSpecified(RefLineCommon refLine)
        {
            return refLine.RefLineArcStartPointNorthingSpecified;
        }

        /// <summary>
        /// The start point's orthometric height follows the same value-plus-flag pattern as its
        /// easting and northing.
        /// </summary>
        internal static double GetRefLineArcStartPointOrthoHt(RefLineCommon refLine)
        {
            return refLine.RefLineArcStartPointOrthoHt;
        }

        internal static bool IsRefLineArcStartPointOrthoHtSpecified(RefLineCommon refLine)
        {
            return refLine.RefLineArcStartPointOrthoHtSpecified;
        }

        /// <summary>
        /// The arc's second point is written to the Mid members of StakeoutArcParameter through
        /// SetArcMidPointId and SetArcMidPosition.
        /// </summary>
        internal static object GetRefLineArc2ndPointId(RefLineCommon refLine)
        {
            return refLine.RefLineArc2ndPointID;
        }

        internal static void SetArcMidPointId(StakeoutArcParameter parameter, string pointId)
        {
            parameter.MidPointId = pointId;
        }

        /// <summary>
        /// Easting and orthometric height of the second point are read here. The position assembled
        /// from them goes to SetArcMidPosition.
        /// </summary>
        internal static double GetRefLineArc2ndPointEasting(RefLineCommon refLine)
        {
            return refLine.RefLineArc2ndPointEasting;
        }

        internal static bool IsRefLineArc2ndPointEastingSpecified(RefLineCommon refLine)
        {
            return refLine.RefLineArc2ndPointEastingSpecified;
        }

        internal static double GetRefLineArc2ndPointOrthoHt(RefLineCommon refLine)
        {
            return refLine.RefLineArc2ndPointOrthoHt;
        }

        /// <summary>
        /// Stores the position reference as passed; nothing here builds it from the second-point
        /// coordinates.
        /// </summary>
        internal static void SetArcMidPosition(StakeoutArcParameter parameter, IPosition position)
        {
            parameter.MidPosition = position;
        }

        /// <summary>
        /// End point accessors mirror the start point ones: an object ID, then easting, northing
        /// and orthometric height, each with its own flag.
        /// </summary>
        internal static object GetRefLineArcEndPointId(RefLineCommon refLine)
        {
            return refLine.RefLineArcEndPointID;
        }

        internal static void SetArcEndPointId(StakeoutArcParameter parameter, string pointId)
        {
            parameter.EndPointId = pointId;
        }

        internal static double GetRefLineArcEndPointEasting(RefLineCommon refLine)
        {
            return refLine.RefLineArcEndPointEasting;
        }

        internal static bool IsRefLineArcEndPointEastingSpecified(RefLineCommon refLine)
        {
            return refLine.RefLineArcEndPointEastingSpecified;
        }

        internal static double GetRefLineArcEndPointNorthing(RefLineCommon refLine)
        {
            return refLine.RefLineArcEndPointNorthing;
        }

        internal static bool IsRefLineArcEndPointNorthingSpecified(RefLineCommon refLine)
        {
            return refLine.RefLineArcEndPointNorthingSpecified;
        }

        internal static double GetRefLineArcEndPointOrthoHt(RefLineCommon refLine)
        {
            return refLine.RefLineArcEndPointOrthoHt;
        }

        internal static bool IsRefLineArcEndPointOrthoHtSpecified(RefLineCommon refLine)
        {
            return refLine.RefLineArcEndPointOrthoHtSpecified;
        }

        /// <summary>
        /// Takes a ready-made IPosition, so the caller combines the end coordinates and their flags
        /// before this call.
        /// </summary>
        internal static void SetArcEndPosition(StakeoutArcParameter parameter, IPosition position)
        {
            parameter.EndPosition = position;
        }

        /// <summary>
        /// Arc length and radius each have a flag, a raw getter and a setter on
        /// StakeoutArcParameter, and nothing checks the sign or zero values.
        /// </summary>
        internal static bool IsRefLineArcLengthSpecified(RefLineCommon refLine)
        {
            return refLine.RefLineArcLengthSpecified;
        }

        internal static double GetRefLineArcLength(RefLineCommon refLine)
        {
            return refLine.RefLineArcLength;
        }

        internal static void SetArcLength(StakeoutArcParameter parameter, double length)
        {
            parameter.Length = length;
        }

        internal static bool IsRefLineArcRadiusSpecified(RefLineCommon refLine)
        {
            return refLine.RefLineArcRadiusSpecified;
        }

        internal static double GetRefLineArcRadius(RefLineCommon refLine)
        {
            return refLine.RefLineArcRadius;
        }

        internal static void SetArcRadius(StakeoutArcParameter parameter, double radius)
        {
            parameter.Radius = radius;
        }

        /// <summary>
        /// The line-segment setters mirror the arc ones: feature ID, start and end IDs and
        /// positions, and length, all on StakeoutLineSegmentParameter.
        /// </summary>
        internal static void SetLineSegmentFeatureId(StakeoutLineSegmentParameter parameter, string featureId)
        {
            parameter.FeatureId = featureId;
        }

        internal static object GetRefLineStartPointId(RefLineCommon refLine)
        {
            return refLine.RefLineStartPointID;
        }

        internal static void SetLineSegmentStartPointId(StakeoutLineSegmentParameter parameter, string pointId)
        {
            parameter.StartPointId = pointId;
        }

        /// <summary>
        /// The start easting is read as a raw double. The northing and orthometric height are
        /// reached here through their flags.
        /// </summary>
        internal static double GetRefLineStartPointEast(RefLineCommon refLine)
        {
            return refLine.RefLineStartPointEast;
        }

        internal static bool IsRefLineStartPointEastSpecified(RefLineCommon refLine)
        {
            return refLine.RefLineStartPointEastSpecified;
        }

        internal static bool IsRefLineStartPointNorthSpecified(RefLineCommon refLine)
        {
            return refLine.RefLineStartPointNorthSpecified;
        }

        internal static bool IsRefLineStartPointOrthoHeightSpecified(RefLineCommon refLine)
        {
            return refLine.RefLineStartPointOrthoHeightSpecified;
        }

        /// <summary>
        /// Stores a caller-built start position as is.
        /// </summary>
        internal static void SetLineSegmentStartPosition(StakeoutLineSegmentParameter parameter, IPosition position)
        {
            parameter.StartPosition = position;
        }

        internal static object GetRefLineEndPointId(RefLineCommon refLine)
        {
            return refLine.RefLineEndPointID;
        }

        internal static void SetLineSegmentEndPointId(StakeoutLineSegmentParameter parameter, string pointId)
        {
            parameter.EndPointId = pointId;
        }

        /// <summary>
        /// The end easting and orthometric height are read as raw doubles, with flags in the
        /// matching Is...Specified methods.
        /// </summary>
        internal static double GetRefLineEndPointEast(RefLineCommon refLine)
        {
            return refLine.RefLineEndPointEast;
        }

        internal static bool IsRefLineEndPointEastSpecified(RefLineCommon refLine)
        {
            return refLine.RefLineEndPointEastSpecified;
        }

        internal static double GetRefLineEndPointOrthoHt(RefLineCommon refLine)
        {
            return refLine.RefLineEndPointOrthoHt;
        }

        internal static bool IsRefLineEndPointOrthoHtSpecified(RefLineCommon refLine)
        {
            return refLine.RefLineEndPointOrthoHtSpecified;
        }

        internal static void SetLineSegmentEndPosition(StakeoutLineSegmentParameter parameter, IPosition position)
        {
            parameter.EndPosition = position;
        }

        /// <summary>
        /// The reference-line length pairs with SetLineSegmentLength. Its flag is read separately
        /// and does not gate the getter.
        /// </summary>
        internal static bool IsRefLineLengthSpecified(RefLineCommon refLine)
        {
            return refLine.RefLineLengthSpecified;
        }

        internal static double GetRefLineLength(RefLineCommon refLine)
        {
            return refLine.RefLineLength;
        }

        internal static void SetLineSegmentLength(StakeoutLineSegmentParameter parameter, double length)
        {
            parameter.Length = length;
        }

        /// <summary>
        /// The reference-line azimuth is exposed as flag and value; this class has no line-segment
        /// setter that takes it.
        /// </summary>
        internal static bool IsRefLineAzimuthSpecified(RefLineCommon refLine)
        {
            return refLine.RefLineAzimuthSpecified;
        }

        internal static double GetRefLineAzimuth(RefLineCommon refLine)
        {
            return refLine.RefLineAzimuth;
        }

        internal static bool IsRefLineGradeSpecified(RefLineCommon refLine)
        {
            return refLine.RefLineGradeSpecified;
        }

        /// <summary>
        /// The grade is returned as stored and written unchanged by SetLineSegmentGrade.
        /// </summary>
        internal static double GetRefLineGrade(RefLineCommon refLine)
        {
            return refLine.RefLineGrade;
        }

        internal static void SetLineSegmentGrade(StakeoutLineSegmentParameter parameter, double grade)
        {
            parameter.Grade = grade;
        }

        /// <summary>
        /// The setter and GetReferenceFeature below form a round trip on the same ReferenceFeature
        /// property.
        /// </summary>
        internal static void SetReferenceFeature(StakeoutReferenceFeatureParameter parameter, IFeature feature)
        {
            parameter.ReferenceFeature = feature;
        }

        internal static IFeature GetReferenceFeature(StakeoutReferenceFeatureParameter parameter)
        {
            return parameter.ReferenceFeature;
        }

        /// <summary>
        /// The left, right and middle road stringline names are returned as object and written as
        /// strings. The mid name goes to MiddleStringlineName on StakeoutRoadCrownParameter.
        /// </summary>
        internal static object GetRoadLeftStringlineName(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad road)
        {
            return road.RoadLeftStringlineName;
        }

        internal static void SetCrownLeftStringlineName(StakeoutRoadCrownParameter parameter, string name)
        {
            parameter.LeftStringlineName = name;
        }

        internal static object GetRoadRightStringlineName(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad road)
        {
            return road.RoadRightStringlineName;
        }

        internal static void SetCrownRightStringlineName(StakeoutRoadCrownParameter parameter, string name)
        {
            parameter.RightStringlineName = name;
        }

        internal static object GetRoadMidStringlineName(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad road)
        {
            return road.RoadMidStringlineName;
        }

        internal static void SetCrownMiddleStringlineName(StakeoutRoadCrownParameter parameter, string name)
        {
            parameter.MiddleStringlineName = name;
        }

        /// <summary>
        /// The DTM job name comes from RoadRunnerCommon, not the road element, and goes to
        /// DTMJobName on StakeoutRoadDTMParameter.
        /// </summary>
        internal static object GetRoadRunnerDtmJobName(RoadRunnerCommon roadRunner)
        {
            return roadRunner.RRDTMJobName;
        }

        internal static void SetDtmJobName(StakeoutRoadDTMParameter parameter, string jobName)
        {
            parameter.DTMJobName = jobName;
        }

        /// <summary>
        /// The layer and cross-slope setters take plain strings, so any of the road name getters
        /// above can feed them once converted.
        /// </summary>
        internal static void SetLayerLeftStringlineName(StakeoutRoadLayerParameter parameter, string name)
        {
            parameter.LeftStringlineName = name;
        }

        internal static void SetLayerRightStringlineName(StakeoutRoadLayerParameter parameter, string name)
        {
            parameter.RightStringlineName = name;
        }

        /// <summary>
        /// The road hinge name is returned as object. SetSlopeSecondLineName stores a name in
        /// SecondLineName on StakeoutRoadSlopeParameter.
        /// </summary>
        internal static object GetRoadHingeName(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad road)
        {
            return road.RoadHingeName;
        }

        internal static void SetSlopeSecondLineName(StakeoutRoadSlopeParameter parameter, string name)
        {
            parameter.SecondLineName = name;
        }

        /// <summary>
        /// Writes the single stringline name for StakeoutRoadStringlineParameter.
        /// </summary>
        internal static void SetStringlineName(StakeoutRoadStringlineParameter parameter, string name)
        {
            parameter.StringlineName = name;
        }

        internal static void SetXSlopeLeftStringlineName(StakeoutRoadXSlopeParameter parameter, string name)
        {
            parameter.LeftStringlineName = name;
        }

        internal static void SetXSlopeRightStringlineName(StakeoutRoadXSlopeParameter parameter, string name)
        {
            parameter.RightStringlineName = name;
        }

        /// <summary>
        /// The base point flags cover east and north only. SetBasePoint takes a full IPosition that
        /// the caller builds.
        /// </summary>
        internal static bool IsRefLineBasePointEastSpecified(RefLineCommon refLine)
        {
            return refLine.RefLineBasePointEastSpecified;
        }

        internal static bool IsRefLineBasePointNorthSpecified(RefLineCommon refLine)
        {
            return refLine.RefLineBasePointNorthSpecified;
        }

        internal static void SetBasePoint(ReferenceLinmiviLorResult result, IPosition position)
        {
            result.BasePoint = position;
        }

        /// <summary>
        /// Both hinge distances land on ReferenceLinmiviLorResult, horizontal here and slope in
        /// SetSlopeDistanceHinge.
        /// </summary>
        internal static void SetHorizontalDistanceHinge(ReferenceLinmiviLorResult result, double distance)
        {
            result.HorizontalDistanceHinge = distance;
        }

        internal static bool IsRefLineMeasSdHingeSpecified(RefLineCommon refLine)
        {
            return refLine.RefLineMeasSDHingeSpecified;
        }

        internal static void SetSlopeDistanceHinge(ReferenceLinmiviLorResult result, double distance)
        {
            result.SlopeDistanceHinge = distance;
        }

        /// <summary>
        /// The measured chainage has a flag, but the design chainage in
        /// GetRefLineMeasStkDesignChainage is read with no flag.
        /// </summary>
        internal static bool IsRefLineMeasStkChainageSpecified(RefLineCommon refLine)
        {
            return refLine.RefLineMeasStkChainageSpecified;
        }

        internal static double GetRefLineMeasStkChainage(RefLineCommon refLine)
        {
            return refLine.RefLineMeasStkChainage;
        }

        internal static double GetRefLineMeasStkDesignChainage(RefLineCommon refLine)
        {
            return refLine.RefLineMeasStkDesignChainage;
        }

        /// <summary>
        /// Stores one double. The measured and design chainages are read by separate getters, so
        /// any difference between them is formed by the caller.
        /// </summary>
        internal static void SetDeltaChainage(ReferenceLinmiviLorResult result, double deltaChainage)
        {
            result.DeltaChainage = deltaChainage;
        }

        /// <summary>
        /// Writes the offset on ReferenceLinmiviLorResult as given, with no sign or range check.
        /// </summary>
        internal static void SetOffset(ReferenceLinmiviLorResult result, double offset)
        {
            result.Offset = offset;
        }
    }
}
