/*
 * Maps the XML of a coordinate system and of a datum transformation set onto plain classes that
 * XmlSerializer fills. SpatialReference and DatumTransformationSet are the two root types. Each
 * child property without an attribute maps to a child element of the same name. Where one element
 * can hold several kinds of value, an object array takes them in document order.
 * ProjectionParameters and TransformationParameters pair that array with an enum array that names
 * the element each value came from. Enum values are matched to the XML text by member name, so
 * text that matches no member makes deserialization fail.
 */
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.ShapeFile.ZenoCoordinateSystems
{
    // The XML classes of the coordinate system that a Zeno project file (ZenoProject.ini) holds,
    // with the elements and values that Converter reads.

    public class ZenoBaseType
    {
        /// <summary>
        /// Every derived element reads its name from a "name" attribute, not from a child element.
        /// </summary>
        [XmlAttribute("name")]
        public string Name { get; set; }
    }

    /// <summary>
    /// Lets a serializer built for this type accept a document whose root element is
    /// SpatialReference.
    /// </summary>
    [XmlRoot("SpatialReference")]
    public class SpatialReference
    {
        /// <summary>
        /// The element name picks the type, so Items holds ProjectedCoordinateSystem or
        /// GeographicCoordinateSystem objects in document order, and a reader must test the type of
        /// each item.
        /// </summary>
        [XmlElement("ProjectedCoordinateSystem", typeof(ProjectedCoordinateSystem))]
        [XmlElement("GeographicCoordinateSystem", typeof(GeographicCoordinateSystem))]
        public object[] Items { get; set; }
    }

    public class ProjectedCoordinateSystem : ZenoBaseType
    {
        /// <summary>
        /// A projected system nests its own geographic system, so the datum is reached through
        /// GeographicCoordinateSystem and then Datum.
        /// </summary>
        public GeographicCoordinateSystem GeographicCoordinateSystem { get; set; }

        public Projection Projection { get; set; }
    }

    public class GeographicCoordinateSystem : ZenoBaseType
    {
        public Datum Datum { get; set; }
    }

    public class Datum : ZenoBaseType
    {
        public Ellipsoid Ellipsoid { get; set; }

        public Geoid Geoid { get; set; }
    }

    public class Ellipsoid : ZenoBaseType
    {
        /// <summary>
        /// The element text is parsed as a double; text that is not a number makes deserialization
        /// fail.
        /// </summary>
        public double SemiMajorAxis { get; set; }

        public double InverseFlattening { get; set; }
    }

    public class Geoid : ZenoBaseType
    {
        public string Dataset { get; set; }
    }

    public class Projection : ZenoBaseType
    {
        /// <summary>
        /// Read from the "type" attribute; the text must equal a projectionType member name
        /// exactly.
        /// </summary>
        [XmlAttribute("type")]
        public projectionType Type { get; set; }

        public ProjectionParameters Parameters { get; set; }
    }

    public enum projectionType
    {
        TransverseMercator,
        UTM,
        PolarStereographic,
        CassiniSoldner,
        DoubleStereographic,
        Lambert1,
        Lambert2,
        Mercator,
        ObliqueMercator,
        RSO,
        Predefined,
    }

    public class ProjectionParameters
    {
        /// <summary>
        /// Several names share the type double, so the type alone cannot tell them apart; the
        /// choice identifier records the name of each item. For example, a FalseEasting of 500000
        /// followed by a Scale of 0.9996 gives Items {500000.0, 0.9996} and ItemsElementName
        /// {FalseEasting, Scale}.
        /// </summary>
        [XmlElement("FalseEasting", typeof(double))]
        [XmlElement("FalseNorthing", typeof(double))]
        [XmlElement("CentralMeridian", typeof(double))]
        [XmlElement("LatitudeOfOrigin", typeof(double))]
        [XmlElement("Scale", typeof(double))]
        [XmlElement("Parallel", typeof(double))]
        [XmlElement("Parallel1", typeof(double))]
        [XmlElement("Parallel2", typeof(double))]
        [XmlElement("Angle", typeof(ProjectionAngle))]
        [XmlElement("ZoneNumber", typeof(int))]
        [XmlElement("Hemisphere", typeof(hemisphereType))]
        [XmlElement("Type", typeof(predefinedProjectionType))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items { get; set; }

        /// <summary>
        /// XmlIgnore keeps this array out of the XML; the serializer fills it by position, so
        /// ItemsElementName[i] names Items[i], and both arrays must have the same length when
        /// writing.
        /// </summary>
        [XmlElement("ItemsElementName")]
        [XmlIgnore]
        public ProjectionParametersItemsChoiceType1[] ItemsElementName { get; set; }
    }

    /// <summary>
    /// Its member names must equal the XmlElement names on Items, since the serializer matches them
    /// by name; IncludeInSchema keeps the enum out of a generated schema.
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    public enum ProjectionParametersItemsChoiceType1
    {
        FalseEasting,
        FalseNorthing,
        CentralMeridian,
        LatitudeOfOrigin,
        Scale,
        Parallel,
        Parallel1,
        Parallel2,
        Angle,
        ZoneNumber,
        Hemisphere,
        Type,
    }

    public class ProjectionAngle
    {
        [XmlAttribute("type")]
        public rectifyType Type { get; set; }

        /// <summary>
        /// The element text holds the number, and the "type" attribute tells how to read it.
        /// </summary>
        [XmlText]
        public double Value { get; set; }
    }

    public enum rectifyType
    {
        Angle,
        Azimuth,
        Skew,
    }

    public enum hemisphereType
    {
        North,
        South,
    }

    public enum predefinedProjectionType
    {
        None,
        BerlinSoldner,
        CzechJTSK,
        DenmarkBornholm,
        DenmarkBornholmS34,
        DenmarkJylland,
        DenmarkJyllandS34,
        DenmarkSjelland,
        DenmarkSjellandS34,
        Dutch,
        FinnishKKJ,
        Hungarian,
        MalayanRSO,
        NewZealand,
        RomaniaStereo70,
        SlovakKrovak,
        Swiss,
        Swiss95,
    }

    /// <summary>
    /// The second root type, for documents whose root element is DatumTransformationSet.
    /// </summary>
    [XmlRoot("DatumTransformationSet")]
    public class DatumTransformationSet
    {
        public Transformations Transformations { get; set; }
    }

    public class Transformations
    {
        /// <summary>
        /// Transformation elements repeat directly under Transformations, with no extra wrapper
        /// element.
        /// </summary>
        [XmlElement("Transformation")]
        public Transformation[] Transformation { get; set; }
    }

    public class Transformation : ZenoBaseType
    {
        [XmlAttribute("type")]
        public transformationType Type { get; set; }

        public TransformationParameters Parameters { get; set; }
    }

    public enum transformationType
    {
        None,
        BursaWolf,
        MolodenskyBadekas,
    }

    public class TransformationParameters
    {
        /// <summary>
        /// Scale appears here as in ProjectionParameters, but here it is named through
        /// TransformationParametersItemsChoiceType2.
        /// </summary>
        [XmlElement("XShift", typeof(double))]
        [XmlElement("YShift", typeof(double))]
        [XmlElement("ZShift", typeof(double))]
        [XmlElement("XRotation", typeof(double))]
        [XmlElement("YRotation", typeof(double))]
        [XmlElement("ZRotation", typeof(double))]
        [XmlElement("XOrigin", typeof(double))]
        [XmlElement("YOrigin", typeof(double))]
        [XmlElement("ZOrigin", typeof(double))]
        [XmlElement("Scale", typeof(double))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items { get; set; }

        [XmlElement("ItemsElementName")]
        [XmlIgnore]
        public TransformationParametersItemsChoiceType2[] ItemsElementName { get; set; }
    }

    [XmlType(IncludeInSchema = false)]
    public enum TransformationParametersItemsChoiceType2
    {
        XShift,
        YShift,
        ZShift,
        XRotation,
        YRotation,
        ZRotation,
        XOrigin,
        YOrigin,
        ZOrigin,
        Scale,
    }
}
