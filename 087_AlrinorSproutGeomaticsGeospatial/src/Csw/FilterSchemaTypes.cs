// GML 3.1.1 / Filter Encoding 1.1 schema classes that the generated schema files of this namespace derive from or name
// and that no file held: plainest XmlSerializer form, only the type names (the files read no members of them).
using System;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Csw
{
    /// <summary>
    /// Base of the two identifier kinds below. It has no members, so an identifier read into either
    /// of them keeps none of its content.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/ogc")]
    public abstract class AbstractIdType
    {
    }

    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/ogc")]
    public class FeatureIdType : AbstractIdType
    {
    }

    /// <summary>
    /// Empty like FeatureIdType, so a GML object identifier keeps neither its attributes nor its
    /// text.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/ogc")]
    public class GmlObjectIdType : AbstractIdType
    {
    }

    /// <summary>
    /// Base of the comparison operator types below, all of which sit in the ogc namespace.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/ogc")]
    public abstract class ComparisonOpsType
    {
    }

    /// <summary>
    /// One type serves every binary comparison, such as PropertyIsEqualTo or PropertyIsLessThan, so
    /// the comparison that was read is known only from a separate choice name such as
    /// ItemChoiceType4.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/ogc")]
    public class BinaryComparisonOpType : ComparisonOpsType
    {
    }

    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/ogc")]
    public class PropertyIsLikeType : ComparisonOpsType
    {
    }

    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/ogc")]
    public class PropertyIsNullType : ComparisonOpsType
    {
    }

    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/ogc")]
    public abstract class LogicOpsType
    {
    }

    /// <summary>
    /// The lower and upper bounds of a PropertyIsBetween operator are both empty types, so the
    /// bound values are not kept.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/ogc")]
    public class LowerBoundaryType
    {
    }

    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/ogc")]
    public class UpperBoundaryType
    {
    }

    /// <summary>
    /// The only type in this group that sits in the gml namespace rather than ogc.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class GeometricPrimitivePropertyType
    {
    }

    /// <summary>
    /// A choice identifier enum: XmlSerializer matches each member name to an element name, so the
    /// members must stay spelled exactly like the XML elements, including case. IncludeInSchema set
    /// to false keeps the enum out of the generated schema.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/ogc", IncludeInSchema = false)]
    public enum ItemChoiceType4
    {
        /// <summary>
        /// comparisonOps, spatialOps and logicOps name the abstract operator heads, and the
        /// remaining members name concrete operators.
        /// </summary>
        Not, comparisonOps, PropertyIsLessThan, PropertyIsGreaterThanOrEqualTo, PropertyIsEqualTo, PropertyIsLike, PropertyIsLessThanOrEqualTo, And, PropertyIsGreaterThan, PropertyIsNotEqualTo, Function, PropertyIsNull, Or, Disjoint, DWithin, spatialOps, Contains, Equals, Intersects, PropertyIsBetween, Beyond, Crosses, BBOX, Overlaps, Within, Touches, logicOps
    }
}
