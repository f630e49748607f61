// Members of the InfraGML 1.0 schema classes (src/InfraGml/V100/InfraGmlSchema.cs) that the InfraGML import
// (src/Gml/Import/Infragml) reads, in their plainest XmlSerializer form, named as the import reads them.
using System.Xml.Serialization;
using Alrinor.Sprout.Data.Gml.V321;

namespace Alrinor.Sprout.Data.InfraGml.V100
{
    public partial class LandInfraDatasetType
    {
        [XmlElement("name")] public string name1;
        [XmlElement("author")] public string author;
        [XmlElement("description")] public string description1;
        [XmlElement("feature")] public FeaturePropertyType1[] feature;
        [XmlIgnore] public object[] Items => feature;
    }

    public partial class SpatialRepresentationType
    {
        [XmlElement("geometry")] public GeometryPropertyType geometry;
    }

    public partial class AlignmentType
    {
        [XmlElement("geometry")] public AlignmentCurvePropertyType geometry;
    }

    public partial class AlignmentCurvePropertyType
    {
        [XmlElement("AlignmentCurve")] public AlignmentCurveType AlignmentCurve;
    }

    public partial class AlignmentCurveType
    {
        [XmlElement("horizontal")] public AlignmentCurveTypeHorizontal horizontal;
        [XmlElement("vertical")] public AlignmentCurveTypeVertical vertical;
    }

    public partial class AlignmentCurveTypeHorizontal
    {
        [XmlElement("Alignment2DHorizontal")] public Alignment2DHorizontalType Alignment2DHorizontal;
        [XmlAttribute("href", Namespace = "http://www.w3.org/1999/xlink", DataType = "anyURI")] public string href;
    }

    public partial class AlignmentCurveTypeVertical
    {
        [XmlElement("Alignment2DVertical")] public Alignment2DVerticalType Alignment2DVertical;
    }

    public partial class Alignment2DHorizontalType
    {
        [XmlElement("description")] public string description1;
        [XmlElement("segment")] public Alignment2DHorizontalTypeSegment[] segment;
    }

    [XmlType(AnonymousType = true, Namespace = "http://www.opengis.net/infragml/alignment/1.0")]
    public partial class Alignment2DHorizontalTypeSegment
    {
        [XmlElement("Alignment2DHorSegment")] public Alignment2DHorSegmentType item;
    }

    public partial class Alignment2DHorSegmentType
    {
        [XmlElement("tangentialContinuity")] public bool tangentialContinuity;
        [XmlElement("geometry")] public Alignment2DHorSegmentTypeGeometry geometry;
    }

    public partial class Alignment2DHorSegmentTypeGeometry
    {
        [XmlElement("LineStringSegment", typeof(LineStringSegmentType), Namespace = "http://www.opengis.net/gml/3.2")]
        [XmlElement("Clothoid", typeof(ClothoidType), Namespace = "http://www.opengis.net/gml/3.2")]
        [XmlElement("TransitionCurve", typeof(TransitionCurveType))]
        [XmlElement("circularArcSegment", typeof(Alignment2DHorSegmentTypeGeometryCircularArcSegment))]
        public object Item;
    }

    public partial class Alignment2DVerticalType
    {
        [XmlElement("description")] public string description1;
        [XmlElement("alignmentOffset")] public LengthType alignmentOffset;
        [XmlElement("segments")] public Alignment2DVerticalTypeSegments[] segments;
        [XmlIgnore] public string Description => description1;
    }

    public partial class Alignment2DVertSegmentType
    {
        [XmlElement("tangentialContinuity")] public bool tangentialContinuity;
        [XmlElement("startDistance")] public LengthType startDistance;
        [XmlElement("horizontalLen")] public LengthType horizontalLen;
        [XmlElement("startGradient")] public double startGradient;
        [XmlElement("startConstHeightOrRadius")] public LengthType startConstHeightOrRadius;
        [XmlElement("constant", typeof(double))]
        [XmlElement("radius", typeof(LengthType))]
        [XmlElement("undefined", typeof(bool))]
        [XmlChoiceIdentifier("ItemElementName")]
        public object Item;
        [XmlIgnore] public ItemChoiceAlignment2DVertSegmentType ItemElementName;
        [XmlElement("lefthand")] public bool lefthand;
    }

    [XmlType(IncludeInSchema = false, Namespace = "http://www.opengis.net/infragml/alignment/1.0")]
    public enum ItemChoiceAlignment2DVertSegmentType
    {
        constant,
        radius,
        undefined,
    }

    public partial class TransitionCurveType
    {
        [XmlElement("transitionType")] public string transitionType;
        [XmlElement("startCurvature")] public double startCurvature;
        [XmlElement("endCurvature")] public double endCurvature;
        [XmlElement("length")] public LengthType length;
        [XmlElement("refLocation")] public ClothoidTypeRefLocation ReferenceLocation;
    }

    public partial class RoadElementType
    {
        [XmlElement("roadElementID")] public RoadElementTypeRoadElementID roadElementID;
        [XmlIgnore] public FeatureTypeLinearlyReferencedLocation[] LinearlyReferencedLocation => linearlyReferencedLocation;
    }

    [XmlType(AnonymousType = true, Namespace = "http://www.opengis.net/infragml/road/1.0")]
    public partial class RoadElementTypeRoadElementID
    {
        [XmlElement("ID")] public IDType ID;
    }

    public partial class RoadElementPropertyType
    {
        [XmlElement("RoadElement")] public RoadElementType RoadElement;
    }

    public partial class RoadElementSetPropertyType
    {
        [XmlElement("RoadElementSet")] public RoadElementSetType RoadElementSet;
    }

    public partial class StringLinePropertyType
    {
        [XmlElement("StringLine")] public StringLineType StringLine;
    }

    public partial class StringLineSetPropertyType
    {
        [XmlElement("StringLineSet")] public StringLineSetType StringLineSet;
    }

    public partial class StringLineSetType
    {
        [XmlElement("stringLineSetID")] public RoadElementTypeRoadElementID stringLineSetID;
        [XmlElement("stringLine")] public StringLinePropertyType[] stringLine;
        [XmlIgnore] public RoadElementTypeRoadElementID StringLineSetID => stringLineSetID;
    }

    public partial class StringLineTypeGeometry
    {
        [XmlElement("LineString", Namespace = "http://www.opengis.net/gml/3.2")] public LineStringType LineString;
    }

    public partial class CrossSectionPropertyType
    {
        [XmlElement("CrossSection")] public CrossSectionType CrossSection;
    }

    public partial class CrossSectionSetPropertyType
    {
        [XmlElement("CrossSectionSet")] public CrossSectionSetType CrossSectionSet;
    }

    public partial class CrossSectionSetType
    {
        [XmlElement("crossSection")] public CrossSectionPropertyType[] crossSection;
    }

    public partial class CrossSectionType
    {
        [XmlElement("distanceAlong")] public CrossSectionTypeDistanceAlong distanceAlong;
        [XmlElement("component")] public CrossSectionTypeComponent[] component;
        [XmlElement("locatedAlong")] public Alrinor.Sprout.Data.Gml.V330.LinearElementPropertyType locatedAlong;
        [XmlElement("verticallDisplacement")] public LengthType verticallDisplacement;
        [XmlElement("horizontalDisplacement")] public LengthType horizontalDisplacement;
    }

    public partial class CrossSectionPointType
    {
        [XmlElement("horizontalOffset")] public LengthType horizontalOffset;
        [XmlElement("verticalOffset")] public LengthType verticalOffset;
    }

    [XmlType(AnonymousType = true, Namespace = "http://www.opengis.net/infragml/alignment/1.0")]
    public partial class Alignment2DVerticalTypeSegments
    {
        [XmlElement("Alignment2DVertSegment")] public Alignment2DVertSegmentType Segment2D;
    }

    public partial class RoadElementSetType
    {
        [XmlElement("element")] public RoadElementPropertyType[] roadElement;
        [XmlIgnore] public RoadElementPropertyType[] element => roadElement;
    }

    public partial class RoadWithCrossSectionType
    {
        [XmlElement("crossSection", typeof(CrossSectionPropertyType))]
        [XmlElement("crossSectionSet", typeof(CrossSectionSetPropertyType))]
        public object[] Items1;
    }

    public partial class CrossSectionComponentType
    {
        [XmlElement("crossSectionComponentID")] public RoadElementTypeRoadElementID crossSectionComponentID;
        [XmlElement("point")] public CrossSectionComponentTypePoint[] point;
        [XmlElement("isClosed")] public bool isClosed;

        public bool IsClosed()
        {
            return isClosed;
        }
    }

    [XmlType(AnonymousType = true, Namespace = "http://www.opengis.net/infragml/roadcrosssection/1.0")]
    public partial class CrossSectionComponentTypePoint
    {
        [XmlElement("CrossSectionPoint")] public CrossSectionPointType CrossSectionPointType;
    }

    public partial class FeatureTypeLinearlyReferencedLocation
    {
        [XmlElement("LinearlyReferencedLocation")] public LinearlyReferencedLocationType Item;
    }

    public partial class LinearlyReferencedLocationType
    {
        [XmlElement("linearFromToLocation", typeof(LinearlyReferencedLocationTypeLinearFromToLocation))]
        [XmlElement("linearAtLocation", typeof(LinearlyReferencedLocationTypeLinearAtLocation))]
        public object Item;
    }

    [XmlType(AnonymousType = true, Namespace = "http://www.opengis.net/infragml/core/1.0")]
    public partial class LinearlyReferencedLocationTypeLinearFromToLocation
    {
        [XmlElement("LinearFromToLocation")] public LinearFromToLocationType LinearFromToLocation;
    }

    [XmlType(AnonymousType = true, Namespace = "http://www.opengis.net/infragml/core/1.0")]
    public partial class LinearlyReferencedLocationTypeLinearAtLocation
    {
        [XmlElement("LinearAtLocation")] public LinearAtLocationType LinearAtLocation;
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/core/1.0")]
    public partial class LinearFromToLocationType
    {
        [XmlElement("fromPosition")] public Alrinor.Sprout.Data.Gml.V330.PositionExpressionPropertyType fromPosition;
        [XmlElement("toPosition")] public Alrinor.Sprout.Data.Gml.V330.PositionExpressionPropertyType toPosition;
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/core/1.0")]
    public partial class LinearAtLocationType
    {
        [XmlElement("atPosition")] public Alrinor.Sprout.Data.Gml.V330.PositionExpressionPropertyType atPosition;
    }
}

namespace Alrinor.Sprout.Data.InfraGml.V100
{
    public partial class PolyfaceMeshType
    {
        [XmlElement("indexedPoint")] public IndexedPointType[] indexedPointList;
        [XmlElement("simpleIndexedPolygon")] public SimpleIndexedPolygonType[] simpleIndexedPolygonList;
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/road/1.0")]
    public partial class IndexedPointType
    {
        [XmlAttribute("index")] public string index;
        [XmlText] public string coordinates;
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/road/1.0")]
    public partial class SimpleIndexedPolygonType
    {
        [XmlText] public string index;
    }
}

namespace Alrinor.Sprout.Data.Gml.V330
{
    public partial class LinearElementPropertyType
    {
        [XmlElement("LinearElement")] public LinearElementType LinearElement;
        [XmlAttribute("href", Namespace = "http://www.w3.org/1999/xlink", DataType = "anyURI")] public string href;
    }

    public partial class LinearElementType
    {
        [XmlElement("Alignment", typeof(Alrinor.Sprout.Data.InfraGml.V100.AlignmentType), Namespace = "http://www.opengis.net/infragml/alignment/1.0")]
        [XmlElement("StringLine", typeof(Alrinor.Sprout.Data.InfraGml.V100.StringLineType), Namespace = "http://www.opengis.net/infragml/road/1.0")]
        public object Item;
    }
}
