/*
 * Static accessors that reach into the HeXml V15 object model and into Sprout stakeout result and
 * parameter objects. They all take and return plain object or primitive values. Each getter casts
 * its argument to one concrete HeXml type and returns a single member. Each setter casts both the
 * target and the value and assigns one property. Optional numeric members come as a value getter
 * plus an Is...Specified getter, and only the flag says whether the value was given. Besides these
 * accessors there is a 32-bit FNV-1a string hash, a forwarder to the coordinate reference system
 * factory, and small slope and segment-kind conversions. No fields are kept, and every method is
 * static and works only on its arguments.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    using HeXml = Alrinor.Sprout.Data.LandXml.HeXml.V15;
	internal sealed partial class HeXml15FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Casts the argument to the RefLineStakeout application element and returns its RefLinePOI
        /// member as object. A different runtime type throws InvalidCastException, and a null
        /// argument throws NullReferenceException on the member access; the same holds for every
        /// getter below.
        /// </summary>
        internal static object GetRefLinePoi(object _)
        {
            return ((HeXml.HexagonLandXMLApplicationResultsApplicationRefLineStakeout)_).RefLinePOI;
        }

        /// <summary>
        /// Casts the target to ReferenceLineStakeoutResult and the value to string. A null value is
        /// stored as null, while a non-string value throws InvalidCastException before anything is
        /// assigned.
        /// </summary>
        internal static void SetDesignPointHorizontalType(object _, object __)
        {
            ((ReferenceLineStakeoutResult)_).DesignPointHorizontalType = (string)__;
        }

        /// <summary>
        /// Same cast as GetRefLinePoi, but returns the RefLineVertPOI member instead.
        /// </summary>
        internal static object GetRefLineVertPoi(object _)
        {
            return ((HeXml.HexagonLandXMLApplicationResultsApplicationRefLineStakeout)_).RefLineVertPOI;
        }

        /// <summary>
        /// Casts to RefLineCommon, so it accepts any object assignable to that type, not one
        /// particular application element.
        /// </summary>
        internal static double GetRefLineMeasSDHinge(object _)
        {
            return ((HeXml.RefLineCommon)_).RefLineMeasSDHinge;
        }

        /// <summary>
        /// Returns only the presence flag for the measured horizontal hinge distance, not the
        /// distance itself.
        /// </summary>
        internal static bool IsRefLineMeasHDHingeSpecified(object _)
        {
            return ((HeXml.RefLineCommon)_).RefLineMeasHDHingeSpecified;
        }

        /// <summary>
        /// The target must be castable to ReferenceLinmiviLorResult. The double is assigned as
        /// given, with no unit conversion in this setter.
        /// </summary>
        internal static void SetHorizontalDistanceHinge(object _, double __)
        {
            ((ReferenceLinmiviLorResult)_).HorizontalDistanceHinge = __;
        }

        /// <summary>
        /// Reads RRPointID through the RoadRunnerCommon view of the element and returns it
        /// uninterpreted.
        /// </summary>
        internal static object GetRRPointId(object _)
        {
            return ((HeXml.RoadRunnerCommon)_).RRPointID;
        }

        /// <summary>
        /// Returns RoadTaskType as object, without parsing or checking it.
        /// </summary>
        internal static object GetRoadTaskType(object _)
        {
            return ((HeXml.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)_).RoadTaskType;
        }

        /// <summary>
        /// Object-typed wrapper around the hash. The argument must be a string or null; anything
        /// else throws InvalidCastException.
        /// </summary>
        internal static uint GetStringHash(object _)
        {
            return ComputeStringHash((string)_);
        }

        /// <summary>
        /// Computes 32-bit FNV-1a over the UTF-16 code units. It starts from the offset basis, and
        /// for each char XORs the char in and then multiplies by the FNV prime. Null gives 0, while
        /// the empty string gives 2166136261, so the two stay distinct. Example for "A" (65):
        /// 2166136261 XOR 65 = 2166136196, and times 16777619 this wraps to 3289118412. For ASCII
        /// text this matches FNV-1a over the ASCII bytes, but other characters enter as whole
        /// 16-bit units.
        /// </summary>
        private static uint ComputeStringHash(string text)
        {
            uint hash = 0;
            if (text != null)
            {
                hash = 2166136261u;
                for (int i = 0; i < text.Length; i++)
                {
                    // The char converts implicitly to uint, so the XOR and the multiply are
                    // unsigned 32-bit. In the default unchecked context the overflow wraps modulo
                    // 2^32 instead of throwing.
                    hash = (text[i] ^ hash) * 16777619u;
                }
            }
            return hash;
        }

        /// <summary>
        /// Takes the HexagonLandXML root and returns its ApplicationResults. The four getters below
        /// cast their argument to HexagonLandXMLApplicationResults, so this result is what they
        /// expect.
        /// </summary>
        internal static object GetApplicationResults(object _)
        {
            return ((HeXml.HexagonLandXML)_).ApplicationResults;
        }

        /// <summary>
        /// Steps from ApplicationResults down to the stakeout application. The next three getters
        /// do the same for the other applications on the same parent object.
        /// </summary>
        internal static object GetApplicationStakeout(object _)
        {
            return ((HeXml.HexagonLandXMLApplicationResults)_).ApplicationStakeout;
        }

        internal static object GetApplicationReflineMeasure(object _)
        {
            return ((HeXml.HexagonLandXMLApplicationResults)_).ApplicationReflineMeasure;
        }

        internal static object GetApplicationRefLineStakeout(object _)
        {
            return ((HeXml.HexagonLandXMLApplicationResults)_).ApplicationRefLineStakeout;
        }

        /// <summary>
        /// Returns the road-runner child. GetRoadTaskType and the Road...StringlineName getters
        /// cast their argument to HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.
        /// </summary>
        internal static object GetApplicationRoadRunnerRoad(object _)
        {
            return ((HeXml.HexagonLandXMLApplicationResults)_).ApplicationRoadRunnerRoad;
        }

        /// <summary>
        /// All the RefLine getters in this file cast to RefLineCommon. One object therefore serves
        /// for line, arc, base point, hinge and chainage values alike.
        /// </summary>
        internal static object GetRefLineId(object _)
        {
            return ((HeXml.RefLineCommon)_).RefLine_ID;
        }

        /// <summary>
        /// Arc data has start, second and end points, and each ID has a matching
        /// StakeoutArcParameter setter. The XML's second point is stored as MidPointId.
        /// </summary>
        internal static object GetRefLineArcStartPointId(object _)
        {
            return ((HeXml.RefLineCommon)_).RefLineArcStartPointID;
        }

        /// <summary>
        /// The string cast passes a null ID through unchanged.
        /// </summary>
        internal static void SetArcStartPointId(object _, object __)
        {
            ((StakeoutArcParameter)_).StartPointId = (string)__;
        }

        /// <summary>
        /// The easting is returned as stored. Only IsRefLineArcStartPointEastingSpecified tells
        /// whether it was actually given.
        /// </summary>
        internal static double GetRefLineArcStartPointEasting(object _)
        {
            return ((HeXml.RefLineCommon)_).RefLineArcStartPointEasting;
        }

        internal static bool IsRefLineArcStartPointEastingSpecified(object _)
        {
            return ((HeXml.RefLineCommon)_).RefLineArcStartPointEastingSpecified;
        }

        internal static bool IsRefLineArcStartPointNorthingSpecified(object _)
        {
            return ((HeXml.RefLineCommon)_).RefLineArcStartPointNorthingSpecified;
        }

        /// <summary>
        /// The arc start OrthoHt value is paired with IsRefLineArcStartPointOrthoHtSpecified for
        /// presence.
        /// </summary>
        internal static double GetRefLineArcStartPointOrthoHt(object _)
        {
            return ((HeXml.RefLineCommon)_).RefLineArcStartPointOrthoHt;
        }

        internal static bool IsRefLineArcStartPointOrthoHtSpecified(object _)
        {
            return ((HeXml.RefLineCommon)_).RefLineArcStartPointOrthoHtSpecified;
        }

        /// <summary>
        /// The value must already implement IPosition. Passing a bare double or array throws
        /// InvalidCastException.
        /// </summary>
        internal static void SetArcStartPosition(object _, object __)
        {
            ((StakeoutArcParameter)_).StartPosition = (IPosition)__;
        }

        /// <summary>
        /// The XML calls this the second point, but SetArcMidPointId stores it on the parameter as
        /// MidPointId.
        /// </summary>
        internal static object GetRefLineArc2ndPointId(object _)
        {
            return ((HeXml.RefLineCommon)_).RefLineArc2ndPointID;
        }

        internal static void SetArcMidPointId(object _, object __)
        {
            ((StakeoutArcParameter)_).MidPointId = (string)__;
        }

        internal static bool IsRefLineArc2ndPointEastingSpecified(object _)
        {
            return ((HeXml.RefLineCommon)_).RefLineArc2ndPointEastingSpecified;
        }

        /// <summary>
        /// The second point's northing carries its own Specified flag, just like the start and end
        /// coordinates.
        /// </summary>
        internal static double GetRefLineArc2ndPointNorthing(object _)
        {
            return ((HeXml.RefLineCommon)_).RefLineArc2ndPointNorthing;
        }

        internal static bool IsRefLineArc2ndPointNorthingSpecified(object _)
        {
            return ((HeXml.RefLineCommon)_).RefLineArc2ndPointNorthingSpecified;
        }

        internal static double GetRefLineArc2ndPointOrthoHt(object _)
        {
            return ((HeXml.RefLineCommon)_).RefLineArc2ndPointOrthoHt;
        }

        /// <summary>
        /// Mid-position counterpart of SetArcStartPosition, with the same IPosition cast rule.
        /// </summary>
        internal static void SetArcMidPosition(object _, object __)
        {
            ((StakeoutArcParameter)_).MidPosition = (IPosition)__;
        }

        internal static object GetRefLineArcEndPointId(object _)
        {
            return ((HeXml.RefLineCommon)_).RefLineArcEndPointID;
        }

        internal static void SetArcEndPointId(object _, object __)
        {
            ((StakeoutArcParameter)_).EndPointId = (string)__;
        }

        internal static double GetRefLineArcEndPointEasting(object _)
        {
            return ((HeXml.RefLineCommon)_).RefLineArcEndPointEasting;
        }

        internal static bool IsRefLineArcEndPointEastingSpecified(object _)
        {
            return ((HeXml.RefLineCommon)_).RefLineArcEndPointEastingSpecified;
        }

        /// <summary>
        /// The arc end uses the Easting/Northing spellings, the same as the arc start.
        /// </summary>
        internal static double GetRefLineArcEndPointNorthing(object _)
        {
            return ((HeXml.RefLineCommon)_).RefLineArcEndPointNorthing;
        }

        internal static bool IsRefLineArcEndPointNorthingSpecified(object _)
        {
            return ((HeXml.RefLineCommon)_).RefLineArcEndPointNorthingSpecified;
        }

        internal static bool IsRefLineArcEndPointOrthoHtSpecified(object _)
        {
            return ((HeXml.RefLineCommon)_).RefLineArcEndPointOrthoHtSpecified;
        }

        internal static void SetArcEndPosition(object _, object __)
        {
            ((StakeoutArcParameter)_).EndPosition = (IPosition)__;
        }

        /// <summary>
        /// Arc length and radius each come as a flag and value pair. Both doubles are returned as
        /// stored, with no unit handling.
        /// </summary>
        internal static bool IsRefLineArcLengthSpecified(object _)
        {
            return ((HeXml.RefLineCommon)_).RefLineArcLengthSpecified;
        }

        internal static double GetRefLineArcLength(object _)
        {
            return ((HeXml.RefLineCommon)_).RefLineArcLength;
        }

        internal static bool IsRefLineArcRadiusSpecified(object _)
        {
            return ((HeXml.RefLineCommon)_).RefLineArcRadiusSpecified;
        }

        internal static double GetRefLineArcRadius(object _)
        {
            return ((HeXml.RefLineCommon)_).RefLineArcRadius;
        }

        /// <summary>
        /// Returns the enum unboxed. Its type matches the first parameter of
        /// InvokeCreateCoordinateReferenceSystem, so the value can be passed there directly.
        /// </summary>
        internal static HeXml.CoordSysKind GetRefLineCoordSysKind(object _)
        {
            return ((HeXml.RefLineCommon)_).RefLineCoordSysKind;
        }

        /// <summary>
        /// Forwards all six arguments unchanged and in the same order, and returns the result as
        /// object. Each kind value travels together with its own Specified flag, so this forwarder
        /// itself never decides on presence.
        /// </summary>
        internal static object InvokeCreateCoordinateReferenceSystem(HeXml.CoordSysKind coordinateKindType, bool isCoordinateKindTypeSpecified, HeXml.GeodeticDatumKind geodeticDatumKindType, bool isGeodeticDatumKindTypeSpecified, HeXml.HeightKindType heightKindType, bool isHeightKindTypeSpecified)
        {
            return CreateCoordinateReferenceSystem(coordinateKindType, isCoordinateKindTypeSpecified, geodeticDatumKindType, isGeodeticDatumKindTypeSpecified, heightKindType, isHeightKindTypeSpecified);
        }

        /// <summary>
        /// Straight lines spell their members differently from arcs: East/North instead of
        /// Easting/Northing. The start point uses OrthoHeight but the end point uses OrthoHt, so
        /// member names must be matched exactly.
        /// </summary>
        internal static object GetRefLineStartPointId(object _)
        {
            return ((HeXml.RefLineCommon)_).RefLineStartPointID;
        }

        /// <summary>
        /// Targets StakeoutLineSegmentParameter rather than the arc parameter type, even though the
        /// property name StartPointId is the same.
        /// </summary>
        internal static void SetLineStartPointId(object _, object __)
        {
            ((StakeoutLineSegmentParameter)_).StartPointId = (string)__;
        }

        internal static double GetRefLineStartPointEast(object _)
        {
            return ((HeXml.RefLineCommon)_).RefLineStartPointEast;
        }

        internal static bool IsRefLineStartPointEastSpecified(object _)
        {
            return ((HeXml.RefLineCommon)_).RefLineStartPointEastSpecified;
        }

        internal static bool IsRefLineStartPointNorthSpecified(object _)
        {
            return ((HeXml.RefLineCommon)_).RefLineStartPointNorthSpecified;
        }

        internal static double GetRefLineStartPointOrthoHeight(object _)
        {
            return ((HeXml.RefLineCommon)_).RefLineStartPointOrthoHeight;
        }

        internal static bool IsRefLineStartPointOrthoHeightSpecified(object _)
        {
            return ((HeXml.RefLineCommon)_).RefLineStartPointOrthoHeightSpecified;
        }

        internal static object GetRefLineEndPointId(object _)
        {
            return ((HeXml.RefLineCommon)_).RefLineEndPointID;
        }

        internal static double GetRefLineEndPointEast(object _)
        {
            return ((HeXml.RefLineCommon)_).RefLineEndPointEast;
        }

        internal static bool IsRefLineEndPointEastSpecified(object _)
        {
            return ((HeXml.RefLineCommon)_).RefLineEndPointEastSpecified;
        }

        /// <summary>
        /// Note the spelling: the end point uses OrthoHt, while the start point getter above uses
        /// OrthoHeight.
        /// </summary>
        internal static double GetRefLineEndPointOrthoHt(object _)
        {
            return ((HeXml.RefLineCommon)_).RefLineEndPointOrthoHt;
        }

        internal static bool IsRefLineEndPointOrthoHtSpecified(object _)
        {
            return ((HeXml.RefLineCommon)_).RefLineEndPointOrthoHtSpecified;
        }

        /// <summary>
        /// Sets the segment's end position and needs an IPosition, like the arc position setters.
        /// </summary>
        internal static void SetLineEndPosition(object _, object __)
        {
            ((StakeoutLineSegmentParameter)_).EndPosition = (IPosition)__;
        }

        internal static bool IsRefLineLengthSpecified(object _)
        {
            return ((HeXml.RefLineCommon)_).RefLineLengthSpecified;
        }

        internal static double GetRefLineLength(object _)
        {
            return ((HeXml.RefLineCommon)_).RefLineLength;
        }

        /// <summary>
        /// Length is copied as given. Nothing here checks it against the distance between the start
        /// and end positions.
        /// </summary>
        internal static void SetLineLength(object _, double __)
        {
            ((StakeoutLineSegmentParameter)_).Length = __;
        }

        internal static bool IsRefLineAzimuthSpecified(object _)
        {
            return ((HeXml.RefLineCommon)_).RefLineAzimuthSpecified;
        }

        internal static double GetRefLineAzimuth(object _)
        {
            return ((HeXml.RefLineCommon)_).RefLineAzimuth;
        }

        /// <summary>
        /// Azimuth is stored as a raw double, with no angle unit conversion or normalisation in
        /// this setter.
        /// </summary>
        internal static void SetLineAzimuth(object _, double __)
        {
            ((StakeoutLineSegmentParameter)_).Azimuth = __;
        }

        internal static double GetRefLineGrade(object _)
        {
            return ((HeXml.RefLineCommon)_).RefLineGrade;
        }

        /// <summary>
        /// Returns RefLineType as object, with no mapping to a Sprout type.
        /// </summary>
        internal static object GetRefLineType(object _)
        {
            return ((HeXml.RefLineCommon)_).RefLineType;
        }

        /// <summary>
        /// The value must implement IFeature. A null value is stored as null.
        /// </summary>
        internal static void SetReferenceFeature(object _, object __)
        {
            ((StakeoutReferenceFeatureParameter)_).ReferenceFeature = (IFeature)__;
        }

        /// <summary>
        /// This is the only getter here that reads from a Sprout parameter object rather than from
        /// the XML model, so it mirrors SetReferenceFeature.
        /// </summary>
        internal static object GetReferenceFeature(object _)
        {
            return ((StakeoutReferenceFeatureParameter)_).ReferenceFeature;
        }

        /// <summary>
        /// The road crown takes left, right and middle stringline names. The XML member for the
        /// middle one is RoadMidStringlineName, while the setter property is MiddleStringlineName.
        /// </summary>
        internal static object GetRoadLeftStringlineName(object _)
        {
            return ((HeXml.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)_).RoadLeftStringlineName;
        }

        internal static void SetCrownLeftStringlineName(object _, object __)
        {
            ((StakeoutRoadCrownParameter)_).LeftStringlineName = (string)__;
        }

        internal static object GetRoadRightStringlineName(object _)
        {
            return ((HeXml.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)_).RoadRightStringlineName;
        }

        internal static void SetCrownRightStringlineName(object _, object __)
        {
            ((StakeoutRoadCrownParameter)_).RightStringlineName = (string)__;
        }

        internal static object GetRoadMidStringlineName(object _)
        {
            return ((HeXml.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)_).RoadMidStringlineName;
        }

        internal static void SetCrownMiddleStringlineName(object _, object __)
        {
            ((StakeoutRoadCrownParameter)_).MiddleStringlineName = (string)__;
        }

        /// <summary>
        /// DTM job name is read through RoadRunnerCommon, not through the road application type
        /// that holds the stringline names.
        /// </summary>
        internal static object GetRRDTMJobName(object _)
        {
            return ((HeXml.RoadRunnerCommon)_).RRDTMJobName;
        }

        internal static void SetDTMJobName(object _, object __)
        {
            ((StakeoutRoadDTMParameter)_).DTMJobName = (string)__;
        }

        /// <summary>
        /// Layer names go to StakeoutRoadLayerParameter, a separate type from the crown parameter
        /// even though the property names match.
        /// </summary>
        internal static void SetLayerLeftStringlineName(object _, object __)
        {
            ((StakeoutRoadLayerParameter)_).LeftStringlineName = (string)__;
        }

        internal static void SetLayerRightStringlineName(object _, object __)
        {
            ((StakeoutRoadLayerParameter)_).RightStringlineName = (string)__;
        }

        internal static object GetRoadHingeName(object _)
        {
            return ((HeXml.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)_).RoadHingeName;
        }

        /// <summary>
        /// Assigns the slope parameter's SecondLineName. A non-string value throws
        /// InvalidCastException.
        /// </summary>
        internal static void SetSlopeSecondLineName(object _, object __)
        {
            ((StakeoutRoadSlopeParameter)_).SecondLineName = (string)__;
        }

        internal static object GetRoadStringLineName1(object _)
        {
            return ((HeXml.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)_).RoadStringLineName1;
        }

        /// <summary>
        /// Targets StakeoutRoadStringlineParameter and assigns its StringlineName property.
        /// </summary>
        internal static void SetStringlineName(object _, object __)
        {
            ((StakeoutRoadStringlineParameter)_).StringlineName = (string)__;
        }

        /// <summary>
        /// Only the right name of the cross-slope parameter is set here.
        /// </summary>
        internal static void SetXSlopeRightStringlineName(object _, object __)
        {
            ((StakeoutRoadXSlopeParameter)_).RightStringlineName = (string)__;
        }

        /// <summary>
        /// Base point east and north come as flag and value pairs. SetBasePoint expects an already
        /// built IPosition, not these doubles.
        /// </summary>
        internal static double GetRefLineBasePointEast(object _)
        {
            return ((HeXml.RefLineCommon)_).RefLineBasePointEast;
        }

        internal static bool IsRefLineBasePointEastSpecified(object _)
        {
            return ((HeXml.RefLineCommon)_).RefLineBasePointEastSpecified;
        }

        internal static double GetRefLineBasePointNorth(object _)
        {
            return ((HeXml.RefLineCommon)_).RefLineBasePointNorth;
        }

        internal static bool IsRefLineBasePointNorthSpecified(object _)
        {
            return ((HeXml.RefLineCommon)_).RefLineBasePointNorthSpecified;
        }

        internal static void SetBasePoint(object _, object __)
        {
            ((ReferenceLinmiviLorResult)_).BasePoint = (IPosition)__;
        }

        /// <summary>
        /// Design chainage and measured chainage have separate presence flags, so either one may be
        /// given without the other.
        /// </summary>
        internal static bool IsRefLineMeasStkDesignChainageSpecified(object _)
        {
            return ((HeXml.RefLineCommon)_).RefLineMeasStkDesignChainageSpecified;
        }

        internal static bool IsRefLineMeasStkChainageSpecified(object _)
        {
            return ((HeXml.RefLineCommon)_).RefLineMeasStkChainageSpecified;
        }

        internal static double GetRefLineMeasStkChainage(object _)
        {
            return ((HeXml.RefLineCommon)_).RefLineMeasStkChainage;
        }

        /// <summary>
        /// DeltaChainage is assigned directly from the given double. The setter does not subtract
        /// any chainages itself.
        /// </summary>
        internal static void SetDeltaChainage(object _, double __)
        {
            ((ReferenceLinmiviLorResult)_).DeltaChainage = __;
        }

        /// <summary>
        /// Offset is assigned as given, with no sign or unit handling.
        /// </summary>
        internal static void SetOffset(object _, double __)
        {
            ((ReferenceLinmiviLorResult)_).Offset = __;
        }

        internal static bool IsRefLineDesignHingeHorSpecified(object _)
        {
            return ((HeXml.RefLineCommon)_).RefLineDesignHingeHorSpecified;
        }

        internal static double GetRefLineDesignHingeHor(object _)
        {
            return ((HeXml.RefLineCommon)_).RefLineDesignHingeHor;
        }

        /// <summary>
        /// The horizontal and vertical design hinge values map to HorizontalOffsetHinge and
        /// VerticalOffsetHinge on the result.
        /// </summary>
        internal static void SetHorizontalOffsetHinge(object _, double __)
        {
            ((ReferenceLinmiviLorResult)_).HorizontalOffsetHinge = __;
        }

        internal static bool IsRefLineDesignHingeVertSpecified(object _)
        {
            return ((HeXml.RefLineCommon)_).RefLineDesignHingeVertSpecified;
        }

        internal static double GetRefLineDesignHingeVert(object _)
        {
            return ((HeXml.RefLineCommon)_).RefLineDesignHingeVert;
        }

        internal static void SetVerticalOffsetHinge(object _, double __)
        {
            ((ReferenceLinmiviLorResult)_).VerticalOffsetHinge = __;
        }

        /// <summary>
        /// Distance from the start is returned as stored. The end distance has the
        /// IsRefLineMeasStkDistEndSpecified flag, and SetHorizontalDistanceEndPoint writes the
        /// result's end distance.
        /// </summary>
        internal static double GetRefLineMeasStkDistStart(object _)
        {
            return ((HeXml.RefLineCommon)_).RefLineMeasStkDistStart;
        }

        internal static bool IsRefLineMeasStkDistEndSpecified(object _)
        {
            return ((HeXml.RefLineCommon)_).RefLineMeasStkDistEndSpecified;
        }

        internal static void SetHorizontalDistanceEndPoint(object _, double __)
        {
            ((ReferenceLinmiviLorResult)_).HorizontalDistanceEndPoint = __;
        }

        internal static bool IsRefLineDesignSlopeRatioSpecified(object _)
        {
            return ((HeXml.RefLineCommon)_).RefLineDesignSlopeRatioSpecified;
        }

        internal static double GetRefLineDesignSlopeRatio(object _)
        {
            return ((HeXml.RefLineCommon)_).RefLineDesignSlopeRatio;
        }

        /// <summary>
        /// The slope ratio is stored unchanged; no ratio-to-percent or unit conversion happens
        /// here.
        /// </summary>
        internal static void SetSlopeRatioDesign(object _, double __)
        {
            ((ReferenceLinmiviLorResult)_).SlopeRatioDesign = __;
        }

        /// <summary>
        /// Design point heights come as EllHeight and OrthoHeight, and each has its own presence
        /// flag.
        /// </summary>
        internal static bool IsRRDesignPointEllHeightSpecified(object _)
        {
            return ((HeXml.RoadRunnerCommon)_).RRDesignPointEllHeightSpecified;
        }

        /// <summary>
        /// Takes no argument and returns the static CoordinateReferenceSystem.LocalEllipsoid as
        /// object.
        /// </summary>
        internal static object GetLocalEllipsoid()
        {
            return CoordinateReferenceSystem.LocalEllipsoid;
        }

        internal static double GetRRDesignPointEasting(object _)
        {
            return ((HeXml.RoadRunnerCommon)_).RRDesignPointEasting;
        }

        internal static bool IsRRDesignPointEastingSpecified(object _)
        {
            return ((HeXml.RoadRunnerCommon)_).RRDesignPointEastingSpecified;
        }

        internal static double GetRRDesignPointNorthing(object _)
        {
            return ((HeXml.RoadRunnerCommon)_).RRDesignPointNorthing;
        }

        internal static double GetRRDesignPointOrthoHeight(object _)
        {
            return ((HeXml.RoadRunnerCommon)_).RRDesignPointOrthoHeight;
        }

        internal static bool IsRRDesignPointOrthoHeightSpecified(object _)
        {
            return ((HeXml.RoadRunnerCommon)_).RRDesignPointOrthoHeightSpecified;
        }

        internal static double GetRRDesignPointEllHeight(object _)
        {
            return ((HeXml.RoadRunnerCommon)_).RRDesignPointEllHeight;
        }

        /// <summary>
        /// Writes through the IRoadStakeoutResult interface, so any object implementing it is
        /// accepted, not only one concrete class.
        /// </summary>
        internal static void SetDesignPosition(object _, object __)
        {
            ((IRoadStakeoutResult)_).DesignPosition = (IPosition)__;
        }

        internal static bool IsRoadDirectionToPointSpecified(object _)
        {
            return ((HeXml.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)_).RoadDirectionToPointSpecified;
        }

        /// <summary>
        /// Direction to the point fits SetRoadAzimuth and distance to the point fits
        /// SetRoadHorizontalDistance. Each has its own presence flag.
        /// </summary>
        internal static double GetRoadDirectionToPoint(object _)
        {
            return ((HeXml.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)_).RoadDirectionToPoint;
        }

        internal static void SetRoadAzimuth(object _, double __)
        {
            ((IRoadStakeoutResult)_).Azimuth = __;
        }

        internal static bool IsRoadDistanceToPointSpecified(object _)
        {
            return ((HeXml.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)_).RoadDistanceToPointSpecified;
        }

        internal static double GetRoadDistanceToPoint(object _)
        {
            return ((HeXml.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)_).RoadDistanceToPoint;
        }

        internal static void SetRoadHorizontalDistance(object _, double __)
        {
            ((IRoadStakeoutResult)_).HorizontalDistance = __;
        }

        /// <summary>
        /// Writes through IPointSurveyResult, a different interface from the IRoadStakeoutResult
        /// and IRoadSurveyResult setters. The value must implement ITechnicalPoint.
        /// </summary>
        internal static void SetTechnicalPoint(object _, object __)
        {
            ((IPointSurveyResult)_).TechnicalPoint = (ITechnicalPoint)__;
        }

        internal static bool IsRRCentreLineGradeSpecified(object _)
        {
            return ((HeXml.RoadRunnerCommon)_).RRCentreLineGradeSpecified;
        }

        internal static double GetRRCentreLineGrade(object _)
        {
            return ((HeXml.RoadRunnerCommon)_).RRCentreLineGrade;
        }

        /// <summary>
        /// Calls the ToSlope extension on the double with the given SlopeUnit. The conversion rule
        /// lives in that extension, not here.
        /// </summary>
        internal static double ConvertToSlope(double _, SlopeUnit __)
        {
            return _.ToSlope(__);
        }

        internal static void SetCenterlineGrade(object _, double __)
        {
            ((IRoadSurveyResult)_).CenterlineGrade = __;
        }

        /// <summary>
        /// RROffsetCentreLine comes back as object, while SetCenterlineOffset takes a double, so
        /// the value has to be converted between the two.
        /// </summary>
        internal static object GetRROffsetCentreLine(object _)
        {
            return ((HeXml.RoadRunnerCommon)_).RROffsetCentreLine;
        }

        internal static void SetCenterlineOffset(object _, double __)
        {
            ((IRoadSurveyResult)_).CenterlineOffset = __;
        }

        internal static bool IsRRCentreLineRadiusSpecified(object _)
        {
            return ((HeXml.RoadRunnerCommon)_).RRCentreLineRadiusSpecified;
        }

        internal static double GetRRCentreLineRadius(object _)
        {
            return ((HeXml.RoadRunnerCommon)_).RRCentreLineRadius;
        }

        internal static bool IsRRCentreLineTangentSpecified(object _)
        {
            return ((HeXml.RoadRunnerCommon)_).RRCentreLineTangentSpecified;
        }

        internal static double GetRRCentreLineTangent(object _)
        {
            return ((HeXml.RoadRunnerCommon)_).RRCentreLineTangent;
        }

        internal static void SetCenterlineTangent(object _, double __)
        {
            ((IRoadSurveyResult)_).CenterlineTangent = __;
        }

        /// <summary>
        /// RRCentreLineType is returned as object. ParseSegmentKind accepts exactly such an object,
        /// provided it is a string.
        /// </summary>
        internal static object GetRRCentreLineType(object _)
        {
            return ((HeXml.RoadRunnerCommon)_).RRCentreLineType;
        }

        /// <summary>
        /// Casts to string and delegates to the base class's ToSegmentKind. A non-string argument
        /// throws InvalidCastException, while null is passed on as a null string.
        /// </summary>
        internal static SegmentKind ParseSegmentKind(object _)
        {
            return LandXml12FileImport.ToSegmentKind((string)_);
        }

        internal static bool IsRRChainageIncrementSpecified(object _)
        {
            return ((HeXml.RoadRunnerCommon)_).RRChainageIncrementSpecified;
        }

        internal static bool IsRRCurrentChainageSpecified(object _)
        {
            return ((HeXml.RoadRunnerCommon)_).RRCurrentChainageSpecified;
        }

        /// <summary>
        /// SetCurrentChainage writes this value to IRoadSurveyResult.CurrentChainage;
        /// IsRRCurrentChainageSpecified tells whether it was given.
        /// </summary>
        internal static double GetRRCurrentChainage(object _)
        {
            return ((HeXml.RoadRunnerCommon)_).RRCurrentChainage;
        }

        internal static void SetCurrentChainage(object _, double __)
        {
            ((IRoadSurveyResult)_).CurrentChainage = __;
        }

        /// <summary>
        /// Note the mixed naming: RRCurrentDesignEasting but RRCurrentDesignNorth, each with a
        /// Specified flag.
        /// </summary>
        internal static double GetRRCurrentDesignEasting(object _)
        {
            return ((HeXml.RoadRunnerCommon)_).RRCurrentDesignEasting;
        }

        internal static bool IsRRCurrentDesignEastingSpecified(object _)
        {
            return ((HeXml.RoadRunnerCommon)_).RRCurrentDesignEastingSpecified;
        }

        internal static double GetRRCurrentDesignNorth(object _)
        {
            return ((HeXml.RoadRunnerCommon)_).RRCurrentDesignNorth;
        }

        internal static bool IsRRCurrentDesignNorthSpecified(object _)
        {
            return ((HeXml.RoadRunnerCommon)_).RRCurrentDesignNorthSpecified;
        }

        /// <summary>
        /// The current design height is returned as stored, with no unit or datum handling.
        /// </summary>
        internal static double GetRRCurrentDesignHeight(object _)
        {
            return ((HeXml.RoadRunnerCommon)_).RRCurrentDesignHeight;
        }
    }
}
