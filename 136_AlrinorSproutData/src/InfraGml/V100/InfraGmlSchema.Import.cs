// Members of the InfraGML 1.0 schema classes (src/InfraGml/V100/InfraGmlSchema.cs) that the InfraGML import
// (src/Gml/Import/Infragml) reads, in their plainest XmlSerializer form, named as the import reads them.
using System.Xml.Serialization;
using Alrinor.Sprout.Data.Gml.V321;

namespace Alrinor.Sprout.Data.InfraGml.V100
{
    [XmlRoot("LandInfraDataset", Namespace = "http://www.opengis.net/infragml/core/1.0")]
    public partial class LandInfraDatasetType
    {
        /// <summary>
        /// The Order values from 50 upward give these members their place in each type's element
        /// sequence. name1 and description1 hold the dataset's name and description text.
        /// </summary>
        [XmlElement("name", Order = 50)] public string name1;
        [XmlElement("author", Order = 51)] public string author;
        [XmlElement("description", Order = 52)] public string description1;
        /// <summary>
        /// Each feature element becomes one FeaturePropertyType1, in document order; the array
        /// stays null when there are none.
        /// </summary>
        [XmlElement("feature", Order = 53)] public FeaturePropertyType1[] feature;
        /// <summary>
        /// Items returns the feature array itself through array covariance, not a copy. Storing an
        /// object that is not a FeaturePropertyType1 into it throws ArrayTypeMismatchException.
        /// </summary>
        [XmlIgnore] public object[] Items => feature;
    }

    public partial class SpatialRepresentationType
    {
        /// <summary>
        /// geometry holds one GML 3.2 geometry, whose class is chosen by the child element name.
        /// </summary>
        [XmlElement("geometry", Order = 50)] public GeometryPropertyType geometry;
    }

    public partial class AlignmentType
    {
        /// <summary>
        /// alignmentID wraps the ID element; geometry wraps the AlignmentCurve with its horizontal
        /// and vertical parts.
        /// </summary>
        [XmlElement("alignmentID", Order = 50)] public AlignmentTypeAlignmentID alignmentID;
        [XmlElement("geometry", Order = 51)] public AlignmentCurvePropertyType geometry;
    }

    [XmlType(AnonymousType = true, Namespace = "http://www.opengis.net/infragml/alignment/1.0")]
    public partial class AlignmentTypeAlignmentID
    {
        [XmlElement("ID", Order = 50)] public IDType ID;
    }

    [XmlType(AnonymousType = true, Namespace = "http://www.opengis.net/infragml/alignment/1.0")]
    public partial class AlignmentTypeName
    {
        [XmlText] public string Value;
    }

    public partial class SurveyMarkType
    {
        [XmlElement("identification", Order = 50)] public string identification;
    }

    public partial class LandSurfaceType
    {
        /// <summary>
        /// landSurfaceID reuses the road element ID wrapper type.
        /// </summary>
        [XmlElement("landSurfaceID", Order = 50)] public RoadElementTypeRoadElementID landSurfaceID;
        [XmlElement("surfaceRepresentation", Order = 51)] public LandSurfaceTypeSurfaceRepresentation surfaceRepresentation;
    }

    [XmlType(AnonymousType = true, Namespace = "http://www.opengis.net/infragml/landfeature/1.0")]
    public partial class LandSurfaceTypeSurfaceRepresentation
    {
        /// <summary>
        /// Binds the Tin element of the GML 3.2 namespace into TIN. The explicit namespace is
        /// needed because this type itself lives in the landfeature namespace.
        /// </summary>
        [XmlElement("Tin", Namespace = "http://www.opengis.net/gml/3.2", Order = 50)] public TinType TIN;
    }

    public partial class Alignment2DHorSegmentTypeGeometryCircularArcSegment
    {
        /// <summary>
        /// The three arc kinds have distinct classes, so Item's runtime type tells which element
        /// was read; all three are matched in the GML 3.2 namespace.
        /// </summary>
        [XmlElement("Arc", typeof(ArcType), Namespace = "http://www.opengis.net/gml/3.2", Order = 50)]
        [XmlElement("ArcByBulge", typeof(ArcByBulgeType), Namespace = "http://www.opengis.net/gml/3.2", Order = 50)]
        [XmlElement("ArcByCenterPoint", typeof(ArcByCenterPointType), Namespace = "http://www.opengis.net/gml/3.2", Order = 50)]
        public AbstractCurveSegmentType Item;
        /// <summary>
        /// Returns this same object, so segment.circularArcSegment.Item and segment.Item are the
        /// same value; XmlIgnore keeps the self-reference out of serialization.
        /// </summary>
        [XmlIgnore] public Alignment2DHorSegmentTypeGeometryCircularArcSegment circularArcSegment => this;
    }

    public partial class AlignmentCurvePropertyType
    {
        [XmlElement("AlignmentCurve", Order = 50)] public AlignmentCurveType AlignmentCurve;
    }

    public partial class AlignmentCurveType
    {
        /// <summary>
        /// EPSGCode receives the srsName attribute text unchanged.
        /// </summary>
        [XmlAttribute("srsName", DataType = "anyURI")] public string EPSGCode;
        [XmlElement("horizontal", Order = 50)] public AlignmentCurveTypeHorizontal horizontal;
        [XmlElement("vertical", Order = 51)] public AlignmentCurveTypeVertical vertical;
    }

    public partial class AlignmentCurveTypeHorizontal
    {
        /// <summary>
        /// The horizontal part is given either inline as Alignment2DHorizontal or by an xlink href;
        /// whichever is absent stays null.
        /// </summary>
        [XmlElement("Alignment2DHorizontal", Order = 50)] public Alignment2DHorizontalType Alignment2DHorizontal;
        [XmlAttribute("href", Namespace = "http://www.w3.org/1999/xlink", DataType = "anyURI")] public string href;
    }

    public partial class AlignmentCurveTypeVertical
    {
        [XmlElement("Alignment2DVertical", Order = 50)] public Alignment2DVerticalType Alignment2DVertical;
    }

    public partial class Alignment2DHorizontalType
    {
        [XmlElement("description", Order = 50)] public string description1;
        /// <summary>
        /// There is one entry per segment element, in document order, and each wraps a single
        /// Alignment2DHorSegment in item.
        /// </summary>
        [XmlElement("segment", Order = 51)] public Alignment2DHorizontalTypeSegment[] segment;
    }

    [XmlType(AnonymousType = true, Namespace = "http://www.opengis.net/infragml/alignment/1.0")]
    public partial class Alignment2DHorizontalTypeSegment
    {
        [XmlElement("Alignment2DHorSegment", Order = 50)] public Alignment2DHorSegmentType item;
    }

    public partial class Alignment2DHorSegmentType
    {
        /// <summary>
        /// tangentialContinuity is a bool, so an absent element reads as false; the text must be
        /// true, false, 1 or 0.
        /// </summary>
        [XmlElement("tangentialContinuity", Order = 50)] public bool tangentialContinuity;
        [XmlElement("geometry", Order = 51)] public Alignment2DHorSegmentTypeGeometry geometry;
    }

    public partial class Alignment2DHorSegmentTypeGeometry
    {
        /// <summary>
        /// Item is a straight segment, a GML clothoid, a transition curve or a circular arc
        /// wrapper. All four have different classes, so a type test on Item picks the case. The
        /// first two are matched in the GML 3.2 namespace; the other two have no explicit
        /// namespace.
        /// </summary>
        [XmlElement("LineStringSegment", typeof(LineStringSegmentType), Namespace = "http://www.opengis.net/gml/3.2", Order = 50)]
        [XmlElement("Clothoid", typeof(ClothoidType), Namespace = "http://www.opengis.net/gml/3.2", Order = 50)]
        [XmlElement("TransitionCurve", typeof(TransitionCurveType), Order = 50)]
        [XmlElement("circularArcSegment", typeof(Alignment2DHorSegmentTypeGeometryCircularArcSegment), Order = 50)]
        public object Item;
    }

    public partial class Alignment2DVerticalType
    {
        [XmlElement("description", Order = 50)] public string description1;
        /// <summary>
        /// alignmentOffset carries its own uom.
        /// </summary>
        [XmlElement("alignmentOffset", Order = 51)] public LengthType alignmentOffset;
        /// <summary>
        /// Each segments element wraps one Alignment2DVertSegment, which is read into Segment2D.
        /// </summary>
        [XmlElement("segments", Order = 52)] public Alignment2DVerticalTypeSegments[] segments;
        /// <summary>
        /// Description returns description1 under another name and is not serialized.
        /// </summary>
        [XmlIgnore] public string Description => description1;
    }

    public partial class Alignment2DVertSegmentType
    {
        [XmlElement("tangentialContinuity", Order = 50)] public bool tangentialContinuity;
        [XmlElement("startDistance", Order = 51)] public LengthType startDistance;
        [XmlElement("horizontalLen", Order = 52)] public LengthType horizontalLen;
        /// <summary>
        /// startGradient is a plain double, so a missing element reads as 0.
        /// </summary>
        [XmlElement("startGradient", Order = 53)] public double startGradient;
        [XmlElement("startConstHeightOrRadius", Order = 54)] public LengthType startConstHeightOrRadius;
        /// <summary>
        /// Exactly one of constant, radius or undefined fills Item, boxed as double, LengthType or
        /// bool. ItemElementName records which element was read; before writing it must name the
        /// element that matches Item, since its default is constant.
        /// </summary>
        [XmlElement("constant", typeof(double), Order = 55)]
        [XmlElement("radius", typeof(LengthType), Order = 55)]
        [XmlElement("undefined", typeof(bool), Order = 55)]
        [XmlChoiceIdentifier("ItemElementName")]
        public object Item;
        [XmlIgnore] public ItemChoiceAlignment2DVertSegmentType ItemElementName;
        /// <summary>
        /// lefthand reads as false when the element is absent.
        /// </summary>
        [XmlElement("lefthand", Order = 56)] public bool lefthand;
    }

    /// <summary>
    /// IncludeInSchema false keeps this enum out of generated schema. Its member names must equal
    /// the three element names of the Item choice.
    /// </summary>
    [XmlType(IncludeInSchema = false, Namespace = "http://www.opengis.net/infragml/alignment/1.0")]
    public enum ItemChoiceAlignment2DVertSegmentType
    {
        constant,
        radius,
        undefined,
    }

    public partial class TransitionCurveType
    {
        /// <summary>
        /// transitionType is raw text. The curvatures are doubles that read as 0 when absent, and
        /// length keeps its uom.
        /// </summary>
        [XmlElement("transitionType", Order = 50)] public string transitionType;
        [XmlElement("startCurvature", Order = 51)] public double startCurvature;
        [XmlElement("endCurvature", Order = 52)] public double endCurvature;
        [XmlElement("length", Order = 53)] public LengthType length;
        /// <summary>
        /// Binds the refLocation element to the reference location wrapper type that the GML
        /// clothoid also uses.
        /// </summary>
        [XmlElement("refLocation", Order = 54)] public ClothoidTypeRefLocation ReferenceLocation;
    }

    public partial class RoadElementType
    {
        [XmlElement("roadElementID", Order = 50)] public RoadElementTypeRoadElementID roadElementID;
        /// <summary>
        /// Exposes linearlyReferencedLocation under a capitalised name; XmlIgnore keeps that
        /// element from being mapped twice.
        /// </summary>
        [XmlIgnore] public FeatureTypeLinearlyReferencedLocation[] LinearlyReferencedLocation => linearlyReferencedLocation;
    }

    [XmlType(AnonymousType = true, Namespace = "http://www.opengis.net/infragml/road/1.0")]
    public partial class RoadElementTypeRoadElementID
    {
        /// <summary>
        /// Road elements, land surfaces, string line sets and cross-section components all use this
        /// as their ID wrapper; its ID child is matched in the road namespace this type declares.
        /// </summary>
        [XmlElement("ID", Order = 50)] public IDType ID;
    }

    public partial class RoadElementPropertyType
    {
        [XmlElement("RoadElement", Order = 50)] public RoadElementType RoadElement;
    }

    public partial class RoadElementSetPropertyType
    {
        [XmlElement("RoadElementSet", Order = 50)] public RoadElementSetType RoadElementSet;
    }

    public partial class StringLinePropertyType
    {
        [XmlElement("StringLine", Order = 50)] public StringLineType StringLine;
    }

    public partial class StringLineSetPropertyType
    {
        [XmlElement("StringLineSet", Order = 50)] public StringLineSetType StringLineSet;
    }

    public partial class StringLineSetType
    {
        [XmlElement("stringLineSetID", Order = 50)] public RoadElementTypeRoadElementID stringLineSetID;
        /// <summary>
        /// stringLine holds the members in document order; StringLineSetID is only another name for
        /// stringLineSetID.
        /// </summary>
        [XmlElement("stringLine", Order = 51)] public StringLinePropertyType[] stringLine;
        [XmlIgnore] public RoadElementTypeRoadElementID StringLineSetID => stringLineSetID;
    }

    public partial class StringLineTypeGeometry
    {
        /// <summary>
        /// Only a GML 3.2 LineString is bound as string line geometry; any other geometry element
        /// leaves the field null.
        /// </summary>
        [XmlElement("LineString", Namespace = "http://www.opengis.net/gml/3.2", Order = 50)] public LineStringType LineString;
    }

    public partial class CrossSectionPropertyType
    {
        [XmlElement("CrossSection", Order = 50)] public CrossSectionType CrossSection;
    }

    public partial class CrossSectionSetPropertyType
    {
        [XmlElement("CrossSectionSet", Order = 50)] public CrossSectionSetType CrossSectionSet;
    }

    public partial class CrossSectionSetType
    {
        /// <summary>
        /// Each crossSection child wraps one CrossSection, in document order.
        /// </summary>
        [XmlElement("crossSection", Order = 50)] public CrossSectionPropertyType[] crossSection;
    }

    public partial class CrossSectionType
    {
        [XmlElement("distanceAlong", Order = 50)] public CrossSectionTypeDistanceAlong distanceAlong;
        /// <summary>
        /// component lists the cross-section parts in document order; locatedAlong names the linear
        /// element, either inline or by href.
        /// </summary>
        [XmlElement("component", Order = 51)] public CrossSectionTypeComponent[] component;
        [XmlElement("locatedAlong", Order = 52)] public Alrinor.Sprout.Data.Gml.V330.LinearElementPropertyType locatedAlong;
        /// <summary>
        /// Both displacements are lengths with their own uom, and either is null when its element
        /// is absent.
        /// </summary>
        [XmlElement("verticallDisplacement", Order = 53)] public LengthType verticallDisplacement;
        [XmlElement("horizontalDisplacement", Order = 54)] public LengthType horizontalDisplacement;
    }

    public partial class CrossSectionPointType
    {
        /// <summary>
        /// horizontalOffset and verticalOffset place one point of a component, and each keeps its
        /// uom.
        /// </summary>
        [XmlElement("horizontalOffset", Order = 50)] public LengthType horizontalOffset;
        [XmlElement("verticalOffset", Order = 51)] public LengthType verticalOffset;
    }

    [XmlType(AnonymousType = true, Namespace = "http://www.opengis.net/infragml/alignment/1.0")]
    public partial class Alignment2DVerticalTypeSegments
    {
        [XmlElement("Alignment2DVertSegment", Order = 50)] public Alignment2DVertSegmentType Segment2D;
    }

    public partial class RoadElementSetType
    {
        [XmlElement("element", Order = 50)] public RoadElementPropertyType[] roadElement;
        /// <summary>
        /// element returns the same array as roadElement, which binds the element child; XmlIgnore
        /// stops it being mapped a second time.
        /// </summary>
        [XmlIgnore] public RoadElementPropertyType[] element => roadElement;
    }

    public partial class RoadWithCrossSectionType
    {
        /// <summary>
        /// crossSection and crossSectionSet children go into one array in document order; a type
        /// test tells single sections from sets.
        /// </summary>
        [XmlElement("crossSection", typeof(CrossSectionPropertyType), Order = 50)]
        [XmlElement("crossSectionSet", typeof(CrossSectionSetPropertyType), Order = 50)]
        public object[] Items1;
    }

    public partial class CrossSectionComponentType
    {
        [XmlElement("crossSectionComponentID", Order = 50)] public RoadElementTypeRoadElementID crossSectionComponentID;
        /// <summary>
        /// point lists the component's points in document order, each wrapping one
        /// CrossSectionPoint.
        /// </summary>
        [XmlElement("point", Order = 51)] public CrossSectionComponentTypePoint[] point;
        [XmlElement("isClosed", Order = 52)] public bool isClosed;

        /// <summary>
        /// Returns the isClosed flag, which is false when the element is absent.
        /// </summary>
        public bool IsClosed()
        {
            return isClosed;
        }
    }

    [XmlType(AnonymousType = true, Namespace = "http://www.opengis.net/infragml/roadcrosssection/1.0")]
    public partial class CrossSectionComponentTypePoint
    {
        [XmlElement("CrossSectionPoint", Order = 50)] public CrossSectionPointType CrossSectionPointType;
    }

    public partial class FeatureTypeLinearlyReferencedLocation
    {
        /// <summary>
        /// Item wraps one LinearlyReferencedLocation element.
        /// </summary>
        [XmlElement("LinearlyReferencedLocation", Order = 50)] public LinearlyReferencedLocationType Item;
    }

    public partial class LinearlyReferencedLocationType
    {
        /// <summary>
        /// Item is either a from-to wrapper or an at wrapper. The two classes differ, so a type
        /// test chooses the case; Item stays null when neither element appears.
        /// </summary>
        [XmlElement("linearFromToLocation", typeof(LinearlyReferencedLocationTypeLinearFromToLocation), Order = 50)]
        [XmlElement("linearAtLocation", typeof(LinearlyReferencedLocationTypeLinearAtLocation), Order = 50)]
        public object Item;
    }

    [XmlType(AnonymousType = true, Namespace = "http://www.opengis.net/infragml/core/1.0")]
    public partial class LinearlyReferencedLocationTypeLinearFromToLocation
    {
        [XmlElement("LinearFromToLocation", Order = 50)] public LinearFromToLocationType LinearFromToLocation;
    }

    [XmlType(AnonymousType = true, Namespace = "http://www.opengis.net/infragml/core/1.0")]
    public partial class LinearlyReferencedLocationTypeLinearAtLocation
    {
        [XmlElement("LinearAtLocation", Order = 50)] public LinearAtLocationType LinearAtLocation;
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/core/1.0")]
    public partial class LinearFromToLocationType
    {
        /// <summary>
        /// fromPosition and toPosition bound a stretch along the linear element, whereas atPosition
        /// in LinearAtLocationType gives a single place.
        /// </summary>
        [XmlElement("fromPosition", Order = 50)] public Alrinor.Sprout.Data.Gml.V330.PositionExpressionPropertyType fromPosition;
        [XmlElement("toPosition", Order = 51)] public Alrinor.Sprout.Data.Gml.V330.PositionExpressionPropertyType toPosition;
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/core/1.0")]
    public partial class LinearAtLocationType
    {
        [XmlElement("atPosition", Order = 50)] public Alrinor.Sprout.Data.Gml.V330.PositionExpressionPropertyType atPosition;
    }
}

namespace Alrinor.Sprout.Data.InfraGml.V100
{
    public partial class PolyfaceMeshType
    {
        /// <summary>
        /// indexedPointList and simpleIndexedPolygonList bind the repeated indexedPoint and
        /// simpleIndexedPolygon elements, keeping document order.
        /// </summary>
        [XmlElement("indexedPoint", Order = 50)] public IndexedPointType[] indexedPointList;
        [XmlElement("simpleIndexedPolygon", Order = 51)] public SimpleIndexedPolygonType[] simpleIndexedPolygonList;
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/road/1.0")]
    public partial class IndexedPointType
    {
        /// <summary>
        /// index is kept as the attribute string and coordinates as the raw element text; neither
        /// is parsed here.
        /// </summary>
        [XmlAttribute("index")] public string index;
        [XmlText] public string coordinates;
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/road/1.0")]
    public partial class SimpleIndexedPolygonType
    {
        /// <summary>
        /// index holds the polygon's raw element text, unparsed.
        /// </summary>
        [XmlText] public string index;
    }
}

namespace Alrinor.Sprout.Data.Gml.V330
{
    public partial class LinearElementPropertyType
    {
        /// <summary>
        /// The linear element is given either inline in LinearElement or by an xlink href.
        /// </summary>
        [XmlElement("LinearElement", Order = 50)] public LinearElementType LinearElement;
        [XmlAttribute("href", Namespace = "http://www.w3.org/1999/xlink", DataType = "anyURI")] public string href;
    }

    public partial class LinearElementType
    {
        /// <summary>
        /// The element name chooses between an InfraGML Alignment and a StringLine, each matched in
        /// its own namespace; Item's runtime type tells which one was read.
        /// </summary>
        [XmlElement("Alignment", typeof(Alrinor.Sprout.Data.InfraGml.V100.AlignmentType), Namespace = "http://www.opengis.net/infragml/alignment/1.0", Order = 50)]
        [XmlElement("StringLine", typeof(Alrinor.Sprout.Data.InfraGml.V100.StringLineType), Namespace = "http://www.opengis.net/infragml/road/1.0", Order = 50)]
        public object Item;
    }
}
