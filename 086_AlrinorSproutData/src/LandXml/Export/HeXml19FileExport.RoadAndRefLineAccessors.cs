/*
 * Static adapter methods that copy stakeout and survey results from domain interfaces onto LandXML
 * element objects for the road and reference-line application blocks. Every argument is typed
 * object and is cast inside the method. A wrong type therefore throws InvalidCastException, and a
 * null target or source throws NullReferenceException when its member is read or written. Getters
 * read from IApplication, IStakeoutApplication, IRoadSurveyResult, IStakeoutRoadParameter,
 * IPointStakeoutResult, IReferenceLineStakeoutResult and IReferenceLinmiviLorResult, while setters
 * write to the element types. A caller reads a value with a getter, then writes it with a setter
 * and, where one exists, sets its Specified flag. The methods keep no state and none calls
 * another, so call order is free, and keeping a value in step with its flag is up to the caller.
 */
using System;
using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml19FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Sets only the flag. The date itself goes through SetApplicationStartDateTime, and
        /// neither setter touches the other's property. A caller that writes the date but leaves
        /// this false, or sets it true without writing a date, leaves the two out of step.
        /// </summary>
        internal static void SetApplicationStartDateTimeSpecified(object application, bool value)
        {
            ((ApplicationType)application).ApplicationStartDateTimeSpecified = value;
        }

        /// <summary>
        /// Reads from the domain IApplication, not from the ApplicationType element that the
        /// neighbouring setters take, even though the parameter has the same name. Passing the
        /// element object here throws InvalidCastException unless that object also implements
        /// IApplication.
        /// </summary>
        internal static DateTime GetApplicationDateTime(object application)
        {
            // DateTime is a struct, so the caller gets its own copy of the value. The result fits
            // SetApplicationStartDateTime directly, because both use DateTime.
            return ((IApplication)application).DateTime;
        }

        internal static void SetApplicationStartDateTime(object application, DateTime value)
        {
            ((ApplicationType)application).ApplicationStartDateTime = value;
        }

        /// <summary>
        /// Returns the grade exactly as IRoadSurveyResult holds it. ConvertToSlopeUnit is the only
        /// method here that changes a value, so a grade that must be in a given slope unit has to
        /// pass through it before it is written.
        /// </summary>
        internal static double GetCenterlineGrade(object result)
        {
            return ((IRoadSurveyResult)result).CenterlineGrade;
        }

        /// <summary>
        /// Casts the target to the common road object. The road element that the Road... setters
        /// further down take cannot be passed here, and passing it throws InvalidCastException.
        /// </summary>
        internal static void SetCentreLineGradeSpecified(object common, bool value)
        {
            ((RoadRunnerCommon)common).RRCentreLineGradeSpecified = value;
        }

        /// <summary>
        /// Calls the ToSlopeInUnit extension on double with the given SlopeUnit. Every other double
        /// in these methods is copied unchanged. Only the result of this call carries the chosen
        /// unit.
        /// </summary>
        internal static double ConvertToSlopeUnit(double value, SlopeUnit unit)
        {
            return value.ToSlopeInUnit(unit);
        }

        /// <summary>
        /// The flag and SetCentreLineHeight are separate calls on the same object. Setting the
        /// value does not raise the flag, and raising the flag does not set a value.
        /// </summary>
        internal static void SetCentreLineHeightSpecified(object common, bool value)
        {
            ((RoadRunnerCommon)common).RRCentreLineHeightSpecified = value;
        }

        /// <summary>
        /// A null result casts to null and then throws NullReferenceException on the property read.
        /// A result that does not implement IRoadSurveyResult throws InvalidCastException at the
        /// cast. Both cases hold for every IRoadSurveyResult getter below.
        /// </summary>
        internal static double GetCenterlineHeight(object result)
        {
            return ((IRoadSurveyResult)result).CenterlineHeight;
        }

        /// <summary>
        /// The double is stored as given, with no rounding: 12.345 read by GetCenterlineHeight is
        /// written as 12.345.
        /// </summary>
        internal static void SetCentreLineHeight(object common, double value)
        {
            ((RoadRunnerCommon)common).RRCentreLineHeight = value;
        }

        /// <summary>
        /// Returns a double, but SetOffsetCentreLine casts its argument to string. A boxed double
        /// passed straight across throws InvalidCastException, so the offset has to become text
        /// before it is written.
        /// </summary>
        internal static double GetCenterlineOffset(object result)
        {
            return ((IRoadSurveyResult)result).CenterlineOffset;
        }

        /// <summary>
        /// The (string) cast accepts a string or null. A null value leaves RROffsetCentreLine null,
        /// and any other type throws InvalidCastException.
        /// </summary>
        internal static void SetOffsetCentreLine(object common, object value)
        {
            ((RoadRunnerCommon)common).RROffsetCentreLine = (string)value;
        }

        internal static void SetCentreLineRadius(object common, double value)
        {
            ((RoadRunnerCommon)common).RRCentreLineRadius = value;
        }

        internal static double GetCenterlineTangent(object result)
        {
            return ((IRoadSurveyResult)result).CenterlineTangent;
        }

        internal static void SetCentreLineTangentSpecified(object common, bool value)
        {
            ((RoadRunnerCommon)common).RRCentreLineTangentSpecified = value;
        }

        internal static void SetCentreLineTangent(object common, double value)
        {
            ((RoadRunnerCommon)common).RRCentreLineTangent = value;
        }

        /// <summary>
        /// The value is cast, not converted. A boxed enum or number passed here throws
        /// InvalidCastException instead of turning into text.
        /// </summary>
        internal static void SetCentreLineType(object common, object value)
        {
            ((RoadRunnerCommon)common).RRCentreLineType = (string)value;
        }

        /// <summary>
        /// Read as a double from the survey result. It fits SetChainageIncrement, which stores it
        /// on the common road object next to its own flag.
        /// </summary>
        internal static double GetChainageIncrement(object result)
        {
            return ((IRoadSurveyResult)result).ChainageIncrement;
        }

        internal static void SetChainageIncrementSpecified(object common, bool value)
        {
            ((RoadRunnerCommon)common).RRChainageIncrementSpecified = value;
        }

        internal static void SetChainageIncrement(object common, double value)
        {
            ((RoadRunnerCommon)common).RRChainageIncrement = value;
        }

        /// <summary>
        /// The current chainage is copied without change. Its flag and value go through the two
        /// setters that follow.
        /// </summary>
        internal static double GetCurrentChainage(object result)
        {
            return ((IRoadSurveyResult)result).CurrentChainage;
        }

        internal static void SetCurrentChainageSpecified(object common, bool value)
        {
            ((RoadRunnerCommon)common).RRCurrentChainageSpecified = value;
        }

        internal static void SetCurrentChainage(object common, double value)
        {
            ((RoadRunnerCommon)common).RRCurrentChainage = value;
        }

        /// <summary>
        /// Returned as object. IsVerticalPosition casts it to IPosition, so the later test throws
        /// InvalidCastException if the stored position does not implement that interface.
        /// </summary>
        internal static object GetCurrentDesignPosition(object result)
        {
            return ((IRoadSurveyResult)result).CurrentDesignPosition;
        }

        /// <summary>
        /// Calls PositionExtensions.IsVertical in static form instead of extension form. The
        /// argument must implement IPosition.
        /// </summary>
        internal static bool IsVerticalPosition(object position)
        {
            return PositionExtensions.IsVertical((IPosition)position);
        }

        /// <summary>
        /// Writes the design easting to the common road object. The north and height values that
        /// follow each have their own flag setter as well.
        /// </summary>
        internal static void SetCurrentDesignEasting(object common, double value)
        {
            ((RoadRunnerCommon)common).RRCurrentDesignEasting = value;
        }

        internal static void SetCurrentDesignNorthSpecified(object common, bool value)
        {
            ((RoadRunnerCommon)common).RRCurrentDesignNorthSpecified = value;
        }

        internal static void SetCurrentDesignNorth(object common, double value)
        {
            ((RoadRunnerCommon)common).RRCurrentDesignNorth = value;
        }

        internal static void SetCurrentDesignHeightSpecified(object common, bool value)
        {
            ((RoadRunnerCommon)common).RRCurrentDesignHeightSpecified = value;
        }

        internal static void SetCurrentDesignHeight(object common, double value)
        {
            ((RoadRunnerCommon)common).RRCurrentDesignHeight = value;
        }

        /// <summary>
        /// The defined chainage is a plain double. SetStakeDefinedChainage and its flag setter
        /// store it on the common road object.
        /// </summary>
        internal static double GetDefinedChainage(object result)
        {
            return ((IRoadSurveyResult)result).DefinedChainage;
        }

        internal static void SetStakeDefinedChainageSpecified(object common, bool value)
        {
            ((RoadRunnerCommon)common).RRStakeDefinedChainageSpecified = value;
        }

        internal static void SetStakeDefinedChainage(object common, double value)
        {
            ((RoadRunnerCommon)common).RRStakeDefinedChainage = value;
        }

        /// <summary>
        /// The vertical-alignment values from here to SetRoadActualHeight are written to the road
        /// element, not to the common road object. These setters cast to a different type, so the
        /// two targets cannot be swapped.
        /// </summary>
        internal static double GetVerticalAlignmentOffset(object result)
        {
            return ((IRoadSurveyResult)result).VerticalAlignmentOffset;
        }

        /// <summary>
        /// This flag and SetRoadVerticalAlignmentSquareOffset act on the same road element. Each
        /// writes only its own property.
        /// </summary>
        internal static void SetRoadVerticalAlignmentSquareOffsetSpecified(object road, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)road).RoadVerticalAlignmentSquareOffsetSpecified = value;
        }

        internal static void SetRoadVerticalAlignmentSquareOffset(object road, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)road).RoadVerticalAlignmentSquareOffset = value;
        }

        /// <summary>
        /// Returned unchanged from the survey result. It fits SetRoadLengthVerticalAlignment.
        /// </summary>
        internal static double GetLengthOnVerticalAlignment(object result)
        {
            return ((IRoadSurveyResult)result).LengthOnVerticalAlignment;
        }

        internal static void SetRoadLengthVerticalAlignmentSpecified(object road, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)road).RoadLengthVerticalAlignmentSpecified = value;
        }

        internal static void SetRoadLengthVerticalAlignment(object road, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)road).RoadLengthVerticalAlignment = value;
        }

        /// <summary>
        /// The height at the end of the vertical alignment is a double. It fits SetRoadActualHeight
        /// on the road element.
        /// </summary>
        internal static double GetHeightAtEndOfVerticalAlignment(object result)
        {
            return ((IRoadSurveyResult)result).HeightAtEndOfVerticalAlignment;
        }

        internal static void SetRoadActualHeightSpecified(object road, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)road).RoadActualHeightSpecified = value;
        }

        internal static void SetRoadActualHeight(object road, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)road).RoadActualHeight = value;
        }

        /// <summary>
        /// The getter's name and the setters' names differ (DeltaHeightCenterline against
        /// HeightDiffCentreLine). Both are plain doubles stored on the common road object.
        /// </summary>
        internal static double GetDeltaHeightCenterline(object result)
        {
            return ((IRoadSurveyResult)result).DeltaHeightCenterline;
        }

        internal static void SetHeightDiffCentreLineSpecified(object common, bool value)
        {
            ((RoadRunnerCommon)common).RRHeightDiffCentreLineSpecified = value;
        }

        internal static void SetHeightDiffCentreLine(object common, double value)
        {
            ((RoadRunnerCommon)common).RRHeightDiffCentreLine = value;
        }

        /// <summary>
        /// Read as a double. It fits SetNearestTangentPoint, which writes to the common road object
        /// and has no flag setter next to it.
        /// </summary>
        internal static double GetDeltaChainageToHorizontalTangentPoint(object result)
        {
            return ((IRoadSurveyResult)result).DeltaChainageToHorizontalTangentPoint;
        }

        internal static void SetNearestTangentPoint(object common, double value)
        {
            ((RoadRunnerCommon)common).RRNearestTangentPoint = value;
        }

        /// <summary>
        /// The vertical counterpart of the horizontal tangent-point delta.
        /// SetNearestVerticalTangentPoint has a flag setter as well.
        /// </summary>
        internal static double GetDeltaChainageToVerticalTangentPoint(object result)
        {
            return ((IRoadSurveyResult)result).DeltaChainageToVerticalTangentPoint;
        }

        internal static void SetNearestVerticalTangentPointSpecified(object common, bool value)
        {
            ((RoadRunnerCommon)common).RRNearestVerticalTangentPointSpecified = value;
        }

        internal static void SetNearestVerticalTangentPoint(object common, double value)
        {
            ((RoadRunnerCommon)common).RRNearestVerticalTangentPoint = value;
        }

        /// <summary>
        /// Read-only access to the perpendicular slope distance. It is returned as stored, with no
        /// unit change.
        /// </summary>
        internal static double GetPerpendicularSlopeDistance(object result)
        {
            return ((IRoadSurveyResult)result).PerpendicularSlopeDistance;
        }

        /// <summary>
        /// Returned as a double, as is GetVerticalOffsetReferenceFeature. Both fit the StakeCheck
        /// offset and height-difference setters that follow.
        /// </summary>
        internal static double GetHorizontalOffsetReferenceFeature(object result)
        {
            return ((IRoadSurveyResult)result).HorizontalOffsetReferenceFeature;
        }

        internal static void SetStakeCheckOffsetSpecified(object common, bool value)
        {
            ((RoadRunnerCommon)common).RRStakeCheckOffsetSpecified = value;
        }

        internal static void SetStakeCheckOffset(object common, double value)
        {
            ((RoadRunnerCommon)common).RRStakeCheckOffset = value;
        }

        internal static double GetVerticalOffsetReferenceFeature(object result)
        {
            return ((IRoadSurveyResult)result).VerticalOffsetReferenceFeature;
        }

        internal static void SetStakeCheckHeightDiffSpecified(object common, bool value)
        {
            ((RoadRunnerCommon)common).RRStakeCheckHeightDiffSpecified = value;
        }

        internal static void SetStakeCheckHeightDiff(object common, double value)
        {
            ((RoadRunnerCommon)common).RRStakeCheckHeightDiff = value;
        }

        /// <summary>
        /// The interface property is spelled ActualOffsetAngletoAlignment, and the road element's
        /// properties RoadActualAngletoAlignment(Specified) also use a lowercase "to". The
        /// defined-angle flag uses "To". A text search for these members has to match the exact
        /// casing.
        /// </summary>
        internal static double GetActualOffsetAngleToAlignment(object result)
        {
            return ((IRoadSurveyResult)result).ActualOffsetAngletoAlignment;
        }

        internal static void SetRoadActualAngleToAlignmentSpecified(object road, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)road).RoadActualAngletoAlignmentSpecified = value;
        }

        internal static void SetRoadActualAngleToAlignment(object road, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)road).RoadActualAngletoAlignment = value;
        }

        /// <summary>
        /// Only the flag for the defined angle is set here, and it is written to the road element.
        /// GetDefinedOffsetAngleToAlignment reads the angle itself.
        /// </summary>
        internal static void SetRoadDefinedAngleToAlignmentSpecified(object road, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)road).RoadDefinedAngleToAlignmentSpecified = value;
        }

        internal static double GetDefinedOffsetAngleToAlignment(object result)
        {
            return ((IRoadSurveyResult)result).DefinedOffsetAngletoAlignment;
        }

        /// <summary>
        /// Returns the OffsetDirectionKind enum, but SetOffsetDirectionMethod casts its object
        /// argument to string. Passing the enum straight through boxes it, and the cast then throws
        /// InvalidCastException. The enum has to be turned into text first, for example with
        /// ToString().
        /// </summary>
        internal static OffsetDirectionKind GetOffsetDirection(object result)
        {
            return ((IRoadSurveyResult)result).OffsetDirection;
        }

        internal static void SetOffsetDirectionMethod(object common, object value)
        {
            ((RoadRunnerCommon)common).RROffsetDirectionMethod = (string)value;
        }

        /// <summary>
        /// Reads from the stakeout parameter, not from the result. The chain is
        /// GetStakeoutParameter, then Parameter, then RoadJobName. If Parameter does not implement
        /// IStakeoutRoadParameter, this cast throws InvalidCastException.
        /// </summary>
        internal static object GetRoadJobName(object parameter)
        {
            return ((IStakeoutRoadParameter)parameter).RoadJobName;
        }

        /// <summary>
        /// GetRoadJobName returns object, and this setter casts it back to string. The pair works
        /// only when RoadJobName holds a string or null.
        /// </summary>
        internal static void SetRoadJobName(object road, object value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)road).RRRoadJobName = (string)value;
        }

        /// <summary>
        /// Also reads the stakeout parameter, so the same IStakeoutRoadParameter cast rule applies.
        /// The name comes back as object.
        /// </summary>
        internal static object GetRoadElementName(object parameter)
        {
            return ((IStakeoutRoadParameter)parameter).RoadElementName;
        }

        /// <summary>
        /// Writes to the common road object and casts to string. A non-string value throws
        /// InvalidCastException.
        /// </summary>
        internal static void SetLayerName(object common, object value)
        {
            ((RoadRunnerCommon)common).RRLayerName = (string)value;
        }

        /// <summary>
        /// The measure setters from here to SetRefLineMeasHtDiffHinge cast to the reference-line
        /// measure element. The stakeout setters that follow cast to a different element type, so
        /// one cannot stand in for the other.
        /// </summary>
        internal static void SetRefLineMeasPointId(object measure, object value)
        {
            ((HexagonLandXMLApplicationResultsApplicationReflineMeasure)measure).RefLineMeasPointID = (string)value;
        }

        /// <summary>
        /// The hinge values come from IReferenceLinmiviLorResult, like the base point,
        /// perpendicular and offset values further down. The result object must implement that
        /// interface as well as any other interface whose getter is called on it.
        /// </summary>
        internal static double GetSlopeDistanceHinge(object result)
        {
            return ((IReferenceLinmiviLorResult)result).SlopeDistanceHinge;
        }

        internal static void SetRefLineMeasSdHingeSpecified(object measure, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationReflineMeasure)measure).RefLineMeasSdHingeSpecified = value;
        }

        internal static void SetRefLineMeasSdHinge(object measure, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationReflineMeasure)measure).RefLineMeasSdHinge = value;
        }

        /// <summary>
        /// The horizontal hinge distance is returned unchanged. Its flag setter follows, and it is
        /// written to the measure element.
        /// </summary>
        internal static double GetHorizontalDistanceHinge(object result)
        {
            return ((IReferenceLinmiviLorResult)result).HorizontalDistanceHinge;
        }

        internal static void SetRefLineMeasHdHingeSpecified(object measure, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationReflineMeasure)measure).RefLineMeasHdHingeSpecified = value;
        }

        /// <summary>
        /// Declaration order has no effect. The flag and SetRefLineMeasHtDiffHinge can be called in
        /// either order, because neither reads the other.
        /// </summary>
        internal static void SetRefLineMeasHtDiffHingeSpecified(object measure, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationReflineMeasure)measure).RefLineMeasHtDiffHingeSpecified = value;
        }

        internal static double GetHeightDifferenceHinge(object result)
        {
            return ((IReferenceLinmiviLorResult)result).HeightDifferenceHinge;
        }

        internal static void SetRefLineMeasHtDiffHinge(object measure, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationReflineMeasure)measure).RefLineMeasHtDiffHinge = value;
        }

        /// <summary>
        /// Returns Parameter as object. GetRoadJobName and GetRoadElementName take it and cast it
        /// to IStakeoutRoadParameter.
        /// </summary>
        internal static object GetStakeoutParameter(object application)
        {
            return ((IStakeoutApplication)application).Parameter;
        }

        /// <summary>
        /// The point id is cast to string on the reference-line stakeout element. Null is kept, and
        /// any other type throws InvalidCastException.
        /// </summary>
        internal static void SetRefLineStakePointId(object stakeout, object value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)stakeout).RefLineStakePointID = (string)value;
        }

        /// <summary>
        /// Writes to the ApplicationType element, like the start-date setters near the top. The
        /// value must be a string or null.
        /// </summary>
        internal static void SetApplicationVersionNumber(object application, object value)
        {
            ((ApplicationType)application).ApplicationVersionNumber = (string)value;
        }

        /// <summary>
        /// The id comes back as object. SetRefLineDesignPointId casts it to string, so a non-string
        /// id throws there, not here.
        /// </summary>
        internal static object GetDesignPointId(object result)
        {
            return ((IPointStakeoutResult)result).DesignPointId;
        }

        internal static void SetRefLineDesignPointId(object stakeout, object value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)stakeout).RefLineDesignPointID = (string)value;
        }

        /// <summary>
        /// Returned as object. IsOrthometricHeight and IsVerticalPosition accept it only if it
        /// implements IPosition.
        /// </summary>
        internal static object GetDesignPosition(object result)
        {
            return ((IPointStakeoutResult)result).DesignPosition;
        }

        /// <summary>
        /// The RefLineCommon setters take the kind values as typed enums (CoordSysKind,
        /// HeightKindType), so no cast is done on the value. Only the target object is cast.
        /// </summary>
        internal static void SetRefLineCoordSysKindSpecified(object common, bool value)
        {
            ((RefLineCommon)common).RefLineCoordSysKindSpecified = value;
        }

        internal static void SetRefLineCoordSysKind(object common, CoordSysKind value)
        {
            ((RefLineCommon)common).RefLineCoordSysKind = value;
        }

        /// <summary>
        /// Sets only the datum flag on the reference-line common object. It writes no datum value.
        /// </summary>
        internal static void SetRefLineDatumKindSpecified(object common, bool value)
        {
            ((RefLineCommon)common).RefLineDatumKindSpecified = value;
        }

        internal static void SetRefLineHeightKindSpecified(object common, bool value)
        {
            ((RefLineCommon)common).RefLineHeightKindSpecified = value;
        }

        /// <summary>
        /// Takes a typed HeightKindType. Its flag is set by SetRefLineHeightKindSpecified.
        /// </summary>
        internal static void SetRefLineHeightKind(object common, HeightKindType value)
        {
            ((RefLineCommon)common).RefLineHeightKind = value;
        }

        /// <summary>
        /// Calls the IsLocalGrid extension in static form. The argument must implement
        /// ICoordinateReferenceSystem, or the cast throws InvalidCastException.
        /// </summary>
        internal static bool IsLocalGridSystem(object referenceSystem)
        {
            return CoordinateReferenceSystemExtensions.IsLocalGrid((ICoordinateReferenceSystem)referenceSystem);
        }

        /// <summary>
        /// Same cast rule as IsLocalGridSystem. It calls the IsVertical extension on the coordinate
        /// reference system, not the one on IPosition.
        /// </summary>
        internal static bool IsVerticalSystem(object referenceSystem)
        {
            return CoordinateReferenceSystemExtensions.IsVertical((ICoordinateReferenceSystem)referenceSystem);
        }

        /// <summary>
        /// The flag for the design east value. It and SetRefLineDesignPointEast act on the same
        /// stakeout element.
        /// </summary>
        internal static void SetRefLineDesignPointEastSpecified(object stakeout, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)stakeout).RefLineDesignPointEastSpecified = value;
        }

        internal static void SetRefLineDesignPointEast(object stakeout, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)stakeout).RefLineDesignPointEast = value;
        }

        /// <summary>
        /// The base point comes from IReferenceLinmiviLorResult and is returned as object. Any
        /// IPosition test on it casts it again.
        /// </summary>
        internal static object GetBasePoint(object result)
        {
            return ((IReferenceLinmiviLorResult)result).BasePoint;
        }

        internal static void SetRefLineDesignPointNorthSpecified(object stakeout, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)stakeout).RefLineDesignPointNorthSpecified = value;
        }

        /// <summary>
        /// Calls PositionExtensions.IsHeightOrthometric in static form on an IPosition.
        /// </summary>
        internal static bool IsOrthometricHeight(object position)
        {
            return PositionExtensions.IsHeightOrthometric((IPosition)position);
        }

        /// <summary>
        /// The flag and SetRefLineDesignPointOrthoHt act on the same stakeout element.
        /// </summary>
        internal static void SetRefLineDesignPointOrthoHtSpecified(object stakeout, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)stakeout).RefLineDesignPointOrthoHtSpecified = value;
        }

        internal static void SetRefLineDesignPointOrthoHt(object stakeout, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)stakeout).RefLineDesignPointOrthoHt = value;
        }

        /// <summary>
        /// Reads from IReferenceLineStakeoutResult, a third result interface next to
        /// IPointStakeoutResult and IReferenceLinmiviLorResult. One result object must implement
        /// every interface whose getter is called on it.
        /// </summary>
        internal static double GetDesignOffsetAlongStart(object result)
        {
            return ((IReferenceLineStakeoutResult)result).DesignOffsetAlongStart;
        }

        internal static void SetRefLineDesignDistStartSpecified(object stakeout, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)stakeout).RefLineDesignDistStartSpecified = value;
        }

        internal static void SetRefLineDesignDistStart(object stakeout, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)stakeout).RefLineDesignDistStart = value;
        }

        /// <summary>
        /// The distance from the end is copied as stored. SetRefLineDesignDistEnd and its flag
        /// setter write it.
        /// </summary>
        internal static double GetDesignOffsetAlongEnd(object result)
        {
            return ((IReferenceLineStakeoutResult)result).DesignOffsetAlongEnd;
        }

        internal static void SetRefLineDesignDistEndSpecified(object stakeout, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)stakeout).RefLineDesignDistEndSpecified = value;
        }

        internal static void SetRefLineDesignDistEnd(object stakeout, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)stakeout).RefLineDesignDistEnd = value;
        }

        /// <summary>
        /// Read as a double. It fits SetRefLineDesignHtOffset, which has no flag setter next to it.
        /// </summary>
        internal static double GetDesignOffsetHeight(object result)
        {
            return ((IReferenceLineStakeoutResult)result).DesignOffsetHeight;
        }

        internal static void SetRefLineDesignHtOffset(object stakeout, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)stakeout).RefLineDesignHtOffset = value;
        }

        /// <summary>
        /// Unlike the other flag setters, its partner SetRefLineDtm also takes a bool. This one
        /// marks the flag, and the other carries the value itself.
        /// </summary>
        internal static void SetRefLineDtmSpecified(object stakeout, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)stakeout).RefLineDTMSpecified = value;
        }

        internal static void SetRefLineDtm(object stakeout, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)stakeout).RefLineDTM = value;
        }

        /// <summary>
        /// IPointStakeoutResult supplies the distance and delta values from here to
        /// GetDifferenceCross. Each is returned as stored.
        /// </summary>
        internal static double GetVerticalDistance(object result)
        {
            return ((IPointStakeoutResult)result).VerticalDistance;
        }

        internal static void SetRefLine1DDiffSpecified(object stakeout, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)stakeout).RefLine1DDiffSpecified = value;
        }

        /// <summary>
        /// The horizontal distance is a double. It fits SetRefLine2DDiff, and its flag is set
        /// separately.
        /// </summary>
        internal static double GetHorizontalDistance(object result)
        {
            return ((IPointStakeoutResult)result).HorizontalDistance;
        }

        internal static void SetRefLine2DDiffSpecified(object stakeout, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)stakeout).RefLine2DDiffSpecified = value;
        }

        internal static void SetRefLine2DDiff(object stakeout, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)stakeout).RefLine2DDiff = value;
        }

        /// <summary>
        /// The slope distance fits SetRefLine3DDiff, which writes to the stakeout element.
        /// </summary>
        internal static double GetSlopeDistance(object result)
        {
            return ((IPointStakeoutResult)result).SlopeDistance;
        }

        internal static void SetRefLine3DDiff(object stakeout, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)stakeout).RefLine3DDiff = value;
        }

        /// <summary>
        /// The easting and northing deltas are read separately. Each is a plain double.
        /// </summary>
        internal static double GetDeltaEasting(object result)
        {
            return ((IPointStakeoutResult)result).DeltaEasting;
        }

        internal static double GetDeltaNorthing(object result)
        {
            return ((IPointStakeoutResult)result).DeltaNorthing;
        }

        internal static void SetRefLineNorthingDiffSpecified(object stakeout, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)stakeout).RefLineNorthingDiffSpecified = value;
        }

        /// <summary>
        /// The height delta fits SetRefLineHeightDiff. It has its own flag setter.
        /// </summary>
        internal static double GetDeltaHeight(object result)
        {
            return ((IPointStakeoutResult)result).DeltaHeight;
        }

        internal static void SetRefLineHeightDiffSpecified(object stakeout, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)stakeout).RefLineHeightDiffSpecified = value;
        }

        internal static void SetRefLineHeightDiff(object stakeout, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)stakeout).RefLineHeightDiff = value;
        }

        /// <summary>
        /// The along-line difference fits SetRefLineInOutDiff, which has no flag setter next to it.
        /// </summary>
        internal static double GetDifferenceLength(object result)
        {
            return ((IPointStakeoutResult)result).DifferenceLength;
        }

        internal static void SetRefLineInOutDiff(object stakeout, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)stakeout).RefLineInOutDiff = value;
        }

        /// <summary>
        /// The cross difference fits SetRefLineLeftRightDiff. Its flag is set by
        /// SetRefLineLeftRightDiffSpecified.
        /// </summary>
        internal static double GetDifferenceCross(object result)
        {
            return ((IPointStakeoutResult)result).DifferenceCross;
        }

        internal static void SetRefLineLeftRightDiffSpecified(object stakeout, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)stakeout).RefLineLeftRightDiffSpecified = value;
        }

        internal static void SetRefLineLeftRightDiff(object stakeout, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)stakeout).RefLineLeftRightDiff = value;
        }

        /// <summary>
        /// Reference-line survey values (slope height difference, perpendicular distance and
        /// height, start height) are read from IReferenceLinmiviLorResult. They are written to the
        /// RefLineStakeout element, not to the measure element.
        /// </summary>
        internal static double GetHeightDifferenceSlope(object result)
        {
            return ((IReferenceLinmiviLorResult)result).HeightDifferenceSlope;
        }

        /// <summary>
        /// The flag for the perpendicular distance only. The perpendicular height value uses the
        /// separate DeltaPerpHtLine pair.
        /// </summary>
        internal static void SetRefLineDeltaPerpDistSpecified(object stakeout, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)stakeout).RefLineDeltaPerpDistSpecified = value;
        }

        internal static double GetHorizontalDistancePerpendicular(object result)
        {
            return ((IReferenceLinmiviLorResult)result).HorizontalDistancePerpendicular;
        }

        internal static void SetRefLineDeltaPerpDist(object stakeout, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)stakeout).RefLineDeltaPerpDist = value;
        }

        /// <summary>
        /// The height difference at the start is a double. It fits SetRefLineDeltaHtStart on the
        /// stakeout element.
        /// </summary>
        internal static double GetHeightDifferenceStart(object result)
        {
            return ((IReferenceLinmiviLorResult)result).HeightDifferenceStart;
        }

        internal static void SetRefLineDeltaHtStart(object stakeout, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)stakeout).RefLineDeltaHtStart = value;
        }

        internal static void SetRefLineDeltaPerpHtLineSpecified(object stakeout, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)stakeout).RefLineDeltaPerpHtLineSpecified = value;
        }

        /// <summary>
        /// Returned unchanged. It fits SetRefLineDeltaPerpHtLine, whose flag is set by
        /// SetRefLineDeltaPerpHtLineSpecified.
        /// </summary>
        internal static double GetHeightDifferencePerpendicular(object result)
        {
            return ((IReferenceLinmiviLorResult)result).HeightDifferencePerpendicular;
        }

        internal static void SetRefLineDeltaPerpHtLine(object stakeout, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)stakeout).RefLineDeltaPerpHtLine = value;
        }

        /// <summary>
        /// Reads the Offset property of IReferenceLinmiviLorResult. The double is returned as
        /// stored, so its sign and unit are those of the result.
        /// </summary>
        internal static double GetReferenceLineOffset(object result)
        {
            return ((IReferenceLinmiviLorResult)result).Offset;
        }
    }
}
