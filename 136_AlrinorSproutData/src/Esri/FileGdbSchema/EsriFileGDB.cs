// The Esri File Geodatabase XML schema types (the table definition XML that Table.Definition gives, namespace
// http://www.esri.com/schemas/ArcGIS/10.3) that the file geodatabase import reads, in their plain XmlSerializer form:
// only the members the code reads.
using System.Xml.Serialization;

namespace EsriFileGDB
{
    /// <summary>
    /// Maps the table definition XML onto classes that XmlSerializer fills. The DEFeatureClass root
    /// gives the shape type and the fields, and each Field may carry a Domain and, for the shape
    /// field, a GeometryDef. Types sit in the Esri namespace, while child elements are unqualified.
    /// Enum values are matched by exact member name, so an XML value not listed in an enum makes
    /// deserialization throw rather than skip the element.
    /// </summary>
    public enum esriGeometryType
    {
        esriGeometryNull,
        esriGeometryPoint,
        esriGeometryMultipoint,
        esriGeometryPolyline,
        esriGeometryPolygon,
        esriGeometryMultiPatch
    }

    /// <summary>
    /// Implicit values run from 0 for esriFieldTypeSmallInteger to 12 for esriFieldTypeXML; only
    /// the names appear in the XML.
    /// </summary>
    public enum esriFieldType
    {
        esriFieldTypeSmallInteger,
        esriFieldTypeInteger,
        esriFieldTypeSingle,
        esriFieldTypeDouble,
        esriFieldTypeString,
        esriFieldTypeDate,
        esriFieldTypeOID,
        esriFieldTypeGeometry,
        esriFieldTypeBlob,
        esriFieldTypeRaster,
        esriFieldTypeGUID,
        esriFieldTypeGlobalID,
        esriFieldTypeXML
    }

    [XmlRoot("DEFeatureClass", Namespace = "http://www.esri.com/schemas/ArcGIS/10.3")]
    [XmlType(Namespace = "http://www.esri.com/schemas/ArcGIS/10.3")]
    public partial class DEFeatureClass : DEDataset
    {
        /// <summary>
        /// Uses the same enum as GeometryDef.GeometryType, so the two can be compared directly.
        /// </summary>
        [XmlElement(Namespace = "")]
        public esriGeometryType ShapeType { get; set; }

        /// <summary>
        /// Null when the definition has no Fields element.
        /// </summary>
        [XmlElement(Namespace = "")]
        public Fields Fields { get; set; }
    }

    [XmlType(Namespace = "http://www.esri.com/schemas/ArcGIS/10.3")]
    public partial class Fields
    {
        /// <summary>
        /// The FieldArray wrapper holds one Field element per entry, in document order.
        /// </summary>
        [XmlArray(Namespace = "")]
        [XmlArrayItem("Field", Namespace = "")]
        public Field[] FieldArray { get; set; }
    }

    [XmlType(Namespace = "http://www.esri.com/schemas/ArcGIS/10.3")]
    public partial class Field
    {
        [XmlElement(Namespace = "")]
        public string Name { get; set; }

        [XmlElement(Namespace = "")]
        public esriFieldType Type { get; set; }

        [XmlElement(Namespace = "")]
        public string AliasName { get; set; }

        /// <summary>
        /// Declared as object, so the runtime type of the value follows the element's xsi:type;
        /// readers must test the type rather than assume a string.
        /// </summary>
        [XmlElement(Namespace = "")]
        public object DefaultValue { get; set; }

        /// <summary>
        /// The concrete class is chosen through xsi:type, and the XmlInclude list on Domain allows
        /// CodedValueDomain or RangeDomain; null means the field has no domain.
        /// </summary>
        [XmlElement(Namespace = "")]
        public Domain Domain { get; set; }

        [XmlElement(Namespace = "")]
        public GeometryDef GeometryDef { get; set; }
    }

    [XmlType(Namespace = "http://www.esri.com/schemas/ArcGIS/10.3")]
    [XmlInclude(typeof(CodedValueDomain))]
    [XmlInclude(typeof(RangeDomain))]
    public abstract partial class Domain
    {
        [XmlElement(Namespace = "")]
        public string DomainName { get; set; }
    }

    [XmlType(Namespace = "http://www.esri.com/schemas/ArcGIS/10.3")]
    public partial class CodedValueDomain : Domain
    {
        /// <summary>
        /// One CodedValue element per entry inside the CodedValues wrapper.
        /// </summary>
        [XmlArray(Namespace = "")]
        [XmlArrayItem("CodedValue", Namespace = "")]
        public CodedValue[] CodedValues { get; set; }
    }

    [XmlType(Namespace = "http://www.esri.com/schemas/ArcGIS/10.3")]
    public partial class CodedValue
    {
        [XmlElement(Namespace = "")]
        public string Name { get; set; }

        /// <summary>
        /// Like DefaultValue, its runtime type comes from the element's xsi:type.
        /// </summary>
        [XmlElement(Namespace = "")]
        public object Code { get; set; }
    }

    [XmlType(Namespace = "http://www.esri.com/schemas/ArcGIS/10.3")]
    public partial class RangeDomain : Domain
    {
        /// <summary>
        /// Both bounds are object-typed, with types that follow xsi:type as DefaultValue does.
        /// </summary>
        [XmlElement(Namespace = "")]
        public object MaxValue { get; set; }

        [XmlElement(Namespace = "")]
        public object MinValue { get; set; }
    }

    [XmlType(Namespace = "http://www.esri.com/schemas/ArcGIS/10.3")]
    public partial class GeometryDef
    {
        /// <summary>
        /// Present on the shape field and read together with its SpatialReference.
        /// </summary>
        [XmlElement(Namespace = "")]
        public esriGeometryType GeometryType { get; set; }

        [XmlElement(Namespace = "")]
        public SpatialReference SpatialReference { get; set; }
    }
}
