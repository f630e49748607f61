/*
 * Static accessors that each move one field between the domain survey and stakeout results and the
 * HeXml V16 export records: getters read one property, setters write one value or one Specified
 * flag. Apart from the Convert helpers, every method takes its source or target as object and
 * casts it. A wrong type therefore throws InvalidCastException, and a null argument passes the
 * cast but throws NullReferenceException on the member access. A value and its Specified flag are
 * written by separate calls, so callers set each pair themselves. Enum-to-string helpers return
 * object so their results fit the object-valued setters, which cast back to string. None of these
 * methods reads or writes a field of the class, so their results depend only on their arguments.
 */
using Alrinor.Sprout.Data.LandXml.HeXml.V16;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Stakeout.Applications;

namespace Alrinor.Sprout.Data.LandXml.Export
{
  internal sealed partial class HeXml16FileExport : LandXml12FileExport
  {
    /// <summary>
    /// Returns the tangent exactly as the road result stores it, with no range check or unit change
    /// on the way to the export.
    /// </summary>
    internal static double GetCenterlineTangent ( object obj )
    {
      // Any object that does not implement IRoadSurveyResult throws InvalidCastException here; the
      // same holds for every getter below that casts to this interface.
      var source = (IRoadSurveyResult)obj;
      return source.CenterlineTangent;
    }

    /// <summary>
    /// Writes only the flag, not any value it governs, so a caller must keep the flag and its value
    /// consistent with separate calls.
    /// </summary>
    internal static void SetRRCentreLineTangentSpecified ( object obj, bool value )
    {
      var target = (RoadRunnerCommon)obj;
      target.RRCentreLineTangentSpecified = value;
    }

    internal static SegmentKind GetCenterlineType ( object obj )
    {
      var source = (IRoadSurveyResult)obj;
      return source.CenterlineType;
    }

    /// <summary>
    /// Boxes the helper's result as object so it fits SetRRCentreLineType; that setter casts back
    /// to string, so a helper result other than a string or null would throw there.
    /// </summary>
    internal static object ConvertCenterlineType ( SegmentKind segmentKind )
    {
      return ToRoadRunnerCenterlineType ( segmentKind );
    }

    internal static void SetRRCentreLineType ( object obj, object value )
    {
      var target = (RoadRunnerCommon)obj;
      // The string cast stores null for a null value, but throws InvalidCastException for any
      // non-string object instead of formatting it.
      target.RRCentreLineType = (string)value;
    }

    internal static double GetChainageIncrement ( object obj )
    {
      var source = (IRoadSurveyResult)obj;
      // The increment is read as is; a zero or negative value is not rejected here.
      return source.ChainageIncrement;
    }

    internal static void SetRRChainageIncrementSpecified ( object obj, bool value )
    {
      var target = (RoadRunnerCommon)obj;
      target.RRChainageIncrementSpecified = value;
    }

    /// <summary>
    /// Assigns only the value and leaves RRChainageIncrementSpecified alone; that flag has its own
    /// setter.
    /// </summary>
    internal static void SetRRChainageIncrement ( object obj, double value )
    {
      var target = (RoadRunnerCommon)obj;
      target.RRChainageIncrement = value;
    }

    /// <summary>
    /// Sets only the flag for the current chainage; the chainage itself is read by
    /// GetCurrentChainage.
    /// </summary>
    internal static void SetRRCurrentChainageSpecified ( object obj, bool value )
    {
      var target = (RoadRunnerCommon)obj;
      target.RRCurrentChainageSpecified = value;
    }

    internal static double GetCurrentChainage ( object obj )
    {
      var source = (IRoadSurveyResult)obj;
      return source.CurrentChainage;
    }

    /// <summary>
    /// The position is returned as object; IsPositionVertical and PositionHasXY accept it only if
    /// it implements IPosition, and a null position makes them throw NullReferenceException.
    /// </summary>
    internal static object GetCurrentDesignPosition ( object obj )
    {
      var source = (IRoadSurveyResult)obj;
      return source.CurrentDesignPosition;
    }

    /// <summary>
    /// The answer comes from IPosition.IsVertical; this wrapper adds only the cast, so it fits the
    /// same object-in shape as the other getters.
    /// </summary>
    internal static bool IsPositionVertical ( object obj )
    {
      var source = (IPosition)obj;
      return source.IsVertical ( );
    }

    /// <summary>
    /// Like IsPositionVertical, it only casts and forwards, here to IPosition.HasXY.
    /// </summary>
    internal static bool PositionHasXY ( object obj )
    {
      var source = (IPosition)obj;
      return source.HasXY ( );
    }

    internal static void SetRRCurrentDesignEastingSpecified ( object obj, bool value )
    {
      var target = (RoadRunnerCommon)obj;
      target.RRCurrentDesignEastingSpecified = value;
    }

    /// <summary>
    /// Writes the easting only; RRCurrentDesignEastingSpecified is set by its own call.
    /// </summary>
    internal static void SetRRCurrentDesignEasting ( object obj, double value )
    {
      var target = (RoadRunnerCommon)obj;
      target.RRCurrentDesignEasting = value;
    }

    /// <summary>
    /// Writes only the northing flag on the RR-common record.
    /// </summary>
    internal static void SetRRCurrentDesignNorthSpecified ( object obj, bool value )
    {
      var target = (RoadRunnerCommon)obj;
      target.RRCurrentDesignNorthSpecified = value;
    }

    internal static void SetRRCurrentDesignHeightSpecified ( object obj, bool value )
    {
      var target = (RoadRunnerCommon)obj;
      target.RRCurrentDesignHeightSpecified = value;
    }

    /// <summary>
    /// Assigns the height value; its flag is set separately by SetRRCurrentDesignHeightSpecified.
    /// </summary>
    internal static void SetRRCurrentDesignHeight ( object obj, double value )
    {
      var target = (RoadRunnerCommon)obj;
      target.RRCurrentDesignHeight = value;
    }

    /// <summary>
    /// Reads the defined chainage, which is separate from the current chainage read by
    /// GetCurrentChainage.
    /// </summary>
    internal static double GetDefinedChainage ( object obj )
    {
      var source = (IRoadSurveyResult)obj;
      return source.DefinedChainage;
    }

    internal static void SetRRStakeDefinedChainageSpecified ( object obj, bool value )
    {
      var target = (RoadRunnerCommon)obj;
      target.RRStakeDefinedChainageSpecified = value;
    }

    /// <summary>
    /// Stores the value only; the paired flag is written by SetRRStakeDefinedChainageSpecified.
    /// </summary>
    internal static void SetRRStakeDefinedChainage ( object obj, double value )
    {
      var target = (RoadRunnerCommon)obj;
      target.RRStakeDefinedChainage = value;
    }

    internal static double GetVerticalAlignmentOffset ( object obj )
    {
      var source = (IRoadSurveyResult)obj;
      return source.VerticalAlignmentOffset;
    }

    /// <summary>
    /// The target here is the Road-prefixed application record, not the RR-common type, so an
    /// object that only satisfies the RR-common casts fails this cast.
    /// </summary>
    internal static void SetRoadVerticalAlignmentSquareOffset ( object obj, double value )
    {
      var target = (HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)obj;
      target.RoadVerticalAlignmentSquareOffset = value;
    }

    internal static double GetLengthOnVerticalAlignment ( object obj )
    {
      var source = (IRoadSurveyResult)obj;
      return source.LengthOnVerticalAlignment;
    }

    /// <summary>
    /// Flag for the vertical-alignment length on the Road-prefixed record; the value goes through
    /// SetRoadLengthVerticalAlignment.
    /// </summary>
    internal static void SetRoadLengthVerticalAlignmentSpecified ( object obj, bool value )
    {
      var target = (HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)obj;
      target.RoadLengthVerticalAlignmentSpecified = value;
    }

    internal static void SetRoadLengthVerticalAlignment ( object obj, double value )
    {
      var target = (HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)obj;
      target.RoadLengthVerticalAlignment = value;
    }

    /// <summary>
    /// Reads the height at the end of the vertical alignment as a plain double.
    /// </summary>
    internal static double GetHeightAtEndOfVerticalAlignment ( object obj )
    {
      var source = (IRoadSurveyResult)obj;
      return source.HeightAtEndOfVerticalAlignment;
    }

    /// <summary>
    /// Writes only the actual-height flag on the Road-prefixed record.
    /// </summary>
    internal static void SetRoadActualHeightSpecified ( object obj, bool value )
    {
      var target = (HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)obj;
      target.RoadActualHeightSpecified = value;
    }

    internal static double GetDeltaHeightCenterline ( object obj )
    {
      var source = (IRoadSurveyResult)obj;
      return source.DeltaHeightCenterline;
    }

    /// <summary>
    /// Reads the chainage difference to the horizontal tangent point from IRoadSurveyResult.
    /// </summary>
    internal static double GetDeltaChainageToHorizontalTangentPoint ( object obj )
    {
      var source = (IRoadSurveyResult)obj;
      return source.DeltaChainageToHorizontalTangentPoint;
    }

    /// <summary>
    /// Assigns the value with no paired flag call in this method.
    /// </summary>
    internal static void SetRRNearestTangentPoint ( object obj, double value )
    {
      var target = (RoadRunnerCommon)obj;
      target.RRNearestTangentPoint = value;
    }

    internal static double GetDeltaChainageToVerticalTangentPoint ( object obj )
    {
      var source = (IRoadSurveyResult)obj;
      return source.DeltaChainageToVerticalTangentPoint;
    }

    /// <summary>
    /// Only the vertical tangent-point flag is written; the chainage difference comes from
    /// GetDeltaChainageToVerticalTangentPoint.
    /// </summary>
    internal static void SetRRNearestVerticalTangentPointSpecified ( object obj, bool value )
    {
      var target = (RoadRunnerCommon)obj;
      target.RRNearestVerticalTangentPointSpecified = value;
    }

    /// <summary>
    /// The flag lives on the Road-prefixed record, while the horizontal and vertical tangent-point
    /// fields above are on the RR-common record.
    /// </summary>
    internal static void SetRoadSquareSlopeDistSpecified ( object obj, bool value )
    {
      var target = (HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)obj;
      target.RoadSquareSlopeDistSpecified = value;
    }

    internal static double GetPerpendicularSlopeDistance ( object obj )
    {
      var source = (IRoadSurveyResult)obj;
      return source.PerpendicularSlopeDistance;
    }

    /// <summary>
    /// Reads the horizontal offset to the reference feature; the check-offset setters on the
    /// RR-common record take it as a plain double.
    /// </summary>
    internal static double GetHorizontalOffsetReferenceFeature ( object obj )
    {
      var source = (IRoadSurveyResult)obj;
      return source.HorizontalOffsetReferenceFeature;
    }

    internal static void SetRRStakeCheckOffsetSpecified ( object obj, bool value )
    {
      var target = (RoadRunnerCommon)obj;
      target.RRStakeCheckOffsetSpecified = value;
    }

    /// <summary>
    /// Stores the check offset; RRStakeCheckOffsetSpecified is written by its own call.
    /// </summary>
    internal static void SetRRStakeCheckOffset ( object obj, double value )
    {
      var target = (RoadRunnerCommon)obj;
      target.RRStakeCheckOffset = value;
    }

    internal static double GetVerticalOffsetReferenceFeature ( object obj )
    {
      var source = (IRoadSurveyResult)obj;
      return source.VerticalOffsetReferenceFeature;
    }

    /// <summary>
    /// Writes only the height-difference flag for the check; the height value comes from
    /// GetVerticalOffsetReferenceFeature.
    /// </summary>
    internal static void SetRRStakeCheckHeightDiffSpecified ( object obj, bool value )
    {
      var target = (RoadRunnerCommon)obj;
      target.RRStakeCheckHeightDiffSpecified = value;
    }

    /// <summary>
    /// The interface property is spelled ActualOffsetAngletoAlignment with a lower-case t, while
    /// the method name uses To, so a text search needs both spellings.
    /// </summary>
    internal static double GetActualOffsetAngleToAlignment ( object obj )
    {
      var source = (IRoadSurveyResult)obj;
      return source.ActualOffsetAngletoAlignment;
    }

    /// <summary>
    /// The target properties keep the lower-case t in AngletoAlignment as well.
    /// </summary>
    internal static void SetRoadActualAngleToAlignmentSpecified ( object obj, bool value )
    {
      var target = (HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)obj;
      target.RoadActualAngletoAlignmentSpecified = value;
    }

    internal static void SetRoadActualAngleToAlignment ( object obj, double value )
    {
      var target = (HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)obj;
      target.RoadActualAngletoAlignment = value;
    }

    internal static double GetDefinedOffsetAngleToAlignment ( object obj )
    {
      var source = (IRoadSurveyResult)obj;
      return source.DefinedOffsetAngletoAlignment;
    }

    /// <summary>
    /// Unlike the actual-angle fields, the target here is spelled RoadDefinedAngleToAlignment with
    /// a capital T, and this method sets no flag.
    /// </summary>
    internal static void SetRoadDefinedAngleToAlignment ( object obj, double value )
    {
      var target = (HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)obj;
      target.RoadDefinedAngleToAlignment = value;
    }

    /// <summary>
    /// Boxes the helper's result for SetRROffsetDirectionMethod, which casts it to string, so the
    /// result must be a string or null.
    /// </summary>
    internal static object ConvertOffsetDirectionMethod ( OffsetDirectionKind offsetDirectionMethod )
    {
      return ToRoadRunnerOffSetDirectionKind ( offsetDirectionMethod );
    }

    internal static void SetRROffsetDirectionMethod ( object obj, object value )
    {
      var target = (RoadRunnerCommon)obj;
      target.RROffsetDirectionMethod = (string)value;
    }

    /// <summary>
    /// The job name goes to the Road-prefixed record; a null value is stored as null and any
    /// non-string throws InvalidCastException.
    /// </summary>
    internal static void SetRRRoadJobName ( object obj, object value )
    {
      var target = (HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)obj;
      target.RRRoadJobName = (string)value;
    }

    /// <summary>
    /// Casts to IStakeoutRoadParameter, not IRoadSurveyResult, so it must be given a parameter
    /// object, not a survey result.
    /// </summary>
    internal static object GetRoadElementName ( object obj )
    {
      var source = (IStakeoutRoadParameter)obj;
      return source.RoadElementName;
    }

    /// <summary>
    /// The layer name must arrive as a string or null because of the cast.
    /// </summary>
    internal static void SetRRLayerName ( object obj, object value )
    {
      var target = (RoadRunnerCommon)obj;
      target.RRLayerName = (string)value;
    }

    /// <summary>
    /// The target is the reference-line measure record; the stakeout record type used below fails
    /// this cast unless the object is also the measure type.
    /// </summary>
    internal static void SetRefLineMeasPointId ( object obj, object value )
    {
      var target = (HexagonLandXMLApplicationResultsApplicationReflineMeasure)obj;
      target.RefLineMeasPointID = (string)value;
    }

    /// <summary>
    /// Writes the start-time flag on ApplicationType; no start-time value is written by this
    /// method.
    /// </summary>
    internal static void SetApplicationStartDateTimeSpecified ( object obj, bool value )
    {
      var target = (ApplicationType)obj;
      target.ApplicationStartDateTimeSpecified = value;
    }

    /// <summary>
    /// Returned as object; GetRoadElementName accepts it only when the parameter implements
    /// IStakeoutRoadParameter, and otherwise throws InvalidCastException.
    /// </summary>
    internal static object GetApplicationParameter ( object obj )
    {
      var source = (IStakeoutApplication)obj;
      return source.Parameter;
    }

    internal static void SetRefLineStakePointId ( object obj, object value )
    {
      var target = (HexagonLandXMLApplicationResultsApplicationRefLineStakeout)obj;
      target.RefLineStakePointID = (string)value;
    }

    /// <summary>
    /// The ID is boxed as object, so SetRefLineStakePointId and SetRefLineDesignPointId accept it
    /// only if it is a string or null.
    /// </summary>
    internal static object GetDesignPointId ( object obj )
    {
      var source = (IPointStakeoutResult)obj;
      return source.DesignPointId;
    }

    internal static void SetRefLineDesignPointId ( object obj, object value )
    {
      var target = (HexagonLandXMLApplicationResultsApplicationRefLineStakeout)obj;
      target.RefLineDesignPointID = (string)value;
    }

    /// <summary>
    /// The design position is returned as object; the IPosition checks in this class cast it, so it
    /// must implement IPosition for them.
    /// </summary>
    internal static object GetDesignPosition ( object obj )
    {
      var source = (IPointStakeoutResult)obj;
      return source.DesignPosition;
    }

    internal static CoordinateSystemKind GetCoordinateSystem ( object obj )
    {
      var source = (ICoordinateReferenceSystem)obj;
      return source.CoordinateSystem;
    }

    /// <summary>
    /// Unlike the other Convert helpers, it returns the typed CoordSysKind, so
    /// SetRefLineCoordSysKind needs no cast and a wrong kind fails at compile time.
    /// </summary>
    internal static CoordSysKind ConvertCoordinateSystem ( CoordinateSystemKind coordinateSystemKind )
    {
      return ToCoordSysKind ( coordinateSystemKind );
    }

    internal static void SetRefLineCoordSysKind ( object obj, CoordSysKind value )
    {
      // The coordinate-system kind is written on RefLineCommon, not on one of the record-specific
      // types.
      var target = (RefLineCommon)obj;
      target.RefLineCoordSysKind = value;
    }

    /// <summary>
    /// Two enums named GeodeticDatumKind are in scope. This one is the domain type from
    /// Alrinor.Sprout.Dom, and the setter below takes the HeXml V16 type. Both are fully qualified
    /// because the two using directives would otherwise make the name ambiguous.
    /// </summary>
    internal static Alrinor.Sprout.Dom.GeodeticDatumKind GetGeodeticDatum ( object obj )
    {
      var source = (ICoordinateReferenceSystem)obj;
      return source.GeodeticDatum;
    }

    internal static void SetRefLineDatumKindSpecified ( object obj, bool value )
    {
      var target = (RefLineCommon)obj;
      target.RefLineDatumKindSpecified = value;
    }

    /// <summary>
    /// The domain enum from GetGeodeticDatum is a distinct type, and C# has no implicit conversion
    /// between distinct enums, so a caller must map the value before passing it here.
    /// </summary>
    internal static void SetRefLineDatumKind ( object obj, Alrinor.Sprout.Data.LandXml.HeXml.V16.GeodeticDatumKind value )
    {
      var target = (RefLineCommon)obj;
      target.RefLineDatumKind = value;
    }

    internal static void SetRefLineHeightKindSpecified ( object obj, bool value )
    {
      var target = (RefLineCommon)obj;
      target.RefLineHeightKindSpecified = value;
    }

    /// <summary>
    /// Takes the V16 HeightKindType directly, so no runtime cast of the value occurs.
    /// </summary>
    internal static void SetRefLineHeightKind ( object obj, HeightKindType value )
    {
      var target = (RefLineCommon)obj;
      target.RefLineHeightKind = value;
    }

    /// <summary>
    /// The answer comes from ICoordinateReferenceSystem.IsLocalGrid; the wrapper only casts the
    /// argument and forwards the call.
    /// </summary>
    internal static bool IsCoordinateSystemLocalGrid ( object obj )
    {
      var source = (ICoordinateReferenceSystem)obj;
      return source.IsLocalGrid ( );
    }

    internal static void SetRefLineDesignPointEastSpecified ( object obj, bool value )
    {
      var target = (HexagonLandXMLApplicationResultsApplicationRefLineStakeout)obj;
      target.RefLineDesignPointEastSpecified = value;
    }

    /// <summary>
    /// Writes the easting of the design point; the flag has its own setter,
    /// SetRefLineDesignPointEastSpecified.
    /// </summary>
    internal static void SetRefLineDesignPointEast ( object obj, double value )
    {
      var target = (HexagonLandXMLApplicationResultsApplicationRefLineStakeout)obj;
      target.RefLineDesignPointEast = value;
    }

    /// <summary>
    /// The base point is returned as object; it works with IsPositionHeightOrthometric only if it
    /// implements IPosition.
    /// </summary>
    internal static object GetBasePoint ( object obj )
    {
      var source = (IReferenceLinmiviLorResult)obj;
      return source.BasePoint;
    }

    internal static void SetRefLineDesignPointNorthSpecified ( object obj, bool value )
    {
      var target = (HexagonLandXMLApplicationResultsApplicationRefLineStakeout)obj;
      target.RefLineDesignPointNorthSpecified = value;
    }

    /// <summary>
    /// Stores the northing only; RefLineDesignPointNorthSpecified is set separately.
    /// </summary>
    internal static void SetRefLineDesignPointNorth ( object obj, double value )
    {
      var target = (HexagonLandXMLApplicationResultsApplicationRefLineStakeout)obj;
      target.RefLineDesignPointNorth = value;
    }

    /// <summary>
    /// Forwards to IPosition.IsHeightOrthometric after the cast.
    /// </summary>
    internal static bool IsPositionHeightOrthometric ( object obj )
    {
      var source = (IPosition)obj;
      return source.IsHeightOrthometric ( );
    }

    /// <summary>
    /// Assigns the orthometric height without touching any flag.
    /// </summary>
    internal static void SetRefLineDesignPointOrthoHt ( object obj, double value )
    {
      var target = (HexagonLandXMLApplicationResultsApplicationRefLineStakeout)obj;
      target.RefLineDesignPointOrthoHt = value;
    }

    /// <summary>
    /// Reads a design offset from the start of the line as stored on IReferenceLineStakeoutResult.
    /// </summary>
    internal static double GetDesignOffsetAlongStart ( object obj )
    {
      var source = (IReferenceLineStakeoutResult)obj;
      return source.DesignOffsetAlongStart;
    }

    internal static void SetRefLineDesignDistStartSpecified ( object obj, bool value )
    {
      var target = (HexagonLandXMLApplicationResultsApplicationRefLineStakeout)obj;
      target.RefLineDesignDistStartSpecified = value;
    }

    /// <summary>
    /// Value only; the matching flag is written by SetRefLineDesignDistStartSpecified.
    /// </summary>
    internal static void SetRefLineDesignDistStart ( object obj, double value )
    {
      var target = (HexagonLandXMLApplicationResultsApplicationRefLineStakeout)obj;
      target.RefLineDesignDistStart = value;
    }

    /// <summary>
    /// Reads the design offset from the end of the line as stored.
    /// </summary>
    internal static double GetDesignOffsetAlongEnd ( object obj )
    {
      var source = (IReferenceLineStakeoutResult)obj;
      return source.DesignOffsetAlongEnd;
    }

    internal static void SetRefLineDesignDistEndSpecified ( object obj, bool value )
    {
      var target = (HexagonLandXMLApplicationResultsApplicationRefLineStakeout)obj;
      target.RefLineDesignDistEndSpecified = value;
    }

    /// <summary>
    /// Reads the design height offset as a plain double.
    /// </summary>
    internal static double GetDesignOffsetHeight ( object obj )
    {
      var source = (IReferenceLineStakeoutResult)obj;
      return source.DesignOffsetHeight;
    }

    internal static void SetRefLineDesignHtOffsetSpecified ( object obj, bool value )
    {
      var target = (HexagonLandXMLApplicationResultsApplicationRefLineStakeout)obj;
      target.RefLineDesignHtOffsetSpecified = value;
    }

    /// <summary>
    /// Stores the height offset; RefLineDesignHtOffsetSpecified has its own setter.
    /// </summary>
    internal static void SetRefLineDesignHtOffset ( object obj, double value )
    {
      var target = (HexagonLandXMLApplicationResultsApplicationRefLineStakeout)obj;
      target.RefLineDesignHtOffset = value;
    }

    internal static void SetRefLineDTMSpecified ( object obj, bool value )
    {
      var target = (HexagonLandXMLApplicationResultsApplicationRefLineStakeout)obj;
      target.RefLineDTMSpecified = value;
    }

    /// <summary>
    /// The value is a bool, written as given, and separate from the flag written by
    /// SetRefLineDTMSpecified.
    /// </summary>
    internal static void SetRefLineDTM ( object obj, bool value )
    {
      var target = (HexagonLandXMLApplicationResultsApplicationRefLineStakeout)obj;
      target.RefLineDTM = value;
    }

    /// <summary>
    /// Reads from IPointStakeoutResult, so reference-line results can use it only if they implement
    /// that interface.
    /// </summary>
    internal static double GetVerticalDistance ( object obj )
    {
      var source = (IPointStakeoutResult)obj;
      return source.VerticalDistance;
    }

    internal static double GetHorizontalDistance ( object obj )
    {
      var source = (IPointStakeoutResult)obj;
      return source.HorizontalDistance;
    }

    internal static void SetRefLine2DDiffSpecified ( object obj, bool value )
    {
      var target = (HexagonLandXMLApplicationResultsApplicationRefLineStakeout)obj;
      target.RefLine2DDiffSpecified = value;
    }

    /// <summary>
    /// Stores the 2D difference as given; RefLine2DDiffSpecified is set separately.
    /// </summary>
    internal static void SetRefLine2DDiff ( object obj, double value )
    {
      var target = (HexagonLandXMLApplicationResultsApplicationRefLineStakeout)obj;
      target.RefLine2DDiff = value;
    }

    /// <summary>
    /// Reads the slope distance as stored, without computing it from the horizontal and vertical
    /// parts.
    /// </summary>
    internal static double GetSlopeDistance ( object obj )
    {
      var source = (IPointStakeoutResult)obj;
      return source.SlopeDistance;
    }

    internal static void SetRefLine3DDiffSpecified ( object obj, bool value )
    {
      var target = (HexagonLandXMLApplicationResultsApplicationRefLineStakeout)obj;
      target.RefLine3DDiffSpecified = value;
    }

    /// <summary>
    /// Value only; the 3D flag is written by SetRefLine3DDiffSpecified.
    /// </summary>
    internal static void SetRefLine3DDiff ( object obj, double value )
    {
      var target = (HexagonLandXMLApplicationResultsApplicationRefLineStakeout)obj;
      target.RefLine3DDiff = value;
    }

    /// <summary>
    /// Reads the easting difference from IPointStakeoutResult as stored.
    /// </summary>
    internal static double GetDeltaEasting ( object obj )
    {
      var source = (IPointStakeoutResult)obj;
      return source.DeltaEasting;
    }

    internal static void SetRefLineEastingDiffSpecified ( object obj, bool value )
    {
      var target = (HexagonLandXMLApplicationResultsApplicationRefLineStakeout)obj;
      target.RefLineEastingDiffSpecified = value;
    }

    internal static void SetRefLineEastingDiff ( object obj, double value )
    {
      var target = (HexagonLandXMLApplicationResultsApplicationRefLineStakeout)obj;
      target.RefLineEastingDiff = value;
    }

    /// <summary>
    /// Reads the northing difference from the same interface.
    /// </summary>
    internal static double GetDeltaNorthing ( object obj )
    {
      var source = (IPointStakeoutResult)obj;
      return source.DeltaNorthing;
    }

    internal static double GetDeltaHeight ( object obj )
    {
      var source = (IPointStakeoutResult)obj;
      return source.DeltaHeight;
    }

    internal static void SetRefLineHeightDiffSpecified ( object obj, bool value )
    {
      var target = (HexagonLandXMLApplicationResultsApplicationRefLineStakeout)obj;
      target.RefLineHeightDiffSpecified = value;
    }

    /// <summary>
    /// Stores the height difference; RefLineHeightDiffSpecified is written by its own setter.
    /// </summary>
    internal static void SetRefLineHeightDiff ( object obj, double value )
    {
      var target = (HexagonLandXMLApplicationResultsApplicationRefLineStakeout)obj;
      target.RefLineHeightDiff = value;
    }

    /// <summary>
    /// Offset comes from IReferenceLinmiviLorResult. The Specified flag for it lives on
    /// RefLineCommon, so it applies to both the measure record and the stakeout record.
    /// </summary>
    internal static double GetReferenceLineOffset ( object obj )
    {
      var source = (IReferenceLinmiviLorResult)obj;
      return source.Offset;
    }

    internal static void SetRefLineMeasStkOffsetSpecified ( object obj, bool value )
    {
      var target = (RefLineCommon)obj;
      target.RefLineMeasStkOffsetSpecified = value;
    }

    /// <summary>
    /// Unlike the offset flag above, this one is on the stakeout-specific record, so a measure
    /// record fails the cast.
    /// </summary>
    internal static void SetRefLineDesignOffsetSpecified ( object obj, bool value )
    {
      var target = (HexagonLandXMLApplicationResultsApplicationRefLineStakeout)obj;
      target.RefLineDesignOffsetSpecified = value;
    }

    internal static double GetDesignOffsetAcross ( object obj )
    {
      var source = (IReferenceLineStakeoutResult)obj;
      return source.DesignOffsetAcross;
    }

    /// <summary>
    /// The POI text must be a string or null; a boxed value such as a number throws
    /// InvalidCastException.
    /// </summary>
    internal static void SetRefLinePOI ( object obj, object value )
    {
      var target = (HexagonLandXMLApplicationResultsApplicationRefLineStakeout)obj;
      target.RefLinePOI = (string)value;
    }

    /// <summary>
    /// Returned as object; it can go to a string setter such as SetRefLinePOI only if it is a
    /// string or null.
    /// </summary>
    internal static object GetDesignPointVerticalType ( object obj )
    {
      var source = (IReferenceLineStakeoutResult)obj;
      return source.DesignPointVerticalType;
    }

    /// <summary>
    /// ExtraDTM is returned as object, and the IRoadReferenceDTMSurveyResult getters cast it, so a
    /// null value makes them throw NullReferenceException.
    /// </summary>
    internal static object GetExtraDTM ( object obj )
    {
      var source = (IRoadSurveyResult)obj;
      return source.ExtraDTM;
    }

    internal static object GetReferenceDTMName ( object obj )
    {
      var source = (IRoadReferenceDTMSurveyResult)obj;
      return source.Name;
    }

    /// <summary>
    /// The second-layer DTM name must be a string or null.
    /// </summary>
    internal static void SetRRDTM2ndLayerName ( object obj, object value )
    {
      var target = (RoadRunnerCommon)obj;
      target.RRDTM2ndLayerName = (string)value;
    }

    internal static double GetDTMHeight ( object obj )
    {
      var source = (IRoadReferenceDTMSurveyResult)obj;
      return source.DTMHeight;
    }

    internal static void SetRRDTMHeight2ndLayer ( object obj, double value )
    {
      var target = (RoadRunnerCommon)obj;
      target.RRDTMHeight2ndLayer = value;
    }

    /// <summary>
    /// Writes only the flag for the second-layer height; the value goes through
    /// SetRRDTMHeight2ndLayer.
    /// </summary>
    internal static void SetRRDTMHeight2ndLayerSpecified ( object obj, bool value )
    {
      var target = (RoadRunnerCommon)obj;
      target.RRDTMHeight2ndLayerSpecified = value;
    }

    internal static double GetDeltaHeightDTM ( object obj )
    {
      var source = (IRoadReferenceDTMSurveyResult)obj;
      return source.DeltaHeightDTM;
    }

    /// <summary>
    /// Value only; RRDTMHeightDiff2ndLayerSpecified is written by its own setter.
    /// </summary>
    internal static void SetRRDTMHeightDiff2ndLayer ( object obj, double value )
    {
      var target = (RoadRunnerCommon)obj;
      target.RRDTMHeightDiff2ndLayer = value;
    }

    internal static void SetRRDTMHeightDiff2ndLayerSpecified ( object obj, bool value )
    {
      var target = (RoadRunnerCommon)obj;
      target.RRDTMHeightDiff2ndLayerSpecified = value;
    }

    /// <summary>
    /// Returns a double, but SetRRDTMFlowDir2ndLayer casts its value to string, so the double must
    /// be turned into text first: a boxed 1.5 throws InvalidCastException there, while the string
    /// "1.5" is stored.
    /// </summary>
    internal static double GetFlowDirection ( object obj )
    {
      var source = (IRoadReferenceDTMSurveyResult)obj;
      return source.FlowDirection;
    }

    internal static void SetRRDTMFlowDir2ndLayer ( object obj, object value )
    {
      var target = (RoadRunnerCommon)obj;
      target.RRDTMFlowDir2ndLayer = (string)value;
    }

    internal static double GetFlowRatio ( object obj )
    {
      var source = (IRoadReferenceDTMSurveyResult)obj;
      return source.FlowRatio;
    }

    /// <summary>
    /// Stores the flow ratio as a double; its flag is set by SetRRDTMFlowRatio2ndLayerSpecified.
    /// </summary>
    internal static void SetRRDTMFlowRatio2ndLayer ( object obj, double value )
    {
      var target = (RoadRunnerCommon)obj;
      target.RRDTMFlowRatio2ndLayer = value;
    }

    internal static void SetRRDTMFlowRatio2ndLayerSpecified ( object obj, bool value )
    {
      var target = (RoadRunnerCommon)obj;
      target.RRDTMFlowRatio2ndLayerSpecified = value;
    }

    /// <summary>
    /// ExtraLine is returned as object. It feeds the IRoadReferenceLinmiviLorResult getters, which
    /// cast it.
    /// </summary>
    internal static object GetExtraLine ( object obj )
    {
      var source = (IRoadSurveyResult)obj;
      return source.ExtraLine;
    }

    /// <summary>
    /// The name is returned as object, so a string setter accepts it only if it is a string or
    /// null.
    /// </summary>
    internal static object GetReferenceLineName ( object obj )
    {
      var source = (IRoadReferenceLinmiviLorResult)obj;
      return source.Name;
    }

    internal static double GetReferenceLineChainage ( object obj )
    {
      var source = (IRoadReferenceLinmiviLorResult)obj;
      return source.Chainage;
    }

    /// <summary>
    /// Writes the second-line chainage on the Road-prefixed record; the flag is set by
    /// SetRoad2ndLineChainageSpecified.
    /// </summary>
    internal static void SetRoad2ndLineChainage ( object obj, double value )
    {
      var target = (HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)obj;
      target.Road2ndLineChainage = value;
    }

    internal static void SetRoad2ndLineChainageSpecified ( object obj, bool value )
    {
      var target = (HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)obj;
      target.Road2ndLineChainageSpecified = value;
    }

    /// <summary>
    /// Reads the actual horizontal offset from IRoadReferenceLinmiviLorResult as stored.
    /// </summary>
    internal static double GetActualHorizontalOffset ( object obj )
    {
      var source = (IRoadReferenceLinmiviLorResult)obj;
      return source.ActualHorizontalOffset;
    }

    internal static void SetRoad2ndLineActualHzOffset ( object obj, double value )
    {
      var target = (HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)obj;
      target.Road2ndLineActualHzOffset = value;
    }

    /// <summary>
    /// Reads the actual vertical offset; only its Specified flag is written in this group.
    /// </summary>
    internal static double GetActualVerticalOffset ( object obj )
    {
      var source = (IRoadReferenceLinmiviLorResult)obj;
      return source.ActualVerticalOffset;
    }

    internal static void SetRoad2ndLineActualVertOffsetSpecified ( object obj, bool value )
    {
      var target = (HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)obj;
      target.Road2ndLineActualVertOffsetSpecified = value;
    }

    internal static double GetDefinedHorizontalOffset ( object obj )
    {
      var source = (IRoadReferenceLinmiviLorResult)obj;
      return source.DefinedHorizontalOffset;
    }

    /// <summary>
    /// Stores the defined horizontal offset; its flag has a separate setter.
    /// </summary>
    internal static void SetRoad2ndLineDefinedHzOffset ( object obj, double value )
    {
      var target = (HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)obj;
      target.Road2ndLineDefinedHzOffset = value;
    }

    internal static void SetRoad2ndLineDefinedHzOffsetSpecified ( object obj, bool value )
    {
      var target = (HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)obj;
      target.Road2ndLineDefinedHzOffsetSpecified = value;
    }

    /// <summary>
    /// Reads the defined vertical offset; only SetRoad2ndLineDefinedVertOffsetSpecified writes to
    /// its field group here.
    /// </summary>
    internal static double GetDefinedVerticalOffset ( object obj )
    {
      var source = (IRoadReferenceLinmiviLorResult)obj;
      return source.DefinedVerticalOffset;
    }

    internal static void SetRoad2ndLineDefinedVertOffsetSpecified ( object obj, bool value )
    {
      var target = (HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)obj;
      target.Road2ndLineDefinedVertOffsetSpecified = value;
    }

    /// <summary>
    /// The task type must arrive as a string or null because of the cast.
    /// </summary>
    internal static void SetRoadTaskType ( object obj, object value )
    {
      var target = (HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)obj;
      target.RoadTaskType = (string)value;
    }

    /// <summary>
    /// The source type here is IRoadXSlopmiviLorResult. Passing a general IRoadSurveyResult that
    /// does not implement it throws InvalidCastException.
    /// </summary>
    internal static double GetDeltaHeightLeftStringline ( object obj )
    {
      var source = (IRoadXSlopmiviLorResult)obj;
      return source.DeltaHeightLeftStringline;
    }
  }
}
