// Members the HeXML 1.1 import reads that the schema classes above lack;
// each is shaped like its HeXML sibling (or typed from its callers when no version holds it).
namespace Alrinor.Sprout.Data.LandXml.HeXml.V11
{
    using System;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    public partial class Approx1DTransformationType
    {
        /// <summary>
        /// The value is kept as raw text, and no validation or enum mapping applies on read, so any
        /// attribute value comes through as written.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string application { get; set; }
    }

    public partial class AttributeType
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string OIDAttribute { get; set; }
    }

    public partial class BacksightResultsType
    {
        /// <summary>
        /// When this enum attribute is absent, it stays at UseKind's zero value. Text that matches
        /// no UseKind member makes deserialization fail with InvalidOperationException.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public UseKind use { get; set; }
    }

    public partial class CartesianCoordinateType
    {
        /// <summary>
        /// These three doubles have no matching Specified flag. An absent attribute reads as 0, and
        /// on writing each one is always emitted, including when it is 0.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double hghtE { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double staE { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double staN { get; set; }
    }

    public partial class CoordinateTypeCoordinates
    {
        /// <summary>
        /// As with the doubles above, a missing timeStamp reads as 0.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double timeStamp { get; set; }
    }

    public partial class GeodeticCoordinateType
    {
        /// <summary>
        /// This is paired with hghtOSpecified below. The serializer sets that flag to true when the
        /// attribute is present and writes hghtO only while the flag is true, so a value of 0 can
        /// be told apart from an absent one.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double hghtO { get; set; }

        /// <summary>
        /// XmlIgnore keeps the flag itself out of the XML. Code that sets hghtO for writing must
        /// also set this flag to true, or the value is not written.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hghtOSpecified { get; set; }
    }

    public partial class Helmert2DTransformationType
    {
        /// <summary>
        /// This is a text attribute, and the Helmert3D class below carries the same mode attribute
        /// alongside application.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string mode { get; set; }
    }

    public partial class Helmert3DTransformationType
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string application { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string mode { get; set; }
    }

    public partial class HexagonLandXMLAlignments
    {
        /// <summary>
        /// Each Alignment child element becomes one array entry, with no wrapping element around
        /// them.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Alignment")]
        public HexagonLandXMLAlignmentsAlignment[] Items { get; set; }
    }

    public partial class HexagonLandXMLAlignmentsAlignment
    {
        /// <summary>
        /// The attributes layer and staName add to the name, DisplayAttributes and CrossSect
        /// members that the alignment class declares itself.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string layer { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string staName { get; set; }
    }

    public partial class HexagonLandXMLAlignmentsAlignmentCrossSect
    {
        /// <summary>
        /// Child elements named Items are collected into this object array, one entry per element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Items")]
        public object[] Items { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }
    }

    public partial class HexagonLandXMLCoordinateSystem
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LinearUnit { get; set; }
    }

    public partial class HexagonLandXMLCoordinateSystemCsCsModel
    {
        /// <summary>
        /// Because of XmlIgnore, the serializer never fills this reference. It holds only what code
        /// assigns and otherwise stays null.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Alrinor.Sprout.Data.LandXml.V12.DocFileRef oDocFileRef { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CscsModelKindType type { get; set; }
    }

    public partial class HexagonLandXMLCoordinateSystemEllipsoid
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name { get; set; }

        /// <summary>
        /// There is no Specified flag, so a missing semiMajorAxis reads as 0.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double semiMajorAxis { get; set; }
    }

    public partial class HexagonLandXMLCoordinateSystemGeoidModel
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public GeodeticDatumKindType geodeticDatumKind { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id { get; set; }

        /// <summary>
        /// Like the model's oDocFileRef, this is ignored by the serializer and is set only in code.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Alrinor.Sprout.Data.LandXml.V12.DocFileRef oDocFileRef { get; set; }
    }

    public partial class HexagonLandXMLCoordinateSystemProjectedTransformation
    {
        /// <summary>
        /// The element is named Hybrid3DTransformation after the property, since no element
        /// attribute gives another name.
        /// </summary>
        public HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation Hybrid3DTransformation { get; set; }
    }

    public partial class HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation
    {
        /// <summary>
        /// This reads an element named CoordinateTransformation into the same type as the class's
        /// own Approx1DTransformation property. The two are separate elements, and neither one
        /// fills the other.
        /// </summary>
        public Approx1DTransformationType CoordinateTransformation { get; set; }

        /// <summary>
        /// Likewise, an element named calculationType is read as Helmert2DTransformationType,
        /// separately from the Helmert2DTransformation element.
        /// </summary>
        public Helmert2DTransformationType calculationType { get; set; }
    }

    public partial class HexagonLandXMLCoordinateSystemProjectionObliqueMercator
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double alpha { get; set; }

        /// <summary>
        /// This flag attribute has no Specified pair, so an absent attribute reads as false, and
        /// false is written out too.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool angleDefinedInDegreesMinutesSeconds { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double scale { get; set; }
    }

    public partial class HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool angleDefinedInDegreesMinutesSeconds { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double azimuth { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double longitude0 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double scale { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double scaleN { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double scaleS { get; set; }
    }

    public partial class HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection
    {
        /// <summary>
        /// This azimuth is held as a string, while the skewed projection's azimuth is a double, so
        /// this value is not parsed as a number on read.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string azimuth { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double longitude0 { get; set; }
    }

    public partial class HexagonLandXMLParcel
    {
        /// <summary>
        /// This is an object-typed member with no element attribute, so the element it maps to is
        /// named Item.
        /// </summary>
        public object Item { get; set; }
    }

    public partial class HexagonLandXMLParcelAreaCode
    {
        /// <summary>
        /// AreaType, Code, Description and Group are different attributes from the lower-case code,
        /// codeDesc and codeGroup that the area code class declares, because XML attribute names
        /// are case-sensitive.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int AreaType { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Code { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Description { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Group { get; set; }
    }

    public partial class HexagonLandXMLPlanFeature
    {
        public object Item { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id { get; set; }
    }

    public partial class HexagonLandXMLPlanFeatureLineCode
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Code { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Description { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Group { get; set; }

        /// <summary>
        /// This integer attribute has no Specified flag, so an absent attribute reads as 0.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int LineType { get; set; }
    }

    public partial class HexagonLandXMLPoint
    {
        /// <summary>
        /// DocFileRef elements are taken from the LandXML 1.2 namespace rather than the point's own
        /// namespace, and each one becomes an array entry.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("DocFileRef", Namespace="http://www.landxml.org/schema/LandXML-1.2")]
        public Alrinor.Sprout.Data.LandXml.V12.DocFileRef[] DocFileRef { get; set; }

        /// <summary>
        /// PointRole and class are two separate attributes that use the same PointClassType.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public PointClassType PointRole { get; set; }

        /// <summary>
        /// The @ prefix lets the C# keyword class serve as the property name, so the XML attribute
        /// is named class.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public PointClassType @class { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public SubClassType subClass { get; set; }

        /// <summary>
        /// subClass is written only when this flag is true, and the flag is set to true on read
        /// when the attribute is present.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool subClassSpecified { get; set; }
    }

    public partial class HexagonLandXMLPointPointCode
    {
        /// <summary>
        /// XmlElement is given no name, so each element named after this property becomes one array
        /// entry, with no wrapping element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AttributeType[] HexagonAttributeSets { get; set; }

        /// <summary>
        /// This is a double rather than an integer or text, and it is read and written only
        /// together with codeTypeSpecified.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double codeType { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool codeTypeSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string remark { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string valueOf { get; set; }
    }

    public partial class HexagonLandXMLSurveyGPSSetupGPSPosition
    {
        /// <summary>
        /// An element named DOP is read into the GPSQuality type.
        /// </summary>
        public HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality DOP { get; set; }
    }

    public partial class HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo
    {
        /// <summary>
        /// The attributes baseline, chargeID and userID have no Specified flags, so missing numbers
        /// read as 0 and a missing userID reads as null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double baseline { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int chargeID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string userID { get; set; }
    }

    public partial class HexagonLandXMLSurveyInstrumentSetup
    {
        public object Item { get; set; }
    }

    public partial class HexagonLandXMLSurveyInstrumentSetupRawObservation
    {
        /// <summary>
        /// face2 and prismConstant each pair with a Specified flag. A false face2 or a zero
        /// prismConstant can therefore still be told apart from an absent attribute.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool face2 { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool face2Specified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double prismConstant { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool prismConstantSpecified { get; set; }
    }

    public partial class HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults
    {
        /// <summary>
        /// There is no Specified flag, so an absent attribute reads as 0.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double distCorrection { get; set; }
    }

    public partial class HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool heightUsed { get; set; }
    }

    public partial class HexagonLandXMLSurveyTPSCorrection
    {
        /// <summary>
        /// Each correction value pairs with its own Specified flag, as hghtO does, so the flag must
        /// be set along with the value when writing.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double averageAtmosphericRefraction { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool averageAtmosphericRefractionSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double geometricPPM { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool geometricPPMSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double heightReduction { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool heightReductionSpecified { get; set; }

        /// <summary>
        /// This is a text attribute that stays null when absent.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string instSerNum { get; set; }
    }
}
