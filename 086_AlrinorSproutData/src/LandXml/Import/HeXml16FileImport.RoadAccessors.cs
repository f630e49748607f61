/*
 * Static accessors copy reference-line and road-survey values out of the HeXml 16 schema objects
 * and into the Dom stakeout parameter and result objects, one property per method. Apart from
 * GetLocalEllipsoid and ConvertToSegmentKind, each getter casts its object argument to
 * RefLineCommon, RoadRunnerCommon or the road element type and returns a single property. Each
 * setter casts its target to a parameter class or result interface and assigns a single property.
 * No state is held, so calls may come in any order, but an optional value's ...Specified getter
 * should be read before its value getter, because no value getter checks its flag.
 */
namespace Alrinor.Sprout.Data.LandXml.Import
{
    using Alrinor.Sprout.Data.LandXml.HeXml.V16;

    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Stakeout.Applications;

    internal sealed partial class HeXml16FileImport : LandXml12FileImport
    {
        /// <summary>
        /// The cast is unchecked. A null source passes it and then throws NullReferenceException on
        /// the property read, and a non-null source of another type throws InvalidCastException.
        /// Every RefLineCommon getter below behaves the same way.
        /// </summary>
        internal static double GetRefLineStartPointOrthoHeight(object source)
        {
            return ((RefLineCommon)source).RefLineStartPointOrthoHeight;
        }

        /// <summary>
        /// This is the flag for GetRefLineStartPointOrthoHeight. That getter returns the property
        /// even when this flag is false, so a caller must test this flag to tell an absent height
        /// from a stored one.
        /// </summary>
        internal static bool GetRefLineStartPointOrthoHeightSpecified(object source)
        {
            return ((RefLineCommon)source).RefLineStartPointOrthoHeightSpecified;
        }
       
        /// <summary>
        /// The value must be an IPosition or null. Null passes the cast and is assigned as is,
        /// while any other object throws InvalidCastException. Because the cast is to the concrete
        /// StakeoutLineSegmentParameter, only that class or a subclass is accepted as the target.
        /// </summary>
        internal static void SetLineSegmentStartPosition(
          object target,
          object value)
        {
            ((StakeoutLineSegmentParameter)target).StartPosition = (IPosition)value;
        }
       
        /// <summary>
        /// The ID is returned as object, so the caller decides how to use it.
        /// SetLineSegmentEndPointId accepts it only if it is a string or null.
        /// </summary>
        internal static object GetRefLineEndPointID(object source)
        {
            return ((RefLineCommon)source).RefLineEndPointID;
        }
     
        /// <summary>
        /// The (string) cast accepts null and assigns it. Any boxed non-string value throws
        /// InvalidCastException; nothing is converted with ToString.
        /// </summary>
        internal static void SetLineSegmentEndPointId(
          object target,
          object value)
        {
            ((StakeoutLineSegmentParameter)target).EndPointId = (string)value;
        }
 
        /// <summary>
        /// The stored double is returned unchanged. No unit conversion, rounding or range check
        /// takes place here, and the same holds for every double getter below.
        /// </summary>
        internal static double GetRefLineEndPointEast(object source)
        {
            return ((RefLineCommon)source).RefLineEndPointEast;
        }
      
        internal static double GetRefLineEndPointNorth(object source)
        {
            return ((RefLineCommon)source).RefLineEndPointNorth;
        }
       
        /// <summary>
        /// This is the flag for GetRefLineEndPointNorth, which does not check it itself.
        /// </summary>
        internal static bool GetRefLineEndPointNorthSpecified(object source)
        {
            return ((RefLineCommon)source).RefLineEndPointNorthSpecified;
        }
     
        internal static double GetRefLineEndPointOrthoHt(object source)
        {
            return ((RefLineCommon)source).RefLineEndPointOrthoHt;
        }
        
        /// <summary>
        /// This mirrors SetLineSegmentStartPosition but writes EndPosition. Null is assigned as is,
        /// and a non-IPosition value throws InvalidCastException.
        /// </summary>
        internal static void SetLineSegmentEndPosition(
          object target,
          object value)
        {
            ((StakeoutLineSegmentParameter)target).EndPosition = (IPosition)value;
        }
      
        internal static double GetRefLineLength(object source)
        {
            return ((RefLineCommon)source).RefLineLength;
        }
        
        /// <summary>
        /// Read this before GetRefLineAzimuth, because the azimuth getter returns the property
        /// whether or not this flag is set.
        /// </summary>
        internal static bool GetRefLineAzimuthSpecified(object source)
        {
            return ((RefLineCommon)source).RefLineAzimuthSpecified;
        }
      
        internal static double GetRefLineAzimuth(object source)
        {
            return ((RefLineCommon)source).RefLineAzimuth;
        }
      
        /// <summary>
        /// This returns the Specified property that accompanies GetRefLineGrade's value; the grade
        /// getter itself ignores it.
        /// </summary>
        internal static bool GetRefLineGradeSpecified(object source)
        {
            return ((RefLineCommon)source).RefLineGradeSpecified;
        }
    
        internal static double GetRefLineGrade(object source)
        {
            return ((RefLineCommon)source).RefLineGrade;
        }
     
        /// <summary>
        /// The line type comes back as object with no conversion, so interpreting it is left to the
        /// caller.
        /// </summary>
        internal static object GetRefLineType(object source)
        {
            return ((RefLineCommon)source).RefLineType;
        }
       
        /// <summary>
        /// Any IFeature implementation or null is accepted as the value; a value of another type
        /// throws InvalidCastException. The target must be a StakeoutReferenceFeatureParameter or
        /// derived from it.
        /// </summary>
        internal static void SetReferenceFeature(
          object target,
          object value)
        {
            ((StakeoutReferenceFeatureParameter)target).ReferenceFeature = (IFeature)value;
        }
       
        /// <summary>
        /// The road element getters cast to the road element type rather than to RefLineCommon or
        /// RoadRunnerCommon. Each getter therefore works only on objects of its own cast type or a
        /// subclass of it.
        /// </summary>
        internal static object GetRoadLeftStringlineName(object source)
        {
            return ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)source).RoadLeftStringlineName;
        }
       
        /// <summary>
        /// The crown parameter's left, right and middle stringline names are set by three separate
        /// methods. Each writes only its own property and leaves the other two as they were.
        /// </summary>
        internal static void SetCrownLeftStringlineName(
          object target,
          object value)
        {
            ((StakeoutRoadCrownParameter)target).LeftStringlineName = (string)value;
        }
      
        internal static void SetCrownRightStringlineName(
          object target,
          object value)
        {
            ((StakeoutRoadCrownParameter)target).RightStringlineName = (string)value;
        }
        
        /// <summary>
        /// The name is returned as object. SetCrownMiddleStringlineName accepts it only if it is a
        /// string or null.
        /// </summary>
        internal static object GetRoadMidStringlineName(object source)
        {
            return ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)source).RoadMidStringlineName;
        }
        
        internal static void SetCrownMiddleStringlineName(
          object target,
          object value)
        {
            ((StakeoutRoadCrownParameter)target).MiddleStringlineName = (string)value;
        }
        
        /// <summary>
        /// The same string cast rule as the other name setters applies: null is assigned, and a
        /// non-string throws InvalidCastException.
        /// </summary>
        internal static void SetDtmJobName(
          object target,
          object value)
        {
            ((StakeoutRoadDTMParameter)target).DTMJobName = (string)value;
        }
        
        /// <summary>
        /// StakeoutRoadLayerParameter is a separate cast target from StakeoutRoadCrownParameter. An
        /// object passed here must be of the layer type or derived from it.
        /// </summary>
        internal static void SetLayerLeftStringlineName(
          object target,
          object value)
        {
            ((StakeoutRoadLayerParameter)target).LeftStringlineName = (string)value;
        }
       
        internal static object GetRoadRightStringlineName(object source)
        {
            return ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)source).RoadRightStringlineName;
        }
       
        /// <summary>
        /// The hinge name is returned as object. SetSlopeHingeName takes it only as a string or
        /// null.
        /// </summary>
        internal static object GetRoadHingeName(object source)
        {
            return ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)source).RoadHingeName;
        }
        
        internal static void SetSlopeHingeName(
          object target,
          object value)
        {
            ((StakeoutRoadSlopeParameter)target).HingeName = (string)value;
        }
      
        internal static object GetRoad2ndLineName(object source)
        {
            return ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)source).Road2ndLineName;
        }
       
        /// <summary>
        /// This writes to StakeoutRoadSlopeParameter, the same target type as SetSlopeHingeName, so
        /// one slope parameter object can receive both names through two calls.
        /// </summary>
        internal static void SetSlopeSecondLineName(
          object target,
          object value)
        {
            ((StakeoutRoadSlopeParameter)target).SecondLineName = (string)value;
        }
     
        /// <summary>
        /// The name is returned as object. SetStringlineName accepts it only if it is a string or
        /// null.
        /// </summary>
        internal static object GetRoadStringLineName1(object source)
        {
            return ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)source).RoadStringLineName1;
        }
       
        internal static void SetStringlineName(
          object target,
          object value)
        {
            ((StakeoutRoadStringlineParameter)target).StringlineName = (string)value;
        }
      
        /// <summary>
        /// Only the right stringline name of a StakeoutRoadXSlopeParameter is written here.
        /// </summary>
        internal static void SetXSlopeRightStringlineName(
          object target,
          object value)
        {
            ((StakeoutRoadXSlopeParameter)target).RightStringlineName = (string)value;
        }
      
        /// <summary>
        /// Base point easting and northing each have a value getter and a separate Specified
        /// getter. The two flags are independent booleans, so check each one before reading its
        /// value.
        /// </summary>
        internal static double GetRefLineBasePointEast(object source)
        {
            return ((RefLineCommon)source).RefLineBasePointEast;
        }
       
        internal static bool GetRefLineBasePointEastSpecified(object source)
        {
            return ((RefLineCommon)source).RefLineBasePointEastSpecified;
        }
       
        internal static double GetRefLineBasePointNorth(object source)
        {
            return ((RefLineCommon)source).RefLineBasePointNorth;
        }
 
        internal static bool GetRefLineBasePointNorthSpecified(object source)
        {
            return ((RefLineCommon)source).RefLineBasePointNorthSpecified;
        }
        
        /// <summary>
        /// The target is cast to the interface and not to a concrete class, so any
        /// IReferenceLinmiviLorResult implementation is accepted.
        /// </summary>
        internal static void SetReferenceLineBasePoint(
          object target,
          object value)
        {
            ((IReferenceLinmiviLorResult)target).BasePoint = (IPosition)value;
        }
        /// <summary>
        /// This is the flag for GetRefLineMeasHDHinge, which returns its property regardless of the
        /// flag.
        /// </summary>
        internal static bool GetRefLineMeasHDHingeSpecified(
          object source)
        {
            return ((RefLineCommon)source).RefLineMeasHDHingeSpecified;
        }
        
        internal static double GetRefLineMeasHDHinge(
          object source)
        {
            return ((RefLineCommon)source).RefLineMeasHDHinge;
        }
      
        /// <summary>
        /// Unlike the object-valued setters, the IReferenceLinmiviLorResult setters take a typed
        /// double. The caller passes an unboxed number, so no cast of the value can fail; only the
        /// target cast can throw.
        /// </summary>
        internal static void SetHorizontalDistanceHinge(
          object target,
          double value)
        {
            ((IReferenceLinmiviLorResult)target).HorizontalDistanceHinge = value;
        }
        internal static bool GetRefLineMeasSDHingeSpecified(
          object source)
        {
            return ((RefLineCommon)source).RefLineMeasSDHingeSpecified;
        }
        
        /// <summary>
        /// Whatever double is passed is assigned, including NaN or a negative number, because no
        /// range check happens here.
        /// </summary>
        internal static void SetSlopeDistanceHinge(
          object target,
          double value)
        {
            ((IReferenceLinmiviLorResult)target).SlopeDistanceHinge = value;
        }
        
        internal static bool GetRefLineMeasStkChainageSpecified(
          object source)
        {
            return ((RefLineCommon)source).RefLineMeasStkChainageSpecified;
        }
      
        /// <summary>
        /// The design chainage is returned exactly as stored on the RefLineCommon source.
        /// </summary>
        internal static double GetRefLineMeasStkDesignChainage(
          object source)
        {
            return ((RefLineCommon)source).RefLineMeasStkDesignChainage;
        }
       
        /// <summary>
        /// Offset is written on any IReferenceLinmiviLorResult. A target that does not implement it
        /// throws InvalidCastException.
        /// </summary>
        internal static void SetReferenceLineOffset(
          object target,
          double value)
        {
            ((IReferenceLinmiviLorResult)target).Offset = value;
        }
      
        internal static double GetRefLineDesignHingeHor(
          object source)
        {
            return ((RefLineCommon)source).RefLineDesignHingeHor;
        }
       
        /// <summary>
        /// HorizontalOffsetHinge is written unconditionally; deciding whether a value is present is
        /// up to the caller.
        /// </summary>
        internal static void SetHorizontalOffsetHinge(
          object target,
          double value)
        {
            ((IReferenceLinmiviLorResult)target).HorizontalOffsetHinge = value;
        }
        internal static bool GetRefLineDesignHingeVertSpecified(
          object source)
        {
            return ((RefLineCommon)source).RefLineDesignHingeVertSpecified;
        }
       
        /// <summary>
        /// VerticalOffsetHinge is written as given, with no check against any Specified flag.
        /// </summary>
        internal static void SetVerticalOffsetHinge(
          object target,
          double value)
        {
            ((IReferenceLinmiviLorResult)target).VerticalOffsetHinge = value;
        }
        
        /// <summary>
        /// Start-point and end-point horizontal distances are separate properties, each written by
        /// its own setter, so setting one leaves the other unchanged.
        /// </summary>
        internal static void SetHorizontalDistanceStartPoint(
          object target,
          double value)
        {
            ((IReferenceLinmiviLorResult)target).HorizontalDistanceStartPoint = value;
        }
        /// <summary>
        /// Read this before GetRefLineMeasStkDistEnd, which returns its property regardless of the
        /// flag.
        /// </summary>
        internal static bool GetRefLineMeasStkDistEndSpecified(
          object source)
        {
            return ((RefLineCommon)source).RefLineMeasStkDistEndSpecified;
        }
       
        internal static double GetRefLineMeasStkDistEnd(
          object source)
        {
            return ((RefLineCommon)source).RefLineMeasStkDistEnd;
        }
        
        internal static void SetHorizontalDistanceEndPoint(
          object target,
          double value)
        {
            ((IReferenceLinmiviLorResult)target).HorizontalDistanceEndPoint = value;
        }
        internal static bool GetRefLineDesignSlopeRatioSpecified(
          object source)
        {
            return ((RefLineCommon)source).RefLineDesignSlopeRatioSpecified;
        }
        
        /// <summary>
        /// SlopeRatioDesign receives the double unchanged. A ratio given in any other form must be
        /// converted before calling.
        /// </summary>
        internal static void SetSlopeRatioDesign(
          object target,
          double value)
        {
            ((IReferenceLinmiviLorResult)target).SlopeRatioDesign = value;
        }
      
        /// <summary>
        /// This ignores any source row. It reads the static
        /// CoordinateReferenceSystem.LocalEllipsoid and returns it as object, so each call gives
        /// whatever that static member holds at the time.
        /// </summary>
        internal static object GetLocalEllipsoid()
        {
            return CoordinateReferenceSystem.LocalEllipsoid;
        }
      
        /// <summary>
        /// The RoadRunnerCommon getters use the same unchecked cast as the RefLineCommon ones. A
        /// null source throws NullReferenceException, and a source of another type throws
        /// InvalidCastException.
        /// </summary>
        internal static double GetRRDesignPointEasting(object source)
        {
            return ((RoadRunnerCommon)source).RRDesignPointEasting;
        }

        /// <summary>
        /// Easting, northing, orthometric height and ellipsoidal height each have their own
        /// Specified getter. These are independent booleans, so any combination may be true and
        /// each must be checked separately.
        /// </summary>
        internal static bool GetRRDesignPointEastingSpecified(
          object source)
        {
            return ((RoadRunnerCommon)source).RRDesignPointEastingSpecified;
        }
       
        internal static bool GetRRDesignPointNorthingSpecified(object source)
        {
            return ((RoadRunnerCommon)source).RRDesignPointNorthingSpecified;
        }

        internal static double GetRRDesignPointOrthoHeight(
          object source)
        {
            return ((RoadRunnerCommon)source).RRDesignPointOrthoHeight;
        }
         
        internal static bool GetRRDesignPointOrthoHeightSpecified(
          object source)
        {
            return ((RoadRunnerCommon)source).RRDesignPointOrthoHeightSpecified;
        }

        internal static double GetRRDesignPointEllHeight(
          object source)
        {
            return ((RoadRunnerCommon)source).RRDesignPointEllHeight;
        }

        internal static bool GetRRDesignPointEllHeightSpecified(object source)
        {
            return ((RoadRunnerCommon)source).RRDesignPointEllHeightSpecified;
        }

        /// <summary>
        /// The target is cast to IRoadStakeoutResult, so any implementation of that interface is
        /// accepted. The value must be an IPosition or null.
        /// </summary>
        internal static void SetStakeoutDesignPosition(
          object target,
          object value)
        {
            ((IRoadStakeoutResult)target).DesignPosition = (IPosition)value;
        }

        /// <summary>
        /// This flag is read from the road element type rather than RoadRunnerCommon. Check it
        /// before calling GetRoadDirectionToPoint.
        /// </summary>
        internal static bool GetRoadDirectionToPointSpecified(
          object source)
        {
            return ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)source).RoadDirectionToPointSpecified;
        }

        internal static double GetRoadDirectionToPoint(
          object source)
        {
            return ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)source).RoadDirectionToPoint;
        }
       
        /// <summary>
        /// The azimuth is written as given; no normalisation to any angular range occurs here.
        /// </summary>
        internal static void SetStakeoutAzimuth(
          object target,
          double value)
        {
            ((IRoadStakeoutResult)target).Azimuth = value;
        }

        /// <summary>
        /// RRStake1DDiff is returned unchanged, with no sign flip or absolute value applied.
        /// </summary>
        internal static double GetRRStake1DDiff(object source)
        {
            return ((RoadRunnerCommon)source).RRStake1DDiff;
        }
       
        internal static void SetStakeoutVerticalDistance(
          object target,
          double value)
        {
            ((IRoadStakeoutResult)target).VerticalDistance = value;
        }
       
        internal static double GetRRStake2DDiff(
          object source)
        {
            return ((RoadRunnerCommon)source).RRStake2DDiff;
        }
     
        internal static void SetStakeoutHorizontalDistance(
          object target,
          double value)
        {
            ((IRoadStakeoutResult)target).HorizontalDistance = value;
        }
      
        /// <summary>
        /// This is the flag for GetRRStake3DDiff, which does not consult it.
        /// </summary>
        internal static bool GetRRStake3DDiffSpecified(object source)
        {
            return ((RoadRunnerCommon)source).RRStake3DDiffSpecified;
        }

        internal static double GetRRStake3DDiff(
          object source)
        {
            return ((RoadRunnerCommon)source).RRStake3DDiff;
        }

        internal static double GetRRStakeEastingDiff(object source)
        {
            return ((RoadRunnerCommon)source).RRStakeEastingDiff;
        }
       
        /// <summary>
        /// DeltaEasting, DeltaNorthing and DeltaHeight are written by three separate setters. Each
        /// is independent of the others, so a partial set of deltas can be stored.
        /// </summary>
        internal static void SetStakeoutDeltaEasting(
          object target,
          double value)
        {
            ((IRoadStakeoutResult)target).DeltaEasting = value;
        }
        /// <summary>
        /// Only the northing difference of the three has a flag getter here. Read it before
        /// GetRRStakeNorthingDiff.
        /// </summary>
        internal static bool GetRRStakeNorthingDiffSpecified(
          object source)
        {
            return ((RoadRunnerCommon)source).RRStakeNorthingDiffSpecified;
        }

        internal static double GetRRStakeNorthingDiff(object source)
        {
            return ((RoadRunnerCommon)source).RRStakeNorthingDiff;
        }
      
        internal static void SetStakeoutDeltaNorthing(
          object target,
          double value)
        {
            ((IRoadStakeoutResult)target).DeltaNorthing = value;
        }
       
        internal static double GetRRStakeHeightDiff(object source)
        {
            return ((RoadRunnerCommon)source).RRStakeHeightDiff;
        }
       
        internal static void SetStakeoutDeltaHeight(
          object target,
          double value)
        {
            ((IRoadStakeoutResult)target).DeltaHeight = value;
        }
      
        /// <summary>
        /// Read this before GetRRCentreLineGrade, which returns its property whether or not the
        /// flag is set.
        /// </summary>
        internal static bool GetRRCentreLineGradeSpecified(
          object source)
        {
            return ((RoadRunnerCommon)source).RRCentreLineGradeSpecified;
        }

        internal static double GetRRCentreLineGrade(
          object source)
        {
            return ((RoadRunnerCommon)source).RRCentreLineGrade;
        }

        internal static double GetRRCentreLineHeight(
          object source)
        {
            return ((RoadRunnerCommon)source).RRCentreLineHeight;
        }

        /// <summary>
        /// The centreline offset is returned as object, not double, and no conversion is applied.
        /// </summary>
        internal static object GetRROffsetCentreLine(
          object source)
        {
            return ((RoadRunnerCommon)source).RROffsetCentreLine;
        }

        internal static bool GetRRCentreLineRadiusSpecified(object source)
        {
            return ((RoadRunnerCommon)source).RRCentreLineRadiusSpecified;
        }
      
        /// <summary>
        /// The target cast is to IRoadSurveyResult, so this setter and the survey setters after it
        /// accept any implementation of that interface. The radius double is stored unchanged.
        /// </summary>
        internal static void SetCenterlineRadius(
          object target,
          double value)
        {
            ((IRoadSurveyResult)target).CenterlineRadius = value;
        }

        /// <summary>
        /// The type is returned as object. ConvertToSegmentKind takes an object and requires it to
        /// be a string or null.
        /// </summary>
        internal static object GetRRCentreLineType(object source)
        {
            return ((RoadRunnerCommon)source).RRCentreLineType;
        }

        /// <summary>
        /// Its object parameter and SegmentKind result fit between GetRRCentreLineType and
        /// SetCenterlineType. The (string) cast throws InvalidCastException for a non-string and
        /// passes null straight on to ToSegmentKind.
        /// </summary>
        internal static SegmentKind ConvertToSegmentKind(object source)
        {
            return ToSegmentKind((string)source);
        }
       
        /// <summary>
        /// The value parameter is a typed SegmentKind, so no cast of the value can fail here. C#
        /// also allows an enum value outside the declared members, and such a value is assigned as
        /// is.
        /// </summary>
        internal static void SetCenterlineType(
          object target,
          SegmentKind value)
        {
            ((IRoadSurveyResult)target).CenterlineType = value;
        }

        internal static bool GetRRChainageIncrementSpecified(object source)
        {
            return ((RoadRunnerCommon)source).RRChainageIncrementSpecified;
        }
       
        internal static double GetRRChainageIncrement(
          object source)
        {
            return ((RoadRunnerCommon)source).RRChainageIncrement;
        }
       
        /// <summary>
        /// The increment is written unchanged; zero or a negative value is assigned without a
        /// check.
        /// </summary>
        internal static void SetChainageIncrement(
          object target,
          double value)
        {
            ((IRoadSurveyResult)target).ChainageIncrement = value;
        }
     
        /// <summary>
        /// This is the flag for GetRRCurrentChainage, which ignores it.
        /// </summary>
        internal static bool GetRRCurrentChainageSpecified(object source)
        {
            return ((RoadRunnerCommon)source).RRCurrentChainageSpecified;
        }
       
        internal static double GetRRCurrentChainage(
          object source)
        {
            return ((RoadRunnerCommon)source).RRCurrentChainage;
        }
       
        internal static void SetCurrentChainage(
          object target,
          double value)
        {
            ((IRoadSurveyResult)target).CurrentChainage = value;
        }
      
        /// <summary>
        /// Current design easting, northing and height each have an independent Specified getter,
        /// to be read before the matching value.
        /// </summary>
        internal static double GetRRCurrentDesignEasting(
          object source)
        {
            return ((RoadRunnerCommon)source).RRCurrentDesignEasting;
        }
       
        internal static bool GetRRCurrentDesignEastingSpecified(
          object source)
        {
            return ((RoadRunnerCommon)source).RRCurrentDesignEastingSpecified;
        }

        internal static double GetRRCurrentDesignNorth(object source)
        {
            return ((RoadRunnerCommon)source).RRCurrentDesignNorth;
        }

        internal static bool GetRRCurrentDesignNorthSpecified(
          object source)
        {
            return ((RoadRunnerCommon)source).RRCurrentDesignNorthSpecified;
        }

        internal static double GetRRCurrentDesignHeight(
          object source)
        {
            return ((RoadRunnerCommon)source).RRCurrentDesignHeight;
        }

        internal static bool GetRRCurrentDesignHeightSpecified(
          object source)
        {
            return ((RoadRunnerCommon)source).RRCurrentDesignHeightSpecified;
        }
       
        /// <summary>
        /// The same rule as the other position setters applies: null is assigned, and a
        /// non-IPosition value throws InvalidCastException.
        /// </summary>
        internal static void SetCurrentDesignPosition(
          object target,
          object value)
        {
            ((IRoadSurveyResult)target).CurrentDesignPosition = (IPosition)value;
        }

        /// <summary>
        /// This is the flag for GetRRStakeDefinedChainage, which returns its property regardless.
        /// </summary>
        internal static bool GetRRStakeDefinedChainageSpecified(
          object source)
        {
            return ((RoadRunnerCommon)source).RRStakeDefinedChainageSpecified;
        }

        internal static double GetRRStakeDefinedChainage(
          object source)
        {
            return ((RoadRunnerCommon)source).RRStakeDefinedChainage;
        }
       
        internal static void SetDefinedChainage(
          object target,
          double value)
        {
            ((IRoadSurveyResult)target).DefinedChainage = value;
        }
      
        /// <summary>
        /// This flag is read from the road element type, not RoadRunnerCommon, so it needs a source
        /// of that type.
        /// </summary>
        internal static bool GetRoadVerticalAlignmentSquareOffsetSpecified(
          object source)
        {
            return ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)source).RoadVerticalAlignmentSquareOffsetSpecified;
        }
       
        internal static double GetRoadVerticalAlignmentSquareOffset(
          object source)
        {
            return ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)source).RoadVerticalAlignmentSquareOffset;
        }
       
        /// <summary>
        /// VerticalAlignmentOffset is written as given on the IRoadSurveyResult.
        /// </summary>
        internal static void SetVerticalAlignmentOffset(
          object target,
          double value)
        {
            ((IRoadSurveyResult)target).VerticalAlignmentOffset = value;
        }
       
        internal static bool GetRoadLengthVerticalAlignmentSpecified(
          object source)
        {
            return ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)source).RoadLengthVerticalAlignmentSpecified;
        }
      
        internal static double GetRoadLengthVerticalAlignment(
          object source)
        {
            return ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)source).RoadLengthVerticalAlignment;
        }
     
        /// <summary>
        /// This is the flag for GetRoadActualHeight, which returns its property regardless.
        /// </summary>
        internal static bool GetRoadActualHeightSpecified(object source)
        {
            return ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)source).RoadActualHeightSpecified;
        }

        internal static double GetRoadActualHeight(
          object source)
        {
            return ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)source).RoadActualHeight;
        }

        internal static void SetHeightAtEndOfVerticalAlignment(
          object target,
          double value)
        {
            ((IRoadSurveyResult)target).HeightAtEndOfVerticalAlignment = value;
        }

        /// <summary>
        /// This is the flag for GetRRHeightDiffCentreLine. The value getter does not check it.
        /// </summary>
        internal static bool GetRRHeightDiffCentreLineSpecified(
          object source)
        {
            return ((RoadRunnerCommon)source).RRHeightDiffCentreLineSpecified;
        }

        internal static double GetRRHeightDiffCentreLine(
          object source)
        {
            return ((RoadRunnerCommon)source).RRHeightDiffCentreLine;
        }
       
        internal static void SetDeltaHeightCenterline(
          object target,
          double value)
        {
            ((IRoadSurveyResult)target).DeltaHeightCenterline = value;
        }
 
        /// <summary>
        /// This is the flag for GetRRNearestTangentPoint. The value getter does not check it.
        /// </summary>
        internal static bool GetRRNearestTangentPointSpecified(
          object source)
        {
            return ((RoadRunnerCommon)source).RRNearestTangentPointSpecified;
        }
       
        internal static double GetRRNearestTangentPoint(
          object source)
        {
            return ((RoadRunnerCommon)source).RRNearestTangentPoint;
        }
      
        internal static void SetDeltaChainageToHorizontalTangentPoint(
          object target,
          double value)
        {
            ((IRoadSurveyResult)target).DeltaChainageToHorizontalTangentPoint = value;
        }
       
        /// <summary>
        /// The vertical tangent point value is returned unchanged from the RoadRunnerCommon source.
        /// </summary>
        internal static double GetRRNearestVerticalTangentPoint(
          object source)
        {
            return ((RoadRunnerCommon)source).RRNearestVerticalTangentPoint;
        }
       
        internal static void SetDeltaChainageToVerticalTangentPoint(
          object target,
          double value)
        {
            ((IRoadSurveyResult)target).DeltaChainageToVerticalTangentPoint = value;
        }
      
        /// <summary>
        /// This flag is read from the road element type; check it before GetRoadSquareSlopeDist.
        /// </summary>
        internal static bool GetRoadSquareSlopeDistSpecified(object source)
        {
            return ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)source).RoadSquareSlopeDistSpecified;
        }
       
        internal static double GetRoadSquareSlopeDist(object source)
        {
            return ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)source).RoadSquareSlopeDist;
        }
       
        internal static void SetPerpendicularSlopeDistance(
          object target,
          double value)
        {
            ((IRoadSurveyResult)target).PerpendicularSlopeDistance = value;
        }
       
        /// <summary>
        /// This is the flag for GetRRStakeCheckOffset, which returns its property regardless.
        /// </summary>
        internal static bool GetRRStakeCheckOffsetSpecified(
          object source)
        {
            return ((RoadRunnerCommon)source).RRStakeCheckOffsetSpecified;
        }
       
        internal static double GetRRStakeCheckOffset(object source)
        {
            return ((RoadRunnerCommon)source).RRStakeCheckOffset;
        }
        
        /// <summary>
        /// HorizontalOffsetReferenceFeature is written as given, with no range or sign check.
        /// </summary>
        internal static void SetHorizontalOffsetReferenceFeature(
          object target,
          double value)
        {
            ((IRoadSurveyResult)target).HorizontalOffsetReferenceFeature = value;
        }
       
        /// <summary>
        /// This is the flag for GetRRStakeCheckHeightDiff. The two are separate reads of the same
        /// source object.
        /// </summary>
        internal static bool GetRRStakeCheckHeightDiffSpecified(object source)
        {
            return ((RoadRunnerCommon)source).RRStakeCheckHeightDiffSpecified;
        }
       
        internal static double GetRRStakeCheckHeightDiff(
          object source)
        {
            return ((RoadRunnerCommon)source).RRStakeCheckHeightDiff;
        }

        /// <summary>
        /// The actual and defined angle flags read two different properties, so each reflects only
        /// its own Specified value.
        /// </summary>
        internal static bool GetRoadActualAngletoAlignmentSpecified(
          object source)
        {
            return ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)source).RoadActualAngletoAlignmentSpecified;
        }
        internal static bool GetRoadDefinedAngleToAlignmentSpecified(
          object source)
        {
            return ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)source).RoadDefinedAngleToAlignmentSpecified;
        }
       
        internal static double GetRoadDefinedAngleToAlignment(
          object source)
        {
            return ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)source).RoadDefinedAngleToAlignment;
        }
     
        /// <summary>
        /// DefinedOffsetAngletoAlignment receives the double unchanged; no angular normalisation
        /// happens here.
        /// </summary>
        internal static void SetDefinedOffsetAngletoAlignment(
          object target,
          double value)
        {
            ((IRoadSurveyResult)target).DefinedOffsetAngletoAlignment = value;
        }
 
        /// <summary>
        /// The direction method is returned as object, while SetOffsetDirection takes an
        /// OffsetDirectionKind. The object must therefore be converted before the setter is called,
        /// because no conversion happens in these accessors.
        /// </summary>
        internal static object GetRROffsetDirectionMethod(object source)
        {
            return ((RoadRunnerCommon)source).RROffsetDirectionMethod;
        }
 
        /// <summary>
        /// The value parameter is a typed enum, so no cast of the value can fail. Any underlying
        /// value, even one outside the declared members, is assigned.
        /// </summary>
        internal static void SetOffsetDirection(
          object target,
          OffsetDirectionKind value)
        {
            ((IRoadSurveyResult)target).OffsetDirection = value;
        }
      
        /// <summary>
        /// The layer name is returned as object. SetReferenceDtmName accepts it only if it is a
        /// string or null.
        /// </summary>
        internal static object GetRRDTM2ndLayerName(object source)
        {
            return ((RoadRunnerCommon)source).RRDTM2ndLayerName;
        }

        internal static bool GetRRDTMHeightDiff2ndLayerSpecified(
          object source)
        {
            return ((RoadRunnerCommon)source).RRDTMHeightDiff2ndLayerSpecified;
        }
     
        /// <summary>
        /// The flow direction is returned as object with no conversion.
        /// </summary>
        internal static object GetRRDTMFlowDir2ndLayer(object source)
        {
            return ((RoadRunnerCommon)source).RRDTMFlowDir2ndLayer;
        }
     
        /// <summary>
        /// Unlike the other result setters, this one casts the target to the concrete
        /// RoadReferenceDTMSurveyResult, so only that class or a subclass is accepted.
        /// </summary>
        internal static void SetReferenceDtmName(
          object target,
          object value)
        {
            ((RoadReferenceDTMSurveyResult)target).Name = (string)value;
        }
       
        /// <summary>
        /// This is the flag for GetRRDTMHeight2ndLayer, which returns its property regardless of
        /// the flag.
        /// </summary>
        internal static bool GetRRDTMHeight2ndLayerSpecified(object source)
        {
            return ((RoadRunnerCommon)source).RRDTMHeight2ndLayerSpecified;
        }
       
        internal static double GetRRDTMHeight2ndLayer(object source)
        {
            return ((RoadRunnerCommon)source).RRDTMHeight2ndLayer;
        }
  }
}
