using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Data.LandXml.HeXml.V17;

using GeodeticDatumKind = Alrinor.Sprout.Data.LandXml.HeXml.V17.GeodeticDatumKind;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml17FileExport : LandXml12FileExport
    {
        /// <summary>
        /// The file is built from many small static accessors, each taking the source or target as
        /// object and casting it to one concrete type. This lets them serve as uniform get and set
        /// delegates. Passing the wrong type throws InvalidCastException, and a null target throws
        /// NullReferenceException; neither is caught here.
        /// </summary>
        internal static void SetStakeoutDesignPointEllHeight(object target, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)target).DesignPointEllHeight = value;
        }

        /// <summary>
        /// The azimuth is passed on exactly as the point stakeout result holds it, with no unit or
        /// range conversion.
        /// </summary>
        internal static double GetPointStakeoutAzimuth(object source)
        {
            return ((IPointStakeoutResult)source).Azimuth;
        }

        /// <summary>
        /// This follows the XmlSerializer convention: a value-type member named X is written only
        /// when its XSpecified flag is true. Setting StakedPointAzimuth alone leaves the attribute
        /// out of the file, so set both.
        /// </summary>
        internal static void SetStakeoutStakedPointAzimuthSpecified(object target, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)target).StakedPointAzimuthSpecified = value;
        }

        /// <summary>
        /// Pair this with SetStakeoutStakedPointAzimuthSpecified(true), or the value is kept in
        /// memory but not serialized.
        /// </summary>
        internal static void SetStakeoutStakedPointAzimuth(object target, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)target).StakedPointAzimuth = value;
        }

        /// <summary>
        /// The height offset is read unchanged from the point stakeout result; the sign and unit
        /// are whatever that result uses.
        /// </summary>
        internal static double GetPointStakeoutHeightOffset(object source)
        {
            return ((IPointStakeoutResult)source).HeightOffset;
        }

        /// <summary>
        /// Without this flag set to true, DesignPointHeightOffset is not written, even when its
        /// value is non-zero.
        /// </summary>
        internal static void SetStakeoutDesignPointHeightOffsetSpecified(object target, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)target).DesignPointHeightOffsetSpecified = value;
        }

        internal static void SetStakeoutDesignPointHeightOffset(object target, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)target).DesignPointHeightOffset = value;
        }

        /// <summary>
        /// This controls whether the StakeoutDTMHeight member is serialized at all; false omits it
        /// whatever its value.
        /// </summary>
        internal static void SetStakeoutDtmHeightSpecified(object target, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)target).StakeoutDTMHeightSpecified = value;
        }

        internal static void SetStakeoutDtmHeight(object target, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)target).StakeoutDTMHeight = value;
        }

        /// <summary>
        /// The 1D, 2D and 3D coordinate differences each have their own flag. Each one is written
        /// independently, so a result can carry any subset of them.
        /// </summary>
        internal static void SetStakeout1DCoordDiffSpecified(object target, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)target).Stakeout1DCoordDiffSpecified = value;
        }

        /// <summary>
        /// The value appears in the file only when Stakeout1DCoordDiffSpecified is true.
        /// </summary>
        internal static void SetStakeout1DCoordDiff(object target, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)target).Stakeout1DCoordDiff = value;
        }

        /// <summary>
        /// The 2D difference is written only when this flag is true.
        /// </summary>
        internal static void SetStakeout2DCoordDiffSpecified(object target, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)target).Stakeout2DCoordDiffSpecified = value;
        }

        internal static void SetStakeout2DCoordDiff(object target, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)target).Stakeout2DCoordDiff = value;
        }

        /// <summary>
        /// The 3D difference is written only when this flag is true.
        /// </summary>
        internal static void SetStakeout3DCoordDiffSpecified(object target, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)target).Stakeout3DCoordDiffSpecified = value;
        }

        internal static void SetStakeout3DCoordDiff(object target, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)target).Stakeout3DCoordDiff = value;
        }

        /// <summary>
        /// The value is assigned directly with no Specified flag set here, so whether it is written
        /// depends on the generated member.
        /// </summary>
        internal static void SetStakeoutEastingDiff(object target, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)target).StakeoutEastingDiff = value;
        }

        /// <summary>
        /// Gates serialization of StakeoutNorthingDiff; it is independent of the easting and height
        /// differences.
        /// </summary>
        internal static void SetStakeoutNorthingDiffSpecified(object target, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)target).StakeoutNorthingDiffSpecified = value;
        }

        internal static void SetStakeoutNorthingDiff(object target, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)target).StakeoutNorthingDiff = value;
        }

        /// <summary>
        /// Gates serialization of StakeoutHeightDiff; false omits the height difference from the
        /// file.
        /// </summary>
        internal static void SetStakeoutHeightDiffSpecified(object target, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)target).StakeoutHeightDiffSpecified = value;
        }

        internal static void SetStakeoutHeightDiff(object target, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)target).StakeoutHeightDiff = value;
        }

#if OTHER_VERSION // another version of GetTechnicalPointCount; the fuller one is built from HeXml17FileExport.ProjectionAndGnssAccessors.cs
        /// <summary>
        /// The source must be exactly a List&lt;TechnicalPoint&gt;; other collection types fail the
        /// cast. A null source throws rather than returning zero, and an empty list returns 0.
        /// </summary>
        internal static int GetTechnicalPointCount(object source)
        {
            return ((List<TechnicalPoint>)source).Count;
        }
#endif

        /// <summary>
        /// Any ICollection&lt;StakeoutApplication&gt; is accepted here. A null source throws
        /// instead of being counted as empty.
        /// </summary>
        internal static int GetStakeoutApplicationCount(object source)
        {
            return ((ICollection<StakeoutApplication>)source).Count;
        }

        /// <summary>
        /// The value must be an array of the exact element type, or null. A null value clears the
        /// element list, so the serializer writes no ApplicationStakeout entries.
        /// </summary>
        internal static void SetApplicationStakeouts(object target, object value)
        {
            ((HexagonLandXMLApplicationResults)target).ApplicationStakeout = (HexagonLandXMLApplicationResultsApplicationStakeout[])value;
        }

        /// <summary>
        /// The source must be a List of the generated refline measure type. A null source throws.
        /// </summary>
        internal static int GetReflineMeasureCount(object source)
        {
            return ((List<HexagonLandXMLApplicationResultsApplicationReflineMeasure>)source).Count;
        }

        /// <summary>
        /// A null value is accepted by the array cast and leaves the roads list empty; an array of
        /// any other element type throws.
        /// </summary>
        internal static void SetApplicationRoadRunnerRoads(object target, object value)
        {
            ((HexagonLandXMLApplicationResults)target).ApplicationRoadRunnerRoad = (HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad[])value;
        }

        /// <summary>
        /// This sets the datum kind of the generated schema type, not of the domain model, which is
        /// why the using alias above picks the V17 enum.
        /// </summary>
        internal static void SetRefLineDatumKind(object target, GeodeticDatumKind value)
        {
            ((RefLineCommon)target).RefLineDatumKind = value;
        }

        /// <summary>
        /// The base point easting is written only when this flag is true; easting and northing have
        /// separate flags.
        /// </summary>
        internal static void SetRefLineBasePointEastSpecified(object target, bool value)
        {
            ((RefLineCommon)target).RefLineBasePointEastSpecified = value;
        }

        internal static void SetRefLineBasePointEast(object target, double value)
        {
            ((RefLineCommon)target).RefLineBasePointEast = value;
        }

        internal static void SetRefLineBasePointNorthSpecified(object target, bool value)
        {
            ((RefLineCommon)target).RefLineBasePointNorthSpecified = value;
        }

        /// <summary>
        /// The hinge distances and offsets come straight from the reference line survey result with
        /// no rounding.
        /// </summary>
        internal static double GetReferenceLineHorizontalDistanceHinge(object source)
        {
            return ((IReferenceLinmiviLorResult)source).HorizontalDistanceHinge;
        }

        internal static void SetRefLineMeasHDHinge(object target, double value)
        {
            ((RefLineCommon)target).RefLineMeasHDHinge = value;
        }

        /// <summary>
        /// The slope distance to the hinge is written only when this flag is true; the horizontal
        /// distance is set without a flag here.
        /// </summary>
        internal static void SetRefLineMeasSDHingeSpecified(object target, bool value)
        {
            ((RefLineCommon)target).RefLineMeasSDHingeSpecified = value;
        }

        internal static void SetRefLineMeasSDHinge(object target, double value)
        {
            ((RefLineCommon)target).RefLineMeasSDHinge = value;
        }

        internal static void SetRefLineMeasStkOffset(object target, double value)
        {
            ((RefLineCommon)target).RefLineMeasStkOffset = value;
        }

        internal static double GetReferenceLineHorizontalOffsetHinge(object source)
        {
            return ((IReferenceLinmiviLorResult)source).HorizontalOffsetHinge;
        }

        internal static double GetReferenceLineVerticalOffsetHinge(object source)
        {
            return ((IReferenceLinmiviLorResult)source).VerticalOffsetHinge;
        }

        /// <summary>
        /// The vertical design hinge value is written only when this flag is true.
        /// </summary>
        internal static void SetRefLineDesignHingeVertSpecified(object target, bool value)
        {
            ((RefLineCommon)target).RefLineDesignHingeVertSpecified = value;
        }

        internal static void SetRefLineDesignHingeVert(object target, double value)
        {
            ((RefLineCommon)target).RefLineDesignHingeVert = value;
        }

        internal static double GetReferenceLineHorizontalDistanceStartPoint(object source)
        {
            return ((IReferenceLinmiviLorResult)source).HorizontalDistanceStartPoint;
        }

        /// <summary>
        /// The start and end distances, the design chainage and the measured chainage each have
        /// their own flag. Setting one of them does not enable the others.
        /// </summary>
        internal static void SetRefLineMeasStkDistStartSpecified(object target, bool value)
        {
            ((RefLineCommon)target).RefLineMeasStkDistStartSpecified = value;
        }

        internal static void SetRefLineMeasStkDesignChainageSpecified(object target, bool value)
        {
            ((RefLineCommon)target).RefLineMeasStkDesignChainageSpecified = value;
        }

        internal static void SetRefLineMeasStkChainage(object target, double value)
        {
            ((RefLineCommon)target).RefLineMeasStkChainage = value;
        }

        internal static double GetReferenceLineHorizontalDistanceEndPoint(object source)
        {
            return ((IReferenceLinmiviLorResult)source).HorizontalDistanceEndPoint;
        }

        internal static void SetRefLineMeasStkDistEndSpecified(object target, bool value)
        {
            ((RefLineCommon)target).RefLineMeasStkDistEndSpecified = value;
        }

        internal static void SetRefLineMeasStkDistEnd(object target, double value)
        {
            ((RefLineCommon)target).RefLineMeasStkDistEnd = value;
        }

        internal static double GetReferenceLineSlopeRatioDesign(object source)
        {
            return ((IReferenceLinmiviLorResult)source).SlopeRatioDesign;
        }

        internal static void SetRefLineDesignSlopeRatio(object target, double value)
        {
            ((RefLineCommon)target).RefLineDesignSlopeRatio = value;
        }

        /// <summary>
        /// A null value is stored as null and the attribute is then omitted. A non-string value
        /// throws InvalidCastException.
        /// </summary>
        internal static void SetRefLineType(object target, object value)
        {
            ((RefLineCommon)target).RefLineType = (string)value;
        }

        /// <summary>
        /// The result is returned as object so it fits the same delegate shape as the other
        /// getters; a caller must cast it back.
        /// </summary>
        internal static object GetLineSegmentFeatureId(object source)
        {
            return ((IStakeoutLineSegmentParameter)source).FeatureId;
        }

        /// <summary>
        /// The value must be a string or null; the cast does no conversion.
        /// </summary>
        internal static void SetRefLineId(object target, object value)
        {
            ((RefLineCommon)target).RefLine_ID = (string)value;
        }

        /// <summary>
        /// The position is returned as object. Its coordinates are read later through other
        /// accessors such as IsPositionHeightEllipsoidal.
        /// </summary>
        internal static object GetLineSegmentStartPosition(object source)
        {
            return ((IStakeoutLineSegmentParameter)source).StartPosition;
        }

        internal static object GetLineSegmentEndPosition(object source)
        {
            return ((IStakeoutLineSegmentParameter)source).EndPosition;
        }

        internal static object GetLineSegmentStartPointId(object source)
        {
            return ((IStakeoutLineSegmentParameter)source).StartPointId;
        }

        /// <summary>
        /// A null id leaves the start point ID attribute unset in the output.
        /// </summary>
        internal static void SetRefLineStartPointId(object target, object value)
        {
            ((RefLineCommon)target).RefLineStartPointID = (string)value;
        }

        /// <summary>
        /// The start point easting, northing and orthometric height are each gated by their own
        /// flag.
        /// </summary>
        internal static void SetRefLineStartPointEastSpecified(object target, bool value)
        {
            ((RefLineCommon)target).RefLineStartPointEastSpecified = value;
        }

        internal static void SetRefLineStartPointEast(object target, double value)
        {
            ((RefLineCommon)target).RefLineStartPointEast = value;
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
        /// Orthometric height is the attribute used for the reference line start point, and it is
        /// written only when this flag is true.
        /// </summary>
        internal static void SetRefLineStartPointOrthoHeightSpecified(object target, bool value)
        {
            ((RefLineCommon)target).RefLineStartPointOrthoHeightSpecified = value;
        }

        internal static void SetRefLineStartPointOrthoHeight(object target, double value)
        {
            ((RefLineCommon)target).RefLineStartPointOrthoHeight = value;
        }

        internal static void SetRefLineEndPointId(object target, object value)
        {
            ((RefLineCommon)target).RefLineEndPointID = (string)value;
        }

        internal static void SetRefLineEndPointNorthSpecified(object target, bool value)
        {
            ((RefLineCommon)target).RefLineEndPointNorthSpecified = value;
        }

        internal static void SetRefLineEndPointNorth(object target, double value)
        {
            ((RefLineCommon)target).RefLineEndPointNorth = value;
        }

        /// <summary>
        /// The end point orthometric height is written only when this flag is true.
        /// </summary>
        internal static void SetRefLineEndPointOrthoHtSpecified(object target, bool value)
        {
            ((RefLineCommon)target).RefLineEndPointOrthoHtSpecified = value;
        }

        internal static void SetRefLineEndPointOrthoHt(object target, double value)
        {
            ((RefLineCommon)target).RefLineEndPointOrthoHt = value;
        }

        /// <summary>
        /// The line length is written only when this flag is true; 0 with the flag set is still
        /// written as 0.
        /// </summary>
        internal static void SetRefLineLengthSpecified(object target, bool value)
        {
            ((RefLineCommon)target).RefLineLengthSpecified = value;
        }

        internal static void SetRefLineLength(object target, double value)
        {
            ((RefLineCommon)target).RefLineLength = value;
        }

        internal static double GetLineSegmentAzimuth(object source)
        {
            return ((IStakeoutLineSegmentParameter)source).Azimuth;
        }

        /// <summary>
        /// The azimuth is taken from the line segment parameter without conversion and written only
        /// when this flag is true.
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
        /// The grade is written only when this flag is true.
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
        /// The arc accessors take IStakeoutArcParameter, while the line accessors take
        /// IStakeoutLineSegmentParameter. A source of the other kind fails the cast.
        /// </summary>
        internal static object GetArcFeatureId(object source)
        {
            return ((IStakeoutArcParameter)source).FeatureId;
        }

        internal static object GetArcStartPosition(object source)
        {
            return ((IStakeoutArcParameter)source).StartPosition;
        }

        internal static void SetRefLineArcStartPointId(object target, object value)
        {
            ((RefLineCommon)target).RefLineArcStartPointID = (string)value;
        }

        /// <summary>
        /// The arc start point coordinates each need their own Specified flag before they are
        /// written.
        /// </summary>
        internal static void SetRefLineArcStartPointEastingSpecified(object target, bool value)
        {
            ((RefLineCommon)target).RefLineArcStartPointEastingSpecified = value;
        }

        internal static void SetRefLineArcStartPointEasting(object target, double value)
        {
            ((RefLineCommon)target).RefLineArcStartPointEasting = value;
        }

        internal static void SetRefLineArcStartPointNorthingSpecified(object target, bool value)
        {
            ((RefLineCommon)target).RefLineArcStartPointNorthingSpecified = value;
        }

        internal static void SetRefLineArcStartPointNorthing(object target, double value)
        {
            ((RefLineCommon)target).RefLineArcStartPointNorthing = value;
        }

        /// <summary>
        /// The arc start height is written only when this flag is true.
        /// </summary>
        internal static void SetRefLineArcStartPointOrthoHtSpecified(object target, bool value)
        {
            ((RefLineCommon)target).RefLineArcStartPointOrthoHtSpecified = value;
        }

        internal static void SetRefLineArcStartPointOrthoHt(object target, double value)
        {
            ((RefLineCommon)target).RefLineArcStartPointOrthoHt = value;
        }

        internal static object GetArcMidPointId(object source)
        {
            return ((IStakeoutArcParameter)source).MidPointId;
        }

        internal static void SetRefLineArc2ndPointId(object target, object value)
        {
            ((RefLineCommon)target).RefLineArc2ndPointID = (string)value;
        }

        internal static object GetArcMidPosition(object source)
        {
            return ((IStakeoutArcParameter)source).MidPosition;
        }

        /// <summary>
        /// The second arc point easting is written only when this flag is true.
        /// </summary>
        internal static void SetRefLineArc2ndPointEastingSpecified(object target, bool value)
        {
            ((RefLineCommon)target).RefLineArc2ndPointEastingSpecified = value;
        }

        internal static void SetRefLineArc2ndPointEasting(object target, double value)
        {
            ((RefLineCommon)target).RefLineArc2ndPointEasting = value;
        }

        internal static void SetRefLineArc2ndPointNorthing(object target, double value)
        {
            ((RefLineCommon)target).RefLineArc2ndPointNorthing = value;
        }

        /// <summary>
        /// The second arc point height is written only when this flag is true.
        /// </summary>
        internal static void SetRefLineArc2ndPointOrthoHtSpecified(object target, bool value)
        {
            ((RefLineCommon)target).RefLineArc2ndPointOrthoHtSpecified = value;
        }

        internal static void SetRefLineArc2ndPointOrthoHt(object target, double value)
        {
            ((RefLineCommon)target).RefLineArc2ndPointOrthoHt = value;
        }

        internal static object GetArcEndPointId(object source)
        {
            return ((IStakeoutArcParameter)source).EndPointId;
        }

        internal static void SetRefLineArcEndPointId(object target, object value)
        {
            ((RefLineCommon)target).RefLineArcEndPointID = (string)value;
        }

        internal static object GetArcEndPosition(object source)
        {
            return ((IStakeoutArcParameter)source).EndPosition;
        }

        /// <summary>
        /// The arc end easting and northing each have separate flags.
        /// </summary>
        internal static void SetRefLineArcEndPointEastingSpecified(object target, bool value)
        {
            ((RefLineCommon)target).RefLineArcEndPointEastingSpecified = value;
        }

        internal static void SetRefLineArcEndPointNorthingSpecified(object target, bool value)
        {
            ((RefLineCommon)target).RefLineArcEndPointNorthingSpecified = value;
        }

        internal static void SetRefLineArcEndPointNorthing(object target, double value)
        {
            ((RefLineCommon)target).RefLineArcEndPointNorthing = value;
        }

        internal static void SetRefLineArcEndPointOrthoHt(object target, double value)
        {
            ((RefLineCommon)target).RefLineArcEndPointOrthoHt = value;
        }

        internal static double GetArcLength(object source)
        {
            return ((IStakeoutArcParameter)source).Length;
        }

        /// <summary>
        /// Both the arc length and the radius are written only when their flags are true.
        /// </summary>
        internal static void SetRefLineArcLengthSpecified(object target, bool value)
        {
            ((RefLineCommon)target).RefLineArcLengthSpecified = value;
        }

        internal static void SetRefLineArcLength(object target, double value)
        {
            ((RefLineCommon)target).RefLineArcLength = value;
        }

        internal static double GetArcRadius(object source)
        {
            return ((IStakeoutArcParameter)source).Radius;
        }

        internal static void SetRefLineArcRadiusSpecified(object target, bool value)
        {
            ((RefLineCommon)target).RefLineArcRadiusSpecified = value;
        }

        internal static void SetRefLineArcRadius(object target, double value)
        {
            ((RefLineCommon)target).RefLineArcRadius = value;
        }

        /// <summary>
        /// The reference feature is returned untyped; what it is depends on the stakeout parameter.
        /// </summary>
        internal static object GetReferenceFeature(object source)
        {
            return ((IStakeoutReferenceFeatureParameter)source).ReferenceFeature;
        }

        internal static double GetPointParameterChainage(object source)
        {
            return ((IStakeoutPointParameter)source).Chainage;
        }

        /// <summary>
        /// The chainage is written only when this flag is true; the offset and height offset
        /// setters have no flag here.
        /// </summary>
        internal static void SetRefLineChainageSpecified(object target, bool value)
        {
            ((RefLineCommon)target).RefLineChainageSpecified = value;
        }

        internal static void SetRefLineChainage(object target, double value)
        {
            ((RefLineCommon)target).RefLineChainage = value;
        }

        internal static double GetPointParameterHeightOffset(object source)
        {
            return ((IStakeoutPointParameter)source).HeightOffset;
        }

        internal static void SetRefLineHtOffset(object target, double value)
        {
            ((RefLineCommon)target).RefLineHtOffset = value;
        }

        internal static double GetPointParameterOffset(object source)
        {
            return ((IStakeoutPointParameter)source).Offset;
        }

        internal static void SetRefLineOffset(object target, double value)
        {
            ((RefLineCommon)target).RefLineOffset = value;
        }

        /// <summary>
        /// The design position of a road stakeout result is returned as object for use with the
        /// position accessors.
        /// </summary>
        internal static object GetRoadDesignPosition(object source)
        {
            return ((IRoadStakeoutResult)source).DesignPosition;
        }

        internal static void SetRRDesignPointEastingSpecified(object target, bool value)
        {
            ((RoadRunnerCommon)target).RRDesignPointEastingSpecified = value;
        }

        internal static void SetRRDesignPointEasting(object target, double value)
        {
            ((RoadRunnerCommon)target).RRDesignPointEasting = value;
        }

        internal static void SetRRDesignPointNorthingSpecified(object target, bool value)
        {
            ((RoadRunnerCommon)target).RRDesignPointNorthingSpecified = value;
        }

        internal static void SetRRDesignPointNorthing(object target, double value)
        {
            ((RoadRunnerCommon)target).RRDesignPointNorthing = value;
        }

        internal static void SetRRDesignPointOrthoHeight(object target, double value)
        {
            ((RoadRunnerCommon)target).RRDesignPointOrthoHeight = value;
        }

        /// <summary>
        /// This is the only accessor that calls a method on the source rather than reading a
        /// property. Its result comes from IPosition itself.
        /// </summary>
        internal static bool IsPositionHeightEllipsoidal(object source)
        {
            return ((IPosition)source).IsHeightEllipsoidal();
        }

        /// <summary>
        /// The ellipsoidal design height is written only when this flag is true; the orthometric
        /// setter has no flag here.
        /// </summary>
        internal static void SetRRDesignPointEllHeightSpecified(object target, bool value)
        {
            ((RoadRunnerCommon)target).RRDesignPointEllHeightSpecified = value;
        }

        internal static void SetRRDesignPointEllHeight(object target, double value)
        {
            ((RoadRunnerCommon)target).RRDesignPointEllHeight = value;
        }

        internal static double GetRoadStakeoutAzimuth(object source)
        {
            return ((IRoadStakeoutResult)source).Azimuth;
        }

        internal static double GetRoadStakeoutVerticalDistance(object source)
        {
            return ((IRoadStakeoutResult)source).VerticalDistance;
        }

        /// <summary>
        /// The 1D and 3D road differences are assigned without Specified flags in this file.
        /// </summary>
        internal static void SetRRStake1DDiff(object target, double value)
        {
            ((RoadRunnerCommon)target).RRStake1DDiff = value;
        }

        internal static double GetRoadStakeoutHorizontalDistance(object source)
        {
            return ((IRoadStakeoutResult)source).HorizontalDistance;
        }

        internal static double GetRoadStakeoutSlopeDistance(object source)
        {
            return ((IRoadStakeoutResult)source).SlopeDistance;
        }

        internal static void SetRRStake3DDiff(object target, double value)
        {
            ((RoadRunnerCommon)target).RRStake3DDiff = value;
        }

        internal static double GetRoadStakeoutDeltaEasting(object source)
        {
            return ((IRoadStakeoutResult)source).DeltaEasting;
        }

        /// <summary>
        /// The road easting, northing and height differences each have their own Specified flag.
        /// </summary>
        internal static void SetRRStakeEastingDiffSpecified(object target, bool value)
        {
            ((RoadRunnerCommon)target).RRStakeEastingDiffSpecified = value;
        }

        internal static void SetRRStakeEastingDiff(object target, double value)
        {
            ((RoadRunnerCommon)target).RRStakeEastingDiff = value;
        }

        internal static double GetRoadStakeoutDeltaNorthing(object source)
        {
            return ((IRoadStakeoutResult)source).DeltaNorthing;
        }

        internal static void SetRRStakeNorthingDiffSpecified(object target, bool value)
        {
            ((RoadRunnerCommon)target).RRStakeNorthingDiffSpecified = value;
        }

        internal static void SetRRStakeHeightDiffSpecified(object target, bool value)
        {
            ((RoadRunnerCommon)target).RRStakeHeightDiffSpecified = value;
        }
    }
}
