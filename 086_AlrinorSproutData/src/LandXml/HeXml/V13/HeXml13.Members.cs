// Members the HeXML 1.3 import reads that the schema classes above lack;
// each is shaped like its HeXML sibling (or typed from its callers when no version holds it).
namespace Alrinor.Sprout.Data.LandXml.HeXml.V13
{
    using System;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    public partial class Approx1DTransformationType
    {
        /// <summary>
        /// It has no mapping attribute, so XmlSerializer treats it as a child element named
        /// barycentre. A null value leaves the element out.
        /// </summary>
        public Approx1DTransformationTypeBarycentre barycentre { get; set; }
    }

    public partial class BacksightResultsType
    {
        /// <summary>
        /// Kept as text, unlike deltaHzAngle, so it needs parsing before use. A null value leaves
        /// the attribute out.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string deltaDist { get; set; }

        /// <summary>
        /// Meaningful only when deltaHzAngleSpecified is true. Otherwise it holds 0.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double deltaHzAngle { get; set; }

        /// <summary>
        /// XmlIgnore keeps this flag out of the XML. The serializer sets it on read and consults it
        /// on write.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deltaHzAngleSpecified { get; set; }
    }

    public partial class CoordinateTypeCoordinates
    {
        /// <summary>
        /// It has no Specified flag, so it is always written, and it reads as WGS84 when the
        /// attribute is absent.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public GeodeticDatumKind GeodeticDatum { get; set; }

        /// <summary>
        /// Also always written. An absent attribute yields Cartesian, the member with value 0.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CoordSysKind coordinateSystemKind { get; set; }

        /// <summary>
        /// Without a mapping attribute, this becomes a child element named dimension. It is written
        /// even when left at its default.
        /// </summary>
        public Alrinor.Sprout.Geometry.Contracts.DimensionKind dimension { get; set; }
    }

    public partial class GeodeticCoordinateType
    {
        /// <summary>
        /// Each of the three geodetic values pairs with a Specified flag. Check latitudeSpecified
        /// before trusting latitude, because an absent attribute leaves it at 0.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double latitude { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool latitudeSpecified { get; set; }

        /// <summary>
        /// Follows the same pairing, with longitudeSpecified.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double longitude { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool longitudeSpecified { get; set; }

        /// <summary>
        /// A value of 0 with mSLSpecified false means the attribute was missing, not that the
        /// height is zero.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double mSL { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mSLSpecified { get; set; }
    }

    public partial class GridCoordinateType
    {
        /// <summary>
        /// Grid coordinates carry the same optional mSL pairing as geodetic ones.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double mSL { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mSLSpecified { get; set; }
    }

    public partial class Helmert2DTransformationType
    {
        /// <summary>
        /// It has no Specified flag, so it is always written, and an absent attribute reads as the
        /// enum's member with value 0.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ResidualDistrKindType ResidualDistrKind { get; set; }

        /// <summary>
        /// rotationAngle and shiftdZ are plain doubles. Both are always written and read 0 when
        /// absent, so a missing value cannot be told apart from a real 0.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double rotationAngle { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double shiftdZ { get; set; }
    }

    public partial class Helmert3DTransformationType
    {
        /// <summary>
        /// Always written, the same rule as on the 2D Helmert type.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ResidualDistrKindType ResidualDistrKind { get; set; }
    }

    public partial class HexagonLandXMLAlignmentsAlignmentCrossSect
    {
        /// <summary>
        /// Each entry is written as a repeated Items element with no wrapper. A null or empty array
        /// writes none.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Items")]
        public object[] Items { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }
    }

    public partial class HexagonLandXMLAlignmentsRRStringLineLayer
    {
        /// <summary>
        /// AlignmentRef and info are optional text attributes. A null value leaves each one out.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AlignmentRef { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string info { get; set; }
    }

    public partial class HexagonLandXMLApplicationResultsApplicationRefLineStakeout
    {
        /// <summary>
        /// Written only when RefLineDesignElevTargetSpecified is true.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDesignElevTarget { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineDesignElevTargetSpecified { get; set; }

        /// <summary>
        /// It has no Specified flag, so it is always written and reads 0 when absent.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDesignPointChainage { get; set; }

        /// <summary>
        /// The horizontal and vertical design point types are free text, not enums, so no list of
        /// values is enforced on read.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineDesignPointHorizontalType { get; set; }

        /// <summary>
        /// Optional, guarded by RefLineDesignPointOffsetTerrainSpecified.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDesignPointOffsetTerrain { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineDesignPointOffsetTerrainSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineDesignPointVerticalType { get; set; }

        /// <summary>
        /// A text reference to the measured point. Nothing here checks that it resolves.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineMeasPointID { get; set; }

        /// <summary>
        /// Optional through its own Specified flag, like the design point offset.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineOffsetTerrain { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineOffsetTerrainSpecified { get; set; }
    }

    public partial class HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad
    {
        /// <summary>
        /// Every RoadRunner value in this class is text, even heights, distances and ratios.
        /// Callers must parse them and must handle null when an attribute is absent.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CurrentSurface { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRCenterlineHeight { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRChainageToVCEnd { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRChainageToVCStart { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRChainageToVPI { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRCurrentDesignBearing { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRCutFillHeight { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRCutFillRatio { get; set; }

        /// <summary>
        /// A string that also has a Specified flag. It is written only when the flag is true and
        /// the value is not null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRDeltaRadialDistHave { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRDeltaRadialDistHaveSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRDesignPointRight { get; set; }

        /// <summary>
        /// A plain object with no mapping attribute. It is written as a child element named
        /// RRDesignPointXSect, not as an attribute.
        /// </summary>
        public object RRDesignPointXSect { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRDesignSlopeGradePercent { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRHorizontalDistance { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRHorizontalOffset { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRRoadElementName { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRSlopeCheckAlongRVA { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRTargetPriorityRole { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRVerticalAlignmentOffset { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RVARadius { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadCenterlineName { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadCrownName { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadName { get; set; }

        /// <summary>
        /// StakeCheckHorizontalDistance and TrendStakeCheckHeight are text attributes as well, so
        /// they are not parsed on read.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string StakeCheckHorizontalDistance { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TrendStakeCheckHeight { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string XSlopeOffset { get; set; }
    }

    public partial class HexagonLandXMLApplicationResultsApplicationStakeout
    {
        /// <summary>
        /// Typed as bool, so the XML value must be true, false, 1 or 0, or reading fails.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool ObserverPointSystemName { get; set; }

        /// <summary>
        /// Also typed as bool, with the same accepted spellings.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool StakeoutAtmosphericCorrectionPPM { get; set; }

        /// <summary>
        /// Optional through StakeoutBearingSpecified. The east and north values have no flag and
        /// read 0 when missing.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StakeoutBearing { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakeoutBearingSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StakeoutEast { get; set; }

        /// <summary>
        /// Typed as CoordSysKind, so its text must be Cartesian, Ellipsoidal, Grid or Vertical.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CoordSysKind StakeoutEllipsoidKind { get; set; }

        /// <summary>
        /// The height is optional, unlike east and north.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StakeoutHeight { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakeoutHeightSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StakeoutNorth { get; set; }

        /// <summary>
        /// Always written. It reads 0 when absent.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StakeoutPrismCorrection { get; set; }

        /// <summary>
        /// Typed as GeodeticDatumKind, so its text is WGS84 or Local. An absent attribute reads as
        /// WGS84.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public GeodeticDatumKind StakeoutSystemKind { get; set; }

        /// <summary>
        /// Typed as bool, so the attribute accepts only true, false, 1 or 0.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool SystemID { get; set; }
    }

    public partial class HexagonLandXMLApplicationResultsApplicationTraverse
    {
        /// <summary>
        /// Optional boolean. ClosureSpecified records whether it appeared in the input.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Closure { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ClosureSpecified { get; set; }

        /// <summary>
        /// Each numeric traverse result below pairs with a Specified flag, so a real 0 and a
        /// missing value stay distinguishable.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Cofactor { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CofactorSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double DeltaX { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DeltaXSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double DeltaY { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DeltaYSpecified { get; set; }

        /// <summary>
        /// InstrumentSetupID and TPID are text references. Nothing here links them to actual
        /// setups.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string InstrumentSetupID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double LinearError { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LinearErrorSpecified { get; set; }

        /// <summary>
        /// Results, SolutionDivision, SolutionDivisionRatio and the two relative accuracies are
        /// kept as text, not numbers.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Results { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Rotation { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RotationSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SolutionDivision { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SolutionDivisionRatio { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TPID { get; set; }

        /// <summary>
        /// It has no Specified flag, so it is always written and reads false when absent.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool TravAdjust { get; set; }

        /// <summary>
        /// Kept as text, so it is not parsed on read.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravAngleBalance { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravClosedHcError { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravClosedHcErrorSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravHzStdDev { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravHzStdDevSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravName { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravUnadjustAngRelAccuracy { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravUnadjustAzimMisc { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravUnadjustAzimMiscSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravUnadjustDistRelAccuracy { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravUnadjustLgthDist { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravUnadjustLgthDistSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravVertStdDev { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravVertStdDevSpecified { get; set; }

        /// <summary>
        /// Read and written as an xs:dateTime value. It counts only when processedDateTimeSpecified
        /// is true.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime processedDateTime { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool processedDateTimeSpecified { get; set; }

        /// <summary>
        /// A free-text type attribute. A null value leaves it out.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string type { get; set; }
    }

    public partial class HexagonLandXMLCoordinateSystemEllipsoid
    {
        /// <summary>
        /// Always written. It reads 0 when the attribute is absent.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RotationRateEarth { get; set; }
    }

    public partial class HexagonLandXMLCoordinateSystemGeoidModel
    {
        /// <summary>
        /// Its text must be one of the CoordinateKindType values, undefined through vertical, or
        /// reading fails.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CoordinateKindType SrsName { get; set; }

        /// <summary>
        /// Always written. It reads false when absent.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool isApplied { get; set; }
    }

    public partial class HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection
    {
        /// <summary>
        /// A plain double, so it is always written and reads 0 when absent.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double scale0 { get; set; }
    }

    public partial class HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection
    {
        /// <summary>
        /// Always written. It reads 0 when absent.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double scale { get; set; }
    }

    public partial class HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection
    {
        /// <summary>
        /// Always written. An absent attribute reads 0.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double phi1 { get; set; }
    }

    public partial class HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection
    {
        /// <summary>
        /// CM, LTO, offset and scaleFactor are doubles that are always written. XAxis and azimuth
        /// are text and may be null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CM { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double LTO { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string XAxis { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string azimuth { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double offset { get; set; }

        /// <summary>
        /// An absent scaleFactor reads 0, not 1, and with no Specified flag a missing value cannot
        /// be told apart from a real 0.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double scaleFactor { get; set; }
    }

    public partial class HexagonLandXMLParcel
    {
        /// <summary>
        /// It has no mapping attribute, so it is written as a child element named Item.
        /// </summary>
        public object Item { get; set; }

        /// <summary>
        /// A text point reference. A null value leaves the attribute out.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string refPntRef { get; set; }
    }

    public partial class HexagonLandXMLParcelAreaCode
    {
        /// <summary>
        /// The description and both hatch pattern values are optional text attributes.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string description { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string hatchPattern { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string hatchPatternName { get; set; }
    }

    public partial class HexagonLandXMLPlanFeature
    {
        /// <summary>
        /// It has no mapping attribute, so it is written as a child element named Item.
        /// </summary>
        public object Item { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string refPntRef { get; set; }
    }

    public partial class HexagonLandXMLPlanFeatureLineCode
    {
        /// <summary>
        /// Each AttributeType becomes a repeated attributes element with no wrapper.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("attributes")]
        public AttributeType[] attributes { get; set; }

        /// <summary>
        /// lineType and lineTypeName are kept as text, not enums.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string lineType { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string lineTypeName { get; set; }
    }

    public partial class HexagonLandXMLPoint
    {
        /// <summary>
        /// DocFileRef elements are written unwrapped, in the LandXML 1.2 namespace rather than the
        /// HeXML 1.3 one.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("DocFileRef", Namespace="http://www.landxml.org/schema/LandXML-1.2")]
        public Alrinor.Sprout.Data.LandXml.V12.DocFileRef[] DocFileRef { get; set; }

        /// <summary>
        /// It has no Specified flag, so it is always written and reads as the enum's member with
        /// value 0 when absent.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public PointClassType pointClass { get; set; }

        /// <summary>
        /// Written only when subClassSpecified is true, unlike pointClass.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public SubClassType subClass { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool subClassSpecified { get; set; }
    }

    public partial class HexagonLandXMLPointPointCode
    {
        /// <summary>
        /// An unwrapped attributes list, the same as on plan feature line codes.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("attributes")]
        public AttributeType[] attributes { get; set; }

        /// <summary>
        /// A double that is always written. It reads 0 when absent.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double codeType { get; set; }
    }

    public partial class HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo
    {
        /// <summary>
        /// Appears in the XML only when GlonassUsedSpecified is true.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool GlonassUsed { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GlonassUsedSpecified { get; set; }
    }

    public partial class HexagonLandXMLSurveyInstrumentSetupRawObservation
    {
        /// <summary>
        /// Kept as text. Nothing here links it to a correction record.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TPSCorrectionIndex { get; set; }

        /// <summary>
        /// bothFaces and edmType are each optional through their own Specified flags.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool bothFaces { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool bothFacesSpecified { get; set; }

        /// <summary>
        /// When written, its text is reflector, reflectorless, longRange, unknown or none.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public EDMType edmType { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool edmTypeSpecified { get; set; }

        /// <summary>
        /// The reflector is free text.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string reflector { get; set; }
    }

    public partial class HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults
    {
        /// <summary>
        /// scale is optional, while useOrientationAdjustment is always written and reads false when
        /// absent.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double scale { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool scaleSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool useOrientationAdjustment { get; set; }
    }

    public partial class HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults
    {
        /// <summary>
        /// The same pairing as in the multiple backsight results.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double scale { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool scaleSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool useOrientationAdjustment { get; set; }
    }

    public partial class HexagonLandXMLSurveyTPSCorrection
    {
        /// <summary>
        /// GeoCSPointScaleFactor and prismOffset are optional doubles. Their Specified flags tell a
        /// missing value apart from 0.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GeoCSPointScaleFactor { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GeoCSPointScaleFactorSpecified { get; set; }

        /// <summary>
        /// A text reference to a setup. A null value leaves the attribute out.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string InstrumentSetupID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double prismOffset { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool prismOffsetSpecified { get; set; }

        /// <summary>
        /// Unlike its neighbours, this is a nullable child element rather than an attribute. When
        /// temperatureSpecified is false, nothing is written.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute()]
        public double? temperature { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool temperatureSpecified { get; set; }
    }

    public partial class RefLineCommon
    {
        /// <summary>
        /// The arc definition, direction and segment are text. The arc coordinates and heights
        /// below are optional doubles.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineArcDefinition { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineArcDirection { get; set; }

        /// <summary>
        /// Pairs with RefLineArcEndEastingSpecified. Check that flag before using the value,
        /// because an absent attribute leaves 0.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineArcEndEasting { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineArcEndEastingSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineArcEndNorthing { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineArcEndNorthingSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineArcEndOrthoHt { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineArcEndOrthoHtSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineArcSegment { get; set; }

        /// <summary>
        /// The start point follows the same pairing as the end point.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineArcStartEasting { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineArcStartEastingSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineArcStartNorthing { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineArcStartNorthingSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineArcStartOrthoHt { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineArcStartOrthoHtSpecified { get; set; }

        /// <summary>
        /// The coordinate system, height system and mapping grid are referenced only by text names.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineCoordSysName { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineDefinition { get; set; }

        /// <summary>
        /// Optional through RefLineEndPointOrthoHeightSpecified.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineEndPointOrthoHeight { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineEndPointOrthoHeightSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineHeightSystemName { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineMappingGrid { get; set; }

        /// <summary>
        /// RefLineSlope and RefLineSuperElev are optional doubles, each with a Specified flag.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineSlope { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineSlopeSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineSuperElev { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineSuperElevSpecified { get; set; }
    }
}
