// GML 3.2.1 schema classes (http://www.opengis.net/gml/3.2) that the GML and InfraGML imports read, in their plainest
// XmlSerializer form: only the members the import code reads.
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.Gml.V321
{
    [XmlType(Namespace = Gml.Ns)]
    public partial class AbstractGMLType
    {
        [XmlAttribute("id", Namespace = Gml.Ns, Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "ID")]
        public string id;

        [XmlElement("description")]
        public StringOrRefType description;

        [XmlElement("identifier")]
        public CodeType identifier;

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
        [XmlAttribute(DataType = "anyURI")]
        public string srsName;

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
        [XmlElement("pos", typeof(DirectPositionType))]
        [XmlElement("coordinates", typeof(CoordinatesType))]
        public object Item;
    }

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
        [XmlElement("pos", typeof(DirectPositionType))]
        [XmlElement("posList", typeof(DirectPositionListType))]
        [XmlElement("coordinates", typeof(CoordinatesType))]
        [XmlElement("pointProperty", typeof(PointPropertyType))]
        [XmlElement("pointRep", typeof(PointPropertyType))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;

        [XmlIgnore]
        public ItemsChoiceType[] ItemsElementName;
    }

    [XmlType(Namespace = Gml.Ns)]
    [XmlRoot("Curve", Namespace = Gml.Ns)]
    public partial class CurveType : AbstractCurveType
    {
        public CurveSegmentArrayPropertyType segments;
    }

    [XmlType(Namespace = Gml.Ns)]
    [XmlRoot("CompositeCurve", Namespace = Gml.Ns)]
    public partial class CompositeCurveType : AbstractCurveType
    {
        [XmlElement("curveMember")]
        public CurvePropertyType[] curveMember;
    }

    [XmlType(Namespace = Gml.Ns)]
    [XmlRoot("MultiCurve", Namespace = Gml.Ns)]
    public partial class MultiCurveType : AbstractGeometryType
    {
        [XmlElement("curveMember")]
        public CurvePropertyType[] curveMember;

        [XmlElement("curveMembers")]
        public CurveArrayPropertyType curves;
    }

    [XmlType(Namespace = Gml.Ns)]
    [XmlRoot("MultiPoint", Namespace = Gml.Ns)]
    public partial class MultiPointType : AbstractGeometryType
    {
        [XmlElement("pointMember")]
        public PointPropertyType[] pointMember;

        public PointArrayPropertyType pointMembers;
    }

    [XmlType(Namespace = Gml.Ns)]
    [XmlRoot("MultiSurface", Namespace = Gml.Ns)]
    public partial class MultiSurfaceType : AbstractGeometryType
    {
        [XmlElement("surfaceMember")]
        public SurfacePropertyType[] surfaceMember;

        public SurfaceArrayPropertyType surfaceMembers;
    }

    [XmlType(Namespace = Gml.Ns)]
    [XmlRoot("Polygon", Namespace = Gml.Ns)]
    public partial class PolygonType : AbstractSurfaceType
    {
        public AbstractRingPropertyType exterior;

        [XmlElement("interior")]
        public AbstractRingPropertyType[] interior;
    }

    [XmlType(Namespace = Gml.Ns)]
    [XmlRoot("Surface", Namespace = Gml.Ns)]
    public partial class SurfaceType : AbstractSurfaceType
    {
        public SurfacePatchArrayPropertyType patches;
    }

    [XmlType(Namespace = Gml.Ns)]
    [XmlRoot("Tin", Namespace = Gml.Ns)]
    public partial class TinType : SurfaceType
    {
        [XmlElement("stopLines")]
        public LineStringSegmentArrayPropertyType[] stopLines;

        [XmlElement("breakLines")]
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
        [XmlElement("pos", typeof(DirectPositionType))]
        [XmlElement("posList", typeof(DirectPositionListType))]
        [XmlElement("coordinates", typeof(CoordinatesType))]
        [XmlElement("pointProperty", typeof(PointPropertyType))]
        [XmlElement("pointRep", typeof(PointPropertyType))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;

        [XmlIgnore]
        public ItemsChoiceType6[] ItemsElementName;
    }

    [XmlType(Namespace = Gml.Ns)]
    [XmlRoot("Ring", Namespace = Gml.Ns)]
    public partial class RingType : AbstractRingType
    {
        [XmlElement("curveMember")]
        public CurvePropertyType[] curveMember;
    }

    [XmlType(Namespace = Gml.Ns)]
    [XmlRoot("LineStringSegment", Namespace = Gml.Ns)]
    public partial class LineStringSegmentType : AbstractCurveSegmentType
    {
        [XmlElement("pos", typeof(DirectPositionType))]
        [XmlElement("posList", typeof(DirectPositionListType))]
        [XmlElement("coordinates", typeof(CoordinatesType))]
        [XmlElement("pointProperty", typeof(PointPropertyType))]
        [XmlElement("pointRep", typeof(PointPropertyType))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;

        [XmlIgnore]
        public ItemsChoiceType1[] ItemsElementName;
    }

    [XmlType(Namespace = Gml.Ns)]
    [XmlRoot("ArcString", Namespace = Gml.Ns)]
    public partial class ArcStringType : AbstractCurveSegmentType
    {
        [XmlElement("pos", typeof(DirectPositionType))]
        [XmlElement("posList", typeof(DirectPositionListType))]
        [XmlElement("coordinates", typeof(CoordinatesType))]
        [XmlElement("pointProperty", typeof(PointPropertyType))]
        [XmlElement("pointRep", typeof(PointPropertyType))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;

        [XmlIgnore]
        public ItemsChoiceType2[] ItemsElementName;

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

        [XmlIgnore]
        public ItemsChoiceType3[] ItemsElementName;

        [XmlElement("bulge")]
        public string bulge;

        [XmlElement("normal")]
        public DirectPositionType[] vectorAtStart;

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
        [XmlElement("pos", typeof(DirectPositionType))]
        [XmlElement("posList", typeof(DirectPositionListType))]
        [XmlElement("coordinates", typeof(CoordinatesType))]
        [XmlElement("pointProperty", typeof(PointPropertyType))]
        [XmlElement("pointRep", typeof(PointPropertyType))]
        [XmlChoiceIdentifier("ItemElementName")]
        public object Item;

        [XmlIgnore]
        public ItemChoiceType1 ItemElementName;

        public LengthType radius;

        public AngleType startAngle;

        public AngleType endAngle;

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
        public ClothoidTypeRefLocation refLocation;

        public double scaleFactor;

        public double startParameter;

        public double endParameter;

        [XmlAttribute]
        public CurveInterpolationType interpolation = CurveInterpolationType.clothoid;
    }

    [XmlType(AnonymousType = true, Namespace = Gml.Ns)]
    public partial class ClothoidTypeRefLocation
    {
        public AffinePlacementType AffinePlacement;
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class AffinePlacementType
    {
        public DirectPositionType location;

        [XmlElement("refDirection")]
        public VectorType[] refDirection;

        [XmlElement(DataType = "positiveInteger")]
        public string inDimension;

        [XmlElement(DataType = "positiveInteger")]
        public string outDimension;
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class VectorType
    {
        [XmlText]
        public string text;
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class PolygonPatchType : AbstractSurfacePatchType
    {
        public AbstractRingPropertyType exterior;
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class RectangleType : AbstractSurfacePatchType
    {
        public AbstractRingPropertyType exterior;
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class TriangleType : AbstractSurfacePatchType
    {
        public AbstractRingPropertyType exterior;
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class DirectPositionType
    {
        [XmlAttribute(DataType = "anyURI")]
        public string srsName;

        [XmlAttribute(DataType = "positiveInteger")]
        public string srsDimension;

        [XmlText]
        public string Value;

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

        [XmlText]
        public string Text;
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class CoordinatesType
    {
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
        public PointType Point;
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class PointArrayPropertyType
    {
        [XmlElement("Point")]
        public PointType[] Point;
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class CurvePropertyType
    {
        [XmlElement("LineString", typeof(LineStringType))]
        [XmlElement("Curve", typeof(CurveType))]
        [XmlElement("CompositeCurve", typeof(CompositeCurveType))]
        public AbstractCurveType AbstractCurve;
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class CurveArrayPropertyType
    {
        [XmlElement("LineString", typeof(LineStringType))]
        [XmlElement("Curve", typeof(CurveType))]
        [XmlElement("CompositeCurve", typeof(CompositeCurveType))]
        public AbstractCurveType[] AbstractCurve;
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class CurveSegmentArrayPropertyType
    {
        [XmlElement("LineStringSegment", typeof(LineStringSegmentType))]
        [XmlElement("ArcString", typeof(ArcStringType))]
        [XmlElement("Arc", typeof(ArcType))]
        [XmlElement("Circle", typeof(CircleType))]
        [XmlElement("ArcStringByBulge", typeof(ArcStringByBulgeType))]
        [XmlElement("ArcByBulge", typeof(ArcByBulgeType))]
        [XmlElement("ArcByCenterPoint", typeof(ArcByCenterPointType))]
        [XmlElement("CircleByCenterPoint", typeof(CircleByCenterPointType))]
        [XmlElement("Clothoid", typeof(ClothoidType))]
        public AbstractCurveSegmentType[] AbstractCurveSegment;
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class LineStringSegmentArrayPropertyType
    {
        [XmlElement("LineStringSegment")]
        public LineStringSegmentType[] LineStringSegment;
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class AbstractRingPropertyType
    {
        [XmlElement("LinearRing", typeof(LinearRingType))]
        [XmlElement("Ring", typeof(RingType))]
        public AbstractRingType AbstractRing;
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class SurfacePropertyType
    {
        [XmlElement("Polygon", typeof(PolygonType))]
        [XmlElement("Surface", typeof(SurfaceType))]
        [XmlElement("Tin", typeof(TinType))]
        public AbstractSurfaceType AbstractSurface;
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class SurfaceArrayPropertyType
    {
        [XmlElement("Polygon", typeof(PolygonType))]
        [XmlElement("Surface", typeof(SurfaceType))]
        [XmlElement("Tin", typeof(TinType))]
        public AbstractSurfaceType[] AbstractSurface;
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class SurfacePatchArrayPropertyType
    {
        [XmlElement("PolygonPatch", typeof(PolygonPatchType))]
        [XmlElement("Rectangle", typeof(RectangleType))]
        [XmlElement("Triangle", typeof(TriangleType))]
        public AbstractSurfacePatchType[] AbstractSurfacePatch;
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class FeaturePropertyType
    {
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
        [XmlText]
        public string Value;
    }

    [XmlType(Namespace = Gml.Ns)]
    public partial class CodeType
    {
        [XmlAttribute(DataType = "anyURI")]
        public string codeSpace;

        [XmlText]
        public string Value;
    }

    [XmlType(Namespace = Gml.Ns, TypeName = "MeasureType")]
    public partial class MeasureType1
    {
        [XmlAttribute(DataType = "anyURI")]
        public string uom;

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
