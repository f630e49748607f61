// GML 3.1.1 CRS, datum, temporal and coverage schema classes (http://www.opengis.net/gml) that the schema files of this
// folder name and no file holds, in their plainest XmlSerializer form: no import reads their members.
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.Gml.V311
{
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public partial class AbstractReferenceSystemType : DefinitionType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public partial class AbstractCoordinateOperationType : DefinitionType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public partial class AbstractTimeObjectType : AbstractGMLType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public partial class ExtentType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public partial class EllipsoidalCSType : DefinitionType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public partial class VerticalCSType : DefinitionType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public partial class EngineeringDatumType : AbstractDatumType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public partial class ImageDatumType : AbstractDatumType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public partial class VerticalDatumType : AbstractDatumType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public partial class TemporalDatumBaseType : AbstractDatumType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public partial class TemporalDatumType : TemporalDatumBaseType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public partial class CoordinateReferenceSystemRefType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public partial class EllipsoidRefType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public partial class GeodeticDatumRefType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public partial class OperationMethodRefType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public partial class IdentifierType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public partial class ParameterValueType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public partial class CategoryExtentType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public partial class QuantityExtentType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public partial class CodeOrNullListType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public partial class MeasureOrNullListType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public partial class CompositeValueType : AbstractGMLType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public partial class ValueArrayType : CompositeValueType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public partial class FileType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public partial class TimeTopologyPrimitivePropertyType
    {
    }

    /// <summary>
    /// Choice enums like this name the elements that an XmlChoiceIdentifier member can hold.
    /// XmlSerializer matches each member to an element by its exact name, so decimalMinutes,
    /// minutes and seconds must keep the element spellings. XmlType places the enum's schema type
    /// in the GML namespace.
    /// </summary>
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public enum ItemsChoiceType8 { decimalMinutes, minutes, seconds }

    /// <summary>
    /// Each member stands for one GML element, from BooleanList to ValueArray. A choice value
    /// decides which element name is written or was read, and only the member names, never the
    /// numbers 0 to 6, appear in the XML.
    /// </summary>
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public enum ItemsChoiceType11 { BooleanList, CategoryList, CountList, DataBlock, File, QuantityList, ValueArray }

}
