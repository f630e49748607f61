// Members the HeXML 1.9 import and export read and write that the schema classes above lack;
// each is shaped like its HeXML sibling (or typed from its callers when no version holds it).
namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
    using System;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    public partial class ApplicationType
    {
        /// <summary>
        /// The attribute name is taken verbatim from the property name, so renaming the property
        /// renames the XML attribute. A null string writes no attribute, and an absent attribute is
        /// never touched by the reader.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ApplicationTechnician { get; set; }
    }

    public partial class Approx1DTransformationType
    {
        /// <summary>
        /// A is a double read and written in XmlConvert's invariant format, so the decimal
        /// separator is always a dot. Text such as "1,5" makes deserialization throw, while "1.5"
        /// reads as 1.5.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double A { get; set; }

        /// <summary>
        /// B and C are kept as plain strings, so the serializer copies their text through
        /// unchanged, with no numeric parsing or validation on read.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string B { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string C { get; set; }

        /// <summary>
        /// If H0 or N0 is absent on read, the property keeps the value the object was built with,
        /// which is 0.0 for an auto-property nobody initialises. An absent attribute and a written
        /// 0 therefore read back the same.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double H0 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double N0 { get; set; }

        /// <summary>
        /// instrumentHeight and targetHeight keep lower-camel names because the attribute name
        /// equals the property name. Renaming either would change the XML attribute and stop
        /// existing files from filling it.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double instrumentHeight { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string levelType { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double targetHeight { get; set; }
    }

    public partial class AttributeType
    {
        /// <summary>
        /// index is written only while indexSpecified is true, and the reader sets that flag
        /// whenever the attribute appears. Example: index = 3 with the flag left false writes
        /// nothing, so a later read gives index 0 and indexSpecified false.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int index { get; set; }

        /// <summary>
        /// XmlIgnore keeps the flag out of the XML. XmlSerializer pairs it with index purely by the
        /// name pattern member name plus "Specified", so both names must change together.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool indexSpecified { get; set; }
    }

    public partial class BacksightResultsType
    {
        /// <summary>
        /// deltaHzAngle and the other deltas each carry their own Specified flag, so a real 0.0 can
        /// be told apart from a missing value. deltaHzAngle = 0 with the flag true writes
        /// deltaHzAngle="0"; with the flag false it writes no attribute at all.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double deltaHzAngle { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deltaHzAngleSpecified { get; set; }

        /// <summary>
        /// deltaRL follows the same rule: assigning a value alone is not enough, and
        /// deltaRLSpecified must also be set to true before the attribute is emitted.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double deltaRL { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deltaRLSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double deltaZ { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deltaZSpecified { get; set; }

        /// <summary>
        /// hzAngle is serialized as an invariant-culture double. Its flag is set by the reader only
        /// when the attribute is present, so code that consumes the value should check
        /// hzAngleSpecified before trusting a zero.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double hzAngle { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hzAngleSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string pntRef { get; set; }

        /// <summary>
        /// usage is an enum-typed attribute. Its text must match the XML name of a UseKind member
        /// exactly, or deserialization throws. Until it is assigned it holds default(UseKind), the
        /// member with numeric value zero.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public UseKind usage { get; set; }

        /// <summary>
        /// useType is free text stored beside the typed usage attribute. They are separate
        /// attributes, and nothing in this class keeps the two consistent.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string useType { get; set; }
    }

    public partial class CodeAttributesType
    {
        /// <summary>
        /// attributeRule and keyName are plain string attributes; null writes nothing, and the
        /// empty string writes an attribute with an empty value.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string attributeRule { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string keyName { get; set; }
    }

    public partial class CodeAttributesTypeIntegerIntegerChoiceListIntegerList
    {
        /// <summary>
        /// Held as text, so the reader copies the attribute content unchanged and performs no
        /// integer parsing here.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Value { get; set; }
    }

    public partial class CodeAttributesTypeRealRealChoiceListRealList
    {
        /// <summary>
        /// This Value is a double, so unlike the integer and text list variants, non-numeric
        /// content makes deserialization throw instead of being carried through.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Value { get; set; }
    }

    public partial class CodeAttributesTypeTextTextChoiceListTextList
    {
        /// <summary>
        /// Text list values are plain strings and round-trip byte for byte through the attribute,
        /// apart from XML escaping of characters such as &amp; and &lt;.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Value { get; set; }
    }

    public partial class CoordinateTypeCoordinates
    {
        /// <summary>
        /// coordSysKind and kind are two distinct attributes of the same CoordSysKind type. Each is
        /// written under its own property name, and neither value is derived from the other.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CoordSysKind coordSysKind { get; set; }

        /// <summary>
        /// datum uses GeodeticDatumKindType while geodeticDatum uses GeodeticDatumKind. The enums
        /// share member names, so both attributes carry the same texts, but assigning one property
        /// from the other needs an explicit cast.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public GeodeticDatumKindType datum { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public GeodeticDatumKind geodeticDatum { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CoordSysKind kind { get; set; }

        /// <summary>
        /// timeStamp is a plain double rather than a DateTime, so it is written as a number in
        /// XmlConvert format and no date parsing takes place.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double timeStamp { get; set; }
    }

    public partial class CoordinateTypeCoordinatesLocal
    {
        /// <summary>
        /// The element name is given explicitly as "Item", and Order 3 places it after elements
        /// with a lower Order. Once any element member of a class sets Order, XmlSerializer
        /// requires every element member of that class to set one, or creating the serializer
        /// throws.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Item", Order=3)]
        public CartesianCoordinateType Item { get; set; }

        /// <summary>
        /// Item1 takes its element name from the property, so the XML element is "Item1", written
        /// after Item because of Order 4. A null reference writes no element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public GridCoordinateType Item1 { get; set; }
    }

    public partial class GeodeticCoordinateType
    {
        /// <summary>
        /// hghtH is emitted only when hghtHSpecified is true, which lets a height of exactly 0 be
        /// stored on purpose. Example: hghtH = 0 with the flag true writes hghtH="0".
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double hghtH { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hghtHSpecified { get; set; }
    }

    public partial class GridCoordinateType
    {
        /// <summary>
        /// elevation and elevationSpecified work as a pair. The reader sets the flag when the
        /// attribute is present, so a grid coordinate without an elevation reads back with the flag
        /// false and elevation 0.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double elevation { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool elevationSpecified { get; set; }
    }

    public partial class HeightResultsType
    {
        /// <summary>
        /// Item here is an attribute, not an element, so the XML carries an attribute literally
        /// named "Item". The result fields below are strings, so their numeric content is not
        /// validated on read.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Item { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string heightStdDev { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string stdDev { get; set; }

        /// <summary>
        /// value is stored as text, so whatever formatting the file used, such as the number of
        /// decimals, is kept exactly as read.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string value { get; set; }
    }

    public partial class Helmert2DTransformationType
    {
        /// <summary>
        /// Alpha and the other Helmert parameters are doubles in invariant format. A missing
        /// attribute leaves the constructed value in place, so 0 after a read can mean either
        /// "absent" or "written as 0".
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Alpha { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double H0 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double HBary { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double N0 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double NBary { get; set; }

        /// <summary>
        /// usedControlPointConnectionModel is free text, and no enumeration constrains which values
        /// the reader accepts.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string usedControlPointConnectionModel { get; set; }
    }

    public partial class Helmert3DTransformationType
    {
        /// <summary>
        /// The 3D transformation shares this attribute name with the 2D one. Both are taken from
        /// the property names, so they appear identically in both element types.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string usedControlPointConnectionModel { get; set; }
    }

    public partial class HexagonLandXML
    {
        /// <summary>
        /// Apps is the element that carries application results into the document. Order 10 places
        /// it after any element with a lower Order when written, and while it is null no element is
        /// produced.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public HexagonLandXMLApplicationResults Apps { get; set; }
    }

    public partial class HexagonLandXMLAlignmentsAlignmentCrossSect
    {
        /// <summary>
        /// idRef is a plain string attribute. The serializer does not resolve or check the
        /// identifier it refers to.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string idRef { get; set; }
    }

    public partial class HexagonLandXMLAlignmentsAlignmentDisplayAttributes
    {
        /// <summary>
        /// LineWeight is text rather than a number, so any weight notation in the file survives a
        /// round-trip unchanged.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LineWeight { get; set; }
    }

    public partial class HexagonLandXMLAlignmentsRRStringLineLayer
    {
        /// <summary>
        /// Active is a bool attribute. The reader accepts only "true", "false", "1" or "0", so
        /// "True" with a capital letter throws, and the writer produces lowercase "true" or
        /// "false".
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Active { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AttributeChains { get; set; }

        /// <summary>
        /// TopWidth is text, not a number, so its content passes through without numeric parsing.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TopWidth { get; set; }

        /// <summary>
        /// Union and layer are plain string attributes named exactly after their properties, lower
        /// case included for layer.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Union { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string layer { get; set; }
    }

    public partial class HexagonLandXMLApplicationResults
    {
        /// <summary>
        /// Application is a plain attribute on the results container. It sits beside the result
        /// elements and is written only when non-null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Application { get; set; }
    }

    public partial class HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint
    {
        /// <summary>
        /// Each antenna height pairs with its own Specified flag. Example:
        /// GPSHiddenPointAntennaHeight1 = 1.8 with its flag true writes the attribute, while
        /// GPSHiddenPointAntennaHeight2 = 0 with its flag false writes nothing, so the second
        /// height reads back as absent.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointAntennaHeight1 { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointAntennaHeight1Specified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointAntennaHeight2 { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointAntennaHeight2Specified { get; set; }

        /// <summary>
        /// The two base points are string references to other points; the serializer stores the
        /// text and resolves nothing.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointBasePoint1 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointBasePoint2 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointChainageDirection { get; set; }

        /// <summary>
        /// The From and To instrument setup ids are plain text and are read and written
        /// independently of each other.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointFromInstrumentSetupId { get; set; }

        /// <summary>
        /// GPSHiddenPointHDist is written only while GPSHiddenPointHDistSpecified is true, so a
        /// horizontal distance of 0 needs the flag set before it is written.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointHDist { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointHDistSpecified { get; set; }

        /// <summary>
        /// The two height differences have separate flags, so one can be present without the other.
        /// The reader sets only the flag of the attribute it actually finds.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointHeightDiff1 { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointHeightDiff1Specified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointHeightDiff2 { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointHeightDiff2Specified { get; set; }

        /// <summary>
        /// The height methods and height mode are plain strings rather than
        /// GPSHiddenPointMethodType values, so any text is accepted on read without being matched
        /// against enumeration members.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointHeightMethod1 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointHeightMethod2 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointHeightMode { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointOffsetDirection { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointToInstrumentSetupId { get; set; }

        /// <summary>
        /// GPSHiddenPointVDiff follows the same flag rule: the value alone is never written, and
        /// the flag must be true.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointVDiff { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointVDiffSpecified { get; set; }

        /// <summary>
        /// HeightDifference1 has its own flag, distinct from the GPSHiddenPointHeightDiff pair
        /// above; each flag controls only the attribute whose name it extends.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double HeightDifference1 { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HeightDifference1Specified { get; set; }
    }

    public partial class HexagonLandXMLApplicationResultsApplicationGeneric
    {
        /// <summary>
        /// nameID and nameSrc are independent string attributes, and either may be absent.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string nameID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string nameSrc { get; set; }

        /// <summary>
        /// timeStamp is a DateTime written in xs:dateTime form. DateTime's default is itself a
        /// valid value, so timeStampSpecified is what separates an absent stamp from a set one, and
        /// the writer skips the attribute while the flag is false.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime timeStamp { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool timeStampSpecified { get; set; }
    }

    public partial class HexagonLandXMLApplicationResultsApplicationGenericGenericApplResult
    {
        /// <summary>
        /// ApplResultType and descriptionRef are free text, and no enumeration restricts them on
        /// read.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ApplResultType { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string descriptionRef { get; set; }

        /// <summary>
        /// displayMode is a bool attribute. Lacking a paired flag in this class, false is the value
        /// seen whenever the attribute is absent on read.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool displayMode { get; set; }
    }

    public partial class HexagonLandXMLApplicationResultsApplicationLevelStakeout
    {
        /// <summary>
        /// LevelHeightOfCurvedSurface and MarkingDistance each carry a Specified flag. Example:
        /// MarkingDistance = 0.25 with MarkingDistanceSpecified false produces no MarkingDistance
        /// attribute.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double LevelHeightOfCurvedSurface { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LevelHeightOfCurvedSurfaceSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double MarkingDistance { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MarkingDistanceSpecified { get; set; }

        /// <summary>
        /// pntRef is a string reference to a point. The serializer does not check that the
        /// referenced point exists in the document.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string pntRef { get; set; }
    }

    public partial class HexagonLandXMLApplicationResultsApplicationRefLineStakeout
    {
        /// <summary>
        /// For a string, the Specified flag adds a second condition: the attribute is written only
        /// when CoordinateSystemKindSpecified is true and the value is non-null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CoordinateSystemKind { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CoordinateSystemKindSpecified { get; set; }

        /// <summary>
        /// HeightKind is numeric here, so text in the file must parse as a double. A kind name
        /// given as words would make deserialization throw.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double HeightKind { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HeightKindSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineAxisPOI { get; set; }

        /// <summary>
        /// The along-line deltas are doubles. A delta missing on read leaves the constructed value,
        /// so it cannot be told apart from an explicit 0.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDeltaAlongEnd { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDeltaAlongStart { get; set; }

        /// <summary>
        /// RefLineDesignChainage is emitted only while RefLineDesignChainageSpecified is true.
        /// Chainage 0 is a legitimate station, so set the flag whenever a value is assigned.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDesignChainage { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineDesignChainageSpecified { get; set; }

        /// <summary>
        /// RefLineDesignHtType is a string with a Specified flag, so it needs both a non-null value
        /// and a true flag to appear.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineDesignHtType { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineDesignHtTypeSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDesignPointElevation { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDesignPointHeightKind { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineDesignPointName { get; set; }

        /// <summary>
        /// RefLineDim3Diff pairs with RefLineDim3DiffSpecified, while RefLineDim3Value and
        /// RefLineDirection are separate bool attributes that the flag does not govern.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDim3Diff { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineDim3DiffSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool RefLineDim3Value { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool RefLineDirection { get; set; }

        /// <summary>
        /// RefLineEasting and RefLineHeight are doubles written in invariant format, such as
        /// 12345.678, whatever the current culture.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineEasting { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineHeight { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineHeight1DSpecified { get; set; }

        /// <summary>
        /// RefLineHorizDist is written only when RefLineHorizDistSpecified is true, and on read
        /// that flag becomes true exactly when the attribute is present.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineHorizDist { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineHorizDistSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineMeasuredPointName { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineNorthing { get; set; }

        /// <summary>
        /// RefLineOffsetDiff, RefLinePerpHtDiff and RefLinePerpOffset each have their own flag.
        /// Clearing one flag drops only that attribute and leaves the others as they are.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineOffsetDiff { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineOffsetDiffSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLinePerpHtDiff { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLinePerpHtDiffSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLinePerpOffset { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLinePerpOffsetSpecified { get; set; }

        /// <summary>
        /// RefLinePos1D is a double. Text that is not an invariant-format number, such as "12,5",
        /// throws during deserialization.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLinePos1D { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TechnicalPoint { get; set; }

        /// <summary>
        /// Time is kept as text, so no date or time format is imposed and the original string is
        /// preserved on a round-trip.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Time { get; set; }

        /// <summary>
        /// UseDTMHeight is a bool with a flag, so false and absent are distinct: with the flag
        /// true, false is written as UseDTMHeight="false".
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool UseDTMHeight { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UseDTMHeightSpecified { get; set; }
    }

    public partial class HexagonLandXMLApplicationResultsApplicationReflineMeasure
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ApplicationType { get; set; }

        /// <summary>
        /// RefLineMeasDhHinge and RefLineMeasHd each pair with a Specified flag, so either can be
        /// present or absent independently in a measured result.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineMeasDhHinge { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineMeasDhHingeSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineMeasHd { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineMeasHdSpecified { get; set; }

        /// <summary>
        /// TechnicalPoint, Time and UID are plain strings. UID is not checked for uniqueness by the
        /// serializer.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TechnicalPoint { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Time { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string UID { get; set; }
    }

    public partial class HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad
    {
        /// <summary>
        /// AngleFromCenterLine is written only while AngleFromCenterLineSpecified is true. Example:
        /// 90.0 with the flag false writes nothing, and reading such a file leaves the flag false.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double AngleFromCenterLine { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AngleFromCenterLineSpecified { get; set; }

        /// <summary>
        /// ApplicationType is free text naming the application variant; it is not tied to an
        /// enumeration.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ApplicationType { get; set; }

        /// <summary>
        /// BeginChainage carries a flag so that a chainage of 0, a common start value, can still be
        /// written on purpose.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double BeginChainage { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BeginChainageSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string HorAlignDescrip { get; set; }

        /// <summary>
        /// RRAzimuth, RRCenterLineRadius and the current design northing and elevation each have
        /// their own Specified flag, and the reader sets each one only from its matching attribute.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRAzimuth { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRAzimuthSpecified { get; set; }

        /// <summary>
        /// RRCant, RRCantDesign and the other doubles that lack a flag keep their constructed value
        /// when the attribute is missing on read.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRCant { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRCantDesign { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRCenterLineRadius { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRCenterLineRadiusSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRCurrentDesignElev { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRCurrentDesignElevSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRCurrentDesignNorthing { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRCurrentDesignNorthingSpecified { get; set; }

        /// <summary>
        /// The flag for RRCurrentDesignOffset is declared further down. XmlSerializer pairs by
        /// name, not by position, so the declaration order doesn't affect the pairing.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRCurrentDesignOffset { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRCurrentDesignOffsetElevation { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRCurrentDesignOffsetElevationSpecified { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRCurrentDesignOffsetSpecified { get; set; }

        /// <summary>
        /// RRCurrentDesignStation is text with a flag, so a station label is written only when the
        /// flag is true and the string is non-null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRCurrentDesignStation { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRCurrentDesignStationSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRCurveLength { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRDTMDeltaHeight { get; set; }

        /// <summary>
        /// RRDTMHeight pairs with RRDTMHeightSpecified, so a DTM height can be left out entirely
        /// rather than written as 0.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRDTMHeight { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRDTMHeightSpecified { get; set; }

        /// <summary>
        /// The DTM name, flow direction and type are plain strings; flow ratio is a double and must
        /// parse as one.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRDTMName { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRDTMTriangleFlowDirection { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRDTMTriangleFlowRatio { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRDTMType { get; set; }

        /// <summary>
        /// RRDeltaHeightDTM is written only while its flag is true, independently of
        /// RRDeltaHeightDesign, which has no flag here.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRDeltaHeightDTM { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRDeltaHeightDTMSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRDeltaHeightDesign { get; set; }

        /// <summary>
        /// RRDesignPointCode is a bool attribute, so only "true", "false", "1" or "0" read
        /// successfully.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool RRDesignPointCode { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRDesignPointElevation { get; set; }

        /// <summary>
        /// RRHeightDiffStringLine and RRHubMarkerHeight each have their own flag. A hub marker
        /// height of 0 is written only when its flag is true.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRHeightDiffStringLine { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRHeightDiffStringLineSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRHubMarkerHeight { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRHubMarkerHeightSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RROffsetStringline { get; set; }

        /// <summary>
        /// RRPointSlopeSipe is an int with a flag. Fractional text such as "2.5" throws on read,
        /// and the attribute is written only while the flag is true.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int RRPointSlopeSipe { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRPointSlopeSipeSpecified { get; set; }

        /// <summary>
        /// RRSlope pairs with RRSlopeSpecified; the reader sets the flag only when RRSlope is
        /// present in the element.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRSlope { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRSlopeSpecified { get; set; }

        /// <summary>
        /// The stake differences are doubles. RRStakeHDiff, RRStakeOffsetDiff and
        /// RRStakeStationDiff each have their own flag, while RRStake2DDiff does not.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRStake2DDiff { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRStakeHDiff { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRStakeHDiffSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRStakeOffsetDiff { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRStakeOffsetDiffSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRStakeStationDiff { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRStakeStationDiffSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRStakeoutFeature { get; set; }

        /// <summary>
        /// RRTangentBeginDelta is written only with its flag set. RRTransitionLength and RRWidening
        /// are always plain doubles without flags in this class.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRTangentBeginDelta { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRTangentBeginDeltaSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRTransitionLength { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRWidening { get; set; }

        /// <summary>
        /// RRheightdiffcentrelinepositionside keeps its mixed casing exactly, because attribute
        /// matching on read is case-sensitive.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRheightdiffcentrelinepositionside { get; set; }

        /// <summary>
        /// ReferenceRoadDTMHeight pairs with ReferenceRoadDTMHeightSpecified; absent on read means
        /// the flag stays false.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double ReferenceRoadDTMHeight { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReferenceRoadDTMHeightSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Road2ndLine { get; set; }

        /// <summary>
        /// RoadActualVerticalOffset and RoadAngleToApply each carry a flag, so each is written only
        /// when its own flag is true.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadActualVerticalOffset { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadActualVerticalOffsetSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadAngleToApply { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadAngleToApplySpecified { get; set; }

        /// <summary>
        /// RoadCenterlineType and RoadCentreLineName differ in spelling ("Center" and "Centre"),
        /// and the XML attribute names follow the property names letter for letter.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadCenterlineType { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadCentreLineName { get; set; }

        /// <summary>
        /// RoadChainage is a plain double. A value missing on read leaves the constructed value in
        /// place.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadChainage { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadDTMFileName { get; set; }

        /// <summary>
        /// RoadGradientLeftSlopeSurface is written only while RoadGradientLeftSlopeSurfaceSpecified
        /// is true; the reader sets that flag when it finds the attribute.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadGradientLeftSlopeSurface { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadGradientLeftSlopeSurfaceSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadGradientRightSlopeSurface { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadGradientSpecified { get; set; }

        /// <summary>
        /// RoadHeightDiff is paired with RoadHeightDiffSpecified declared further down. The pairing
        /// works by name, so moving either declaration changes nothing.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadHeightDiff { get; set; }

        /// <summary>
        /// RoadHeightDiffCrossSlope and the left and right slope-surface height differences each
        /// have their own flag, so any subset can be present.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadHeightDiffCrossSlope { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadHeightDiffCrossSlopeSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadHeightDiffLeftSlopeSurface { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadHeightDiffLeftSlopeSurfaceSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadHeightDiffRightSlopeSurface { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadHeightDiffRightSlopeSurfaceSpecified { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadHeightDiffSpecified { get; set; }

        /// <summary>
        /// RoadHeightDifferenceDTM is written only while RoadHeightDifferenceDTMSpecified is true.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadHeightDifferenceDTM { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadHeightDifferenceDTMSpecified { get; set; }

        /// <summary>
        /// RoadHingeHeightDiff and RoadHorizontalHeightDifferenceScale each pair with their own
        /// Specified flag.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadHingeHeightDiff { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadHingeHeightDiffSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadHorizontalHeightDifferenceScale { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadHorizontalHeightDifferenceScaleSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadHorizontalOffsetFromStart { get; set; }

        /// <summary>
        /// RoadMeasElev, RoadMeasOffset and RoadMeasStation each pair with a flag. Example:
        /// RoadMeasStation = 0 with its flag true writes RoadMeasStation="0".
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadMeasElev { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadMeasElevSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadMeasOffset { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadMeasOffsetSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadMeasStation { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadMeasStationSpecified { get; set; }

        /// <summary>
        /// RoadMeasTo and RoadOffset are text, so RoadOffset is not parsed as a number even though
        /// it sits among numeric offsets.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadMeasTo { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadOffset { get; set; }

        /// <summary>
        /// RoadOffset2ndLineDiff is written only with RoadOffset2ndLineDiffSpecified set, and it is
        /// independent of the Road2ndLine text attribute.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadOffset2ndLineDiff { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadOffset2ndLineDiffSpecified { get; set; }

        /// <summary>
        /// The horizontal and vertical offset directions are free text, and no enumeration
        /// restricts their values.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadOffsetDirectionHorizontal { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadOffsetDirectionVertical { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadOffsetLeftSlopeSurfaceSpecified { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadOffsetRightSlopeSurfaceSpecified { get; set; }

        /// <summary>
        /// RoadReferenceLineActualDTMHeight pairs with its flag, while RoadReferenceLineDTMSlope is
        /// a string and is copied through unparsed.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadReferenceLineActualDTMHeight { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadReferenceLineActualDTMHeightSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadReferenceLineDTMSlope { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadReferenceLineName { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadSecondLineName { get; set; }

        /// <summary>
        /// RoadSlope pairs with RoadSlopeSpecified further down. RoadSlope3D, RoadSlopeAngle and
        /// RoadSlopeDirection each carry their own adjacent flag.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadSlope { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadSlope3D { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadSlope3DSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadSlopeAngle { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadSlopeAngleSpecified { get; set; }

        /// <summary>
        /// RoadSlopeCalculatedFromSurface is a plain double with no flag in this class.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadSlopeCalculatedFromSurface { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadSlopeDirection { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadSlopeDirectionSpecified { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadSlopeSpecified { get; set; }

        /// <summary>
        /// RoadStakeoutMethod and RoadSurface are free text and are not matched against any
        /// enumeration on read.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadStakeoutMethod { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadSurface { get; set; }

        /// <summary>
        /// The horizontal and vertical surface offsets to the alignment each have their own flag,
        /// so either can be written without the other.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadSurfaceHorizontalOffsetToAlignment { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadSurfaceHorizontalOffsetToAlignmentSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadSurfaceObjectCode { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadSurfaceVerticalOffsetToAlignment { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadSurfaceVerticalOffsetToAlignmentSpecified { get; set; }

        /// <summary>
        /// The slope-surface widths are doubles without flags, so the reader leaves the constructed
        /// value when they are missing.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadWidthLeftSlopeSurface { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadWidthRightSlopeSurface { get; set; }

        /// <summary>
        /// Roadsegment, StakePointNo, Time, UID and VerAlignDescrip are strings and round-trip
        /// unchanged.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Roadsegment { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string StakePointNo { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Time { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string UID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string VerAlignDescrip { get; set; }
    }

    public partial class HexagonLandXMLApplicationResultsApplicationStakeout
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ApplicationUId { get; set; }

        /// <summary>
        /// DesignHeight is written only when DesignHeightSpecified is true. Example: DesignHeight =
        /// 0 with the flag false leaves the attribute out, and the reader then reports it as
        /// unspecified.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double DesignHeight { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DesignHeightSpecified { get; set; }

        /// <summary>
        /// DesignHeightType's default is member zero of HeightKindType, which is itself a valid
        /// value, so the flag is the only way to leave the attribute out. When written, its text
        /// must match a member's XML name.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HeightKindType DesignHeightType { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DesignHeightTypeSpecified { get; set; }

        /// <summary>
        /// DesignPointHeight has its own flag, separate from DesignHeight, so the two heights can
        /// be present independently.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double DesignPointHeight { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DesignPointHeightSpecified { get; set; }

        /// <summary>
        /// HexagonMarker, Index and MarkerVisibility are strings; Index in particular is text, not
        /// an integer.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string HexagonMarker { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Index { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MarkerVisibility { get; set; }

        /// <summary>
        /// StakedDHeight is a plain double, while StakeoutAngle below is written only when
        /// StakeoutAngleSpecified is true.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StakedDHeight { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StakeoutAngle { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakeoutAngleSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool StakeoutCoordinateSystemName { get; set; }

        /// <summary>
        /// StakeoutDTMHeightDiff pairs with its flag, so a difference of exactly 0 can be stored
        /// deliberately.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StakeoutDTMHeightDiff { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakeoutDTMHeightDiffSpecified { get; set; }

        /// <summary>
        /// StakeoutDatumEpoch is typed as HeightKindType, so its text must match a member of that
        /// enum on read.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HeightKindType StakeoutDatumEpoch { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool StakeoutDatumName { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool StakeoutDatumOriginalCoordinates { get; set; }

        /// <summary>
        /// StakeoutEasting and StakeoutNorthing are doubles. StakeoutHzBearingDiff and
        /// StakeoutOffsetDiff each also carry a Specified flag.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StakeoutEasting { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StakeoutHzBearingDiff { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakeoutHzBearingDiffSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StakeoutNorthing { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StakeoutOffsetDiff { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakeoutOffsetDiffSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Time { get; set; }

        /// <summary>
        /// UseDTMHeight pairs with UseDTMHeightSpecified, making "false", absent and "true" three
        /// distinguishable states.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool UseDTMHeight { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UseDTMHeightSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string pntRef { get; set; }
    }

    public partial class HexagonLandXMLApplicationResultsApplicationTraverse
    {
        /// <summary>
        /// ApplicationUserID, Comment, Description, Label and Name are text attributes, each named
        /// exactly after its property.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ApplicationUserID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Comment { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Description { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Label { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name { get; set; }

        /// <summary>
        /// The observed horizontal, vertical and zenith angles each have their own flag. Each angle
        /// is written only when its flag is true, so a zero angle needs the flag set.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double ObsHorizAngle { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ObsHorizAngleSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double ObsVertAngle { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ObsVertAngleSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double ObsZenithAngle { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ObsZenithAngleSpecified { get; set; }

        /// <summary>
        /// Trav2DErrClose is a plain double, while TravAccuracy1D and TravAccuracy2D are strings
        /// carried through without parsing.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Trav2DErrClose { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravAccuracy1D { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravAccuracy2D { get; set; }

        /// <summary>
        /// The three accuracy excesses, east, north and vertical, each pair with their own
        /// Specified flag.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAccuracyExcessEast { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAccuracyExcessEastSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAccuracyExcessNorth { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAccuracyExcessNorthSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAccuracyExcessVertical { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAccuracyExcessVerticalSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravAdjustMethod { get; set; }

        /// <summary>
        /// TravAngMisclosure and TravAngularMisclosure are two separate attributes with separate
        /// flags. Setting one doesn't set the other.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAngMisclosure { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAngMisclosureSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAngularMisclosure { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAngularMisclosureSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravBalancingWeightType { get; set; }

        /// <summary>
        /// TravClosedErrorDirection is written only while its flag is true.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravClosedErrorDirection { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravClosedErrorDirectionSpecified { get; set; }

        /// <summary>
        /// TravDate is a DateTime in xs:dateTime form. Its flag separates "no date" from DateTime's
        /// default value, which would otherwise be written.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime TravDate { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravDateSpecified { get; set; }

        /// <summary>
        /// TravDistance and TravLength each have a flag; the reader sets each flag from its own
        /// attribute only.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravDistance { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravDistanceSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravEndDescriptor { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravEndPointRef { get; set; }

        /// <summary>
        /// TravHzAngleStdDev and TravVertAngleStdDev pair with flags, so standard deviations of 0
        /// can still be written on purpose.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravHzAngleStdDev { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravHzAngleStdDevSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravLength { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravLengthSpecified { get; set; }

        /// <summary>
        /// TravNumberOfSets is a decimal. XmlConvert reads plain forms such as "2" or "2.0" but
        /// rejects exponent notation such as "2E0".
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal TravNumberOfSets { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravPointName { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravPointRef { get; set; }

        /// <summary>
        /// TravPropagateErrors, TravResidualsAdjusted and TravWithHeightData are bools with flags,
        /// so "false" is written only when the matching flag is true.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool TravPropagateErrors { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravPropagateErrorsSpecified { get; set; }

        /// <summary>
        /// TravRelativeErrorToStation pairs with its flag. The point, setup and start references
        /// around it are plain strings.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravRelativeErrorToStation { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravRelativeErrorToStationSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool TravResidualsAdjusted { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravResidualsAdjustedSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravSetupRef { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravStartPointRef { get; set; }

        /// <summary>
        /// TravUnadjustAzimuthError and TravUnadjustLinearError each have their own flag, while
        /// TravUnadjustClosureRat is text.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravUnadjustAzimuthError { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravUnadjustAzimuthErrorSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravUnadjustClosureRat { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravUnadjustLinearError { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravUnadjustLinearErrorSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravVertAngleStdDev { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravVertAngleStdDevSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool TravWithHeightData { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravWithHeightDataSpecified { get; set; }

        /// <summary>
        /// TravXAccMax and TravYAccMax are strings, so their content is kept verbatim.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravXAccMax { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravYAccMax { get; set; }

        /// <summary>
        /// VertClosErr is written only with VertClosErrSpecified set. VertClosRat is text and has
        /// no flag.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VertClosErr { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VertClosErrSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string VertClosRat { get; set; }

        /// <summary>
        /// applicationID, creator, obsPointRef and softwareVersion keep lower-camel attribute names
        /// taken directly from the properties.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string applicationID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string creator { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string obsPointRef { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string softwareVersion { get; set; }
    }

    public partial class HexagonLandXMLCodelistCodeGroup
    {
        /// <summary>
        /// codes is a single string attribute. The serializer doesn't split it into separate codes.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string codeGroupDescription { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string codes { get; set; }

        /// <summary>
        /// name is written as the lowercase attribute "name", and attribute names in XML are
        /// case-sensitive.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }
    }

    public partial class HexagonLandXMLCodelistCodeGroupCode
    {
        /// <summary>
        /// DescriptionFlag is text, not a bool, so values other than "true" or "false" are accepted
        /// on read.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DescriptionFlag { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string code { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string description { get; set; }
    }

    public partial class HexagonLandXMLCodelistCodeGroupCodeAreaCode
    {
        /// <summary>
        /// The area styling attributes are all strings, so colours, fill names and transparency
        /// values pass through without numeric or colour parsing.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string areaColor { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string areaFillBorderStyle { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string areaFillName { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string areaShadingTransparency { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string lineType { get; set; }

        /// <summary>
        /// valueRanges is one string attribute holding whatever range text the file contains.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string valueRanges { get; set; }
    }

    public partial class HexagonLandXMLCodelistCodeGroupCodeLineCode
    {
        /// <summary>
        /// For line codes, lineType is a string, whereas the plan-feature line code further down
        /// declares lineType as an int.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string lineType { get; set; }
    }

    public partial class HexagonLandXMLCodelistCodeGroupCodePointCode
    {
        /// <summary>
        /// drawingSize is an int. Text such as "1.5" throws on read, whereas symbolSize below is a
        /// string and accepts it.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int drawingSize { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string lineWeight { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string shadingColor { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string symbolColor { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string symbolID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string symbolSize { get; set; }
    }

    public partial class HexagonLandXMLCoordinateSystem
    {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CoordinateSystemKindSpecified { get; set; }

        /// <summary>
        /// CoordinateSystemType is enum-typed and written only while CoordinateSystemTypeSpecified
        /// is true. Its text must match a member's XML name when read.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CoordinateSystemType CoordinateSystemType { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CoordinateSystemTypeSpecified { get; set; }

        /// <summary>
        /// EpsgCode is text, so leading zeros or non-numeric content survive a round-trip
        /// unchanged.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string EpsgCode { get; set; }

        /// <summary>
        /// Transformation is an element at Order 6, written after elements with lower Order values.
        /// While it is null no element is produced.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public HexagonLandXMLCoordinateSystemProjectedTransformation Transformation { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id { get; set; }
    }

    public partial class HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart
    {
        /// <summary>
        /// heightKind is an enum attribute, and the residuals below are doubles. A residual missing
        /// on read leaves the constructed value.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HeightKindType heightKind { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string pntRef { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string pntRefA { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double residualEast { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double residualHeight { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double residualNorth { get; set; }

        /// <summary>
        /// systemAHeightKind and systemBHeightKind are doubles here, so the file must hold numbers
        /// for them.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double systemAHeightKind { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double systemBHeightKind { get; set; }

        /// <summary>
        /// use takes its text from UseKind member names. An unmatched value makes deserialization
        /// throw.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public UseKind use { get; set; }
    }

    public partial class HexagonLandXMLCoordinateSystemGeoidModel
    {
        /// <summary>
        /// File is a plain string attribute. epoch is an int, so non-integer text throws on read.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string File { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int epoch { get; set; }
    }

    public partial class HexagonLandXMLCoordinateSystemProjectedTransformation
    {
        /// <summary>
        /// Item is the single child element of a projected transformation, at Order 1. A null Item
        /// writes no element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation Item { get; set; }
    }

    public partial class HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair
    {
        /// <summary>
        /// code, name and pntRef are text. residualX and residualY are doubles in invariant format.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string code { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string pntRef { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double residualX { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double residualY { get; set; }

        /// <summary>
        /// In this pair type, both height kinds are HeightKindType enums, so their text must match
        /// that enum's member names exactly.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HeightKindType systemAHeightKind { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HeightKindType systemBHeightKind { get; set; }

        /// <summary>
        /// systemBX, systemBY and systemBZ are doubles. Each is read independently, and one missing
        /// value leaves only that coordinate at its constructed value.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double systemBX { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double systemBY { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double systemBZ { get; set; }

        /// <summary>
        /// usage is a string here, unlike the UseKind-typed usage of backsight results, so any text
        /// is accepted.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string usage { get; set; }
    }

    public partial class HexagonLandXMLCoordinateSystemProjection
    {
        /// <summary>
        /// projectionHalfKnown is a string attribute of the projection element.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string projectionHalfKnown { get; set; }
    }

    public partial class HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection
    {
        /// <summary>
        /// E0 and N0 are doubles with invariant formatting, such as 500000.0, regardless of the
        /// current culture.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double E0 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double N0 { get; set; }
    }

    public partial class HexagonLandXMLCoordinateSystemProjectionCustomizedProjection
    {
        /// <summary>
        /// Declared nullable, so it has to be an element: XmlSerializer rejects Nullable value
        /// types marked XmlAttribute. An absent element leaves it null, which is how "not given" is
        /// told apart from 0.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute()]
        public double? meridianDistance { get; set; }
    }

    public partial class HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection
    {
        /// <summary>
        /// scale is a double attribute, and a file value such as "0.9996" is parsed with a dot as
        /// the decimal separator.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double scale { get; set; }
    }

    public partial class HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double scale { get; set; }

        /// <summary>
        /// baseAxialLat and originBaseAxialLat are separate double attributes; each is read only
        /// from its own name.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double baseAxialLat { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double originBaseAxialLat { get; set; }
    }

    public partial class HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale
    {
        /// <summary>
        /// firstParallel, originBaseAxialLat and secondParallel are doubles. A missing one keeps
        /// its constructed value.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double firstParallel { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double originBaseAxialLat { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double secondParallel { get; set; }
    }

    public partial class HexagonLandXMLCoordinateSystemProjectionObliqueMercator
    {
        /// <summary>
        /// alpha0 is numeric, whereas gamma0 and lambdac are strings, so only alpha0 fails on
        /// non-numeric text.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double alpha0 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string gamma0 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string lambdac { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double scale { get; set; }
    }

    public partial class HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection
    {
        /// <summary>
        /// Polar stereographic scale follows the same double format rule as the other projection
        /// scales.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double scale { get; set; }
    }

    public partial class HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection
    {
        /// <summary>
        /// B is text. The nullable members below are elements rather than attributes, because
        /// nullable doubles can't be attributes.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string B { get; set; }

        /// <summary>
        /// GridAngle, Latitude, Longitude, P20 and Parameter25 each stay null when their element is
        /// absent, which separates a missing parameter from a zero.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute()]
        public double? GridAngle { get; set; }

        [System.Xml.Serialization.XmlElementAttribute()]
        public double? Latitude { get; set; }

        [System.Xml.Serialization.XmlElementAttribute()]
        public double? Longitude { get; set; }

        [System.Xml.Serialization.XmlElementAttribute()]
        public double? P20 { get; set; }

        [System.Xml.Serialization.XmlElementAttribute()]
        public double? Parameter25 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string PreferCentralMeridian { get; set; }

        /// <summary>
        /// Scale and scale are two different attributes, because XML names are case-sensitive. A
        /// file can carry both, and each fills only its own property.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Scale { get; set; }

        /// <summary>
        /// alpha and phi are strings and are copied through without angle parsing.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string alpha { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string phi { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double scale { get; set; }
    }

    public partial class HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection
    {
        /// <summary>
        /// azimuth and phi are text, while the meridian, false origin, latitude and scale values
        /// are doubles parsed in invariant format.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string azimuth { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double centralMeridian { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double falseEasting { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double falseNorthing { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double latitudeOfOrigin { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string phi { get; set; }

        /// <summary>
        /// scaleOnCM is a double. Text such as "0,9996" with a comma throws on read.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double scaleOnCM { get; set; }
    }

    public partial class HexagonLandXMLCoordinateSystemProjectionUTMProjection
    {
        /// <summary>
        /// centralScale is a double. zone is text, so any zone label is kept verbatim.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double centralScale { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string zone { get; set; }
    }

    public partial class HexagonLandXMLFreeCode
    {
        /// <summary>
        /// CodeAttribute, Wkt, attributeList, codeText, desc and name are strings; annotationHeight
        /// is the only numeric attribute here.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CodeAttribute { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Wkt { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double annotationHeight { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string attributeList { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string codeText { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string desc { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }
    }

    public partial class HexagonLandXMLParcel
    {
        /// <summary>
        /// An array marked XmlElement is written flat: one DocFileRef element per item at Order 3,
        /// with no wrapper element. A null or empty array writes none, and reading builds the array
        /// from the repeated elements.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("DocFileRef", Order=3)]
        public Alrinor.Sprout.Data.LandXml.V12.DocFileRef[] DocFileRef { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool areaSpecified { get; set; }

        /// <summary>
        /// areaTintColor is a string with a flag, so it is written only when the flag is true and
        /// the value is non-null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string areaTintColor { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool areaTintColorSpecified { get; set; }

        /// <summary>
        /// areaTintLevel follows the same two conditions, a true areaTintLevelSpecified and a
        /// non-null string.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string areaTintLevel { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool areaTintLevelSpecified { get; set; }

        /// <summary>
        /// hatchStyle is plain text, and no enumeration limits the styles accepted.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string hatchStyle { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool parcelTypeSpecified { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool perimeterSpecified { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stateSpecified { get; set; }
    }

    public partial class HexagonLandXMLParcelAreaCode
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string shadingColor { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int type { get; set; }
    }

    public partial class HexagonLandXMLParcelCoordGeomSpline
    {
        [System.Xml.Serialization.XmlElementAttribute("Items")]
        public Alrinor.Sprout.Data.LandXml.V12.Chain Items { get; set; }
    }

    public partial class HexagonLandXMLPlanFeature
    {
        /// <summary>
        /// File is written as repeated File elements at Order 3, one per array entry, and reading
        /// fills the array in document order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("File", Order=3)]
        public Alrinor.Sprout.Data.LandXml.V12.DocFileRef[] File { get; set; }

        /// <summary>
        /// color is a string whose flag, colorSpecified, is declared further down. The name-based
        /// pairing makes its position irrelevant.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string color { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string desc { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool displaysymbolSpecified { get; set; }

        /// <summary>
        /// lineWeight pairs with lineWeightSpecified right below it, so it is written only when
        /// both the flag is true and the value is non-null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string lineWeight { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lineWeightSpecified { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool colorSpecified { get; set; }
    }

    public partial class HexagonLandXMLPlanFeatureCoordGeomCurve
    {
        /// <summary>
        /// CoordPair is a flat sequence of PointType elements at Order 2. Example: an array of
        /// three points writes three consecutive CoordPair elements.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("CoordPair", Order=2)]
        public Alrinor.Sprout.Data.LandXml.V12.PointType[] CoordPair { get; set; }
    }

    public partial class HexagonLandXMLPlanFeatureLineCode
    {
        /// <summary>
        /// OIMPointOfCurve_Color keeps its underscore in the attribute name, which is taken
        /// verbatim from the property.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string OIMPointOfCurve_Color { get; set; }

        /// <summary>
        /// OIMPointOfCurve_Weight and lineType are ints, so only whole-number text reads
        /// successfully.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int OIMPointOfCurve_Weight { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TubeDescriptionDescriptionKey { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string description { get; set; }

        /// <summary>
        /// argbColor and dbColor are separate string attributes, and nothing here converts one into
        /// the other.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string argbColor { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string dbColor { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int lineType { get; set; }
    }

    public partial class HexagonLandXMLPoint
    {
        /// <summary>
        /// Annotation is a plain string attribute on the point.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Annotation { get; set; }

        /// <summary>
        /// DocFileRef entries for a point are written at Order 4 as repeated sibling elements
        /// without a wrapper.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("DocFileRef", Order=4)]
        public Alrinor.Sprout.Data.LandXml.V12.DocFileRef[] DocFileRef { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool includeInAverageSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string objName { get; set; }

        /// <summary>
        /// pntClass is enum-typed, so its text must match a PointClassType member's XML name, or
        /// deserialization throws.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public PointClassType pntClass { get; set; }

        /// <summary>
        /// pntSurv and ptNumRef are plain strings and are not validated against other points.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string pntSurv { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ptNumRef { get; set; }
    }

    public partial class HexagonLandXMLPointPointCode
    {
        /// <summary>
        /// codeFlag is a bool attribute that accepts only "true", "false", "1" or "0" on read.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool codeFlag { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string codeName { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string comment { get; set; }
    }

    public partial class HexagonLandXMLPointPointQuality
    {
        /// <summary>
        /// CQHorz and CREGMeanError each pair with a Specified flag. Example: CQHorz = 0.012 with
        /// CQHorzSpecified true writes CQHorz="0.012".
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CQHorz { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CQHorzSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CREGMeanError { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CREGMeanErrorSpecified { get; set; }
    }

    public partial class HexagonLandXMLSurvey
    {
        /// <summary>
        /// Operator becomes an attribute named "Operator". The name is fine for C# as a property,
        /// and XML places no limit on it.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Operator { get; set; }
    }

    public partial class HexagonLandXMLSurveyGPSSetup
    {
        /// <summary>
        /// setupID is a plain string identifier for the GPS setup.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string setupID { get; set; }
    }

    public partial class HexagonLandXMLSurveyGPSSetupGPSPosition
    {
        /// <summary>
        /// PPPInfo is an element named after the property but typed as the satellite-info class, so
        /// its content follows that class's mapping. At Order 5 it precedes velocity.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo PPPInfo { get; set; }

        /// <summary>
        /// antennaHeight is written only while antennaHeightSpecified is true, so a height of 0
        /// needs the flag set.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double antennaHeight { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool antennaHeightSpecified { get; set; }

        /// <summary>
        /// antennaPosition is text and is carried through unparsed.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string antennaPosition { get; set; }

        /// <summary>
        /// velocity is written at Order 6, after PPPInfo. A null value produces no element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public HexagonLandXMLSurveyGPSSetupGPSPositionGPSPositionVelocity velocity { get; set; }
    }

    public partial class HexagonLandXMLSurveyGPSSetupGPSPositionGPSPositionVelocity
    {
        /// <summary>
        /// unitStructured is a double attribute of the velocity element.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double unitStructured { get; set; }
    }

    public partial class HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo
    {
        /// <summary>
        /// antennaPosition and networkAddress are strings. networkAddress is stored as given and
        /// not interpreted.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string antennaPosition { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string networkAddress { get; set; }

        /// <summary>
        /// rTKLinkEstablished is a bool with a flag, so a false link state is written only when
        /// rTKLinkEstablishedSpecified is true.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool rTKLinkEstablished { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rTKLinkEstablishedSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string rtkOther { get; set; }
    }

    public partial class HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo
    {
        /// <summary>
        /// The satellite counts are ulong. Only non-negative whole numbers up to ulong.MaxValue
        /// read successfully, so "-1" or "12.0" throws. Each count is written only while its flag
        /// is true.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong GNSSSatTracked { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GNSSSatTrackedSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong GNSSSatUsed { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GNSSSatUsedSpecified { get; set; }
    }

    public partial class HexagonLandXMLSurveyGPSSetupGPSPositionTiltInfo
    {
        /// <summary>
        /// AntennaSeparation, DirectionStdDev, HeadingOffset and HeadingStdDev are doubles in
        /// invariant format.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double AntennaSeparation { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double DirectionStdDev { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double HeadingOffset { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double HeadingStdDev { get; set; }

        /// <summary>
        /// Item is the lever-arm element at Order 3. A null reference writes nothing.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public HexagonLandXMLSurveyGPSSetupGPSPositionTiltInfoLeverArm Item { get; set; }

        /// <summary>
        /// The has* members are ordinary bool attributes, not XmlIgnore flags. They appear in the
        /// XML themselves and play no part in deciding whether the standard deviations or the
        /// heading offset are written.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool hasDirectionStdDev { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool hasHeadingOffset { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool hasHeadingStdDev { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool hasTiltStdDev { get; set; }

        /// <summary>
        /// heading and tiltStdDev are plain double attributes.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double heading { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool headingOffsetSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double tiltStdDev { get; set; }
    }

    public partial class HexagonLandXMLSurveyGPSSetupGPSPositionTiltInfoAngularVelocity
    {
        /// <summary>
        /// unit is a double here, so the file must give a number for it, not a unit name.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double unit { get; set; }
    }

    public partial class HexagonLandXMLSurveyGPSSetupGPSPositionTiltInfoLeverArm
    {
        /// <summary>
        /// up is a double attribute of the lever-arm element.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double up { get; set; }
    }

    public partial class HexagonLandXMLSurveyInstrumentSetupPanoramaImage
    {
        /// <summary>
        /// HorizontalOverlap and VerticalOverlap are ints with flags. Example: VerticalOverlap = 20
        /// with its flag false writes nothing.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int HorizontalOverlap { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HorizontalOverlapSpecified { get; set; }

        /// <summary>
        /// Name and name are separate attributes, because XML attribute names are case-sensitive,
        /// and each fills only its own property.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int VerticalOverlap { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VerticalOverlapSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }
    }

    public partial class HexagonLandXMLSurveyInstrumentSetupPanoramaImagePanoramaSequences
    {
        /// <summary>
        /// Column is text, so a column index is not parsed as a number.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Column { get; set; }

        /// <summary>
        /// ImageFileRef is a single child element named after the property. Since no element member
        /// in this class sets Order, none is required.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute()]
        public Alrinor.Sprout.Data.LandXml.V12.DocFileRef ImageFileRef { get; set; }

        /// <summary>
        /// imageID is a plain string attribute.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string imageID { get; set; }
    }

    public partial class HexagonLandXMLSurveyInstrumentSetupRawObservation
    {
        /// <summary>
        /// edmType text must match an EDMType member name exactly. With edmTypeSpecified false
        /// nothing is written, even though the default, member zero, is itself a valid type.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public EDMType edmType { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool edmTypeSpecified { get; set; }

        /// <summary>
        /// face is a bool with its own flag, so false and absent are separate states. false is
        /// written as face="false" only when faceSpecified is true.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool face { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool faceSpecified { get; set; }

        /// <summary>
        /// inclinationLong and reflectorHt each pair with a flag, and a reflector height of 0 is
        /// written only when reflectorHtSpecified is true.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double inclinationLong { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool inclinationLongSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double reflectorHt { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool reflectorHtSpecified { get; set; }

        /// <summary>
        /// reflectorID is a plain string attribute.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string reflectorID { get; set; }
    }

    public partial class HexagonLandXMLSurveyInstrumentSetupScan
    {
        /// <summary>
        /// ColorImg is a single DocFileRef element at Order 4. Unlike the array members elsewhere
        /// it holds one reference at most.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public Alrinor.Sprout.Data.LandXml.V12.DocFileRef ColorImg { get; set; }

        /// <summary>
        /// Created is text, so any date notation in the file is kept as written.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Created { get; set; }

        /// <summary>
        /// EndDateTime and StartDateTime are DateTimes in xs:dateTime form, each written only while
        /// its own flag is true.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime EndDateTime { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EndDateTimeSpecified { get; set; }

        /// <summary>
        /// RefEasting, RefElevation and RefNorthing each have their own flag, so a scan reference
        /// position can be partially present.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefEasting { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefEastingSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefElevation { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefElevationSpecified { get; set; }

        /// <summary>
        /// RefInclination is a string with a flag, so it is written only when the flag is true and
        /// the value is non-null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefInclination { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefInclinationSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefNorthing { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefNorthingSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime StartDateTime { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StartDateTimeSpecified { get; set; }

        /// <summary>
        /// TransMatrix is one string attribute holding the whole matrix text. The serializer
        /// doesn't split it into numbers.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TransMatrix { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool createdSpecified { get; set; }

        /// <summary>
        /// dateTimeScan is a DateTime written only while dateTimeScanSpecified is true.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime dateTimeScan { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dateTimeScanSpecified { get; set; }

        /// <summary>
        /// imageRef and surveyName are plain string attributes.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string imageRef { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string surveyName { get; set; }
    }

    public partial class HexagonLandXMLSurveyInstrumentSetupTPSImage
    {
        /// <summary>
        /// CameraID, ChipWindowID and InteriorOrientationID are strings. The serializer does not
        /// resolve the ids to calibration entries.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CameraID { get; set; }

        /// <summary>
        /// CameraType is an element, not an attribute, and Order 0 makes it the first element
        /// written in this class. A null string writes no element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string CameraType { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ChipWindowID { get; set; }

        /// <summary>
        /// CrossInclination and LengthInclination are plain doubles. Yaw, by contrast, is text.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CrossInclination { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string InteriorOrientationID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double LengthInclination { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Yaw { get; set; }

        /// <summary>
        /// azimuth is written only when azimuthSpecified is true, so a zero azimuth needs the flag
        /// set.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double azimuth { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool azimuthSpecified { get; set; }
    }

    public partial class HexagonLandXMLSurveyInstrumentSetupTPSSetupResult
    {
        /// <summary>
        /// key is a plain string attribute on the setup result.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string key { get; set; }
    }

    public partial class HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults
    {
        /// <summary>
        /// Item here is an element named "Item" of the height-results type, at Order 2. A null
        /// reference writes no element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public HeightResultsType Item { get; set; }

        /// <summary>
        /// backResults is text, not a nested element, so its content is stored as a single string.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string backResults { get; set; }
    }

    public partial class HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResultsHeightResults
    {
        /// <summary>
        /// warning is a plain string attribute of the height results.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string warning { get; set; }
    }

    public partial class HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults
    {
        /// <summary>
        /// misclosure is a double attribute, and text in it must parse in invariant format.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double misclosure { get; set; }
    }

    public partial class HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults
    {
        /// <summary>
        /// directSetup, disableExtendedStats and isHeightPegged are bool attributes that read only
        /// "true", "false", "1" or "0".
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool directSetup { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool disableExtendedStats { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool isHeightPegged { get; set; }

        /// <summary>
        /// peggedOrientation and peggedPosition are elements at Order 3 and 4, so the orientation
        /// is written first. Either is skipped when null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public OrientationResultsType peggedOrientation { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public HeightResultsType peggedPosition { get; set; }

        /// <summary>
        /// scale is written only while scaleSpecified is true. scaleFixed is a separate bool
        /// attribute, not a flag, and is written on its own.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double scale { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool scaleFixed { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool scaleSpecified { get; set; }

        /// <summary>
        /// unweightedStats is a bool attribute of the multiple-backsight results.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool unweightedStats { get; set; }
    }

    public partial class HexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults
    {
        /// <summary>
        /// PeggedOrientationResults and PeggedPointResults are elements at Order 3 and 4, written
        /// in that order and skipped when null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public OrientationResultsType PeggedOrientationResults { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public StationResultsType PeggedPointResults { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool disableExtendedStats { get; set; }

        /// <summary>
        /// The rotations and their standard deviations are doubles. A missing value leaves the
        /// constructed value, which is 0 for an auto-property.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double rotationdX { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double rotationdY { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double rotationdZ { get; set; }

        /// <summary>
        /// scaleComputed is a bool attribute with no flag in this class.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool scaleComputed { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double stdDevRotationdX { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double stdDevRotationdY { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double stdDevRotationdZ { get; set; }
    }

    public partial class HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults
    {
        /// <summary>
        /// ApplyBasicTransfo and SetHelmertFlag are bool attributes; FreestationHeightWeighting is
        /// text.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool ApplyBasicTransfo { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FreestationHeightWeighting { get; set; }

        /// <summary>
        /// InstrumentHeightResults is an element at Order 4. A null reference writes no element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public HeightResultsType InstrumentHeightResults { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool SetHelmertFlag { get; set; }

        /// <summary>
        /// scale pairs with scaleSpecified, so a scale of 1.0 is written only when the flag is
        /// true. scaleComputed is a separate bool attribute.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double scale { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool scaleComputed { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool scaleSpecified { get; set; }
    }

    public partial class HexagonLandXMLSurveyLevelCorrection
    {
        /// <summary>
        /// TemperatureAccuracy and temperature each have their own flag, so a temperature of 0 is
        /// written only when temperatureSpecified is true.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TemperatureAccuracy { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TemperatureAccuracySpecified { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool staffCorrSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double temperature { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool temperatureSpecified { get; set; }
    }

    public partial class HexagonLandXMLSurveyLevelSetups
    {
        /// <summary>
        /// dClosure, distance and startDateTime each pair with a flag. The reader sets each flag
        /// only from its own attribute.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double dClosure { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dClosureSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double distance { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool distanceSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime startDateTime { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool startDateTimeSpecified { get; set; }
    }

    public partial class HexagonLandXMLSurveyLevelSetupsLevelSetup
    {
        /// <summary>
        /// OccupationDateTime is a DateTime in xs:dateTime form, written only when
        /// OccupationDateTimeSpecified is true.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DateTime OccupationDateTime { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OccupationDateTimeSpecified { get; set; }

        /// <summary>
        /// botHeightDiff, botHzDiff, heightBalance and heightDiffStation each have their own flag.
        /// Example: heightBalance = 0 with its flag true writes heightBalance="0".
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double botHeightDiff { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool botHeightDiffSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double botHzDiff { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool botHzDiffSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double heightBalance { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool heightBalanceSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double heightDiffStation { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool heightDiffStationSpecified { get; set; }

        /// <summary>
        /// name is a plain string attribute for the level setup.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }
    }

    public partial class HexagonLandXMLSurveyTPSCalibrationCameraInfo
    {
        /// <summary>
        /// ChipWindowRef and Id are strings. Height and Width are also text, while the focal length
        /// and principal point are doubles.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ChipWindowRef { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double FocalLength { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Height { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double PrincipalPointX { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double PrincipalPointY { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double PrincipalPointZ { get; set; }

        /// <summary>
        /// Psi is a double attribute of the camera info.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Psi { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Width { get; set; }
    }

    public partial class HexagonLandXMLSurveyTPSCalibrationChipWindow
    {
        /// <summary>
        /// Id, XOffset and YOffset are strings, so the offsets are not parsed as numbers.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string XOffset { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string YOffset { get; set; }
    }

    public partial class HexagonLandXMLSurveyTPSCalibrationInteriorOrientation
    {
        /// <summary>
        /// The crosshair corrections, FocalLength, K, X and Y are doubles in invariant format.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CrosshairXCorrection { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CrosshairYCorrection { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double FocalLength { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double K { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double X { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Y { get; set; }
    }

    public partial class HexagonLandXMLSurveyTPSCorrection
    {
        /// <summary>
        /// GeoiDH and the geometric ppm values each pair with a Specified flag, and each is written
        /// only while its own flag is true.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GeoiDH { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GeoiDHSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GeometricPPBHx { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GeometricPPBHxSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GeometricPPBIndividual { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GeometricPPBIndividualSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GeometricPPBM { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GeometricPPBMSpecified { get; set; }

        /// <summary>
        /// IHeightK is written only while IHeightKSpecified is true.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double IHeightK { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IHeightKSpecified { get; set; }

        /// <summary>
        /// humidity is a decimal with a flag. XmlConvert rejects exponent forms such as "5E1" for
        /// it.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal humidity { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool humiditySpecified { get; set; }

        /// <summary>
        /// name is a plain string. referenceHeight pairs with referenceHeightSpecified.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double referenceHeight { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool referenceHeightSpecified { get; set; }
    }

    public partial class OrientationResultsType
    {
        /// <summary>
        /// hzDirStdDev, stdDevOrientation, value and hzCorr are double attributes. value here is
        /// numeric, unlike the string value in height results.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double hzDirStdDev { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double stdDevOrientation { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double value { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double hzCorr { get; set; }
    }

    public partial class QuaternionType
    {
        /// <summary>
        /// a and b are double attributes of the quaternion element.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double a { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double b { get; set; }

        /// <summary>
        /// quality is an element without Order. That is allowed only while no other element member
        /// of the class sets Order, and adding one anywhere would require one here too.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute()]
        public QualityType quality { get; set; }
    }

    public partial class RefLineCommon
    {
        /// <summary>
        /// Desc, OriginType and RefLineSurfaceIDRef are child elements, not attributes, each named
        /// after its property, and each is skipped when null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Desc { get; set; }

        /// <summary>
        /// Name is an attribute, while Desc is an element. Moving a member between the two changes
        /// where readers find it in existing files.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name { get; set; }

        [System.Xml.Serialization.XmlElementAttribute()]
        public string OriginType { get; set; }

        /// <summary>
        /// RefLineAngBearing is a plain double attribute.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineAngBearing { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineArc2ndPointEccentEastingSpecified { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineArc2ndPointEccentNorthingSpecified { get; set; }

        /// <summary>
        /// RefLineArcStartPointHt pairs with RefLineArcStartPointHtSpecified, so it is written only
        /// when the flag is true.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineArcStartPointHt { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineArcStartPointHtSpecified { get; set; }

        /// <summary>
        /// RefLineAverageOrthoHt and RefLineDesignHingeOffset each have their own flag.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineAverageOrthoHt { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineAverageOrthoHtSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDesignHingeOffset { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineDesignHingeOffsetSpecified { get; set; }

        /// <summary>
        /// RefLineDesignL1 is a double with no flag in this class.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDesignL1 { get; set; }

        /// <summary>
        /// RefLineEndPointHeight is written only while RefLineEndPointHeightSpecified is true.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineEndPointHeight { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineEndPointHeightSpecified { get; set; }

        /// <summary>
        /// RefLineHeightType is numeric here, so the file must hold a number. The horizontal and
        /// vertical datum types are strings.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineHeightType { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineHorDatumType { get; set; }

        /// <summary>
        /// RefLineLenBearing and RefLineMeasDHHinge each pair with a Specified flag.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineLenBearing { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineLenBearingSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineMeasDHHinge { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineMeasDHHingeSpecified { get; set; }

        /// <summary>
        /// RefLineMeasEast is a double, and RefLineMeasHghtAlt is a bool attribute that accepts
        /// only "true", "false", "1" or "0".
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineMeasEast { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool RefLineMeasHghtAlt { get; set; }

        [System.Xml.Serialization.XmlElementAttribute()]
        public double RefLineMeasHinge { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool RefLineMeasNorth { get; set; }

        /// <summary>
        /// RefLineMeasPointEast and RefLineMeasPointNorth each have a flag, so one coordinate can
        /// be present without the other.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineMeasPointEast { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineMeasPointEastSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineMeasPointNorth { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineMeasPointNorthSpecified { get; set; }

        /// <summary>
        /// RefLineMeasSlope and RefLineMeasZLocalOffset each pair with their own Specified flag.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineMeasSlope { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineMeasSlopeSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineMeasZLocalOffset { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineMeasZLocalOffsetSpecified { get; set; }

        /// <summary>
        /// RefLineName is a string attribute. RefLineOffTol is a double tolerance parsed in
        /// invariant format.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineName { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineOffTol { get; set; }

        /// <summary>
        /// RefLineProjectionType and RefLineProjectionZone are text and are not matched against
        /// projection enums.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineProjectionType { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineProjectionZone { get; set; }

        /// <summary>
        /// RefLineStartPointHeight and RefLineStartPointOrthoHt each are written only while their
        /// own flag is true.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineStartPointHeight { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineStartPointHeightSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineStartPointOrthoHt { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineStartPointOrthoHtSpecified { get; set; }

        /// <summary>
        /// RefLineSurfaceIDRef is an element holding the surface id as text.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string RefLineSurfaceIDRef { get; set; }

        /// <summary>
        /// RefLineVerDatumType is free text, like RefLineHorDatumType.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineVerDatumType { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineArcStartPointEccentNorthingSpecified { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineArcStartPointEccentEastingSpecified { get; set; }
    }

    public partial class RoadRunnerCommon
    {
        /// <summary>
        /// RRCentreLineOffset is a double attribute of the road-runner common element.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRCentreLineOffset { get; set; }
    }

    public partial class ScanArea
    {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HorizScanVelocitySpecified { get; set; }

        /// <summary>
        /// LowerLeftCornerHz, LowerLeftCornerV, UpperRightCornerHz and UpperRightCornerV are
        /// separate double attributes, each read only from its own name.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double LowerLeftCornerHz { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LowerLeftCornerSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double LowerLeftCornerV { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ScanDirectionSpecified { get; set; }

        /// <summary>
        /// ScanDistanceMax and ScanType are doubles, so ScanType must appear as a number in the
        /// file.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double ScanDistanceMax { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double ScanType { get; set; }

        /// <summary>
        /// ScannerSelected is a plain string attribute.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ScannerSelected { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double UpperRightCornerHz { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UpperRightCornerSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double UpperRightCornerV { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VertScanVelocitySpecified { get; set; }
    }

    public partial class StationResultsType
    {
        /// <summary>
        /// ZResidual, objDistResidual, sdHeight and the station coordinates are strings, so their
        /// numeric text is kept exactly as read.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ZResidual { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string objDistResidual { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string sdHeight { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string stationAHD { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string stationEasting { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string stationNorthing { get; set; }
    }

    public partial class TPSImage
    {
        /// <summary>
        /// The element name is given as "ExteriorOrient", shorter than the type name, at Order 2.
        /// Renaming the property doesn't change the XML name, but editing the string does.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ExteriorOrient", Order=2)]
        public TPSImageExteriorOrientation ExteriorOrient { get; set; }

        /// <summary>
        /// FiducialWindow is a plain string attribute.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FiducialWindow { get; set; }

        /// <summary>
        /// HorizontalCircleIndexError and VerticalIndexError each pair with a flag.
        /// InclinationIndexError has none in this class and is written as a plain double.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double HorizontalCircleIndexError { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HorizontalCircleIndexErrorSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double InclinationIndexError { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VerticalIndexError { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VerticalIndexErrorSpecified { get; set; }
    }

    public partial class TPSImageExteriorOrientation
    {
        /// <summary>
        /// PrincipalPointX, PrincipalPointY, Psi and Z are double attributes of the exterior
        /// orientation.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double PrincipalPointX { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double PrincipalPointY { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Psi { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Z { get; set; }

        /// <summary>
        /// The pitch, roll and yaw orientations of the projection centre are separate double
        /// attributes, each parsed in invariant format on read.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double projectionCenterPitchOrientation { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double projectionCenterRollOrientation { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double projectionCenterYawOrientation { get; set; }
    }

}
