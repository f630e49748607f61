/*
 * Copies stakeout and road survey results into HeXml.V18 export objects, one field per method.
 * Getters cast an untyped argument to a result or coordinate-system interface from the Dom
 * namespaces and return one property. Setters cast their target to a generated export type, such
 * as the reference-line measure, reference-line stakeout, RefLineCommon, RoadRunnerCommon or road
 * element, and assign one property. The types line up so that a value goes from a getter, through
 * an optional conversion or test, into a setter, and its Specified flag is written by a separate
 * call. No state is kept, so call order is up to the caller; passing the wrong object type fails
 * at the cast with an InvalidCastException.
 */
using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Math;
using System;

namespace Alrinor.Sprout.Data.LandXml.Export;

internal sealed partial class HeXml18FileExport : LandXml12FileExport
{
    /// <summary>
    /// The DateTime is stored as given, Kind included, so any time-zone normalisation has to happen
    /// before this call.
    /// </summary>
    internal static void SetApplicationStartDateTime(object a, DateTime value)
    {
        ((ApplicationType)a).ApplicationStartDateTime = value;
    }

    /// <summary>
    /// Flags and values are separate calls: setting RefLineMeasSdHinge does not touch this flag,
    /// and setting the flag does not supply a value.
    /// </summary>
    internal static void SetRefLineMeasSdHingeSpecified(object a, bool value)
    {
        ((HexagonLandXMLApplicationResultsApplicationReflineMeasure)a).RefLineMeasSdHingeSpecified = value;
    }

    /// <summary>
    /// Reads through the imported IReferenceLinmiviLorResult name; the returned double matches the
    /// parameter of SetRefLineMeasSdHinge.
    /// </summary>
    internal static double GetSlopeDistanceHinge(object a)
    {
        return ((IReferenceLinmiviLorResult)a).SlopeDistanceHinge;
    }

    /// <summary>
    /// Casts to the reference-line measure element, not the stakeout element, so a stakeout object
    /// passed here throws InvalidCastException.
    /// </summary>
    internal static void SetRefLineMeasSdHinge(object a, double value)
    {
        ((HexagonLandXMLApplicationResultsApplicationReflineMeasure)a).RefLineMeasSdHinge = value;
    }

    /// <summary>
    /// Hinge distance from the same reference-line result as GetSlopeDistanceHinge; the argument
    /// must implement IReferenceLinmiviLorResult.
    /// </summary>
    internal static double GetHorizontalDistanceHinge(object a)
    {
        return ((IReferenceLinmiviLorResult)a).HorizontalDistanceHinge;
    }

    /// <summary>
    /// The returned double fits SetRefLineMeasHtDiffHinge, which targets the measure element.
    /// </summary>
    internal static double GetHeightDifferenceHinge(object a)
    {
        return ((IReferenceLinmiviLorResult)a).HeightDifferenceHinge;
    }

    /// <summary>
    /// Marks RefLineMeasHtDiffHinge as present; its value is written by SetRefLineMeasHtDiffHinge
    /// below.
    /// </summary>
    internal static void SetRefLineMeasHtDiffHingeSpecified(object a, bool value)
    {
        ((HexagonLandXMLApplicationResultsApplicationReflineMeasure)a).RefLineMeasHtDiffHingeSpecified = value;
    }

    internal static void SetRefLineMeasHtDiffHinge(object a, double value)
    {
        ((HexagonLandXMLApplicationResultsApplicationReflineMeasure)a).RefLineMeasHtDiffHinge = value;
    }

    /// <summary>
    /// The (string) cast lets null through unchanged, but a non-string such as a boxed number
    /// throws instead of being turned into text.
    /// </summary>
    internal static void SetRefLineStakePointId(object a, object b)
    {
        ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineStakePointID = (string)b;
    }

    /// <summary>
    /// Returned as object so it can go straight into the string-casting setters
    /// SetRefLineStakePointId or SetRefLineDesignPointId without a typed local.
    /// </summary>
    internal static object GetDesignPointId(object a)
    {
        return ((Alrinor.Sprout.Dom.Stakeout.Applications.IPointStakeoutResult)a).DesignPointId;
    }

    /// <summary>
    /// Same cast rule as SetRefLineStakePointId: null is kept, any non-string argument throws.
    /// </summary>
    internal static void SetRefLineDesignPointId(object a, object b)
    {
        ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineDesignPointID = (string)b;
    }

    /// <summary>
    /// Returns the Dom CoordinateSystemKind; SetRefLineCoordSysKind takes the V18 CoordSysKind, so
    /// the value has to pass through ConvertToCoordSysKind in between.
    /// </summary>
    internal static CoordinateSystemKind GetCoordinateSystem(object a)
    {
        return ((ICoordinateReferenceSystem)a).CoordinateSystem;
    }

    /// <summary>
    /// Targets RefLineCommon rather than a measure- or stakeout-specific element, so any object
    /// castable to RefLineCommon is accepted.
    /// </summary>
    internal static void SetRefLineCoordSysKindSpecified(object a, bool value)
    {
        ((RefLineCommon)a).RefLineCoordSysKindSpecified = value;
    }

    /// <summary>
    /// Thin wrapper over ToCoordSysKind; the mapping, and what happens to a value it does not map,
    /// is decided there.
    /// </summary>
    internal static CoordSysKind ConvertToCoordSysKind(CoordinateSystemKind coordinateSystemKind)
    {
        return ToCoordSysKind(coordinateSystemKind);
    }

    /// <summary>
    /// Expects an already converted V18 value; a Dom CoordinateSystemKind does not fit this
    /// parameter type.
    /// </summary>
    internal static void SetRefLineCoordSysKind(object a, CoordSysKind value)
    {
        ((RefLineCommon)a).RefLineCoordSysKind = value;
    }

    /// <summary>
    /// Two enums named GeodeticDatumKind exist: this getter returns the Alrinor.Sprout.Dom one.
    /// SetRefLineDatumKind takes the HeXml.V18 one. The names must stay fully qualified, and a
    /// value has to be converted before it goes from one to the other.
    /// </summary>
    internal static Alrinor.Sprout.Dom.GeodeticDatumKind GetGeodeticDatum(object a)
    {
        return ((ICoordinateReferenceSystem)a).GeodeticDatum;
    }

    /// <summary>
    /// Written on RefLineCommon, paired with SetRefLineDatumKind on the same type.
    /// </summary>
    internal static void SetRefLineDatumKindSpecified(object a, bool value)
    {
        ((RefLineCommon)a).RefLineDatumKindSpecified = value;
    }

    internal static void SetRefLineDatumKind(object a, Alrinor.Sprout.Data.LandXml.HeXml.V18.GeodeticDatumKind value)
    {
        ((RefLineCommon)a).RefLineDatumKind = value;
    }

    /// <summary>
    /// Returns the Dom HeightKind; ConvertToHeightKindType turns it into the V18 HeightKindType
    /// used by the export.
    /// </summary>
    internal static HeightKind GetHeightKind(object a)
    {
        return ((ICoordinateReferenceSystem)a).HeightKind;
    }

    /// <summary>
    /// Delegates to ToHeightKindType, which owns the mapping rules.
    /// </summary>
    internal static HeightKindType ConvertToHeightKindType(HeightKind heightKind)
    {
        return ToHeightKindType(heightKind);
    }

    /// <summary>
    /// Result comes from the IsVertical call on the coordinate reference system, not from a field,
    /// so it is recomputed at each call.
    /// </summary>
    internal static bool IsVerticalReferenceSystem(object a)
    {
        return ((ICoordinateReferenceSystem)a).IsVertical();
    }

    /// <summary>
    /// Returned untyped; the position has to be cast to its concrete type before individual
    /// coordinates can be read.
    /// </summary>
    internal static object GetDesignPosition(object a)
    {
        return ((Alrinor.Sprout.Dom.Stakeout.Applications.IPointStakeoutResult)a).DesignPosition;
    }

    /// <summary>
    /// Only the presence flag for the easting is set here; the value itself is assigned elsewhere.
    /// </summary>
    internal static void SetRefLineDesignPointEastSpecified(object a, bool value)
    {
        ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineDesignPointEastSpecified = value;
    }

    /// <summary>
    /// Base point of the reference-line result, returned as object; the argument must implement
    /// IReferenceLinmiviLorResult.
    /// </summary>
    internal static object GetBasePoint(object a)
    {
        return ((IReferenceLinmiviLorResult)a).BasePoint;
    }

    /// <summary>
    /// Flag paired with SetRefLineDesignPointNorth; both target the reference-line stakeout
    /// element.
    /// </summary>
    internal static void SetRefLineDesignPointNorthSpecified(object a, bool value)
    {
        ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineDesignPointNorthSpecified = value;
    }

    internal static void SetRefLineDesignPointNorth(object a, double value)
    {
        ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineDesignPointNorth = value;
    }

    /// <summary>
    /// Presence flag for the orthometric design height on the stakeout element.
    /// </summary>
    internal static void SetRefLineDesignPointOrthoHtSpecified(object a, bool value)
    {
        ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineDesignPointOrthoHtSpecified = value;
    }

    /// <summary>
    /// Casts to IReferenceLineStakeoutResult, a different interface from
    /// IReferenceLinmiviLorResult, so the object must implement this one for the call to succeed.
    /// </summary>
    internal static double GetDesignOffsetAlongStart(object a)
    {
        return ((Alrinor.Sprout.Dom.Stakeout.Applications.IReferenceLineStakeoutResult)a).DesignOffsetAlongStart;
    }

    /// <summary>
    /// Flag for RefLineDesignDistStart, set by its own call.
    /// </summary>
    internal static void SetRefLineDesignDistStartSpecified(object a, bool value)
    {
        ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineDesignDistStartSpecified = value;
    }

    internal static void SetRefLineDesignDistStart(object a, double value)
    {
        ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineDesignDistStart = value;
    }

    /// <summary>
    /// Distance counterpart of GetDesignOffsetAlongStart, measured from the line end.
    /// </summary>
    internal static double GetDesignOffsetAlongEnd(object a)
    {
        return ((Alrinor.Sprout.Dom.Stakeout.Applications.IReferenceLineStakeoutResult)a).DesignOffsetAlongEnd;
    }

    /// <summary>
    /// Flag for RefLineDesignDistEnd.
    /// </summary>
    internal static void SetRefLineDesignDistEndSpecified(object a, bool value)
    {
        ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineDesignDistEndSpecified = value;
    }

    internal static void SetRefLineDesignDistEnd(object a, double value)
    {
        ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineDesignDistEnd = value;
    }

    /// <summary>
    /// Height offset from the reference-line stakeout result.
    /// </summary>
    internal static double GetDesignOffsetHeight(object a)
    {
        return ((Alrinor.Sprout.Dom.Stakeout.Applications.IReferenceLineStakeoutResult)a).DesignOffsetHeight;
    }

    /// <summary>
    /// Flag for the design height offset on the stakeout element.
    /// </summary>
    internal static void SetRefLineDesignHtOffsetSpecified(object a, bool value)
    {
        ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineDesignHtOffsetSpecified = value;
    }

    /// <summary>
    /// Presence flag for the DTM field; the bool from GetUseDtmHeight is a separate value.
    /// </summary>
    internal static void SetRefLineDtmSpecified(object a, bool value)
    {
        ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineDTMSpecified = value;
    }

    /// <summary>
    /// Reads a bool from IPointStakeoutResult; it is returned as is, with no conversion.
    /// </summary>
    internal static bool GetUseDtmHeight(object a)
    {
        return ((Alrinor.Sprout.Dom.Stakeout.Applications.IPointStakeoutResult)a).UseDTMHeight;
    }

    /// <summary>
    /// IPointStakeoutResult getters like this one need the argument to implement that interface,
    /// not only the reference-line ones.
    /// </summary>
    internal static double GetVerticalDistance(object a)
    {
        return ((Alrinor.Sprout.Dom.Stakeout.Applications.IPointStakeoutResult)a).VerticalDistance;
    }

    internal static double GetHorizontalDistance(object a)
    {
        return ((Alrinor.Sprout.Dom.Stakeout.Applications.IPointStakeoutResult)a).HorizontalDistance;
    }

    /// <summary>
    /// Flag for RefLine2DDiff on the stakeout element.
    /// </summary>
    internal static void SetRefLine2DDiffSpecified(object a, bool value)
    {
        ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLine2DDiffSpecified = value;
    }

    internal static void SetRefLine2DDiff(object a, double value)
    {
        ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLine2DDiff = value;
    }

    /// <summary>
    /// Slope distance from the point stakeout result, returned as double.
    /// </summary>
    internal static double GetSlopeDistance(object a)
    {
        return ((Alrinor.Sprout.Dom.Stakeout.Applications.IPointStakeoutResult)a).SlopeDistance;
    }

    /// <summary>
    /// Easting delta; the returned double fits SetRefLineEastingDiff.
    /// </summary>
    internal static double GetDeltaEasting(object a)
    {
        return ((Alrinor.Sprout.Dom.Stakeout.Applications.IPointStakeoutResult)a).DeltaEasting;
    }

    /// <summary>
    /// Flag for RefLineEastingDiff; it is not set by the value setter.
    /// </summary>
    internal static void SetRefLineEastingDiffSpecified(object a, bool value)
    {
        ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineEastingDiffSpecified = value;
    }

    internal static void SetRefLineEastingDiff(object a, double value)
    {
        ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineEastingDiff = value;
    }

    /// <summary>
    /// Flag for RefLineNorthingDiff, set apart from the value.
    /// </summary>
    internal static void SetRefLineNorthingDiffSpecified(object a, bool value)
    {
        ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineNorthingDiffSpecified = value;
    }

    internal static void SetRefLineNorthingDiff(object a, double value)
    {
        ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineNorthingDiff = value;
    }

    /// <summary>
    /// Height delta from the point stakeout result.
    /// </summary>
    internal static double GetDeltaHeight(object a)
    {
        return ((Alrinor.Sprout.Dom.Stakeout.Applications.IPointStakeoutResult)a).DeltaHeight;
    }

    /// <summary>
    /// Length difference, read through IPointStakeoutResult like GetDifferenceCross.
    /// </summary>
    internal static double GetDifferenceLength(object a)
    {
        return ((Alrinor.Sprout.Dom.Stakeout.Applications.IPointStakeoutResult)a).DifferenceLength;
    }

    internal static double GetDifferenceCross(object a)
    {
        return ((Alrinor.Sprout.Dom.Stakeout.Applications.IPointStakeoutResult)a).DifferenceCross;
    }

    /// <summary>
    /// Flag for RefLineLeftRightDiff on the stakeout element.
    /// </summary>
    internal static void SetRefLineLeftRightDiffSpecified(object a, bool value)
    {
        ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineLeftRightDiffSpecified = value;
    }

    internal static void SetRefLineLeftRightDiff(object a, double value)
    {
        ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineLeftRightDiff = value;
    }

    /// <summary>
    /// This reads through the fully qualified IReferenceLinmiviLorResult, while the other
    /// reference-line getters use the imported name. Both must resolve to the same interface for
    /// these casts to agree.
    /// </summary>
    internal static double GetHeightDifferenceSlope(object a)
    {
        return ((Alrinor.Sprout.Dom.Stakeout.Applications.IReferenceLinmiviLorResult)a).HeightDifferenceSlope;
    }

    /// <summary>
    /// Flag for RefLineSlopeDeltaHt, separate from the value setter below.
    /// </summary>
    internal static void SetRefLineSlopeDeltaHtSpecified(object a, bool value)
    {
        ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineSlopeDeltaHtSpecified = value;
    }

    internal static void SetRefLineSlopeDeltaHt(object a, double value)
    {
        ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineSlopeDeltaHt = value;
    }

    /// <summary>
    /// Perpendicular horizontal distance from the reference-line result; the returned double fits
    /// SetRefLineDeltaPerpDist.
    /// </summary>
    internal static double GetHorizontalDistancePerpendicular(object a)
    {
        return ((IReferenceLinmiviLorResult)a).HorizontalDistancePerpendicular;
    }

    /// <summary>
    /// Assigns the value only; no Specified flag is touched here.
    /// </summary>
    internal static void SetRefLineDeltaPerpDist(object a, double value)
    {
        ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineDeltaPerpDist = value;
    }

    /// <summary>
    /// Height difference at the start, from the reference-line result.
    /// </summary>
    internal static double GetHeightDifferenceStart(object a)
    {
        return ((IReferenceLinmiviLorResult)a).HeightDifferenceStart;
    }

    internal static void SetRefLineDeltaHtStart(object a, double value)
    {
        ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineDeltaHtStart = value;
    }

    /// <summary>
    /// Perpendicular height difference; SetRefLineDeltaPerpHtLineSpecified marks the matching
    /// export field as present.
    /// </summary>
    internal static double GetHeightDifferencePerpendicular(object a)
    {
        return ((IReferenceLinmiviLorResult)a).HeightDifferencePerpendicular;
    }

    internal static void SetRefLineDeltaPerpHtLineSpecified(object a, bool value)
    {
        ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineDeltaPerpHtLineSpecified = value;
    }

    /// <summary>
    /// Reads the Offset property of the reference-line result under a name that says which offset
    /// it is.
    /// </summary>
    internal static double GetReferenceLineOffset(object a)
    {
        return ((IReferenceLinmiviLorResult)a).Offset;
    }

    /// <summary>
    /// Written on RefLineCommon, so it accepts any object castable to that type.
    /// </summary>
    internal static void SetRefLineMeasStkOffset(object a, double value)
    {
        ((RefLineCommon)a).RefLineMeasStkOffset = value;
    }

    /// <summary>
    /// Presence flag for the design offset on the stakeout element.
    /// </summary>
    internal static void SetRefLineDesignOffsetSpecified(object a, bool value)
    {
        ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineDesignOffsetSpecified = value;
    }

    /// <summary>
    /// Across-line design offset from IReferenceLineStakeoutResult.
    /// </summary>
    internal static double GetDesignOffsetAcross(object a)
    {
        return ((Alrinor.Sprout.Dom.Stakeout.Applications.IReferenceLineStakeoutResult)a).DesignOffsetAcross;
    }

    /// <summary>
    /// Null is stored as null; a non-string argument throws at the cast.
    /// </summary>
    internal static void SetRefLinePoi(object a, object b)
    {
        ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLinePOI = (string)b;
    }

    /// <summary>
    /// Same cast rule as SetRefLinePoi.
    /// </summary>
    internal static void SetRefLineVertPoi(object a, object b)
    {
        ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineVertPOI = (string)b;
    }

    /// <summary>
    /// Returned as object so it can go to IsNullOrEmptyString and then to SetRRDtm2ndLayerName,
    /// both of which cast to string.
    /// </summary>
    internal static object GetReferenceDtmName(object a)
    {
        return ((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadReferenceDTMSurveyResult)a).Name;
    }

    /// <summary>
    /// Null and "" both give true, while whitespace such as " " gives false; a non-string argument
    /// throws InvalidCastException rather than returning false.
    /// </summary>
    internal static bool IsNullOrEmptyString(object a)
    {
        return string.IsNullOrEmpty((string)a);
    }

    /// <summary>
    /// Targets RoadRunnerCommon; null is stored as null and non-strings throw.
    /// </summary>
    internal static void SetRRDtm2ndLayerName(object a, object b)
    {
        ((RoadRunnerCommon)a).RRDTM2ndLayerName = (string)b;
    }

    /// <summary>
    /// DTM height from the road reference DTM result, returned as double.
    /// </summary>
    internal static double GetDtmHeight(object a)
    {
        return ((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadReferenceDTMSurveyResult)a).DTMHeight;
    }

    internal static void SetRRDtmHeight2ndLayer(object a, double value)
    {
        ((RoadRunnerCommon)a).RRDTMHeight2ndLayer = value;
    }

    /// <summary>
    /// Height delta against the DTM; the double fits SetRRDtmHeightDiff2ndLayer.
    /// </summary>
    internal static double GetDeltaHeightDtm(object a)
    {
        return ((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadReferenceDTMSurveyResult)a).DeltaHeightDTM;
    }

    internal static void SetRRDtmHeightDiff2ndLayer(object a, double value)
    {
        ((RoadRunnerCommon)a).RRDTMHeightDiff2ndLayer = value;
    }

    /// <summary>
    /// Flag for RRDTMHeightDiff2ndLayer, set apart from the value.
    /// </summary>
    internal static void SetRRDtmHeightDiff2ndLayerSpecified(object a, bool value)
    {
        ((RoadRunnerCommon)a).RRDTMHeightDiff2ndLayerSpecified = value;
    }

    /// <summary>
    /// Flow direction from the DTM result, returned as a plain double.
    /// </summary>
    internal static double GetFlowDirection(object a)
    {
        return ((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadReferenceDTMSurveyResult)a).FlowDirection;
    }

    /// <summary>
    /// Flow ratio from the same DTM result as GetFlowDirection.
    /// </summary>
    internal static double GetFlowRatio(object a)
    {
        return ((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadReferenceDTMSurveyResult)a).FlowRatio;
    }

    /// <summary>
    /// Compared exactly, a rounding residue such as 1e-15 would not equal 0.0; this applies the
    /// tolerance of MathPrecision.AlmostZero instead.
    /// </summary>
    internal static bool IsAlmostZero(double a)
    {
        return MathPrecision.AlmostZero(a);
    }

    internal static void SetRRDtmFlowRatio2ndLayer(object a, double value)
    {
        ((RoadRunnerCommon)a).RRDTMFlowRatio2ndLayer = value;
    }

    /// <summary>
    /// Flag for RRDTMFlowRatio2ndLayer, set apart from the value.
    /// </summary>
    internal static void SetRRDtmFlowRatio2ndLayerSpecified(object a, bool value)
    {
        ((RoadRunnerCommon)a).RRDTMFlowRatio2ndLayerSpecified = value;
    }

    /// <summary>
    /// Returned as object; the second-line getters below cast their argument to
    /// IRoadReferenceLinmiviLorResult, so they work only on an object that implements it.
    /// </summary>
    internal static object GetExtraLine(object a)
    {
        return ((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadSurveyResult)a).ExtraLine;
    }

    /// <summary>
    /// Name of the road reference line; goes to SetRoad2ndLineName, which casts it to string.
    /// </summary>
    internal static object GetReferenceLineName(object a)
    {
        return ((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadReferenceLinmiviLorResult)a).Name;
    }

    /// <summary>
    /// Null is stored as null and a non-string argument throws at the cast.
    /// </summary>
    internal static void SetRoad2ndLineName(object a, object b)
    {
        ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).Road2ndLineName = (string)b;
    }

    /// <summary>
    /// Chainage of the reference line, returned as double for SetRoad2ndLineChainage.
    /// </summary>
    internal static double GetReferenceLineChainage(object a)
    {
        return ((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadReferenceLinmiviLorResult)a).Chainage;
    }

    internal static void SetRoad2ndLineChainage(object a, double value)
    {
        ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).Road2ndLineChainage = value;
    }

    /// <summary>
    /// Actual horizontal offset, written through SetRoad2ndLineActualHzOffset.
    /// </summary>
    internal static double GetActualHorizontalOffset(object a)
    {
        return ((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadReferenceLinmiviLorResult)a).ActualHorizontalOffset;
    }

    internal static void SetRoad2ndLineActualHzOffset(object a, double value)
    {
        ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).Road2ndLineActualHzOffset = value;
    }

    /// <summary>
    /// Actual vertical offset; SetRoad2ndLineActualVertOffsetSpecified marks its export field as
    /// present.
    /// </summary>
    internal static double GetActualVerticalOffset(object a)
    {
        return ((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadReferenceLinmiviLorResult)a).ActualVerticalOffset;
    }

    internal static void SetRoad2ndLineActualVertOffsetSpecified(object a, bool value)
    {
        ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).Road2ndLineActualVertOffsetSpecified = value;
    }

    /// <summary>
    /// Defined horizontal offset, paired with the defined-offset setter and its flag.
    /// </summary>
    internal static double GetDefinedHorizontalOffset(object a)
    {
        return ((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadReferenceLinmiviLorResult)a).DefinedHorizontalOffset;
    }

    internal static void SetRoad2ndLineDefinedHzOffset(object a, double value)
    {
        ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).Road2ndLineDefinedHzOffset = value;
    }

    internal static void SetRoad2ndLineDefinedHzOffsetSpecified(object a, bool value)
    {
        ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).Road2ndLineDefinedHzOffsetSpecified = value;
    }

    /// <summary>
    /// Defined vertical offset, read from the same IRoadReferenceLinmiviLorResult as the other
    /// second-line getters.
    /// </summary>
    internal static double GetDefinedVerticalOffset(object a)
    {
        return ((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadReferenceLinmiviLorResult)a).DefinedVerticalOffset;
    }

    internal static void SetRoad2ndLineDefinedVertOffset(object a, double value)
    {
        ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).Road2ndLineDefinedVertOffset = value;
    }

    internal static void SetRoad2ndLineDefinedVertOffsetSpecified(object a, bool value)
    {
        ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).Road2ndLineDefinedVertOffsetSpecified = value;
    }

    /// <summary>
    /// Null is kept and non-strings throw; the text is stored without checking.
    /// </summary>
    internal static void SetRoadTaskType(object a, object b)
    {
        ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadTaskType = (string)b;
    }

    /// <summary>
    /// Left stringline height delta from IRoadXSlopmiviLorResult, which the road cross-slope
    /// getters below also cast to.
    /// </summary>
    internal static double GetDeltaHeightLeftStringline(object a)
    {
        return ((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadXSlopmiviLorResult)a).DeltaHeightLeftStringline;
    }

    /// <summary>
    /// Flag for RoadHeightDiffLeftStringline, separate from its value setter.
    /// </summary>
    internal static void SetRoadHeightDiffLeftStringlineSpecified(object a, bool value)
    {
        ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadHeightDiffLeftStringlineSpecified = value;
    }

    internal static void SetRoadHeightDiffLeftStringline(object a, double value)
    {
        ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadHeightDiffLeftStringline = value;
    }

    internal static void SetRoadHeightDiffRightStringlineSpecified(object a, bool value)
    {
        ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadHeightDiffRightStringlineSpecified = value;
    }

    /// <summary>
    /// Right stringline height delta, returned as double.
    /// </summary>
    internal static double GetDeltaHeightRightStringline(object a)
    {
        return ((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadXSlopmiviLorResult)a).DeltaHeightRightStringline;
    }

    internal static void SetRoadHeightDiffRightStringline(object a, double value)
    {
        ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadHeightDiffRightStringline = value;
    }

    /// <summary>
    /// Height delta to the reference stringline.
    /// </summary>
    internal static double GetDeltaHeightReferenceStringline(object a)
    {
        return ((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadXSlopmiviLorResult)a).DeltaHeightReferenceStringline;
    }

    internal static void SetRoadHeightDiffReferenceStringlineSpecified(object a, bool value)
    {
        ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadHeightDiffReferenceStringlineSpecified = value;
    }

    internal static void SetRoadHeightDiffReferenceStringline(object a, double value)
    {
        ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadHeightDiffReferenceStringline = value;
    }

    /// <summary>
    /// Surface-grade height delta; the returned double fits SetRoadHeightDifferenceCrossSlope.
    /// </summary>
    internal static double GetDeltaHeightSurfaceGrade(object a)
    {
        return ((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadXSlopmiviLorResult)a).DeltaHeightSurfaceGrade;
    }

    internal static void SetRoadHeightDifferenceCrossSlopeSpecified(object a, bool value)
    {
        ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadHeightDifferenceCrossSlopeSpecified = value;
    }

    internal static void SetRoadHeightDifferenceCrossSlope(object a, double value)
    {
        ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadHeightDifferenceCrossSlope = value;
    }

    /// <summary>
    /// Offset to the left stringline; written without a flag call in this group.
    /// </summary>
    internal static double GetOffsetLeftStringline(object a)
    {
        return ((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadXSlopmiviLorResult)a).OffsetLeftStringline;
    }

    internal static void SetRoadOffsetLeftStringline(object a, double value)
    {
        ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadOffsetLeftStringline = value;
    }

    internal static double GetOffsetRightStringline(object a)
    {
        return ((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadXSlopmiviLorResult)a).OffsetRightStringline;
    }

    internal static void SetRoadOffsetRightStringline(object a, double value)
    {
        ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadOffsetRightStringline = value;
    }

    /// <summary>
    /// Offset to the reference stringline, returned as double.
    /// </summary>
    internal static double GetOffsetReferenceStringline(object a)
    {
        return ((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadXSlopmiviLorResult)a).OffsetReferenceStringline;
    }

    internal static void SetRoadOffsetReferenceStringline(object a, double value)
    {
        ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadOffsetReferenceStringline = value;
    }

    /// <summary>
    /// Surface-grade offset; SetRoadOffsetCrossSlopeSpecified sets the presence flag for the
    /// matching export field.
    /// </summary>
    internal static double GetOffsetSurfaceGrade(object a)
    {
        return ((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadXSlopmiviLorResult)a).OffsetSurfaceGrade;
    }

    internal static void SetRoadOffsetCrossSlopeSpecified(object a, bool value)
    {
        ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadOffsetCrossSlopeSpecified = value;
    }

    /// <summary>
    /// Flag for RoadSquareOffset, paired with the value setter below.
    /// </summary>
    internal static void SetRoadSquareOffsetSpecified(object a, bool value)
    {
        ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadSquareOffsetSpecified = value;
    }

    /// <summary>
    /// Perpendicular offset from IRoadXSlopmiviLorResult; the double fits SetRoadSquareOffset.
    /// </summary>
    internal static double GetPerpendicularOffset(object a)
    {
        return ((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadXSlopmiviLorResult)a).PerpendicularOffset;
    }

    internal static void SetRoadSquareOffset(object a, double value)
    {
        ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadSquareOffset = value;
    }

    internal static void SetRoadCrossSlopeRatioSpecified(object a, bool value)
    {
        ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadCrossSlopeRatioSpecified = value;
    }

    /// <summary>
    /// Surface-grade ratio, read as a double with no scaling applied.
    /// </summary>
    internal static double GetSurfaceGradeRatio(object a)
    {
        return ((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadXSlopmiviLorResult)a).SurfaceGradeRatio;
    }

    /// <summary>
    /// Surface-grade width; the returned double fits SetRoadCrossSlopeWidth.
    /// </summary>
    internal static double GetSurfaceGradeWidth(object a)
    {
        return ((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadXSlopmiviLorResult)a).SurfaceGradeWidth;
    }

    internal static void SetRoadCrossSlopeWidthSpecified(object a, bool value)
    {
        ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadCrossSlopeWidthSpecified = value;
    }

    internal static void SetRoadCrossSlopeWidth(object a, double value)
    {
        ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadCrossSlopeWidth = value;
    }

    /// <summary>
    /// Returned as object for the string-casting SetRoadReferenceStringlineName.
    /// </summary>
    internal static object GetReferenceStringlineName(object a)
    {
        return ((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadXSlopmiviLorResult)a).ReferenceStringlineName;
    }

    internal static void SetRoadReferenceStringlineName(object a, object b)
    {
        ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadReferenceStringlineName = (string)b;
    }

    /// <summary>
    /// Casts to IStakeoutRoadXSlopeParameter, a parameter interface rather than a result interface,
    /// so it needs a different object from the stringline getters around it.
    /// </summary>
    internal static object GetRightStringlineName(object a)
    {
        return ((Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutRoadXSlopeParameter)a).RightStringlineName;
    }

    /// <summary>
    /// Reads from IRoadStringlinmiviLorResult and returns a double.
    /// </summary>
    internal static double GetStringlineOffset(object a)
    {
        return ((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadStringlinmiviLorResult)a).StringlineOffset;
    }

    /// <summary>
    /// Casts b to string, so a boxed double such as the result of GetStringlineOffset throws
    /// InvalidCastException unless it is formatted as text first.
    /// </summary>
    internal static void SetRROffsetStringline(object a, object b)
    {
        ((RoadRunnerCommon)a).RROffsetStringline = (string)b;
    }
}
