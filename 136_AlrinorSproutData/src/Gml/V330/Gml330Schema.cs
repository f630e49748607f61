// GML 3.3 linear referencing and TIN schema classes that the GML and InfraGML imports read, in their plainest
// XmlSerializer form: only the members the import code reads.
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.Gml.V330
{
    [XmlType(Namespace = Lro.Ns)]
    public partial class LinearElementPropertyType
    {
    }

    [XmlType(Namespace = Lro.Ns)]
    public partial class LinearElementType
    {
    }

    [XmlType(Namespace = Lro.Ns)]
    public partial class LinearSRSType : V321.AbstractGMLType
    {
    }

    [XmlType(Namespace = Lro.Ns)]
    public partial class LinearReferencingMethodPropertyType
    {
    }

    [XmlType(Namespace = Lro.Ns)]
    public partial class LRMNameType
    {
    }

    [XmlType(Namespace = Lro.Ns)]
    public partial class LRMTypeType
    {
    }

    [XmlType(Namespace = Lro.Ns)]
    public partial class AlongReferentPropertyType
    {
    }

    [XmlType(Namespace = Lro.Ns)]
    public partial class LateralOffsetDistanceExpressionType
    {
    }

    /// <summary>
    /// Member names are the literal direction values read in the linear referencing namespace; any
    /// other value makes deserialization throw.
    /// </summary>
    [XmlType(Namespace = Lro.Ns)]
    public enum LateralOffsetDirectionType
    {
        left,
        right,
    }

    [XmlType(Namespace = Lro.Ns)]
    public enum VerticalOffsetDirectionType
    {
        up,
        down,
    }

    [XmlType(Namespace = Tin.Ns, TypeName = "TINType")]
    [XmlRoot("TIN", Namespace = Tin.Ns)]
    public partial class TINType : V321.TinType
    {
        /// <summary>
        /// The TIN root in the GML 3.3 tin namespace reuses all of the 3.2 Tin and adds tinElement;
        /// TypeName keeps the XML type name TINType.
        /// </summary>
        [XmlElement("tinElement", Order = 30)]
        public TINElementPropertyType[] tinElement;
    }

    [XmlType(Namespace = Tin.Ns)]
    public partial class TINElementPropertyType
    {
        [XmlElement(Order = 30)] public TINElementType TINElement;
    }

    [XmlType(Namespace = Tin.Ns)]
    public partial class TINElementType : V321.AbstractFeatureType
    {
        /// <summary>
        /// elementType stays raw text, and elementGeometry holds one geometry chosen by element
        /// name through GeometryPropertyType.
        /// </summary>
        [XmlElement(Order = 30)] public string elementType;

        [XmlElement(Order = 31)] public V321.GeometryPropertyType elementGeometry;
    }

    [XmlType(Namespace = Tin.Ns)]
    public partial class SimpleTrianglePatchType : V321.AbstractSurfacePatchType
    {
        /// <summary>
        /// The pos, posList and pointProperty children sit in the GML 3.2 namespace, so each
        /// XmlElement names it; without that they would be looked up in this type's tin namespace.
        /// Entries are told apart by runtime type.
        /// </summary>
        [XmlElement("pos", typeof(V321.DirectPositionType), Namespace = V321.Gml.Ns, Order = 30)]
        [XmlElement("posList", typeof(V321.DirectPositionListType), Namespace = V321.Gml.Ns, Order = 30)]
        [XmlElement("pointProperty", typeof(V321.PointPropertyType), Namespace = V321.Gml.Ns, Order = 30)]
        public object[] Item;
    }

    /// <summary>
    /// The namespace constants are const so they can appear in attribute arguments.
    /// </summary>
    internal static class Lro
    {
        public const string Ns = "http://www.opengis.net/gml/3.3/lro";
    }

    internal static class Tin
    {
        public const string Ns = "http://www.opengis.net/gml/3.3/tin";
    }
}
