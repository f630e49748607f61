// The JobXML document root and its reductions block, which no file holds. Written from the
// import and export that read and build them, in the shape of the xsd-generated classes beside them.
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.TrimbleXml.JobXml
{
    /// <summary>
    /// JOBFile maps the root element of that name in no namespace, and with IsNullable false the
    /// serializer never writes it as a nil element. Its three children are written unqualified, and
    /// any child missing from the input is left null.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class JOBFile
    {
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Environment Environment { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public FieldBook FieldBook { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Reductions Reductions { get; set; }

        [XmlAttribute]
        public string jobName { get; set; }

        /// <summary>
        /// A missing version attribute leaves 0. A present one is read and written in XML number
        /// form, so the decimal mark is always a dot whatever the culture.
        /// </summary>
        [XmlAttribute]
        public double version { get; set; }
    }

    /// <summary>
    /// Inside this namespace the simple name Environment resolves to this class before
    /// System.Environment, so code here that needs the system class must qualify it.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class Environment
    {
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CoordinateSystem CoordinateSystem { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class CoordinateSystem
    {
        /// <summary>
        /// These properties carry no attributes, so each is read and written as a child element
        /// named after the property.
        /// </summary>
        public string SystemName { get; set; }

        public string DatumName { get; set; }

        public ellipsoidRecType Ellipsoid { get; set; }

        public Projection Projection { get; set; }

        public datumRecType Datum { get; set; }

        public horizAdjRecType HorizontalAdjustment { get; set; }

        public vertAdjRecType VerticalAdjustment { get; set; }

        public CalibrationPointPairs CalibrationPointPairs { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class Reductions
    {
        /// <summary>
        /// Only Point children are mapped into Items, in document order. Writing an item of any
        /// other type makes the serializer throw.
        /// </summary>
        [XmlElement("Point", typeof(Point), Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object[] Items { get; set; }
    }

    /// <summary>A reduced point: the final coordinates the job holds for one point name.</summary>
    [XmlType(AnonymousType = true)]
    public class Point
    {
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Name { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Code { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public pointDescType Description1 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public pointDescType Description2 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public surveyMethodType SurveyMethod { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public classificationType Classification { get; set; }

        /// <summary>
        /// The serializer sets this when a Classification element is read, and it writes
        /// Classification only while this is true, so setting Classification alone writes nothing.
        /// </summary>
        [XmlIgnore]
        public bool ClassificationSpecified { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public gridPosType Grid { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public WGS84 WGS84 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Local Local { get; set; }

        /// <summary>
        /// The array is written inside a Features element with one Feature child per entry, and a
        /// null array writes no Features element.
        /// </summary>
        [XmlArrayItem("Feature", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
        public Feature[] Features { get; set; }

        [XmlAttribute]
        public string ID { get; set; }
    }
}
