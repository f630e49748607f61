/*
 * Static accessors that move single values between the domain model and the HeXml V15 export
 * classes for road-runner, stakeout and reference-line results. Getters cast an object source to a
 * Dom result or parameter interface and return one property. Setters cast an object target to a
 * V15 class (RoadRunnerRoad, RoadRunnerCommon, Stakeout, ApplicationResults or RefLineCommon) and
 * assign one property. A few helpers convert enum kinds, test a coordinate reference system or
 * position, or read a collection count. A caller reads with a getter, converts where needed,
 * writes with a setter, and for optional fields also calls the separate Specified setter. No
 * fields exist here, and an argument of the wrong type throws InvalidCastException.
 */
using System.Collections;
using System.Collections.Generic;
using Alrinor.Sprout.Data.LandXml.HeXml.V15;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Stakeout.Applications;
namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml15FileExport : LandXml12FileExport
    {
        #region roadrunner
        /// <summary>
        /// Writes only the RoadTravellerHeightSpecified flag on a RoadRunnerRoad element; the
        /// height value itself is not assigned by this method, so setting it is a separate step.
        /// </summary>
        internal static void SetRoadTravellerHeightSpecified(object target, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)target).RoadTravellerHeightSpecified = value;
        }

        /// <summary>
        /// Reads the slope kind from an IRoadSlopmiviLorResult as an enum; it cannot go straight
        /// into SetRoadSlopeType, which needs a string, so it passes through ConvertSlopeType
        /// first.
        /// </summary>
        internal static SlopeAndDirectionKind GetSlopeType(object source)
        {
            return ((IRoadSlopmiviLorResult)source).SlopeType;
        }

        /// <summary>
        /// Delegates to the base class's ToRoadRunnerSlopeType and hands the result back typed as
        /// object. SetRoadSlopeType casts that object to string, so the converted value must be a
        /// string or null when the two are chained, or the cast throws.
        /// </summary>
        internal static object ConvertSlopeType(SlopeAndDirectionKind slopeAndDirectionKind)
        {
            return LandXml12FileExport.ToRoadRunnerSlopeType(slopeAndDirectionKind);
        }

        /// <summary>
        /// The (string) cast lets null through, storing null, and throws InvalidCastException for
        /// any other non-string object. Every setter here that takes object and casts to string
        /// behaves the same way, and the two array setters further down follow the same rule for
        /// their array types.
        /// </summary>
        internal static void SetRoadSlopeType(object target, object value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)target).RoadSlopeType = (string)value;
        }

        /// <summary>
        /// This azimuth comes from IRoadSlopmiviLorResult. The point-stakeout and line-segment
        /// azimuth getters below read other interfaces, so a source must implement the interface of
        /// the getter it is passed to.
        /// </summary>
        internal static double GetSlopeAzimuth(object source)
        {
            return ((IRoadSlopmiviLorResult)source).Azimuth;
        }

        internal static void SetRoadDirectionToPointSpecified(object target, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)target).RoadDirectionToPointSpecified = value;
        }

        /// <summary>
        /// Returns the hinge name typed as object, which matches the object parameter of
        /// SetRoadHingeName; that setter casts it back to string.
        /// </summary>
        internal static object GetSlopeHingeName(object source)
        {
            return ((IStakeoutRoadSlopeParameter)source).HingeName;
        }

        internal static void SetRoadHingeName(object target, object value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)target).RoadHingeName = (string)value;
        }

        /// <summary>
        /// Reads the second line name from IStakeoutRoadSlopeParameter, a parameter interface
        /// rather than the survey result read by GetSlopeType and GetSlopeAzimuth, so these calls
        /// need different source objects or one object implementing both.
        /// </summary>
        internal static object GetSlopeSecondLineName(object source)
        {
            return ((IStakeoutRoadSlopeParameter)source).SecondLineName;
        }

        /// <summary>
        /// Layer getters cast to IRoadLayerSurveyResult, while the crown getters below cast to
        /// IRoadCrownSurveyResult. Both expose stringline offsets and height differences under the
        /// same property names, but a source passed to the wrong group throws InvalidCastException.
        /// </summary>
        internal static double GetLayerDeltaHeightLeftStringline(object source)
        {
            return ((IRoadLayerSurveyResult)source).DeltaHeightLeftStringline;
        }

        internal static double GetLayerDeltaHeightRightStringline(object source)
        {
            return ((IRoadLayerSurveyResult)source).DeltaHeightRightStringline;
        }

        internal static double GetLayerOffsetLeftStringline(object source)
        {
            return ((IRoadLayerSurveyResult)source).OffsetLeftStringline;
        }

        internal static double GetLayerOffsetRightStringline(object source)
        {
            return ((IRoadLayerSurveyResult)source).OffsetRightStringline;
        }

        internal static double GetLayerPerpendicularOffset(object source)
        {
            return ((IRoadLayerSurveyResult)source).PerpendicularOffset;
        }

        /// <summary>
        /// Returns OffsetLayer as a double. SetRoadHzOffsetLayer below accepts only a string or
        /// null, so a boxed double handed straight to it would throw; the number has to be turned
        /// into text between the two calls.
        /// </summary>
        internal static double GetLayerOffsetLayer(object source)
        {
            return ((IRoadLayerSurveyResult)source).OffsetLayer;
        }

        internal static void SetRoadHzOffsetLayer(object target, object value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)target).RoadHzOffsetLayer = (string)value;
        }

        internal static double GetLayerSurfaceGradeRatio(object source)
        {
            return ((IRoadLayerSurveyResult)source).SurfaceGradeRatio;
        }

        /// <summary>
        /// Reads the left stringline name from the layer parameter interface
        /// IStakeoutRoadLayerParameter, not from the layer survey result used by the numeric
        /// getters above.
        /// </summary>
        internal static object GetLayerLeftStringlineName(object source)
        {
            return ((IStakeoutRoadLayerParameter)source).LeftStringlineName;
        }

        /// <summary>
        /// Returns the crown's SurfaceGradeKind enum unchanged; nothing in this class turns it into
        /// a V15 value.
        /// </summary>
        internal static SurfaceGradeKind GetCrownActiveSurfaceGrade(object source)
        {
            return ((IRoadCrownSurveyResult)source).ActiveSurfaceGrade;
        }

        internal static double GetCrownDeltaHeightLeftStringline(object source)
        {
            return ((IRoadCrownSurveyResult)source).DeltaHeightLeftStringline;
        }

        internal static double GetCrownDeltaHeightRightStringline(object source)
        {
            return ((IRoadCrownSurveyResult)source).DeltaHeightRightStringline;
        }

        internal static double GetCrownDeltaHeightMiddleStringline(object source)
        {
            return ((IRoadCrownSurveyResult)source).DeltaHeightMiddleStringline;
        }

        /// <summary>
        /// Assigns the double directly; unlike the string setters, no cast of the value takes
        /// place, only of the target.
        /// </summary>
        internal static void SetRoadHeightDiffMidStringline(object target, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)target).RoadHeightDiffMidStringline = value;
        }

        internal static double GetCrownDeltaHeightLeftSurfaceGrade(object source)
        {
            return ((IRoadCrownSurveyResult)source).DeltaHeightLeftSurfaceGrade;
        }

        /// <summary>
        /// The left cross-slope height difference takes two calls. This one writes only the
        /// Specified flag and SetRoadLeftCrossSlopeHeightDiff writes only the number. Neither
        /// touches the other's property.
        /// </summary>
        internal static void SetRoadLeftCrossSlopeHeightDiffSpecified(object target, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)target).RoadLeftCrossSlopeHeightDiffSpecified = value;
        }

        internal static void SetRoadLeftCrossSlopeHeightDiff(object target, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)target).RoadLeftCrossSlopeHeightDiff = value;
        }

        internal static double GetCrownDeltaHeightRightSurfaceGrade(object source)
        {
            return ((IRoadCrownSurveyResult)source).DeltaHeightRightSurfaceGrade;
        }

        /// <summary>
        /// Right-side counterpart of the flag above. It pairs with SetRoadRightCrossSlopeHeightDiff
        /// and likewise writes only the flag.
        /// </summary>
        internal static void SetRoadRightCrossSlopeHeightDiffSpecified(object target, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)target).RoadRightCrossSlopeHeightDiffSpecified = value;
        }

        internal static void SetRoadRightCrossSlopeHeightDiff(object target, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)target).RoadRightCrossSlopeHeightDiff = value;
        }

        internal static double GetCrownOffsetLeftStringline(object source)
        {
            return ((IRoadCrownSurveyResult)source).OffsetLeftStringline;
        }

        internal static double GetCrownOffsetRightStringline(object source)
        {
            return ((IRoadCrownSurveyResult)source).OffsetRightStringline;
        }

        /// <summary>
        /// Writes only the mid-stringline offset flag on the RoadRunnerRoad element.
        /// </summary>
        internal static void SetRoadOffsetMidStringlineSpecified(object target, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)target).RoadOffsetMidStringlineSpecified = value;
        }

        internal static double GetCrownOffsetMiddleStringline(object source)
        {
            return ((IRoadCrownSurveyResult)source).OffsetMiddleStringline;
        }

        /// <summary>
        /// Flag half of the left cross-slope ratio pair; SetRoadLeftCrossSlopeRatio writes the
        /// number.
        /// </summary>
        internal static void SetRoadLeftCrossSlopeRatioSpecified(object target, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)target).RoadLeftCrossSlopeRatioSpecified = value;
        }

        internal static void SetRoadLeftCrossSlopeRatio(object target, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)target).RoadLeftCrossSlopeRatio = value;
        }

        /// <summary>
        /// Reads RightSurfaceGradeRatio from IRoadCrownSurveyResult; the ratio and width getters
        /// return plain doubles with no conversion.
        /// </summary>
        internal static double GetCrownRightSurfaceGradeRatio(object source)
        {
            return ((IRoadCrownSurveyResult)source).RightSurfaceGradeRatio;
        }

        internal static void SetRoadRightCrossSlopeRatioSpecified(object target, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)target).RoadRightCrossSlopeRatioSpecified = value;
        }

        internal static void SetRoadRightCrossSlopeRatio(object target, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)target).RoadRightCrossSlopeRatio = value;
        }

        internal static double GetCrownRightSurfaceGradeWidth(object source)
        {
            return ((IRoadCrownSurveyResult)source).RightSurfaceGradeWidth;
        }

        /// <summary>
        /// Flag half of the right cross-slope width pair; the value goes in through
        /// SetRoadRightCrossSlopeWidth.
        /// </summary>
        internal static void SetRoadRightCrossSlopeWidthSpecified(object target, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)target).RoadRightCrossSlopeWidthSpecified = value;
        }

        internal static void SetRoadRightCrossSlopeWidth(object target, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)target).RoadRightCrossSlopeWidth = value;
        }

        /// <summary>
        /// Crown stringline names come from IStakeoutRoadCrownParameter and are returned as object,
        /// like the layer and slope name getters.
        /// </summary>
        internal static object GetCrownLeftStringlineName(object source)
        {
            return ((IStakeoutRoadCrownParameter)source).LeftStringlineName;
        }

        internal static object GetCrownRightStringlineName(object source)
        {
            return ((IStakeoutRoadCrownParameter)source).RightStringlineName;
        }

        internal static object GetCrownMiddleStringlineName(object source)
        {
            return ((IStakeoutRoadCrownParameter)source).MiddleStringlineName;
        }
        #endregion

        #region  Road Runnner Result with DTM
        /// <summary>
        /// DTM values are read from IRoadDTMSurveyResult. The setters in this region cast the
        /// target to RoadRunnerCommon, not to the RoadRunnerRoad class used above, so the target
        /// object must be castable to RoadRunnerCommon.
        /// </summary>
        internal static double GetDtmHeight(object source)
        {
            return ((IRoadDTMSurveyResult)source).DTMHeight;
        }

        /// <summary>
        /// Writes only the RRDTMHeightSpecified flag; SetRRDTMHeight writes the height as a
        /// separate call.
        /// </summary>
        internal static void SetRRDTMHeightSpecified(object target, bool value)
        {
            ((RoadRunnerCommon)target).RRDTMHeightSpecified = value;
        }

        internal static void SetRRDTMHeight(object target, double value)
        {
            ((RoadRunnerCommon)target).RRDTMHeight = value;
        }

        internal static double GetDeltaHeightDtm(object source)
        {
            return ((IRoadDTMSurveyResult)source).DeltaHeightDTM;
        }

        /// <summary>
        /// HeightDifference is read through the general IRoadSurveyResult rather than the DTM
        /// interface. A source passed here only needs to implement IRoadSurveyResult.
        /// </summary>
        internal static double GetRoadHeightDifference(object source)
        {
            return ((IRoadSurveyResult)source).HeightDifference;
        }

        internal static void SetRRDTMHeightDiff(object target, double value)
        {
            ((RoadRunnerCommon)target).RRDTMHeightDiff = value;
        }

        /// <summary>
        /// FlowDirection is a double, but SetRRDTMTriangleFlowDirection casts its value to string.
        /// Handing it the boxed double directly would throw, so it must become text first.
        /// </summary>
        internal static double GetDtmFlowDirection(object source)
        {
            return ((IRoadDTMSurveyResult)source).FlowDirection;
        }

        internal static void SetRRDTMTriangleFlowDirection(object target, object value)
        {
            ((RoadRunnerCommon)target).RRDTMTriangleFlowDirection = (string)value;
        }

        /// <summary>
        /// FlowRatio is a double read from IRoadDTMSurveyResult; SetRRDTMTriangleFlowRatioSpecified
        /// sets only the matching flag.
        /// </summary>
        internal static double GetDtmFlowRatio(object source)
        {
            return ((IRoadDTMSurveyResult)source).FlowRatio;
        }

        internal static void SetRRDTMTriangleFlowRatioSpecified(object target, bool value)
        {
            ((RoadRunnerCommon)target).RRDTMTriangleFlowRatioSpecified = value;
        }

        /// <summary>
        /// The DTM job name comes from IStakeoutRoadDTMParameter and is returned as object.
        /// SetRRDTMName accepts such an object only if it is a string or null.
        /// </summary>
        internal static object GetDtmJobName(object source)
        {
            return ((IStakeoutRoadDTMParameter)source).DTMJobName;
        }

        /// <summary>
        /// Reads RoadElementName through IStakeoutRoadParameter, a separate interface from the DTM
        /// parameter above.
        /// </summary>
        internal static object GetRoadElementName(object source)
        {
            return ((IStakeoutRoadParameter)source).RoadElementName;
        }

        internal static void SetRRDTMName(object target, object value)
        {
            ((RoadRunnerCommon)target).RRDTMName = (string)value;
        }
        #endregion

        #region Stakeout
        /// <summary>
        /// Stakeout setters cast the target to HexagonLandXMLApplicationResultsApplicationStakeout;
        /// a staked point ID given as anything but a string or null throws.
        /// </summary>
        internal static void SetStakedPointID(object target, object value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)target).StakedPointID = (string)value;
        }

        /// <summary>
        /// Returns the position's CRS as object. IsLocalGridCrs, IsVerticalCrs and
        /// IsHeightEllipsoidalCrs take that object and cast it to ICoordinateReferenceSystem, so
        /// their caller needs no cast.
        /// </summary>
        internal static object GetPositionCrs(object source)
        {
            return ((IPosition)source).CRS;
        }

        /// <summary>
        /// Flag half of the coordinate-system kind pair; SetStakeoutCoordinateSystemKind takes the
        /// typed CoordinateKindType value.
        /// </summary>
        internal static void SetStakeoutCoordinateSystemKindSpecified(object target, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)target).StakeoutCoordinateSystemKindSpecified = value;
        }

        internal static void SetStakeoutCoordinateSystemKind(object target, CoordinateKindType value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)target).StakeoutCoordinateSystemKind = value;
        }

        /// <summary>
        /// Thin wrapper over ToGeodeticDatumKindType. It takes the Dom GeodeticDatumKind and
        /// returns a GeodeticDatumKindType, with no object typing in between.
        /// </summary>
        internal static GeodeticDatumKindType ConvertGeodeticDatumKind(Alrinor.Sprout.Dom.GeodeticDatumKind geodeticDatumKind)
        {
            return ToGeodeticDatumKindType(geodeticDatumKind);
        }

        internal static void SetStakeoutHeightKindSpecified(object target, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)target).StakeoutHeightKindSpecified = value;
        }

        internal static void SetStakeoutHeightKind(object target, HeightKindType value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)target).StakeoutHeightKind = value;
        }

        /// <summary>
        /// Each CRS test forwards to CoordinateReferenceSystemExtensions after the cast. A null
        /// argument casts without error and is passed on as null.
        /// </summary>
        internal static bool IsLocalGridCrs(object crs)
        {
            return CoordinateReferenceSystemExtensions.IsLocalGrid((ICoordinateReferenceSystem)crs);
        }

        internal static bool IsVerticalCrs(object crs)
        {
            return CoordinateReferenceSystemExtensions.IsVertical((ICoordinateReferenceSystem)crs);
        }

        internal static void SetDesignPointEasting(object target, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)target).DesignPointEasting = value;
        }

        /// <summary>
        /// DesignPointOrthoHeight is written in two steps, this flag and then
        /// SetDesignPointOrthoHeight with the number.
        /// </summary>
        internal static void SetDesignPointOrthoHeightSpecified(object target, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)target).DesignPointOrthoHeightSpecified = value;
        }

        internal static void SetDesignPointOrthoHeight(object target, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)target).DesignPointOrthoHeight = value;
        }

        internal static bool IsHeightEllipsoidalCrs(object crs)
        {
            return CoordinateReferenceSystemExtensions.IsHeightEllipsoidal((ICoordinateReferenceSystem)crs);
        }

        /// <summary>
        /// Reads the azimuth from IPointStakeoutResult; it is written with SetStakedPointAzimuth,
        /// which needs no flag call.
        /// </summary>
        internal static double GetPointStakeoutAzimuth(object source)
        {
            return ((IPointStakeoutResult)source).Azimuth;
        }

        internal static void SetStakedPointAzimuth(object target, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)target).StakedPointAzimuth = value;
        }

        /// <summary>
        /// HeightOffset from IPointStakeoutResult is written unchanged by
        /// SetDesignPointHeightOffset.
        /// </summary>
        internal static double GetPointStakeoutHeightOffset(object source)
        {
            return ((IPointStakeoutResult)source).HeightOffset;
        }

        internal static void SetDesignPointHeightOffset(object target, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)target).DesignPointHeightOffset = value;
        }

        /// <summary>
        /// Writes only the stakeout DTM height flag.
        /// </summary>
        internal static void SetStakeoutDTMHeightSpecified(object target, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)target).StakeoutDTMHeightSpecified = value;
        }

        /// <summary>
        /// Count helpers cast to one exact type, List&lt;TechnicalPoint&gt; here. A null argument
        /// passes the cast and then throws NullReferenceException on Count.
        /// </summary>
        internal static int GetTechnicalPointCount(object list)
        {
            return ((List<TechnicalPoint>)list).Count;
        }

        /// <summary>
        /// Accepts any ICollection&lt;StakeoutApplication&gt;, not only a List, since the cast is
        /// to the interface.
        /// </summary>
        internal static int GetStakeoutApplicationCount(object collection)
        {
            return ((ICollection<StakeoutApplication>)collection).Count;
        }

        /// <summary>
        /// Works for any IEnumerator, generic ones included, because IEnumerator&lt;T&gt; extends
        /// IEnumerator. Returns false once the enumerator has moved past its last element.
        /// </summary>
        internal static bool MoveNext(object enumerator)
        {
            return ((IEnumerator)enumerator).MoveNext();
        }

        /// <summary>
        /// Needs a List of the V15 stakeout class exactly; an array of them would not pass this
        /// cast.
        /// </summary>
        internal static int GetStakeoutListCount(object list)
        {
            return ((List<HexagonLandXMLApplicationResultsApplicationStakeout>)list).Count;
        }

        /// <summary>
        /// Returns HexagonLandXML.ApplicationResults as object, the target type that
        /// SetApplicationStakeout and SetApplicationReflineMeasure cast to.
        /// </summary>
        internal static object GetApplicationResults(object source)
        {
            return ((HexagonLandXML)source).ApplicationResults;
        }

        /// <summary>
        /// The value must already be an array. A List such as the one counted by
        /// GetStakeoutListCount fails this cast with InvalidCastException, so it has to be turned
        /// into an array before this call.
        /// </summary>
        internal static void SetApplicationStakeout(object target, object value)
        {
            ((HexagonLandXMLApplicationResults)target).ApplicationStakeout = (HexagonLandXMLApplicationResultsApplicationStakeout[])value;
        }

        internal static int GetReflineMeasureListCount(object list)
        {
            return ((List<HexagonLandXMLApplicationResultsApplicationReflineMeasure>)list).Count;
        }

        /// <summary>
        /// Same array rule as SetApplicationStakeout, for the refline-measure element type.
        /// </summary>
        internal static void SetApplicationReflineMeasure(object target, object value)
        {
            ((HexagonLandXMLApplicationResults)target).ApplicationReflineMeasure = (HexagonLandXMLApplicationResultsApplicationReflineMeasure[])value;
        }

        internal static int GetRefLineStakeoutListCount(object list)
        {
            return ((List<HexagonLandXMLApplicationResultsApplicationRefLineStakeout>)list).Count;
        }

        internal static int GetRoadRunnerRoadListCount(object list)
        {
            return ((List<HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad>)list).Count;
        }
        #endregion

        #region Reference line
        /// <summary>
        /// Reference-line setters all cast the target to RefLineCommon. As elsewhere, a value and
        /// its Specified flag are written by separate calls.
        /// </summary>
        internal static void SetRefLineBasePointNorthSpecified(object target, bool value)
        {
            ((RefLineCommon)target).RefLineBasePointNorthSpecified = value;
        }

        internal static void SetRefLineBasePointNorth(object target, double value)
        {
            ((RefLineCommon)target).RefLineBasePointNorth = value;
        }

        internal static void SetRefLineMeasHDHingeSpecified(object target, bool value)
        {
            ((RefLineCommon)target).RefLineMeasHDHingeSpecified = value;
        }

        /// <summary>
        /// Hinge and start/end distances come from IReferenceLinmiviLorResult and are returned as
        /// plain doubles.
        /// </summary>
        internal static double GetHorizontalDistanceHinge(object source)
        {
            return ((IReferenceLinmiviLorResult)source).HorizontalDistanceHinge;
        }

        internal static double GetSlopeDistanceHinge(object source)
        {
            return ((IReferenceLinmiviLorResult)source).SlopeDistanceHinge;
        }

        internal static void SetRefLineMeasSDHingeSpecified(object target, bool value)
        {
            ((RefLineCommon)target).RefLineMeasSDHingeSpecified = value;
        }

        internal static void SetRefLineMeasSDHinge(object target, double value)
        {
            ((RefLineCommon)target).RefLineMeasSDHinge = value;
        }

        /// <summary>
        /// Returns HorizontalOffsetHinge. Its flag setter is SetRefLineDesignHingeHorSpecified and
        /// its value setter is SetRefLineDesignHingeHor.
        /// </summary>
        internal static double GetHorizontalOffsetHinge(object source)
        {
            return ((IReferenceLinmiviLorResult)source).HorizontalOffsetHinge;
        }

        internal static void SetRefLineDesignHingeHorSpecified(object target, bool value)
        {
            ((RefLineCommon)target).RefLineDesignHingeHorSpecified = value;
        }

        internal static void SetRefLineDesignHingeHor(object target, double value)
        {
            ((RefLineCommon)target).RefLineDesignHingeHor = value;
        }

        internal static void SetRefLineDesignHingeVertSpecified(object target, bool value)
        {
            ((RefLineCommon)target).RefLineDesignHingeVertSpecified = value;
        }

        /// <summary>
        /// Returns VerticalOffsetHinge; SetRefLineDesignHingeVertSpecified sets the matching
        /// vertical flag.
        /// </summary>
        internal static double GetVerticalOffsetHinge(object source)
        {
            return ((IReferenceLinmiviLorResult)source).VerticalOffsetHinge;
        }

        internal static double GetHorizontalDistanceStartPoint(object source)
        {
            return ((IReferenceLinmiviLorResult)source).HorizontalDistanceStartPoint;
        }

        internal static void SetRefLineMeasStkDistStartSpecified(object target, bool value)
        {
            ((RefLineCommon)target).RefLineMeasStkDistStartSpecified = value;
        }

        internal static void SetRefLineMeasStkDistStart(object target, double value)
        {
            ((RefLineCommon)target).RefLineMeasStkDistStart = value;
        }

        /// <summary>
        /// DeltaChainage is a single reading, but two flag setters and two value setters follow,
        /// one pair for measured chainage and one for design chainage. Which value goes to which
        /// pair is left to the caller.
        /// </summary>
        internal static double GetDeltaChainage(object source)
        {
            return ((IReferenceLinmiviLorResult)source).DeltaChainage;
        }

        internal static void SetRefLineMeasStkChainageSpecified(object target, bool value)
        {
            ((RefLineCommon)target).RefLineMeasStkChainageSpecified = value;
        }

        internal static void SetRefLineMeasStkDesignChainageSpecified(object target, bool value)
        {
            ((RefLineCommon)target).RefLineMeasStkDesignChainageSpecified = value;
        }

        internal static void SetRefLineMeasStkChainage(object target, double value)
        {
            ((RefLineCommon)target).RefLineMeasStkChainage = value;
        }

        internal static void SetRefLineMeasStkDesignChainage(object target, double value)
        {
            ((RefLineCommon)target).RefLineMeasStkDesignChainage = value;
        }

        /// <summary>
        /// The end-point distance setter SetRefLineMeasStkDistEnd writes the value with no flag
        /// call, unlike the start-point pair.
        /// </summary>
        internal static double GetHorizontalDistanceEndPoint(object source)
        {
            return ((IReferenceLinmiviLorResult)source).HorizontalDistanceEndPoint;
        }

        internal static void SetRefLineMeasStkDistEnd(object target, double value)
        {
            ((RefLineCommon)target).RefLineMeasStkDistEnd = value;
        }

        internal static double GetSlopeRatioDesign(object source)
        {
            return ((IReferenceLinmiviLorResult)source).SlopeRatioDesign;
        }

        /// <summary>
        /// RefLineType and RefLine_ID accept only strings or null; any other object throws
        /// InvalidCastException.
        /// </summary>
        internal static void SetRefLineType(object target, object value)
        {
            ((RefLineCommon)target).RefLineType = (string)value;
        }

        internal static void SetRefLineId(object target, object value)
        {
            ((RefLineCommon)target).RefLine_ID = (string)value;
        }

        /// <summary>
        /// Segment start and end positions are returned as object. IsHeightOrthometric casts its
        /// argument to IPosition, so a position from here must implement IPosition to be tested.
        /// </summary>
        internal static object GetLineSegmentStartPosition(object source)
        {
            return ((IStakeoutLineSegmentParameter)source).StartPosition;
        }

        internal static object GetLineSegmentEndPosition(object source)
        {
            return ((IStakeoutLineSegmentParameter)source).EndPosition;
        }

        internal static void SetRefLineStartPointID(object target, object value)
        {
            ((RefLineCommon)target).RefLineStartPointID = (string)value;
        }

        internal static void SetRefLineStartPointEastSpecified(object target, bool value)
        {
            ((RefLineCommon)target).RefLineStartPointEastSpecified = value;
        }

        internal static void SetRefLineStartPointNorthSpecified(object target, bool value)
        {
            ((RefLineCommon)target).RefLineStartPointNorthSpecified = value;
        }

        internal static void SetRefLineStartPointNorth(object target, double value)
        {
            ((RefLineCommon)target).RefLineStartPointNorth = value;
        }

        /// <summary>
        /// Forwards to PositionExtensions.IsHeightOrthometric after casting to IPosition. Unlike
        /// the CRS tests above, it works on a position rather than on a CRS.
        /// </summary>
        internal static bool IsHeightOrthometric(object position)
        {
            return PositionExtensions.IsHeightOrthometric((IPosition)position);
        }

        internal static void SetRefLineStartPointOrthoHeight(object target, double value)
        {
            ((RefLineCommon)target).RefLineStartPointOrthoHeight = value;
        }

        internal static void SetRefLineEndPointID(object target, object value)
        {
            ((RefLineCommon)target).RefLineEndPointID = (string)value;
        }

        internal static void SetRefLineEndPointEastSpecified(object target, bool value)
        {
            ((RefLineCommon)target).RefLineEndPointEastSpecified = value;
        }

        internal static void SetRefLineEndPointEast(object target, double value)
        {
            ((RefLineCommon)target).RefLineEndPointEast = value;
        }

        internal static void SetRefLineEndPointNorth(object target, double value)
        {
            ((RefLineCommon)target).RefLineEndPointNorth = value;
        }

        /// <summary>
        /// The end-point setter writes RefLineEndPointOrthoHt, while the start-point one writes
        /// RefLineStartPointOrthoHeight; the two are different properties of RefLineCommon.
        /// </summary>
        internal static void SetRefLineEndPointOrthoHt(object target, double value)
        {
            ((RefLineCommon)target).RefLineEndPointOrthoHt = value;
        }

        /// <summary>
        /// Length, azimuth and grade come from IStakeoutLineSegmentParameter. The azimuth is read
        /// through a different interface from the slope and point-stakeout azimuths.
        /// </summary>
        internal static double GetLineSegmentLength(object source)
        {
            return ((IStakeoutLineSegmentParameter)source).Length;
        }

        internal static double GetLineSegmentAzimuth(object source)
        {
            return ((IStakeoutLineSegmentParameter)source).Azimuth;
        }

        /// <summary>
        /// Flag half of the reference-line azimuth pair; SetRefLineAzimuth writes the value.
        /// </summary>
        internal static void SetRefLineAzimuthSpecified(object target, bool value)
        {
            ((RefLineCommon)target).RefLineAzimuthSpecified = value;
        }

        internal static void SetRefLineAzimuth(object target, double value)
        {
            ((RefLineCommon)target).RefLineAzimuth = value;
        }

        internal static double GetLineSegmentGrade(object source)
        {
            return ((IStakeoutLineSegmentParameter)source).Grade;
        }

        /// <summary>
        /// Flag half of the grade pair; SetRefLineGrade writes the number from GetLineSegmentGrade
        /// unchanged.
        /// </summary>
        internal static void SetRefLineGradeSpecified(object target, bool value)
        {
            ((RefLineCommon)target).RefLineGradeSpecified = value;
        }

        internal static void SetRefLineGrade(object target, double value)
        {
            ((RefLineCommon)target).RefLineGrade = value;
        }

        /// <summary>
        /// Arc getters cast to IStakeoutArcParameter and return FeatureId, StartPointId and the
        /// three positions typed as object.
        /// </summary>
        internal static object GetArcFeatureId(object source)
        {
            return ((IStakeoutArcParameter)source).FeatureId;
        }

        internal static object GetArcEndPosition(object source)
        {
            return ((IStakeoutArcParameter)source).EndPosition;
        }

        internal static object GetArcMidPosition(object source)
        {
            return ((IStakeoutArcParameter)source).MidPosition;
        }

        internal static object GetArcStartPointId(object source)
        {
            return ((IStakeoutArcParameter)source).StartPointId;
        }

        /// <summary>
        /// The arc start point ID must be a string or null, so a StartPointId from
        /// GetArcStartPointId passes only if it holds one.
        /// </summary>
        internal static void SetRefLineArcStartPointID(object target, object value)
        {
            ((RefLineCommon)target).RefLineArcStartPointID = (string)value;
        }

        internal static object GetArcStartPosition(object source)
        {
            return ((IStakeoutArcParameter)source).StartPosition;
        }

        /// <summary>
        /// Writes only the easting flag for the arc start point.
        /// </summary>
        internal static void SetRefLineArcStartPointEastingSpecified(object target, bool value)
        {
            ((RefLineCommon)target).RefLineArcStartPointEastingSpecified = value;
        }
        #endregion
    }
}
