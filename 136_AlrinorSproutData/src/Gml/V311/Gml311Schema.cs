// GML 3.1.1 schema classes (http://www.opengis.net/gml) that the GML 3.1.1 import reads and that no other file holds,
// in their plainest XmlSerializer form: only the members the import code reads.
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.Gml.V311
{
    [XmlType(Namespace = Gml.Ns)]
    public partial class AbstractGMLType
    {
        /// <summary>
        /// Bound to the namespace-qualified gml:id attribute, so an unqualified id attribute on the
        /// element is not read into this field.
        /// </summary>
        [XmlAttribute("id", Namespace = Gml.Ns, Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "ID")]
        public string id;

        /// <summary>
        /// Only the text content of description is kept.
        /// </summary>
        [XmlElement("description")]
        public StringOrRefType description;

        /// <summary>
        /// Holds both the codeSpace attribute and the text of identifier.
        /// </summary>
        [XmlElement("identifier")]
        public CodeType identifier;

        /// <summary>
        /// A plain string, so only the text of name is read and any attributes on it are dropped.
        /// </summary>
        [XmlElement("name")]
        public string name;
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class AbstractFeatureType : AbstractGMLType
    {
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class AbstractMemberType
    {
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class AbstractGeometryType : AbstractGMLType
    {
        /// <summary>
        /// The CRS reference is kept exactly as written; nothing here resolves or checks it.
        /// </summary>
        [XmlAttribute(DataType = "anyURI")]
        public string srsName;

        /// <summary>
        /// A positiveInteger kept as text and null when absent, so callers parse it themselves;
        /// srsDimension="3" gives "3".
        /// </summary>
        [XmlAttribute(DataType = "positiveInteger")]
        public string srsDimension;
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class AbstractCurveType : AbstractGeometryType
    {
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class AbstractSurfaceType : AbstractGeometryType
    {
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class AbstractRingType
    {
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class AbstractSurfacePatchType
    {
    }

    [XmlType(Namespace = Gml.Ns)]
    [XmlRoot("Point", Namespace = Gml.Ns)]
    public partial class PointType : AbstractGeometryType
    {
        /// <summary>
        /// A pos child gives a DirectPositionType and a coordinates child gives a CoordinatesType,
        /// so the runtime type tells which form the point used; null when neither is present.
        /// </summary>
        [XmlElement("pos", typeof(DirectPositionType))]
        [XmlElement("coordinates", typeof(CoordinatesType))]
        public object Item;
    }

    /// <summary>
    /// Each member names one of the five elements an Items array may hold. XmlSerializer fills
    /// ItemsElementName in step with Items, because pointProperty and pointRep both map to
    /// PointPropertyType and the type alone cannot tell them apart. The names must match the
    /// XmlElement names exactly.
    /// </summary>
    public enum ItemsChoiceType1 { coordinates, pointProperty, pointRep, pos, posList }
    public enum ItemsChoiceType2 { coordinates, pointProperty, pointRep, pos, posList }
    public enum ItemsChoiceType3 { coordinates, pointProperty, pointRep, pos, posList }
    public enum ItemsChoiceType7 { coordinates, pointProperty, pointRep, pos, posList }
    /// <summary>
    /// The single-valued counterpart, used by ArcByCenterPointType's Item.
    /// </summary>
    public enum ItemChoiceType1 { coordinates, pointProperty, pointRep, pos, posList }

    [XmlType(Namespace = Gml.Ns)]
    [XmlRoot("LineString", Namespace = Gml.Ns)]
    public partial class LineStringType : AbstractCurveType
    {
        /// <summary>
        /// Keeps mixed pos, posList, coordinates and point elements in document order, so two pos
        /// elements followed by a pointProperty give three entries.
        /// </summary>
        [XmlElement("pos", typeof(DirectPositionType))]
        [XmlElement("posList", typeof(DirectPositionListType))]
        [XmlElement("coordinates", typeof(CoordinatesType))]
        [XmlElement("pointProperty", typeof(PointPropertyType))]
        [XmlElement("pointRep", typeof(PointPropertyType))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;

        /// <summary>
        /// Entry i names the element that produced Items[i]; when writing, it must hold one name
        /// for each Items entry.
        /// </summary>
        [XmlIgnore]
        public ItemsChoiceType1[] ItemsElementName;
    }

    [XmlType(Namespace = Gml.Ns)]
    [XmlRoot("Curve", Namespace = Gml.Ns)]
    public partial class CurveType : AbstractCurveType
    {
        /// <summary>
        /// The segments wrapper holds one child per segment, and the child's name picks the
        /// subclass. ArcType and CircleType derive from ArcStringType, and CircleByCenterPointType
        /// derives from ArcByCenterPointType, so type tests must check the derived type first or a
        /// Circle is taken for an ArcString.
        /// </summary>
        [XmlArray("segments")]
        [XmlArrayItem("LineStringSegment", typeof(LineStringSegmentType), IsNullable = false)]
        [XmlArrayItem("ArcString", typeof(ArcStringType), IsNullable = false)]
        [XmlArrayItem("Arc", typeof(ArcType), IsNullable = false)]
        [XmlArrayItem("Circle", typeof(CircleType), IsNullable = false)]
        [XmlArrayItem("ArcByCenterPoint", typeof(ArcByCenterPointType), IsNullable = false)]
        [XmlArrayItem("CircleByCenterPoint", typeof(CircleByCenterPointType), IsNullable = false)]
        public AbstractCurveSegmentType[] segments;
    }

    [XmlType(Namespace = Gml.Ns)]
    [XmlRoot("CompositeCurve", Namespace = Gml.Ns)]
    public partial class CompositeCurveType : AbstractCurveType
    {
        /// <summary>
        /// One curveMember element per entry, with no wrapper; each holds its curve in _Curve.
        /// </summary>
        [XmlElement("curveMember")]
        public CurvePropertyType[] curveMember;
    }

    [XmlType(Namespace = Gml.Ns)]
    [XmlRoot("MultiCurve", Namespace = Gml.Ns)]
    public partial class MultiCurveType : AbstractGeometricAggregateType
    {
        /// <summary>
        /// A MultiCurve may list its members as repeated curveMember properties, inside one
        /// curveMembers wrapper, or both; each array is null when its form is absent, so a reader
        /// has to take both.
        /// </summary>
        [XmlElement("curveMember")]
        public CurvePropertyType[] curveMember;

        [XmlArray("curveMembers")]
        [XmlArrayItem("LineString", typeof(LineStringType), IsNullable = false)]
        [XmlArrayItem("Curve", typeof(CurveType), IsNullable = false)]
        [XmlArrayItem("CompositeCurve", typeof(CompositeCurveType), IsNullable = false)]
        public AbstractCurveType[] curveMembers;
    }

    [XmlType(Namespace = Gml.Ns)]
    [XmlRoot("MultiPoint", Namespace = Gml.Ns)]
    public partial class MultiPointType : AbstractGeometricAggregateType
    {
        /// <summary>
        /// Points follow the same two forms as curves: repeated pointMember properties, or the
        /// pointMembers wrapper.
        /// </summary>
        [XmlElement("pointMember")]
        public PointPropertyType[] pointMember;

        /// <summary>
        /// Entries must be inline Point elements, not property wrappers.
        /// </summary>
        [XmlArray("pointMembers")]
        [XmlArrayItem("Point", IsNullable = false)]
        public PointType[] pointMembers;
    }

    [XmlType(Namespace = Gml.Ns)]
    [XmlRoot("MultiSurface", Namespace = Gml.Ns)]
    public partial class MultiSurfaceType : AbstractGeometricAggregateType
    {
        /// <summary>
        /// As with curves, surfaces come through surfaceMember, surfaceMembers or both, and either
        /// array may be null.
        /// </summary>
        [XmlElement("surfaceMember")]
        public SurfacePropertyType[] surfaceMember;

        [XmlArray("surfaceMembers")]
        [XmlArrayItem("Polygon", typeof(PolygonType), IsNullable = false)]
        [XmlArrayItem("Surface", typeof(SurfaceType), IsNullable = false)]
        public AbstractSurfaceType[] surfaceMembers;
    }

    [XmlType(Namespace = Gml.Ns)]
    [XmlRoot("Polygon", Namespace = Gml.Ns)]
    public partial class PolygonType : AbstractSurfaceType
    {
        /// <summary>
        /// The element name comes from the field name; exterior and the outerBoundaryIs naming fill
        /// separate fields, so a reader takes whichever is non-null.
        /// </summary>
        public AbstractRingPropertyType exterior;

        /// <summary>
        /// Null, not empty, when the polygon has no interior elements.
        /// </summary>
        [XmlElement("interior")]
        public AbstractRingPropertyType[] interior;

        public AbstractRingPropertyType outerBoundaryIs;

        [XmlElement("innerBoundaryIs")]
        public AbstractRingPropertyType[] innerBoundaryIs;
    }

    [XmlType(Namespace = Gml.Ns)]
    [XmlRoot("Surface", Namespace = Gml.Ns)]
    public partial class SurfaceType : AbstractSurfaceType
    {
        /// <summary>
        /// The patches element, with its PolygonPatch, Rectangle or Triangle children.
        /// </summary>
        public SurfacePatchArrayPropertyType patches;
    }

    [XmlType(Namespace = Gml.Ns)]
    [XmlRoot("LinearRing", Namespace = Gml.Ns)]
    public partial class LinearRingType : AbstractRingType
    {
        /// <summary>
        /// Same choice layout as LineStringType, with ItemsChoiceType7 as the name list.
        /// </summary>
        [XmlElement("pos", typeof(DirectPositionType))]
        [XmlElement("posList", typeof(DirectPositionListType))]
        [XmlElement("coordinates", typeof(CoordinatesType))]
        [XmlElement("pointProperty", typeof(PointPropertyType))]
        [XmlElement("pointRep", typeof(PointPropertyType))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;

        [XmlIgnore]
        public ItemsChoiceType7[] ItemsElementName;
    }

    [XmlType(Namespace = Gml.Ns)]
    [XmlRoot("Ring", Namespace = Gml.Ns)]
    public partial class RingType : AbstractRingType
    {
        /// <summary>
        /// A Ring is built from curve members rather than positions.
        /// </summary>
        [XmlElement("curveMember")]
        public CurvePropertyType[] curveMember;
    }

    [XmlType(Namespace = Gml.Ns)]
    [XmlRoot("LineStringSegment", Namespace = Gml.Ns)]
    public partial class LineStringSegmentType : AbstractCurveSegmentType
    {
        /// <summary>
        /// Same choice layout as LineStringType, with ItemsChoiceType2 as the name list.
        /// </summary>
        [XmlElement("pos", typeof(DirectPositionType))]
        [XmlElement("posList", typeof(DirectPositionListType))]
        [XmlElement("coordinates", typeof(CoordinatesType))]
        [XmlElement("pointProperty", typeof(PointPropertyType))]
        [XmlElement("pointRep", typeof(PointPropertyType))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;

        [XmlIgnore]
        public ItemsChoiceType2[] ItemsElementName;
    }

    [XmlType(Namespace = Gml.Ns)]
    [XmlRoot("ArcString", Namespace = Gml.Ns)]
    public partial class ArcStringType : AbstractCurveSegmentType
    {
        /// <summary>
        /// With circularArc3Points each arc takes three positions, and consecutive arcs share an
        /// end point, so five positions give two arcs.
        /// </summary>
        [XmlElement("pos", typeof(DirectPositionType))]
        [XmlElement("posList", typeof(DirectPositionListType))]
        [XmlElement("coordinates", typeof(CoordinatesType))]
        [XmlElement("pointProperty", typeof(PointPropertyType))]
        [XmlElement("pointRep", typeof(PointPropertyType))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;

        [XmlIgnore]
        public ItemsChoiceType3[] ItemsElementName;

        /// <summary>
        /// Without a DefaultValue attribute this value is always written; on read, a missing
        /// interpolation attribute leaves circularArc3Points, which ArcType and CircleType inherit.
        /// </summary>
        [XmlAttribute]
        public CurveInterpolationType interpolation = CurveInterpolationType.circularArc3Points;
    }

    [XmlType(Namespace = Gml.Ns)]
    [XmlRoot("Arc", Namespace = Gml.Ns)]
    public partial class ArcType : ArcStringType
    {
    }

    [XmlType(Namespace = Gml.Ns)]
    [XmlRoot("Circle", Namespace = Gml.Ns)]
    public partial class CircleType : ArcType
    {
    }

    [XmlType(Namespace = Gml.Ns)]
    [XmlRoot("ArcStringByBulge", Namespace = Gml.Ns)]
    public partial class ArcStringByBulgeType : AbstractCurveSegmentType
    {
        [XmlElement("pos", typeof(DirectPositionType))]
        [XmlElement("posList", typeof(DirectPositionListType))]
        [XmlElement("coordinates", typeof(CoordinatesType))]
        [XmlElement("pointProperty", typeof(PointPropertyType))]
        [XmlElement("pointRep", typeof(PointPropertyType))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;

        /// <summary>
        /// Shares ItemsChoiceType3 with ArcStringType, since both allow the same five element
        /// names.
        /// </summary>
        [XmlIgnore]
        public ItemsChoiceType3[] ItemsElementName;

        /// <summary>
        /// The bulge text is kept unparsed.
        /// </summary>
        [XmlElement("bulge")]
        public string bulge;

        /// <summary>
        /// Filled from normal elements, one entry per element; the field name differs from the XML
        /// name.
        /// </summary>
        [XmlElement("normal")]
        public DirectPositionType[] vectorAtStart;

        /// <summary>
        /// Stays circularArc2PointWithBulge when the attribute is missing; ArcByBulgeType inherits
        /// it.
        /// </summary>
        [XmlAttribute]
        public CurveInterpolationType interpolation = CurveInterpolationType.circularArc2PointWithBulge;
    }

    [XmlType(Namespace = Gml.Ns)]
    [XmlRoot("ArcByBulge", Namespace = Gml.Ns)]
    public partial class ArcByBulgeType : ArcStringByBulgeType
    {
    }

    [XmlType(Namespace = Gml.Ns)]
    [XmlRoot("ArcByCenterPoint", Namespace = Gml.Ns)]
    public partial class ArcByCenterPointType : AbstractCurveSegmentType
    {
        /// <summary>
        /// Holds the centre as a single element; ItemElementName records which of the five element
        /// forms it came from.
        /// </summary>
        [XmlElement("pos", typeof(DirectPositionType))]
        [XmlElement("posList", typeof(DirectPositionListType))]
        [XmlElement("coordinates", typeof(CoordinatesType))]
        [XmlElement("pointProperty", typeof(PointPropertyType))]
        [XmlElement("pointRep", typeof(PointPropertyType))]
        [XmlChoiceIdentifier("ItemElementName")]
        public object Item;

        [XmlIgnore]
        public ItemChoiceType1 ItemElementName;

        /// <summary>
        /// radius, startAngle and endAngle take their element names from the field names.
        /// </summary>
        public LengthType radius;

        public AngleType startAngle;

        public AngleType endAngle;

        /// <summary>
        /// Stays circularArcCenterPointWithRadius when the attribute is absent;
        /// CircleByCenterPointType inherits this default.
        /// </summary>
        [XmlAttribute]
        public CurveInterpolationType interpolation = CurveInterpolationType.circularArcCenterPointWithRadius;
    }

    [XmlType(Namespace = Gml.Ns)]
    [XmlRoot("CircleByCenterPoint", Namespace = Gml.Ns)]
    public partial class CircleByCenterPointType : ArcByCenterPointType
    {
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class AffinePlacementType
    {
        /// <summary>
        /// The location element, read as a single position.
        /// </summary>
        public DirectPositionType location;

        /// <summary>
        /// One refDirection element per entry, in document order.
        /// </summary>
        [XmlElement("refDirection")]
        public VectorType[] refDirection;

        /// <summary>
        /// inDimension and outDimension stay as strings for callers to parse.
        /// </summary>
        [XmlElement(DataType = "positiveInteger")]
        public string inDimension;

        [XmlElement(DataType = "positiveInteger")]
        public string outDimension;
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class VectorType
    {
        /// <summary>
        /// The vector's components, kept as raw text.
        /// </summary>
        [XmlText]
        public string text;
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class DirectPositionType
    {
        /// <summary>
        /// A position may name its own CRS and dimension; both are null when absent.
        /// </summary>
        [XmlAttribute(DataType = "anyURI")]
        public string srsName;

        [XmlAttribute(DataType = "positiveInteger")]
        public string srsDimension;

        /// <summary>
        /// Whitespace-separated ordinates kept as text, so "10.5 20.25 3" holds three values that
        /// callers split and parse.
        /// </summary>
        [XmlText]
        public string Text;
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class CoordinatesType
    {
        /// <summary>
        /// When the attributes are absent the initializers stay: decimal ".", cs "," between
        /// ordinates and ts " " between tuples; @ is needed because decimal is a C# keyword.
        /// </summary>
        [XmlAttribute]
        public string @decimal = ".";

        [XmlAttribute]
        public string cs = ",";

        [XmlAttribute]
        public string ts = " ";

        /// <summary>
        /// With the default separators, "1,2 3,4" splits first on ts into "1,2" and "3,4", then on
        /// cs into the points (1, 2) and (3, 4).
        /// </summary>
        [XmlText]
        public string Value;
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class PointPropertyType
    {
        /// <summary>
        /// Null when the property has no inline Point element.
        /// </summary>
        public PointType Point;
    }


    [XmlType(Namespace = Gml.Ns)]
    public partial class CurvePropertyType
    {
        /// <summary>
        /// The child element's name picks LineStringType, CurveType or CompositeCurveType, and each
        /// property holds one curve.
        /// </summary>
        [XmlElement("LineString", typeof(LineStringType))]
        [XmlElement("Curve", typeof(CurveType))]
        [XmlElement("CompositeCurve", typeof(CompositeCurveType))]
        public AbstractCurveType _Curve;
    }




    [XmlType(Namespace = Gml.Ns)]
    public partial class AbstractRingPropertyType
    {
        /// <summary>
        /// A LinearRing gives its positions directly, while a Ring gives curve members.
        /// </summary>
        [XmlElement("LinearRing", typeof(LinearRingType))]
        [XmlElement("Ring", typeof(RingType))]
        public AbstractRingType _Ring;
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class SurfacePropertyType
    {
        /// <summary>
        /// Polygon, Surface or Tin, chosen by the element name.
        /// </summary>
        [XmlElement("Polygon", typeof(PolygonType))]
        [XmlElement("Surface", typeof(SurfaceType))]
        [XmlElement("Tin", typeof(TinType))]
        public AbstractSurfaceType _Surface;
    }


    [XmlType(Namespace = Gml.Ns)]
    public partial class SurfacePatchArrayPropertyType
    {
        /// <summary>
        /// Patches of mixed kinds keep their document order in one array.
        /// </summary>
        [XmlElement("PolygonPatch", typeof(PolygonPatchType))]
        [XmlElement("Rectangle", typeof(RectangleType))]
        [XmlElement("Triangle", typeof(TriangleType))]
        public AbstractSurfacePatchType[] AbstractSurfacePatch;
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class FeaturePropertyType
    {
        /// <summary>
        /// xlink:href lets a feature be referenced instead of given inline; the URI text is not
        /// resolved here.
        /// </summary>
        [XmlAttribute("href", Namespace = "http://www.w3.org/1999/xlink", DataType = "anyURI")]
        public string href;
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class ReferenceType
    {
        /// <summary>
        /// Holds only the xlink:href reference, as text.
        /// </summary>
        [XmlAttribute("href", Namespace = "http://www.w3.org/1999/xlink", DataType = "anyURI")]
        public string href;
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class StringOrRefType
    {
        /// <summary>
        /// The element's text content.
        /// </summary>
        [XmlText]
        public string Value;
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class CodeType
    {
        /// <summary>
        /// Null when the codeSpace attribute is absent.
        /// </summary>
        [XmlAttribute(DataType = "anyURI")]
        public string codeSpace;

        [XmlText]
        public string Value;
    }

    /// <summary>
    /// Parsed by exact member name; an interpolation attribute whose value is not listed here makes
    /// deserialization throw an InvalidOperationException.
    /// </summary>
    [XmlType(Namespace = Gml.Ns)]
    public enum CurveInterpolationType
    {
        linear,
        geodesic,
        circularArc3Points,
        circularArc2PointWithBulge,
        circularArcCenterPointWithRadius,
        elliptical,
        clothoid,
        conic,
        polynomialSpline,
        cubicSpline,
        rationalSpline,
    }

    [XmlType(Namespace = Gml.Ns)]
    [XmlRoot("MultiPolygon", Namespace = Gml.Ns)]
    public partial class MultiPolygonType : AbstractGeometricAggregateType
    {
        /// <summary>
        /// Repeated polygonMember elements, each holding one inline Polygon.
        /// </summary>
        [XmlElement("polygonMember")]
        public PolygonPropertyType[] polygonMember;
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class PolygonPropertyType
    {
        /// <summary>
        /// Null when the polygonMember has no inline Polygon element.
        /// </summary>
        public PolygonType Polygon;
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class GeodesicStringType : AbstractCurveSegmentType
    {
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class GeodesicType : GeodesicStringType
    {
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class OffsetCurveType : AbstractCurveSegmentType
    {
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class ClothoidType : AbstractCurveSegmentType
    {
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class AbstractGeometricAggregateType : AbstractGeometryType
    {
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class AbstractGriddedSurfaceType : AbstractSurfacePatchType
    {
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class DefinitionType : AbstractGMLType
    {
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class ConversionToPreferredUnitType
    {
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class DerivationUnitTermType
    {
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class AssociationType
    {
    }

    /// <summary>
    /// IncludeInSchema = false keeps this enum out of any schema generated from these types; its
    /// names follow the conversionToPreferredUnit and roughConversionToPreferredUnit elements.
    /// </summary>
    [XmlType(Namespace = Gml.Ns, IncludeInSchema = false)]
    public enum ItemChoiceType
    {
        conversionToPreferredUnit,
        roughConversionToPreferredUnit,
    }

    /// <summary>
    /// Same five element names as ItemsChoiceType1.
    /// </summary>
    public enum ItemsChoiceType5 { coordinates, pointProperty, pointRep, pos, posList }
    public enum ItemsChoiceType6 { coordinates, pointProperty, pointRep, pos, posList }

    /// <summary>
    /// Members must match the GML text values exactly, because XmlSerializer parses them by name.
    /// </summary>
    [XmlType(Namespace = Gml.Ns)]
    public enum KnotTypesType
    {
        uniform,
        quasiUniform,
        piecewiseBezier,
    }

    /// <summary>
    /// As with the other enums, an XML value not listed here makes deserialization throw.
    /// </summary>
    [XmlType(Namespace = Gml.Ns)]
    public enum SurfaceInterpolationType
    {
        none,
        planar,
        spherical,
        elliptical,
        conic,
        tin,
        parametricCurve,
        polynomialSpline,
        rationalSpline,
        triangulatedSpline,
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class GraphStyleType : BaseStyleDescriptorType
    {
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class LabelStyleType : BaseStyleDescriptorType
    {
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class GeometryStyleType : BaseStyleDescriptorType
    {
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class TopologyStyleType : BaseStyleDescriptorType
    {
    }

    /// <summary>
    /// The namespace is held as a const because attribute arguments such as XmlType(Namespace =
    /// Gml.Ns) must be compile-time constants.
    /// </summary>
    internal static class Gml
    {
        public const string Ns = "http://www.opengis.net/gml";
    }
    [XmlType(Namespace = Gml.Ns)]
    public partial class GeometryPropertyType
    {
        /// <summary>
        /// The element name selects one of the ten listed geometry types; a child element with any
        /// other name, such as MultiPolygon, is not mapped and leaves AbstractGeometry null.
        /// </summary>
        [XmlElement("Point", typeof(PointType))]
        [XmlElement("LineString", typeof(LineStringType))]
        [XmlElement("Curve", typeof(CurveType))]
        [XmlElement("CompositeCurve", typeof(CompositeCurveType))]
        [XmlElement("Polygon", typeof(PolygonType))]
        [XmlElement("Surface", typeof(SurfaceType))]
        [XmlElement("Tin", typeof(TinType))]
        [XmlElement("MultiPoint", typeof(MultiPointType))]
        [XmlElement("MultiCurve", typeof(MultiCurveType))]
        [XmlElement("MultiSurface", typeof(MultiSurfaceType))]
        public AbstractGeometryType AbstractGeometry;
    }
}
