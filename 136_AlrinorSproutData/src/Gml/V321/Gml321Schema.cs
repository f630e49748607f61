// GML 3.2.1 schema classes (http://www.opengis.net/gml/3.2) that the GML and InfraGML imports read, in their plainest
// XmlSerializer form: only the members the import code reads.
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.Gml.V321
{
    [XmlType(Namespace = Gml.Ns)]
    public partial class AbstractGMLType
    {
        /// <summary>
        /// Namespace plus Qualified form means only the prefixed gml:id attribute binds here; an
        /// unprefixed id attribute is left unread. The value is kept as the raw string.
        /// </summary>
        [XmlAttribute("id", Namespace = Gml.Ns, Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "ID")]
        public string id;

        /// <summary>
        /// Order values 0 to 2 fix the element sequence as description, identifier, name. Once one
        /// element member of a type uses Order, XmlSerializer requires Order on every element
        /// member of that type.
        /// </summary>
        [XmlElement("description", Order = 0)]
        public StringOrRefType description;

        /// <summary>
        /// CodeType keeps both the codeSpace attribute and the element text.
        /// </summary>
        [XmlElement("identifier", Order = 1)]
        public CodeType identifier;

        [XmlElement("name", Order = 2)]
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
        /// srsName is held as the raw URI string; nothing here resolves it to a reference system.
        /// </summary>
        [XmlAttribute(DataType = "anyURI")]
        public string srsName;

        /// <summary>
        /// srsDimension stays a string even though the schema type is positiveInteger, so callers
        /// must parse it; for example "3" means three ordinates per position.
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
    public partial class AbstractCurveSegmentType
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
        /// Exactly one of pos or coordinates fills Item. The two element names map to different
        /// classes, so a type test tells them apart and no choice identifier is needed. Item stays
        /// null when neither element appears.
        /// </summary>
        [XmlElement("pos", typeof(DirectPositionType), Order = 0)]
        [XmlElement("coordinates", typeof(CoordinatesType), Order = 0)]
        public object Item;
    }

    /// <summary>
    /// These six identical enums serve as the XmlChoiceIdentifier types for the Items and Item
    /// fields below. Each member name must equal an element name in the matching XmlElement list,
    /// or XmlSerializer rejects the mapping when it builds the serializer.
    /// </summary>
    public enum ItemsChoiceType { coordinates, pointProperty, pointRep, pos, posList }
    public enum ItemsChoiceType1 { coordinates, pointProperty, pointRep, pos, posList }
    public enum ItemsChoiceType2 { coordinates, pointProperty, pointRep, pos, posList }
    public enum ItemsChoiceType3 { coordinates, pointProperty, pointRep, pos, posList }
    public enum ItemsChoiceType6 { coordinates, pointProperty, pointRep, pos, posList }
    public enum ItemChoiceType1 { coordinates, pointProperty, pointRep, pos, posList }

    [XmlType(Namespace = Gml.Ns)]
    [XmlRoot("LineString", Namespace = Gml.Ns)]
    public partial class LineStringType : AbstractCurveType
    {
        /// <summary>
        /// pointProperty and pointRep both map to PointPropertyType, so an entry's runtime type
        /// cannot say which element it came from. XmlChoiceIdentifier makes the serializer record
        /// that in ItemsElementName. Entries keep document order, so three pos children become
        /// three DirectPositionType objects in sequence.
        /// </summary>
        [XmlElement("pos", typeof(DirectPositionType), Order = 0)]
        [XmlElement("posList", typeof(DirectPositionListType), Order = 0)]
        [XmlElement("coordinates", typeof(CoordinatesType), Order = 0)]
        [XmlElement("pointProperty", typeof(PointPropertyType), Order = 0)]
        [XmlElement("pointRep", typeof(PointPropertyType), Order = 0)]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;

        /// <summary>
        /// This array runs parallel to Items: after reading, ItemsElementName[i] names the element
        /// of Items[i]. Before writing, both arrays must have the same length.
        /// </summary>
        [XmlIgnore]
        public ItemsChoiceType[] ItemsElementName;
    }

    [XmlType(Namespace = Gml.Ns)]
    [XmlRoot("Curve", Namespace = Gml.Ns)]
    public partial class CurveType : AbstractCurveType
    {
        /// <summary>
        /// This field binds the segments wrapper; the segment list itself is in
        /// CurveSegmentArrayPropertyType.AbstractCurveSegment.
        /// </summary>
        [XmlElement(Order = 0)] public CurveSegmentArrayPropertyType segments;
    }

    [XmlType(Namespace = Gml.Ns)]
    [XmlRoot("CompositeCurve", Namespace = Gml.Ns)]
    public partial class CompositeCurveType : AbstractCurveType
    {
        /// <summary>
        /// Each curveMember wraps one curve, which may itself be a CompositeCurve, so composites
        /// can nest to any depth.
        /// </summary>
        [XmlElement("curveMember", Order = 0)]
        public CurvePropertyType[] curveMember;
    }

    [XmlType(Namespace = Gml.Ns)]
    [XmlRoot("MultiCurve", Namespace = Gml.Ns)]
    public partial class MultiCurveType : AbstractGeometryType
    {
        /// <summary>
        /// A MultiCurve may list its curves as repeated curveMember elements, as one curveMembers
        /// wrapper, or both. A reader that wants every curve has to gather from both fields, either
        /// of which is null when its element is absent.
        /// </summary>
        [XmlElement("curveMember", Order = 0)]
        public CurvePropertyType[] curveMember;

        /// <summary>
        /// The field is named curves but binds to the curveMembers element.
        /// </summary>
        [XmlElement("curveMembers", Order = 1)]
        public CurveArrayPropertyType curves;
    }

    [XmlType(Namespace = Gml.Ns)]
    [XmlRoot("MultiPoint", Namespace = Gml.Ns)]
    public partial class MultiPointType : AbstractGeometryType
    {
        /// <summary>
        /// Repeated pointMember elements land here, while a single pointMembers wrapper goes into
        /// pointMembers, so both fields are needed to collect every point.
        /// </summary>
        [XmlElement("pointMember", Order = 0)]
        public PointPropertyType[] pointMember;

        [XmlElement(Order = 1)] public PointArrayPropertyType pointMembers;
    }

    [XmlType(Namespace = Gml.Ns)]
    [XmlRoot("MultiSurface", Namespace = Gml.Ns)]
    public partial class MultiSurfaceType : AbstractGeometryType
    {
        /// <summary>
        /// Points are split the same way: repeated surfaceMember elements fill this array and the
        /// surfaceMembers wrapper fills the next field.
        /// </summary>
        [XmlElement("surfaceMember", Order = 0)]
        public SurfacePropertyType[] surfaceMember;

        [XmlElement(Order = 1)] public SurfaceArrayPropertyType surfaceMembers;
    }

    [XmlType(Namespace = Gml.Ns)]
    [XmlRoot("Polygon", Namespace = Gml.Ns)]
    public partial class PolygonType : AbstractSurfaceType
    {
        /// <summary>
        /// exterior holds the outer boundary ring and interior holds the holes. With no interior
        /// elements the array stays null rather than empty.
        /// </summary>
        [XmlElement(Order = 0)] public AbstractRingPropertyType exterior;

        [XmlElement("interior", Order = 1)]
        public AbstractRingPropertyType[] interior;
    }

    [XmlType(Namespace = Gml.Ns)]
    [XmlRoot("Surface", Namespace = Gml.Ns)]
    public partial class SurfaceType : AbstractSurfaceType
    {
        /// <summary>
        /// patches wraps the patch list, which is read through SurfacePatchArrayPropertyType.
        /// </summary>
        [XmlElement(Order = 0)] public SurfacePatchArrayPropertyType patches;
    }

    [XmlType(Namespace = Gml.Ns)]
    [XmlRoot("Tin", Namespace = Gml.Ns)]
    public partial class TinType : SurfaceType
    {
        /// <summary>
        /// Each stopLines or breakLines entry is one wrapper that can hold any number of
        /// LineStringSegment elements; either array is null when its elements are absent.
        /// </summary>
        [XmlElement("stopLines", Order = 0)]
        public LineStringSegmentArrayPropertyType[] stopLines;

        [XmlElement("breakLines", Order = 1)]
        public LineStringSegmentArrayPropertyType[] breakLines;
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class TriangulatedSurfaceType : SurfaceType
    {
    }

    [XmlType(Namespace = Gml.Ns)]
    [XmlRoot("LinearRing", Namespace = Gml.Ns)]
    public partial class LinearRingType : AbstractRingType
    {
        /// <summary>
        /// This uses the same choice layout as LineStringType.Items, with its own enum
        /// ItemsChoiceType6 for the element names. A ring's positions are read exactly as written,
        /// with no check here that the ring closes.
        /// </summary>
        [XmlElement("pos", typeof(DirectPositionType), Order = 0)]
        [XmlElement("posList", typeof(DirectPositionListType), Order = 0)]
        [XmlElement("coordinates", typeof(CoordinatesType), Order = 0)]
        [XmlElement("pointProperty", typeof(PointPropertyType), Order = 0)]
        [XmlElement("pointRep", typeof(PointPropertyType), Order = 0)]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;

        /// <summary>
        /// ItemsElementName[i] names the element that produced Items[i].
        /// </summary>
        [XmlIgnore]
        public ItemsChoiceType6[] ItemsElementName;
    }

    [XmlType(Namespace = Gml.Ns)]
    [XmlRoot("Ring", Namespace = Gml.Ns)]
    public partial class RingType : AbstractRingType
    {
        /// <summary>
        /// A Ring holds curve members instead of positions.
        /// </summary>
        [XmlElement("curveMember", Order = 0)]
        public CurvePropertyType[] curveMember;
    }

    [XmlType(Namespace = Gml.Ns)]
    [XmlRoot("LineStringSegment", Namespace = Gml.Ns)]
    public partial class LineStringSegmentType : AbstractCurveSegmentType
    {
        /// <summary>
        /// These are the control points of a straight segment, in the same choice layout as
        /// LineStringType.
        /// </summary>
        [XmlElement("pos", typeof(DirectPositionType), Order = 0)]
        [XmlElement("posList", typeof(DirectPositionListType), Order = 0)]
        [XmlElement("coordinates", typeof(CoordinatesType), Order = 0)]
        [XmlElement("pointProperty", typeof(PointPropertyType), Order = 0)]
        [XmlElement("pointRep", typeof(PointPropertyType), Order = 0)]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;

        /// <summary>
        /// Parallel element names for Items, filled by the serializer on reading.
        /// </summary>
        [XmlIgnore]
        public ItemsChoiceType1[] ItemsElementName;
    }

    [XmlType(Namespace = Gml.Ns)]
    [XmlRoot("ArcString", Namespace = Gml.Ns)]
    public partial class ArcStringType : AbstractCurveSegmentType
    {
        /// <summary>
        /// These are the positions of the arc string. With the default circularArc3Points
        /// interpolation, each arc takes three consecutive points and neighbouring arcs share an
        /// end point, so 5 points describe 2 arcs.
        /// </summary>
        [XmlElement("pos", typeof(DirectPositionType), Order = 0)]
        [XmlElement("posList", typeof(DirectPositionListType), Order = 0)]
        [XmlElement("coordinates", typeof(CoordinatesType), Order = 0)]
        [XmlElement("pointProperty", typeof(PointPropertyType), Order = 0)]
        [XmlElement("pointRep", typeof(PointPropertyType), Order = 0)]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;

        /// <summary>
        /// Parallel element names for Items.
        /// </summary>
        [XmlIgnore]
        public ItemsChoiceType2[] ItemsElementName;

        /// <summary>
        /// The field is initialised before attributes are read, so an element without an
        /// interpolation attribute keeps circularArc3Points. With no DefaultValue attribute, the
        /// value is always written on serialization.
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
        /// <summary>
        /// These are the end points of the arcs, in the same choice layout as the other segment
        /// types.
        /// </summary>
        [XmlElement("pos", typeof(DirectPositionType), Order = 0)]
        [XmlElement("posList", typeof(DirectPositionListType), Order = 0)]
        [XmlElement("coordinates", typeof(CoordinatesType), Order = 0)]
        [XmlElement("pointProperty", typeof(PointPropertyType), Order = 0)]
        [XmlElement("pointRep", typeof(PointPropertyType), Order = 0)]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;

        /// <summary>
        /// Parallel element names for Items.
        /// </summary>
        [XmlIgnore]
        public ItemsChoiceType3[] ItemsElementName;

        /// <summary>
        /// bulge is kept as the raw element text; parsing it is up to the reader.
        /// </summary>
        [XmlElement("bulge", Order = 1)]
        public string bulge;

        /// <summary>
        /// The field is named vectorAtStart but binds the normal element; each entry is one vector
        /// given as DirectPositionType text.
        /// </summary>
        [XmlElement("normal", Order = 2)]
        public DirectPositionType[] vectorAtStart;

        /// <summary>
        /// An element without an interpolation attribute keeps circularArc2PointWithBulge, which
        /// the subclass ArcByBulgeType also inherits.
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
        /// A single centre position, unlike the arrays in the other segment types, so
        /// ItemElementName is one enum value rather than an array.
        /// </summary>
        [XmlElement("pos", typeof(DirectPositionType), Order = 0)]
        [XmlElement("posList", typeof(DirectPositionListType), Order = 0)]
        [XmlElement("coordinates", typeof(CoordinatesType), Order = 0)]
        [XmlElement("pointProperty", typeof(PointPropertyType), Order = 0)]
        [XmlElement("pointRep", typeof(PointPropertyType), Order = 0)]
        [XmlChoiceIdentifier("ItemElementName")]
        public object Item;

        /// <summary>
        /// The serializer sets this to the element that filled Item. Before writing, it must agree
        /// with Item; its default is the first enum member, coordinates.
        /// </summary>
        [XmlIgnore]
        public ItemChoiceType1 ItemElementName;

        /// <summary>
        /// radius, startAngle and endAngle each carry their own uom attribute through MeasureType1,
        /// so the caller receives the number together with its unit.
        /// </summary>
        [XmlElement(Order = 1)] public LengthType radius;

        [XmlElement(Order = 2)] public AngleType startAngle;

        [XmlElement(Order = 3)] public AngleType endAngle;

        /// <summary>
        /// An element without an interpolation attribute keeps circularArcCenterPointWithRadius;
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
    [XmlRoot("Clothoid", Namespace = Gml.Ns)]
    public partial class ClothoidType : AbstractCurveSegmentType
    {
        /// <summary>
        /// refLocation wraps the AffinePlacement that positions the clothoid.
        /// </summary>
        [XmlElement(Order = 0)] public ClothoidTypeRefLocation refLocation;

        /// <summary>
        /// scaleFactor, startParameter and endParameter are doubles, so a missing element leaves 0
        /// rather than null.
        /// </summary>
        [XmlElement(Order = 1)] public double scaleFactor;

        [XmlElement(Order = 2)] public double startParameter;

        [XmlElement(Order = 3)] public double endParameter;

        /// <summary>
        /// An element without an interpolation attribute keeps clothoid.
        /// </summary>
        [XmlAttribute]
        public CurveInterpolationType interpolation = CurveInterpolationType.clothoid;
    }

    [XmlType(AnonymousType = true, Namespace = Gml.Ns)]
    public partial class ClothoidTypeRefLocation
    {
        [XmlElement(Order = 0)] public AffinePlacementType AffinePlacement;
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class AffinePlacementType
    {
        /// <summary>
        /// location is the placement origin and refDirection holds the direction vectors.
        /// inDimension and outDimension stay strings even though the schema type is
        /// positiveInteger.
        /// </summary>
        [XmlElement(Order = 0)] public DirectPositionType location;

        [XmlElement("refDirection", Order = 1)]
        public VectorType[] refDirection;

        [XmlElement(DataType = "positiveInteger", Order = 2)]
        public string inDimension;

        [XmlElement(DataType = "positiveInteger", Order = 3)]
        public string outDimension;
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class VectorType
    {
        /// <summary>
        /// Holds the whole text of the vector element, unparsed.
        /// </summary>
        [XmlText]
        public string text;
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class PolygonPatchType : AbstractSurfacePatchType
    {
        /// <summary>
        /// PolygonPatch, Rectangle and Triangle each keep only their exterior ring.
        /// </summary>
        [XmlElement(Order = 0)] public AbstractRingPropertyType exterior;
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class RectangleType : AbstractSurfacePatchType
    {
        [XmlElement(Order = 0)] public AbstractRingPropertyType exterior;
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class TriangleType : AbstractSurfacePatchType
    {
        [XmlElement(Order = 0)] public AbstractRingPropertyType exterior;
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class DirectPositionType
    {
        /// <summary>
        /// A DirectPositionType may carry its own srsName and srsDimension, which apply only to
        /// this position.
        /// </summary>
        [XmlAttribute(DataType = "anyURI")]
        public string srsName;

        [XmlAttribute(DataType = "positiveInteger")]
        public string srsDimension;

        /// <summary>
        /// Value holds the ordinates as the raw element text, for example "10.5 20 3.2" for a
        /// three-dimensional position; splitting and parsing are up to the reader.
        /// </summary>
        [XmlText]
        public string Value;

        /// <summary>
        /// text returns the same string as Value under another name; XmlIgnore keeps it out of
        /// serialization.
        /// </summary>
        [XmlIgnore]
        public string text => Value;
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class DirectPositionListType
    {
        [XmlAttribute(DataType = "anyURI")]
        public string srsName;

        [XmlAttribute(DataType = "positiveInteger")]
        public string srsDimension;

        /// <summary>
        /// Text holds every ordinate of every position in one string, so with srsDimension 3, six
        /// numbers describe two points.
        /// </summary>
        [XmlText]
        public string Text;
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class CoordinatesType
    {
        /// <summary>
        /// When the attributes are absent, the separators default to a point for decimals, a comma
        /// between ordinates and a space between tuples. So "1.5,2 3,4" means two positions, (1.5,
        /// 2) and (3, 4).
        /// </summary>
        [XmlAttribute]
        public string @decimal = ".";

        [XmlAttribute]
        public string cs = ",";

        [XmlAttribute]
        public string ts = " ";

        [XmlText]
        public string Value;
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class PointPropertyType
    {
        /// <summary>
        /// The point is held inline; a null Point means no Point child was given.
        /// </summary>
        [XmlElement(Order = 0)] public PointType Point;
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class PointArrayPropertyType
    {
        /// <summary>
        /// Each Point child of the pointMembers wrapper becomes one entry, in document order.
        /// </summary>
        [XmlElement("Point", Order = 0)]
        public PointType[] Point;
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class CurvePropertyType
    {
        /// <summary>
        /// The element name picks the concrete curve class. A child that is not one of these three
        /// names is not bound, which leaves AbstractCurve null.
        /// </summary>
        [XmlElement("LineString", typeof(LineStringType), Order = 0)]
        [XmlElement("Curve", typeof(CurveType), Order = 0)]
        [XmlElement("CompositeCurve", typeof(CompositeCurveType), Order = 0)]
        public AbstractCurveType AbstractCurve;
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class CurveArrayPropertyType
    {
        [XmlElement("LineString", typeof(LineStringType), Order = 0)]
        [XmlElement("Curve", typeof(CurveType), Order = 0)]
        [XmlElement("CompositeCurve", typeof(CompositeCurveType), Order = 0)]
        public AbstractCurveType[] AbstractCurve;
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class CurveSegmentArrayPropertyType
    {
        /// <summary>
        /// All segments go into one array in document order, whatever their kind. Arc and Circle
        /// are subclasses of ArcStringType, and CircleByCenterPoint is a subclass of
        /// ArcByCenterPointType, so a type test on a base class also matches its subclasses; test
        /// the most derived type first.
        /// </summary>
        [XmlElement("LineStringSegment", typeof(LineStringSegmentType), Order = 0)]
        [XmlElement("ArcString", typeof(ArcStringType), Order = 0)]
        [XmlElement("Arc", typeof(ArcType), Order = 0)]
        [XmlElement("Circle", typeof(CircleType), Order = 0)]
        [XmlElement("ArcStringByBulge", typeof(ArcStringByBulgeType), Order = 0)]
        [XmlElement("ArcByBulge", typeof(ArcByBulgeType), Order = 0)]
        [XmlElement("ArcByCenterPoint", typeof(ArcByCenterPointType), Order = 0)]
        [XmlElement("CircleByCenterPoint", typeof(CircleByCenterPointType), Order = 0)]
        [XmlElement("Clothoid", typeof(ClothoidType), Order = 0)]
        public AbstractCurveSegmentType[] AbstractCurveSegment;
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class LineStringSegmentArrayPropertyType
    {
        /// <summary>
        /// Each entry is one LineStringSegment, read in document order.
        /// </summary>
        [XmlElement("LineStringSegment", Order = 0)]
        public LineStringSegmentType[] LineStringSegment;
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class AbstractRingPropertyType
    {
        /// <summary>
        /// The element name selects LinearRingType or RingType for AbstractRing.
        /// </summary>
        [XmlElement("LinearRing", typeof(LinearRingType), Order = 0)]
        [XmlElement("Ring", typeof(RingType), Order = 0)]
        public AbstractRingType AbstractRing;
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class SurfacePropertyType
    {
        /// <summary>
        /// TinType derives from SurfaceType, so a test for SurfaceType also matches Tin objects;
        /// check TinType first.
        /// </summary>
        [XmlElement("Polygon", typeof(PolygonType), Order = 0)]
        [XmlElement("Surface", typeof(SurfaceType), Order = 0)]
        [XmlElement("Tin", typeof(TinType), Order = 0)]
        public AbstractSurfaceType AbstractSurface;
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class SurfaceArrayPropertyType
    {
        [XmlElement("Polygon", typeof(PolygonType), Order = 0)]
        [XmlElement("Surface", typeof(SurfaceType), Order = 0)]
        [XmlElement("Tin", typeof(TinType), Order = 0)]
        public AbstractSurfaceType[] AbstractSurface;
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class SurfacePatchArrayPropertyType
    {
        /// <summary>
        /// Patches keep document order; the element name picks the patch class.
        /// </summary>
        [XmlElement("PolygonPatch", typeof(PolygonPatchType), Order = 0)]
        [XmlElement("Rectangle", typeof(RectangleType), Order = 0)]
        [XmlElement("Triangle", typeof(TriangleType), Order = 0)]
        public AbstractSurfacePatchType[] AbstractSurfacePatch;
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class FeaturePropertyType
    {
        /// <summary>
        /// Only the xlink href of a feature reference is read; an inline feature is not bound.
        /// </summary>
        [XmlAttribute("href", Namespace = "http://www.w3.org/1999/xlink", DataType = "anyURI")]
        public string href;
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class ReferenceType
    {
        [XmlAttribute("href", Namespace = "http://www.w3.org/1999/xlink", DataType = "anyURI")]
        public string href;
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class StringOrRefType
    {
        /// <summary>
        /// Holds the element text of the description as written.
        /// </summary>
        [XmlText]
        public string Value;
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class CodeType
    {
        /// <summary>
        /// codeSpace qualifies the identifier text held in Value.
        /// </summary>
        [XmlAttribute(DataType = "anyURI")]
        public string codeSpace;

        [XmlText]
        public string Value;
    }

    [XmlType(Namespace = Gml.Ns, TypeName = "MeasureType")]
    public partial class MeasureType1
    {
        /// <summary>
        /// uom is the unit reference string as written; no conversion between units is done here.
        /// </summary>
        [XmlAttribute(DataType = "anyURI")]
        public string uom;

        /// <summary>
        /// Value parses the text as xsd:double, so "12.5" gives 12.5, while non-numeric text makes
        /// deserialization fail.
        /// </summary>
        [XmlText]
        public double Value;
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class LengthType : MeasureType1
    {
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class AngleType : MeasureType1
    {
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class ScaleType : MeasureType1
    {
    }

    /// <summary>
    /// Member names are the literal values of the interpolation attribute; a value not listed here
    /// makes deserialization throw.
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

    /// <summary>
    /// The namespace is held as a const because attribute arguments must be compile-time constants.
    /// </summary>
    internal static class Gml
    {
        public const string Ns = "http://www.opengis.net/gml/3.2";
    }
}

namespace Alrinor.Sprout.Data.Gml.V321
{
    [XmlType(Namespace = Gml.Ns)]
    public partial class GeometryPropertyType
    {
        /// <summary>
        /// The element name selects the geometry class. The property holds at most one geometry and
        /// stays null when the child is missing or is not one of these names.
        /// </summary>
        [XmlElement("Point", typeof(PointType), Order = 0)]
        [XmlElement("LineString", typeof(LineStringType), Order = 0)]
        [XmlElement("Curve", typeof(CurveType), Order = 0)]
        [XmlElement("CompositeCurve", typeof(CompositeCurveType), Order = 0)]
        [XmlElement("Polygon", typeof(PolygonType), Order = 0)]
        [XmlElement("Surface", typeof(SurfaceType), Order = 0)]
        [XmlElement("Tin", typeof(TinType), Order = 0)]
        [XmlElement("MultiPoint", typeof(MultiPointType), Order = 0)]
        [XmlElement("MultiCurve", typeof(MultiCurveType), Order = 0)]
        [XmlElement("MultiSurface", typeof(MultiSurfaceType), Order = 0)]
        public AbstractGeometryType AbstractGeometry;
    }
}
