// Members the HeXML 1.5 import/export pieces read and write on these schema classes, which their first-commit
// declarations lack (taken from the same class in the nearest other HeXML version, else typed from their use).
namespace Alrinor.Sprout.Data.LandXml.HeXml.V15
{
    public partial class Approx1DTransformationType
    {
        /// <summary>
        /// A, rms and scale have no Specified flag, so the serializer always writes all three, 0
        /// included. An unset scale goes out as scale="0".
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double A { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double rms { get; set; }

        /// <summary>
        /// Doubles are formatted through XmlConvert, which does not depend on the culture. A scale
        /// of 1.5 is written as "1.5" on any locale, and NaN is written as "NaN".
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double scale { get; set; }
    }

    public partial class AttributeType
    {
        /// <summary>
        /// An XmlAttribute with no name argument takes the property name exactly, and matching on
        /// read is case-sensitive. An input attribute spelled Attribute would be passed over as
        /// unknown and leave this property null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string attribute { get; set; }

        /// <summary>
        /// A null string attribute is left out of the output. A non-null one is written even when
        /// it is empty.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string dataType { get; set; }

        /// <summary>
        /// Despite the name Item, this is a plain string attribute, not the object-typed Item
        /// element declared on several other classes here.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Item { get; set; }
    }

    public partial class BacksightResultsType
    {
        /// <summary>
        /// The string attributes of this class are passed through as text, so their values are
        /// neither parsed nor range-checked on read.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string angleRes { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string backsightPntId { get; set; }

        /// <summary>
        /// deltaVertSpecified is the serializer's presence flag for deltaVert. On write, deltaVert
        /// is emitted only while the flag is true; on read, the flag becomes true when the
        /// attribute is found. XmlIgnore keeps the flag itself out of the XML.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deltaVertSpecified { get; set; }

        /// <summary>
        /// The casing here differs from the neighbouring attributes, and an attribute in the file
        /// must match it exactly to be read.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FreeStationTargetUsage { get; set; }

        /// <summary>
        /// Declared after its flag; the serializer pairs the two by name, not by position. With
        /// deltaVertSpecified false, a value such as 2.5 set here is still not written.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double deltaVert { get; set; }
    }

    public partial class CodeAttributesType
    {
        /// <summary>
        /// The Specified convention applies to this string too. With defaultValueSpecified false,
        /// defaultValue is not written even when it is non-null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string defaultValue { get; set; }

        /// <summary>
        /// The serializer sets this to true whenever a defaultValue attribute is read, so after
        /// loading it separates an absent attribute from a present one.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool defaultValueSpecified { get; set; }
    }

    public partial class CodeAttributesTypeIntegerIntegerChoiceListIntegerList
    {
        /// <summary>
        /// integerValue and Value are both strings, so a non-numeric integerValue passes through
        /// reading unchanged. Any numeric check is left to the code that consumes it.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string integerValue { get; set; }

        /// <summary>
        /// Value has no flag and is omitted only when null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Value { get; set; }
    }

    public partial class CodeAttributesTypeIntegerIntegerRange
    {
        /// <summary>
        /// Both bounds are kept as text. The serializer neither parses them nor compares them with
        /// each other.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string integerMaximumValue { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string integerMinimumValue { get; set; }
    }

    public partial class CodeAttributesTypeRealRealChoiceListRealList
    {
        /// <summary>
        /// realValueSpecified governs realValue, declared below. It must be true at write time, or
        /// the number is dropped from the output.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool realValueSpecified { get; set; }

        /// <summary>
        /// Value is a flagless string, written whenever it is non-null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Value { get; set; }

        /// <summary>
        /// Unlike the text and integer list items, this value is typed double. A non-numeric
        /// attribute therefore makes deserialization fail instead of being carried as text.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double realValue { get; set; }
    }

    public partial class CodeAttributesTypeTextTextChoiceListTextList
    {
        /// <summary>
        /// textValue and Value are independent strings. Setting one does not fill the other.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string textValue { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Value { get; set; }
    }

    public partial class CoordinateTypeCoordinates
    {
        /// <summary>
        /// These coordinate-system attributes carry no flags. The strings are omitted when null,
        /// while the two enum attributes below are always written.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string geodeticDatum { get; set; }

        /// <summary>
        /// kind and type share the CoordSysKind enum. Enum values are written by member name, and a
        /// numeric value that matches no member makes serialization throw.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CoordSysKind kind { get; set; }

        /// <summary>
        /// Left unset, type holds the enum value 0. That value must map to a defined member, since
        /// this attribute is always written.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CoordSysKind type { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string crsName { get; set; }

        /// <summary>
        /// epsg is kept as a string, so its text survives a round trip exactly as it appeared in
        /// the file.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string epsg { get; set; }
    }

    public partial class CoordinateTypeCoordinatesWGS84Geodetic
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double @long { get; set; }

        /// <summary>
        /// Must be true for the long attribute to be written. After reading, it shows whether the
        /// file had one.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool longSpecified { get; set; }
    }

    public partial class GeodeticCoordinateType
    {
        /// <summary>
        /// hghtOSpecified pairs with hghtO just below. A height set without the flag is not
        /// written.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hghtOSpecified { get; set; }

        /// <summary>
        /// Read as a double; with no attribute in the file, it stays 0 and hghtOSpecified stays
        /// false.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double hghtO { get; set; }
    }

    public partial class GridCoordinateType
    {
        /// <summary>
        /// The spelling hghthE is the attribute name itself. A file that spells it differently
        /// leaves this at 0 and hghthESpecified false.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double hghthE { get; set; }

        /// <summary>
        /// Controls whether hghthE is written, and reports after loading whether the attribute was
        /// present.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hghthESpecified { get; set; }
    }

    public partial class HeightResultsType
    {
        /// <summary>
        /// All four results are strings. A value is written exactly as assigned, without number
        /// formatting, and read back without parsing.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string height { get; set; }

        /// <summary>
        /// heightDiffScaled is text like its neighbours. A value such as "0.0031" keeps every digit
        /// it was given.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string heightDiffScaled { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string resultantHgt { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string sd { get; set; }
    }

    public partial class Helmert2DTransformationType
    {
        /// <summary>
        /// modelKind and residualDistribution are enums with no flags, so they are always written.
        /// When never set, they hold the value 0, which must map to a member for serialization to
        /// succeed.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public TransformationModelType modelKind { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ResidualDistrKindType residualDistribution { get; set; }

        /// <summary>
        /// rotationAngle, shiftX and shiftY are doubles without flags. They are always written, as
        /// 0 when unset.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double rotationAngle { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double shiftX { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double shiftY { get; set; }
    }

    public partial class Helmert3DTransformationType
    {
        /// <summary>
        /// Uses the same residual enum type as the 2D transformation, so both classes write
        /// residualDistribution with the same member names.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ResidualDistrKindType residualDistribution { get; set; }

        /// <summary>
        /// The three rotation angles are written as separate attributes. Nothing in this class ties
        /// their values together.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double rotationAngleX { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double rotationAngleY { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double rotationAngleZ { get; set; }
    }

    public partial class HexagonLandXMLAlignments
    {
        /// <summary>
        /// XmlElement on an array flattens it: each entry becomes its own StylingCutOff element
        /// directly inside the parent, with no wrapper element. A null array writes none. Each
        /// entry carries the four string attributes of the RRStringLineLayer class.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("StylingCutOff")]
        public HexagonLandXMLAlignmentsRRStringLineLayer[] StylingCutOff { get; set; }
    }

    public partial class HexagonLandXMLAlignmentsAlignmentCrossSect
    {
        /// <summary>
        /// lSta always appears on output, because a double without a flag cannot be left out; an
        /// unset value is written as 0.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double lSta { get; set; }
    }

    public partial class HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurf
    {
        /// <summary>
        /// Object-typed element named Item. The serializer records the runtime type with xsi:type
        /// and can only handle types it has been told about, so assigning an unknown class makes
        /// serialization fail.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute()]
        public object Item { get; set; }
    }

    public partial class HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurfRRVertexConnections
    {
        /// <summary>
        /// The three connection targets are plain string references. Nothing in this class resolves
        /// them to anything else.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ditchTo { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string shoulderTo { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string toeTo { get; set; }
    }

    public partial class HexagonLandXMLAlignmentsAlignmentDisplayAttributes
    {
        /// <summary>
        /// graphicsPriorityLevel is text rather than a number, so any value survives loading.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string graphicsPriorityLevel { get; set; }
    }

    public partial class HexagonLandXMLAlignmentsRRStringLineLayer
    {
        /// <summary>
        /// All four layer fields are strings that carry names as written, with no parsing.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string HLimitsStringLineLayers { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string HStringLineLayer { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string HStringLineLayer2 { get; set; }

        /// <summary>
        /// StringLines is a single string attribute, not a collection. Any list it holds is kept as
        /// one piece of text.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string StringLines { get; set; }
    }

    public partial class HexagonLandXMLApplicationResultsApplicationRefLineStakeout
    {
        /// <summary>
        /// AppDateTime is written in xs:dateTime form, and only while AppDateTimeSpecified is true.
        /// When the attribute is missing on read, the property keeps DateTime.MinValue and the flag
        /// stays false.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime AppDateTime { get; set; }

        /// <summary>
        /// Switched on by the serializer when AppDateTime is read, and required to be true for
        /// AppDateTime to be written.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AppDateTimeSpecified { get; set; }

        /// <summary>
        /// AppId, AppName and InstanceId are strings without flags, omitted only when null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AppId { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AppName { get; set; }

        /// <summary>
        /// DesignEasting, DesignHeight, DesignLatitude and DesignNorthing have no flags, so each is
        /// always written. An unset one goes out as 0.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double DesignEasting { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double DesignHeight { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double DesignLatitude { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool DesignLongitude { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double DesignNorthing { get; set; }

        /// <summary>
        /// XmlIgnore keeps this flag out of the XML. The serializer treats any public bool whose
        /// name ends in Specified as the presence switch of the member named by the part before
        /// that suffix.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DesignPointEllHeightSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string InstanceId { get; set; }

        /// <summary>
        /// Another Specified-suffixed presence switch, kept out of the XML by XmlIgnore.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineCoordinateSystemTypeSpecified { get; set; }

        /// <summary>
        /// RefLineCutFill and the Ref* doubles that follow each come with a flag. A cut/fill of
        /// -0.25 is written only when RefLineCutFillSpecified is set.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineCutFill { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineCutFillSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDesignDist { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineDesignDistSpecified { get; set; }

        /// <summary>
        /// RefLineDesignVertType is free text with no flag.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineDesignVertType { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDistStart { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineDistStartSpecified { get; set; }

        /// <summary>
        /// RefLineHeightDiff follows the same pairing. Reading a file that has the attribute sets
        /// RefLineHeightDiffSpecified to true automatically.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineHeightDiff { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineHeightDiffSpecified { get; set; }

        /// <summary>
        /// Presence switch following the Specified naming rule, ignored as an attribute in its own
        /// right.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineHeightModeSpecified { get; set; }

        /// <summary>
        /// RefLineName is a flagless string, written whenever it is non-null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineName { get; set; }

        /// <summary>
        /// RefLinePlaneHeightType uses the HeightKindType enum and is gated by its flag. If the
        /// flag is false, even a valid enum value stays out of the file.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HeightKindType RefLinePlaneHeightType { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLinePlaneHeightTypeSpecified { get; set; }

        /// <summary>
        /// RefLinePlanimetricType uses GeodeticDatumKindType and is gated the same way by the flag
        /// below it.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public GeodeticDatumKindType RefLinePlanimetricType { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLinePlanimetricTypeSpecified { get; set; }

        /// <summary>
        /// RefLineDesignPointPOI is a plain string reference, omitted only when null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineDesignPointPOI { get; set; }

        /// <summary>
        /// date has no flag, so it is always written. An unset date goes out as
        /// 0001-01-01T00:00:00.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime date { get; set; }
    }

    public partial class HexagonLandXMLApplicationResultsApplicationReflineMeasure
    {
        /// <summary>
        /// TPIndex is a string gated by TPIndexSpecified, so setting the text alone does not emit
        /// it.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TPIndex { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TPIndexSpecified { get; set; }

        /// <summary>
        /// As in the reference-line stakeout class, date has no flag and is always written.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime date { get; set; }
    }

    public partial class HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad
    {
        /// <summary>
        /// CheckChainageBeginHorizontalAlignment and most numeric attributes below come in
        /// value/flag pairs. Each value is emitted only when its Specified flag is true, and
        /// reading sets the flag when the attribute exists.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckChainageBeginHorizontalAlignment { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckChainageBeginHorizontalAlignmentSpecified { get; set; }

        /// <summary>
        /// InputByPercent and InputBySlope are separate pairs. The serializer lets both flags be
        /// true at once and writes both attributes in that case.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double InputByPercent { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InputByPercentSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double InputBySlope { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InputBySlopeSpecified { get; set; }

        /// <summary>
        /// LRDSideFacing is text with no flag.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LRDSideFacing { get; set; }

        /// <summary>
        /// RRAngle02 keeps its digits in the attribute name, exactly as declared.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRAngle02 { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRAngle02Specified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRCentreLineBearing { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRCentreLineBearingSpecified { get; set; }

        /// <summary>
        /// RRCentreLineElementType is free text, written whenever it is non-null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRCentreLineElementType { get; set; }

        /// <summary>
        /// RRCentreLineOffset is a string, yet it still has a Specified flag. It is written only
        /// when that flag is true, regardless of the text it holds.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRCentreLineOffset { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRCentreLineOffsetSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRCheckOffsetToLeftEdge { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRCheckOffsetToLeftEdgeSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRCheckOffsetToRightEdge { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRCheckOffsetToRightEdgeSpecified { get; set; }

        /// <summary>
        /// RRCoordinateSystemIsGlobal is a bool with no flag, so it is always written, as false
        /// when unset. On read, "1" and "0" are accepted as well as "true" and "false".
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool RRCoordinateSystemIsGlobal { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRCrossSlope { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRCrossSlopeSpecified { get; set; }

        /// <summary>
        /// RRCurrentCrossfall is stored as text, unlike the numeric cross-slope pairs around it.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRCurrentCrossfall { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRCurrentDesignEast { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRCurrentDesignEastSpecified { get; set; }

        /// <summary>
        /// RRDTMFlowDirection is text with no flag.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRDTMFlowDirection { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRDTMSlope { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRDTMSlopeSpecified { get; set; }

        /// <summary>
        /// RRDTMSurveyDesignName is a flagless string.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRDTMSurveyDesignName { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRDeltaHeight { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRDeltaHeightSpecified { get; set; }

        /// <summary>
        /// RRDesignPointElevation has no flag and is always written, while
        /// RRDesignPointGeoidSeparation just below is gated by one.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRDesignPointElevation { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRDesignPointGeoidSeparation { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRDesignPointGeoidSeparationSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRPerpendDistSlope { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRPerpendDistSlopeSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRRoadRadius { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRRoadRadiusSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRStakeCheckBearing { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRStakeCheckBearingSpecified { get; set; }

        /// <summary>
        /// The three string-line names are independent strings. The serializer checks neither that
        /// they refer to existing lines nor that they differ from one another.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRString1Name { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRString2Name { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRStringlineName { get; set; }

        /// <summary>
        /// RRTrueNorth is written only with RRTrueNorthSpecified set. An unset flag drops even a
        /// nonzero bearing.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRTrueNorth { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRTrueNorthSpecified { get; set; }

        /// <summary>
        /// RRVariableReferenceLine is a flagless string.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRVariableReferenceLine { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRVerticalAlignmentOffset { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRVerticalAlignmentOffsetSpecified { get; set; }

        /// <summary>
        /// RefPointName is a flagless string, omitted only when null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefPointName { get; set; }

        /// <summary>
        /// Road2ndLineActualHorzOffset and Road2ndLineDefinedHorzOffset are separate flagged pairs.
        /// Setting one flag does not affect the other.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Road2ndLineActualHorzOffset { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Road2ndLineActualHorzOffsetSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Road2ndLineDefinedHorzOffset { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Road2ndLineDefinedHorzOffsetSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadActiveCrossSlopeLeft { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadActiveCrossSlopeLeftSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadActiveCrossSlopeRight { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadActiveCrossSlopeRightSpecified { get; set; }

        /// <summary>
        /// RoadCentrelineName is text, distinct from the RoadCentreLineRefName attribute near the
        /// end of the class.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadCentrelineName { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadCrossSlope { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadCrossSlopeSpecified { get; set; }

        /// <summary>
        /// RoadDefinedHinge is a flagless string.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadDefinedHinge { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadDesignEasting { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadDesignEastingSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadDesignHeight { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadDesignHeightSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool RoadDesignNorthing { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadDesignNorthingSpecified { get; set; }

        /// <summary>
        /// RoadHeightDiff's flag is RoadHeightDiffSpecified, further down. The serializer pairs
        /// them by name, so the members declared between them do not matter.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadHeightDiff { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadHeightDiff1stLine { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadHeightDiff1stLineSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadHeightDiffHinge { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadHeightDiffHingeSpecified { get; set; }

        /// <summary>
        /// Controls RoadHeightDiff, declared above. Reading sets it when that attribute is present.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadHeightDiffSpecified { get; set; }

        /// <summary>
        /// RoadHorDistMon is text and has no flag.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadHorDistMon { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadLayerCrossSlope { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadLayerCrossSlopeSpecified { get; set; }

        /// <summary>
        /// RoadLayerName is a flagless string, independent of the RoadLayerCrossSlope pair above.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadLayerName { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadMeasuredDistanceOffset { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadMeasuredDistanceOffsetSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadMeasuredHeight { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadMeasuredHeightSpecified { get; set; }

        /// <summary>
        /// RoadOffset1stLine is a string without a flag, unlike the numeric RoadOffsetHinge pair
        /// that follows.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadOffset1stLine { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadOffsetHinge { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadOffsetHingeSpecified { get; set; }

        /// <summary>
        /// RoadTask is a flagless string.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadTask { get; set; }

        /// <summary>
        /// RoadTravellerHeightManual is always written, as true or false.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool RoadTravellerHeightManual { get; set; }

        /// <summary>
        /// SlopeManualDesign is text; no numeric slope is parsed from it.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SlopeManualDesign { get; set; }

        /// <summary>
        /// StakeDefinedOffsetAngle and StakeRoadEndOffsetAngle are separate flagged doubles.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StakeDefinedOffsetAngle { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakeDefinedOffsetAngleSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StakeRoadEndOffsetAngle { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakeRoadEndOffsetAngleSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StakeVerticalEndOffset { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakeVerticalEndOffsetSpecified { get; set; }

        /// <summary>
        /// SuccessiveApprox is stored as text.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SuccessiveApprox { get; set; }

        /// <summary>
        /// TPIndex here behaves as in the reference-line measure class: text gated by
        /// TPIndexSpecified.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TPIndex { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TPIndexSpecified { get; set; }

        /// <summary>
        /// date and the doubles after it have no flags. date is always written, and
        /// BaseHeightManual and RoadCentreLineOffset go out as 0 when unset.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime date { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double BaseHeightManual { get; set; }

        /// <summary>
        /// The name attributes from here on are strings, omitted only when null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRDTMModelName { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadCentreLineOffset { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadCentreLineRefName { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadDTMName { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadName { get; set; }
    }

    public partial class HexagonLandXMLApplicationResultsApplicationStakeout
    {
        /// <summary>
        /// CoordinateKind is a CoordinateKindType enum gated by CoordinateKindSpecified.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CoordinateKindType CoordinateKind { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CoordinateKindSpecified { get; set; }

        /// <summary>
        /// DesignPointName and StakedPointName are independent strings; nothing here links one to
        /// the other.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DesignPointName { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string StakedPointName { get; set; }

        /// <summary>
        /// Presence switch by the Specified naming rule, never written as an attribute itself.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakeoutGeoidModelSpecified { get; set; }

        /// <summary>
        /// date has no flag and is always written.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime date { get; set; }
    }

    public partial class HexagonLandXMLApplicationResultsApplicationTraverse
    {
        /// <summary>
        /// AppliID is a flagless string, omitted only when null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AppliID { get; set; }

        /// <summary>
        /// BackSightPointId and OccupiedPointID are plain string references with no flags.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BackSightPointId { get; set; }

        /// <summary>
        /// Presence switch by the Specified naming rule, kept out of the XML by XmlIgnore.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CreateTimeSpecified { get; set; }

        /// <summary>
        /// HorizontalPerimeter is gated by the flag that follows it.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double HorizontalPerimeter { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HorizontalPerimeterSpecified { get; set; }

        /// <summary>
        /// IncludeSlopeReductionSpecified controls IncludeSlopeReduction, declared much lower. When
        /// the flag is false, that bool is omitted even if it is true.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IncludeSlopeReductionSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string OccupiedPointID { get; set; }

        /// <summary>
        /// Trav2DHlmrtNrthShft has no flag and is always written, while Trav2DHlmrtScale below has
        /// one. With a scale of 1.0002 set but its flag false, only the shift appears.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Trav2DHlmrtNrthShft { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Trav2DHlmrtScale { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Trav2DHlmrtScaleSpecified { get; set; }

        /// <summary>
        /// Trav2DHlmrtUsed is always written. It does not switch the other Trav2DHlmrt attributes
        /// on or off during serialization.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Trav2DHlmrtUsed { get; set; }

        /// <summary>
        /// This flag and TravAdjNorthSpecified follow the Specified naming rule and are kept out of
        /// the XML.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAdjEastSpecified { get; set; }

        /// <summary>
        /// TravAdjMethod is a flagless string.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravAdjMethod { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAdjNorthSpecified { get; set; }

        /// <summary>
        /// TravAdjustedAngular, TravAdjustedHR and TravAdjustedLinear are plain bools, always
        /// present in the output.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool TravAdjustedAngular { get; set; }

        /// <summary>
        /// TravAdjustedError1Sec is a string under a Specified flag. Its text is written only when
        /// TravAdjustedError1SecSpecified is true.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravAdjustedError1Sec { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAdjustedError1SecSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool TravAdjustedHR { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool TravAdjustedLinear { get; set; }

        /// <summary>
        /// TravAllSetsMeanV and the misclosure and error doubles below are flag-gated pairs, each
        /// independent of the others.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAllSetsMeanV { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAllSetsMeanVSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAngularMisclosure { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAngularMisclosureSpecified { get; set; }

        /// <summary>
        /// TravApplyDeflectionComp is a flagless bool, written as false when unset.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool TravApplyDeflectionComp { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravClosedElevError { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravClosedElevErrorSpecified { get; set; }

        /// <summary>
        /// TravEndHR and TravStartHR have no flags and always appear, as 0 when unset.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravEndHR { get; set; }

        /// <summary>
        /// TravEndType and TravSetupType share TPSSetupMethodType. As flagless enums they are
        /// always written, using the name of value 0 when unset, which must be a defined member.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public TPSSetupMethodType TravEndType { get; set; }

        /// <summary>
        /// The three TravError90 values are strings with flags. Each is written only when its own
        /// flag is set.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravError90HtError { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravError90HtErrorSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravError90PosAccuracy { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravError90PosAccuracySpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravError90RotError { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravError90RotErrorSpecified { get; set; }

        /// <summary>
        /// TravHzStdDev is a flagged double.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravHzStdDev { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravHzStdDevSpecified { get; set; }

        /// <summary>
        /// TravPointHa, TravPointSDist and TravPointVAng each carry their own flag. A file holding
        /// only one of them sets only that flag.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravPointHa { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravPointHaSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravPointSDist { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravPointSDistSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravPointVAng { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravPointVAngSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravSetHiObject { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravSetHiObjectSpecified { get; set; }

        /// <summary>
        /// TravSetObjectHt is text, in contrast with the numeric TravSetHiObject pair above.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravSetObjectHt { get; set; }

        /// <summary>
        /// TravSetSdAngular is a flagged double.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravSetSdAngular { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravSetSdAngularSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public TPSSetupMethodType TravSetupType { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravStartHR { get; set; }

        /// <summary>
        /// The TravUnadjust doubles are flag-gated. TravUnadjustDescription and TravUnadjustRatio
        /// are strings with no flag.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravUnadjustAzimuthError { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravUnadjustAzimuthErrorSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravUnadjustClosureStation { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravUnadjustClosureStationSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravUnadjustDescription { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravUnadjustDistError { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravUnadjustDistErrorSpecified { get; set; }

        /// <summary>
        /// TravUnadjustRatio is kept as a string and carried verbatim rather than parsed.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravUnadjustRatio { get; set; }

        /// <summary>
        /// AdjustPlanKnownScale is text as well, even though a sibling class stores its scale
        /// values as doubles.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AdjustPlanKnownScale { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AppliVersion { get; set; }

        /// <summary>
        /// IncludeSlopeReduction is the value half of the IncludeSlopeReductionSpecified pair
        /// declared earlier in this class.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool IncludeSlopeReduction { get; set; }

        /// <summary>
        /// TPSWHECapability has no flag and is always written.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool TPSWHECapability { get; set; }

        /// <summary>
        /// dividedBy and TravSpheroid are flagless strings.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string dividedBy { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravSpheroid { get; set; }
    }

    public partial class HexagonLandXMLCodelistCodeGroup
    {
        /// <summary>
        /// desc, name and codeGroupDesc are independent strings. Nothing here copies one into
        /// another.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string desc { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string codeGroupDesc { get; set; }
    }

    public partial class HexagonLandXMLCodelistCodeGroupCode
    {
        /// <summary>The code element, held in Item.</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public object Code { get => this.Item; set => this.Item = value; }

        /// <summary>
        /// codeQuickCode, desc and name are strings, written only when non-null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string codeQuickCode { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string desc { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }
    }

    public partial class HexagonLandXMLCodelistCodeGroupCodeAreaCode
    {
        /// <summary>
        /// CodeAttribute and Description both hold CodeAttributesType arrays, flattened into
        /// repeated elements of their own names. Each entry becomes one CodeAttribute or
        /// Description element, with no wrapper.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("CodeAttribute")]
        public CodeAttributesType[] CodeAttribute { get; set; }

        /// <summary>
        /// Description shares CodeAttribute's element type, so on read only the element name
        /// decides which array an entry lands in.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Description")]
        public CodeAttributesType[] Description { get; set; }

        /// <summary>
        /// HatchStyle and Classification are flagless strings.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string HatchStyle { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Classification { get; set; }

        /// <summary>
        /// Color and FillColor are strings, so no colour format is checked.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Color { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FillColor { get; set; }
    }

    public partial class HexagonLandXMLCodelistCodeGroupCodeLineCode
    {
        /// <summary>
        /// lineType is text.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string lineType { get; set; }
    }

    public partial class HexagonLandXMLCodelistCodeGroupCodePointCode
    {
        /// <summary>
        /// Point codes also carry area and line styling attributes, all stored as strings.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string areaBorderType { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string areaColor { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string lineType { get; set; }

        /// <summary>
        /// symbolName and symbolType are independent strings.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string symbolName { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string symbolType { get; set; }
    }

    public partial class HexagonLandXMLCoordinateSystemCsCsModel
    {
        /// <summary>
        /// fileRef is a string reference written as given. Nothing here opens or checks it.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string fileRef { get; set; }
    }

    public partial class HexagonLandXMLCoordinateSystemDatumTransformation
    {
        /// <summary>
        /// Item is object-typed and named Item in the XML. Only types the serializer knows can be
        /// written, so an unexpected runtime type fails at serialization.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Item")]
        public object Item { get; set; }
    }

    public partial class HexagonLandXMLCoordinateSystemEllipsoid
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double a { get; set; }

        /// <summary>
        /// flat is always written. With no flag, an unset value goes out as 0.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double flat { get; set; }
    }

    public partial class HexagonLandXMLCoordinateSystemGeoidModel
    {
        /// <summary>
        /// geoidCoordinateSystem reuses CoordSysKind, so the same enum names apply as on the
        /// coordinate kind attributes.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CoordSysKind geoidCoordinateSystem { get; set; }

        /// <summary>
        /// isEditable is always written, as false when unset.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool isEditable { get; set; }
    }

    public partial class HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation
    {
        /// <summary>
        /// Approx1D and Helmert2D are separate child elements with those names. A null one is not
        /// written.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Approx1D")]
        public Approx1DTransformationType Approx1D { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Helmert2D")]
        public Helmert2DTransformationType Helmert2D { get; set; }
    }

    public partial class HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection
    {
        /// <summary>
        /// centralL and centralP are flagless doubles, written as 0 when unset.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double centralL { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double centralP { get; set; }
    }

    public partial class HexagonLandXMLCoordinateSystemProjectionCustomizedProjection
    {
        /// <summary>
        /// kind is a CustomizedProjectionKind enum without a flag, so it is always written.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CustomizedProjectionKind kind { get; set; }
    }

    public partial class HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection
    {
        /// <summary>
        /// All four projection parameters are always written. scale and reductionPointScaleFactor
        /// are separate attributes with no link between them in this class.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double scale { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double centralM { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double centralP { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double reductionPointScaleFactor { get; set; }
    }

    public partial class HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection
    {
        /// <summary>
        /// phi1 keeps its digit in the attribute name and is always written.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double phi1 { get; set; }
    }

    public partial class HexagonLandXMLCoordinateSystemProjectionObliqueMercator
    {
        /// <summary>
        /// alpha and its AngleChoiceType companion alphaType are separate attributes. The
        /// serializer does not tie the choice to the number.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double alpha { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public AngleChoiceType alphaType { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double scale { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double skew { get; set; }

        /// <summary>
        /// no_off keeps its underscore in the attribute name, since the name comes straight from
        /// the property.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool no_off { get; set; }
    }

    public partial class HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection
    {
        /// <summary>
        /// scale is a flagless double.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double scale { get; set; }
    }

    public partial class HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection
    {
        /// <summary>
        /// alphaA and skew each have their own AngleChoiceType companion: alphaType and
        /// skewAngleChoiceType.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double alphaA { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public AngleChoiceType alphaType { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double scale { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double skew { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public AngleChoiceType skewAngleChoiceType { get; set; }

        /// <summary>
        /// XYAngleArc and XYAngleCrs are independent doubles, both always written.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double XYAngleArc { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double XYAngleCrs { get; set; }
    }

    public partial class HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection
    {
        /// <summary>
        /// All six parameters are flagless doubles, so an unset falseEasting is written as 0 rather
        /// than left out.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double ellwidth { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double falseEasting { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double falseNorthing { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double cmLongitude { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double originLatitude { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double scaling { get; set; }
    }

    public partial class HexagonLandXMLFreeCode
    {
        /// <summary>
        /// The code fields are strings without flags. Item below holds a child element of any type
        /// the serializer knows.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string codeAlias { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string codeType { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string codeValue { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string codeName { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Item")]
        public object Item { get; set; }
    }

    public partial class HexagonLandXMLParcel
    {
        /// <summary>
        /// DocFileRef uses a class from the V12 namespace. Entries are flattened into repeated
        /// DocFileRef elements, and a null array writes none.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("DocFileRef")]
        public Alrinor.Sprout.Data.LandXml.V12.DocFileRef[] DocFileRef { get; set; }
    }

    public partial class HexagonLandXMLParcelAreaCode
    {
        /// <summary>
        /// area is an int, so a value such as 12.5 in the file makes deserialization fail.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int area { get; set; }

        /// <summary>
        /// codeRef and desc are flagless strings.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string codeRef { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string desc { get; set; }

        /// <summary>
        /// lineStyle is a LineStyleType enum, always written.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public LineStyleType lineStyle { get; set; }

        /// <summary>
        /// Item is an object-typed child element named Item.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Item")]
        public object Item { get; set; }
    }

    public partial class HexagonLandXMLPlanFeature
    {
        /// <summary>
        /// Same flattened DocFileRef array as on the parcel class.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("DocFileRef")]
        public Alrinor.Sprout.Data.LandXml.V12.DocFileRef[] DocFileRef { get; set; }
    }

    public partial class HexagonLandXMLPlanFeatureLineCode
    {
        /// <summary>
        /// attributes is a flattened array of AttributeType elements named attributes. Each entry's
        /// attribute, dataType and Item strings are written on its own element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("attributes")]
        public AttributeType[] attributes { get; set; }

        /// <summary>
        /// codeRef is a flagless string reference.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string codeRef { get; set; }
    }

    public partial class HexagonLandXMLPoint
    {
        /// <summary>
        /// cgPointRef, desc and name are independent strings, omitted only when null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string cgPointRef { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string desc { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }
    }

    public partial class HexagonLandXMLPointPointCode
    {
        /// <summary>
        /// Another flattened AttributeType array under the element name attributes.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("attributes")]
        public AttributeType[] attributes { get; set; }

        /// <summary>
        /// codeDescription is a flagless string.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string codeDescription { get; set; }
    }

    public partial class HexagonLandXMLPointPointQuality
    {
        /// <summary>
        /// CQPosition is gated by its flag. HXZ, HYY and HZZ also have flags, while Q11, Q22 and
        /// Q33 have none and are always written.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CQPosition { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CQPositionSpecified { get; set; }

        /// <summary>
        /// HXZ and HYY are ints while HZZ is a double, so only HZZ accepts a fractional value in
        /// the file.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int HXZ { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HXZSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int HYY { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HYYSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double HZZ { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HZZSpecified { get; set; }

        /// <summary>
        /// Q11, Q22 and Q33 are flagless ints, written as 0 when unset.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Q11 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Q22 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Q33 { get; set; }
    }

    public partial class HexagonLandXMLSurvey
    {
        /// <summary>
        /// Protocol is a flagless string.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Protocol { get; set; }
    }

    public partial class HexagonLandXMLSurveyGPSSetupGPSPosition
    {
        /// <summary>
        /// calculatedAt is a flagless string; no date parsing happens here.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string calculatedAt { get; set; }
    }

    public partial class HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality
    {
        /// <summary>
        /// VerticalDilutionOfPrecision is written only when its flag is true.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VerticalDilutionOfPrecision { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VerticalDilutionOfPrecisionSpecified { get; set; }
    }

    public partial class HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo
    {
        /// <summary>
        /// BaseDistSpecified and BaseIDSpecified control BaseDist and BaseID, declared at the end
        /// of this class. The string BaseID is dropped as well when its flag is false.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BaseDistSpecified { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BaseIDSpecified { get; set; }

        /// <summary>
        /// DistWarning is a flagged int.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int DistWarning { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DistWarningSpecified { get; set; }

        /// <summary>
        /// IsUpdating and claimOfTheRate are flagged bools. A false flag omits the attribute even
        /// when the value is true.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool IsUpdating { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsUpdatingSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool claimOfTheRate { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool claimOfTheRateSpecified { get; set; }

        /// <summary>
        /// refStationIDSpecified and sendRateSpecified govern refStationID and sendRate, further
        /// down.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool refStationIDSpecified { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sendRateSpecified { get; set; }

        /// <summary>
        /// serverName is a flagless string, while serverPort below is flag-gated.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string serverName { get; set; }

        /// <summary>
        /// serverPort is an int with a flag. A value above Int32.MaxValue in the file cannot be
        /// read.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int serverPort { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool serverPortSpecified { get; set; }

        /// <summary>
        /// targetPntRef is a flagless string reference.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string targetPntRef { get; set; }

        /// <summary>
        /// BaseDist and the members after it are the value halves of the flags declared earlier in
        /// this class.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double BaseDist { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BaseID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string refStationID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double sendRate { get; set; }
    }

    public partial class HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo
    {
        /// <summary>
        /// The satellite-availability counts are ulong, so a negative number in the file makes
        /// reading fail.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong GALILEOSatAvail { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool GALILEOSatAvailSpecific { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool GALILEOSatUsedSpecific { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong GLONASSSatAvail { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool GLONASSSatAvailSpecific { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool GLONASSSatUsedSpecific { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong GPSSatAvail { get; set; }

        /// <summary>
        /// SBASSatTracked and SBASSatUsed are ints with their own flags.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int SBASSatTracked { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SBASSatTrackedSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int SBASSatUsed { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SBASSatUsedSpecified { get; set; }

        /// <summary>
        /// VarianceFactor has no flag and is always written.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VarianceFactor { get; set; }
    }

    public partial class HexagonLandXMLSurveyInstrumentSetup
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id { get; set; }

        /// <summary>
        /// Item is an object-typed child element named Item. Its runtime type must be one the
        /// serializer knows.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Item")]
        public object Item { get; set; }
    }

    public partial class HexagonLandXMLSurveyInstrumentSetupPanoramaImage
    {
        /// <summary>
        /// panoramaImageName is a flagless string.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string panoramaImageName { get; set; }

        /// <summary>
        /// href is kept as given; nothing here resolves it.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string href { get; set; }
    }

    public partial class HexagonLandXMLSurveyInstrumentSetupPanoramaImagePanoramaSequences
    {
        /// <summary>
        /// Name and imageRefID are flagless strings.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string imageRefID { get; set; }
    }

    public partial class HexagonLandXMLSurveyInstrumentSetupRawObservation
    {
        /// <summary>
        /// DistRatioSpecified pairs with DistRatio, declared near the end. The serializer matches
        /// them by name.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DistRatioSpecified { get; set; }

        /// <summary>
        /// The property EDMType shares its type's name, which C# allows. It is written only when
        /// EDMTypeSpecified is true, while MeasureModeOffset, of the same enum, has no flag and is
        /// always written.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public EDMType EDMType { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EDMTypeSpecified { get; set; }

        /// <summary>
        /// HzETOlerance keeps its unusual capitalisation in the attribute name and is flag-gated.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double HzETOlerance { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HzETOleranceSpecified { get; set; }

        /// <summary>
        /// IsBadHeightDiffSpecified controls IsBadHeightDiff, declared lower.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsBadHeightDiffSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public EDMType MeasureModeOffset { get; set; }

        /// <summary>
        /// ReflectorOffset and ReflectorUsed are flagless strings.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ReflectorOffset { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ReflectorUsed { get; set; }

        /// <summary>
        /// The atmospheric values are flag-gated doubles. An atmPressure of 1013.25 is written only
        /// if atmPressureSpecified is true.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double atmPressure { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool atmPressureSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double atmTemp { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool atmTempSpecified { get; set; }

        /// <summary>
        /// backsightOrientationDeltaTolerance is a flagged double.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double backsightOrientationDeltaTolerance { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool backsightOrientationDeltaToleranceSpecified { get; set; }

        /// <summary>
        /// constantWeightingSpecified and weightingGroupSpecified control constantWeighting and
        /// weightingGroup, lower in this class.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool constantWeightingSpecified { get; set; }

        /// <summary>
        /// cross is flag-gated like the other optional doubles here.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double cross { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool crossSpecified { get; set; }

        /// <summary>
        /// Presence switch by the Specified naming rule, kept out of the XML.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool measurementModeSpecified { get; set; }

        /// <summary>
        /// sourcePntRef and staID are flagless strings.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string sourcePntRef { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string staID { get; set; }

        /// <summary>
        /// targetHeight is written only with targetHeightSpecified set.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double targetHeight { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool targetHeightSpecified { get; set; }

        /// <summary>
        /// weatherRecordRef is a flagless string reference.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string weatherRecordRef { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool weightingGroupSpecified { get; set; }

        /// <summary>
        /// DistRatio and the members that follow are the value halves of flags declared above,
        /// apart from targetName and tpsCorrectionReference, which have none.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double DistRatio { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool IsBadHeightDiff { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double constantWeighting { get; set; }

        /// <summary>
        /// targetName and tpsCorrectionReference are flagless strings.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string targetName { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string tpsCorrectionReference { get; set; }

        /// <summary>
        /// weightingGroup is a string, yet it is written only when weightingGroupSpecified is true.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string weightingGroup { get; set; }

        /// <summary>
        /// pointRole is a PointClassType enum with no flag, so it is always written.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public PointClassType pointRole { get; set; }
    }

    public partial class HexagonLandXMLSurveyInstrumentSetupScan
    {
        /// <summary>
        /// EndTime and StartTime are dateTime attributes under flags. scanstart has none and is
        /// always written.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime EndTime { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EndTimeSpecified { get; set; }

        /// <summary>
        /// The four local extents are flagless doubles, written as 0 when unset. Nothing here
        /// checks that MinLocalX is below MaxLocalX.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double MaxLocalX { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double MaxLocalY { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double MinLocalX { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double MinLocalY { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime StartTime { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StartTimeSpecified { get; set; }

        /// <summary>
        /// Status is a flagless string.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Status { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime scanstart { get; set; }

        /// <summary>
        /// DocumentFileRef is an object-typed element with an explicit Order. XmlSerializer rejects
        /// a type whose element members mix ordered and unordered ones, so any element added to
        /// this class needs an Order too.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("DocumentFileRef", Order=4)]
        public object DocumentFileRef { get; set; }

        /// <summary>
        /// The two point counts are ints with no flags, always written.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int NbReducedPointInside { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int NbSourcePointInside { get; set; }

        /// <summary>
        /// Scan3DTransformationType here is a string attribute, not an element of the class of the
        /// same name.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Scan3DTransformationType { get; set; }

        /// <summary>
        /// panoramaFile is a flagless string.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string panoramaFile { get; set; }
    }

    public partial class HexagonLandXMLSurveyInstrumentSetupTPSImage
    {
        /// <summary>
        /// CameraCalibrationRef and interiorOrientationRef are string references with no flags.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CameraCalibrationRef { get; set; }

        /// <summary>
        /// ColumnNumber and RowNumber are strings, so their text is not parsed as numbers.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ColumnNumber { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RowNumber { get; set; }

        /// <summary>
        /// azimuth is a flagless double, always written.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double azimuth { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string cameraType { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string interiorOrientationRef { get; set; }

        /// <summary>
        /// fileName is written as given.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string fileName { get; set; }
    }

    public partial class HexagonLandXMLSurveyInstrumentSetupTPSSetupResult
    {
        /// <summary>
        /// SetupId is a flagless string.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SetupId { get; set; }
    }

    public partial class HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults
    {
        /// <summary>
        /// The element is named HeightCalculationResults while its type is the HeightResults class,
        /// so the element name in the file, not the type name, decides what is read.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("HeightCalculationResults")]
        public HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResultsHeightResults HeightCalculationResults { get; set; }
    }

    public partial class HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResultsHeightResults
    {
        /// <summary>
        /// resultantHgt is text, matching the attribute of the same name on HeightResultsType.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string resultantHgt { get; set; }
    }

    public partial class HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults
    {
        /// <summary>
        /// height and horizDist are flagless doubles.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double height { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double horizDist { get; set; }
    }

    public partial class HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults
    {
        /// <summary>
        /// HzOrientation and ScaleCalculation reuse the shared OrientationResultsType and
        /// HeightResultsType classes as child elements.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("HzOrientation")]
        public OrientationResultsType HzOrientation { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ScaleCalculation")]
        public HeightResultsType ScaleCalculation { get; set; }

        /// <summary>
        /// heightUsed has no flag and is always written.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool heightUsed { get; set; }

        /// <summary>
        /// horizAngleError is text.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string horizAngleError { get; set; }

        /// <summary>
        /// useScale is gated by useScaleSpecified, whereas heightUsed above is always written.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool useScale { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool useScaleSpecified { get; set; }
    }

    public partial class HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults
    {
        /// <summary>
        /// Height and Orientation are child elements of the shared result types.
        /// HorizontalAngleError, ResectionMethod and scale are attributes on this element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Height")]
        public HeightResultsType Height { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string HorizontalAngleError { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Orientation")]
        public OrientationResultsType Orientation { get; set; }

        /// <summary>
        /// ResectionMethod is a flagless enum and is always written.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ResectionType ResectionMethod { get; set; }

        /// <summary>
        /// scale is written only when scaleSpecified is true.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double scale { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool scaleSpecified { get; set; }
    }

    public partial class HexagonLandXMLSurveyTPSCalibrationCameraInfo
    {
        /// <summary>
        /// FOV, Height and Width are strings, while FocalLength, GroundPixelSize and Omega are
        /// doubles; only the doubles are parsed on read.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FOV { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double FocalLength { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GroundPixelSize { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Height { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Omega { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Width { get; set; }
    }

    public partial class HexagonLandXMLSurveyTPSCalibrationChipWindow
    {
        /// <summary>
        /// All chip-window values are strings, carried without parsing.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string PositionX { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string PositionY { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Width { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string XMax { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string XMin { get; set; }
    }

    public partial class HexagonLandXMLSurveyTPSCalibrationInteriorOrientation
    {
        /// <summary>
        /// The cross-hair, focal length and radius values are flagless doubles, always written.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CrossHairX { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CrossHairY { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double FocalLength { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Radius { get; set; }

        /// <summary>
        /// name is a flagless string.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }
    }

    public partial class HexagonLandXMLSurveyTPSCorrection
    {
        /// <summary>
        /// atmPressure here is a nullable double written as a child element rather than an
        /// attribute, unlike atmTemp below.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute()]
        public double? atmPressure { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool atmPressureSpecified { get; set; }

        /// <summary>
        /// atmTemp and wetTemp are flag-gated attributes.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double atmTemp { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool atmTempSpecified { get; set; }

        /// <summary>
        /// correctionPerKiloMSpecified controls correctionPerKiloM, declared last in the class.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool correctionPerKiloMSpecified { get; set; }

        /// <summary>
        /// geometricPPM has no flag and is always written; globalProjectionPPM below is gated by
        /// one.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double geometricPPM { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double globalProjectionPPM { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool globalProjectionPPMSpecified { get; set; }

        /// <summary>
        /// The has* bools are all flagless, so each is always written as true or false. They do not
        /// gate the matching values during serialization.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool hasAtmosphericPPM { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool hasDryTemperature { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool hasGeometricPPM { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool hasHeightReductionPPM { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool hasOffsetCentralMeridian { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool hasPressure { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool hasReferenceRadius { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool hasScaleFactorCentralMeridian { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool hasWetTemperature { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id { get; set; }

        /// <summary>
        /// refractiveIndex is written only with its flag set.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double refractiveIndex { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool refractiveIndexSpecified { get; set; }

        /// <summary>
        /// tpscorrUid is a flagless string.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string tpscorrUid { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double wetTemp { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool wetTempSpecified { get; set; }

        /// <summary>
        /// Value half of correctionPerKiloMSpecified. A value of 0.5 is dropped unless that flag is
        /// true.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double correctionPerKiloM { get; set; }
    }

    public partial class OrientationResultsType
    {
        /// <summary>
        /// rotation and rotationAngle are distinct attributes. Setting one does not fill the other.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double rotation { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double rotationAngle { get; set; }
    }

    public partial class RefLineCommon
    {
        /// <summary>
        /// Chainage and DeltaHeight follow the flag pattern: an unset flag keeps a value such as
        /// 125.0 out of the output.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Chainage { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ChainageSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double DeltaHeight { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DeltaHeightSpecified { get; set; }

        /// <summary>
        /// The arc mid-point easting, northing and height each carry their own flag.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineArcMidPointEasting { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineArcMidPointEastingSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineArcMidPointNorthing { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineArcMidPointNorthingSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineArcMidPointOrthoHt { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineArcMidPointOrthoHtSpecified { get; set; }

        /// <summary>
        /// RefLineCSKind is a CoordSysKind enum gated by its flag.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CoordSysKind RefLineCSKind { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineCSKindSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineCoordSysHeightKind { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineCoordSysHeightKindSpecified { get; set; }

        /// <summary>
        /// RefLineDesignEndOffsetHD has no flag and is always written, unlike RefLineDesignHDHinge
        /// just after.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDesignEndOffsetHD { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDesignHDHinge { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineDesignHDHingeSpecified { get; set; }

        /// <summary>
        /// RefLineDesignPointEast and RefLineDesignPointElevation have no flags and always appear.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDesignPointEast { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDesignPointElevation { get; set; }

        /// <summary>
        /// Presence switch by the Specified naming rule, kept out of the XML.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineDesignPointNorthSpecified { get; set; }

        /// <summary>
        /// RefLineDesignStackEnd is flag-gated.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDesignStackEnd { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineDesignStackEndSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineEndPointEasting { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineEndPointEastingSpecified { get; set; }

        /// <summary>
        /// RefLineEndPointOrthoHeight has no flag, unlike RefLineEndPointEasting above.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineEndPointOrthoHeight { get; set; }

        /// <summary>
        /// RefLineFeatureRef is a flagless string reference.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineFeatureRef { get; set; }

        /// <summary>
        /// RefLineGradient and RefLineHorizOffset are flagged doubles.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineGradient { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineGradientSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineHorizOffset { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineHorizOffsetSpecified { get; set; }

        /// <summary>
        /// RefLineHtKind is a HeightKindType enum gated by its flag.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HeightKindType RefLineHtKind { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineHtKindSpecified { get; set; }

        /// <summary>
        /// The measured values RefLineMeasHD, RefLineMeasHtDiff and RefLineMeasSD each have their
        /// own flag.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineMeasHD { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineMeasHDSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineMeasHtDiff { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineMeasHtDiffSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineMeasSD { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineMeasSDSpecified { get; set; }

        /// <summary>
        /// RefLineMeasStkSideSpecified gates the string RefLineMeasStkSide at the end of the class.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineMeasStkSideSpecified { get; set; }

        /// <summary>
        /// RefLinePntID is a flagless string.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLinePntID { get; set; }

        /// <summary>
        /// The start-point easting and height are flag-gated doubles.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineStartPointEasting { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineStartPointEastingSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineStartPointOrthoHt { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineStartPointOrthoHtSpecified { get; set; }

        /// <summary>
        /// The arc point names and coordinate-system names below are flagless strings, omitted only
        /// when null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineArcEndPointName { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineArcMidPointName { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineArcStartPointName { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineCoordSysName { get; set; }

        /// <summary>
        /// RefLineCoordinateSystemEpoch is text, so no date or number is parsed from it.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineCoordinateSystemEpoch { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineHorizontalCoordinateSystemName { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineHorizontalZone { get; set; }

        /// <summary>
        /// Written only while RefLineMeasStkSideSpecified is true, even when it is non-null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineMeasStkSide { get; set; }
    }

    public partial class Scan3DTransformationType
    {
        /// <summary>
        /// m11, m22 and m33 are ints without flags, always written; a fractional value makes
        /// reading fail.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int m11 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int m22 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int m33 { get; set; }
    }

    public partial class ScanArea
    {
        /// <summary>
        /// These two flags follow the Specified naming rule and are kept out of the XML.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AngleResolutionVSpecified { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ScanFilterRangeSpecified { get; set; }

        /// <summary>
        /// The spacing angles and origin point are flagless doubles, written as 0 when unset.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double horizontalSpacingAngle { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double originPointX { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double originPointY { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double verticalSpacingAngle { get; set; }

        /// <summary>
        /// AngularFoV and RangeLimit are flagless doubles, written as 0 when unset.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double AngularFoV { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RangeLimit { get; set; }
    }

    public partial class ScanAreaScanDefPoints
    {
        /// <summary>
        /// vertAngle is always written.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double vertAngle { get; set; }
    }

    public partial class StationResultsType
    {
        /// <summary>
        /// Station results are held as strings, so each value is kept exactly as it was written in
        /// the file.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string eastCoord { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string eleSet { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string northCoord { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string sde { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string sdn { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string sdz { get; set; }
    }

    public partial class TPSImage
    {
        /// <summary>
        /// HorizontalAngleSpecified and VerticalAngleSpecified gate HorizontalAngle and
        /// VerticalAngle, at the end of the class.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HorizontalAngleSpecified { get; set; }

        /// <summary>
        /// InteriorOrientation is a string attribute here, not an element.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string InteriorOrientation { get; set; }

        /// <summary>
        /// Item is an object-typed child element named Item.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute()]
        public object Item { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VerticalAngleSpecified { get; set; }

        /// <summary>
        /// imageRefID is a flagless string reference.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string imageRefID { get; set; }

        /// <summary>
        /// Value half of HorizontalAngleSpecified, matched by name.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double HorizontalAngle { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VerticalAngle { get; set; }
    }

    public partial class TPSImageExteriorOrientation
    {
        /// <summary>
        /// Omega and RollAngle are flagless doubles, always written.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Omega { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RollAngle { get; set; }
    }

    public partial class lineworkAreaCommon
    {
        /// <summary>
        /// areaColor and areaPattern are strings without flags.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string areaColor { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string areaPattern { get; set; }
    }
}
