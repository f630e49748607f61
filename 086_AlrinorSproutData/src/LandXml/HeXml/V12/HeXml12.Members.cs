// Members the HeXML 1.2 import reads that the schema classes above lack;
// each is shaped like its HeXML sibling (or typed from its callers when no version holds it).
namespace Alrinor.Sprout.Data.LandXml.HeXml.V12
{
    using System;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    public partial class Approx1DTransformationType
    {
        /// <summary>
        /// These attributes join the X0 and Y0 attributes of this partial class. centerPointX and
        /// centerPointY are separate attributes, always written, and read as 0 when absent.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double centerPointX { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double centerPointY { get; set; }

        /// <summary>
        /// heightType has the same enum type as heightKind but a different attribute name, so both
        /// are written on every Approx1DTransformationType element.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HeightKindType heightType { get; set; }
    }

    public partial class BacksightResultsType
    {
        /// <summary>
        /// hzDir is written only when hzDirSpecified is true, and reading an hzDir attribute sets
        /// that flag. This lets a backsight whose direction is really 0 be told apart from one that
        /// has no direction.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double hzDir { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hzDirSpecified { get; set; }

        /// <summary>
        /// A string attribute left null is omitted on writing, and it stays null when absent on
        /// reading.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string targetFeaturePointRef { get; set; }
    }

    public partial class CoordinateType
    {
        /// <summary>
        /// These three enum attributes have no Specified flags, so every CoordinateType element
        /// carries them. An unset datum and Type are written as WGS84 and Cartesian.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public GeodeticDatumKind GeodeticDatum { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HeightKindType HeightKind { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CoordSysKind Type { get; set; }
    }

    public partial class CoordinateTypeCoordinates
    {
        /// <summary>
        /// coordSys and originalCoordSysKind share CoordSysKind, so their XML text is capitalized,
        /// as in "Grid".
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CoordSysKind coordSys { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CoordSysKind originalCoordSysKind { get; set; }
    }

    public partial class GeodeticCoordinateType
    {
        /// <summary>
        /// The Has flags are real bool attributes, written as true or false on every element. They
        /// differ from the XmlIgnore'd latSpecified and hghtESpecified, which XmlSerializer only
        /// uses to decide what to write.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool HasEllipsoidalHeight { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool HasLatitude { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool HasLongitude { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool HasOrthometricHeight { get; set; }

        /// <summary>
        /// hghtO has no Specified flag, so it is always written, and a missing attribute reads back
        /// as 0.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double hghtO { get; set; }

        /// <summary>
        /// The @ prefix lets the C# keyword long serve as the identifier, and the attribute is
        /// written under the plain name long.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double @long { get; set; }
    }

    public partial class GridCoordinateType
    {
        /// <summary>
        /// As in GeodeticCoordinateType, these flags are bool attributes that are always written,
        /// not XmlIgnore'd Specified markers.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool HasEasting { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool HasEllipsoidalHeight { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool HasNorthing { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool HasOrthometricHeight { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double hghtO { get; set; }
    }

    public partial class Helmert3DTransformationType
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string rotationConvention { get; set; }
    }

    public partial class HexagonLandXML
    {
        /// <summary>
        /// XmlElement on an array writes each item as a repeated FreeCode element directly under
        /// the root, with no wrapper element. A null array writes none.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("FreeCode")]
        public HexagonLandXMLFreeCode[] FreeCode { get; set; }
    }

    public partial class HexagonLandXMLAlignments
    {
        /// <summary>
        /// Items is typed object[] under one element name, so each entry is written as an Items
        /// element. Its runtime type must be one the serializer was given, or serialization fails.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Items")]
        public object[] Items { get; set; }

        /// <summary>
        /// XmlElement with no name uses the property name, so the layers appear as repeated
        /// RRStringLineLayer elements beside the Items entries.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute()]
        public HexagonLandXMLAlignmentsRRStringLineLayer[] RRStringLineLayer { get; set; }
    }

    public partial class HexagonLandXMLAlignmentsAlignment
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name { get; set; }
    }

    public partial class HexagonLandXMLAlignmentsAlignmentCrossSect
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name { get; set; }
    }

    public partial class HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurf
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name { get; set; }

        /// <summary>
        /// PointsProperty is kept as a raw string attribute, and nothing shown parses or checks its
        /// content.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string PointsProperty { get; set; }
    }

    public partial class HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurfRRVertexConnections
    {
        /// <summary>
        /// Grade1, Grade2 and Slope are strings, so numeric text is passed through as written
        /// rather than parsed into numbers.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Grade1 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Grade2 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Slope { get; set; }
    }

    public partial class HexagonLandXMLAlignmentsRRStringLineLayer
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Constr { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DepSLs { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DepStations { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string StartPoint { get; set; }
    }

    public partial class HexagonLandXMLCoordinateSystem
    {
        /// <summary>
        /// With no XmlElement attribute, projectedTransformation is written as a child element
        /// named after the property, and it is omitted when null.
        /// </summary>
        public HexagonLandXMLCoordinateSystemProjectedTransformation projectedTransformation { get; set; }

        /// <summary>
        /// residualDistribution has no Specified flag, so it is always written, even when it was
        /// never set.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ResidualDistrKindType residualDistribution { get; set; }
    }

    public partial class HexagonLandXMLCoordinateSystemCsCsModel
    {
        /// <summary>
        /// GRDFileRef, and also GHTFileRef and ellipsoid in the geoid model, are typed object.
        /// Their content type is therefore decided at run time and recorded with xsi:type.
        /// </summary>
        public object GRDFileRef { get; set; }

        /// <summary>
        /// cscsModelType takes the lowercase CscsModelKindType texts such as "geodetic", and it
        /// defaults to cartesian.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CscsModelKindType cscsModelType { get; set; }
    }

    public partial class HexagonLandXMLCoordinateSystemEllipsoid
    {
        /// <summary>
        /// Item is a plain string attribute named Item, and semiMajorAxis is a double that is
        /// always written.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Item { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double semiMajorAxis { get; set; }
    }

    public partial class HexagonLandXMLCoordinateSystemGeoidModel
    {
        public object GHTFileRef { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public GeodeticDatumKind datum { get; set; }

        public object ellipsoid { get; set; }
    }

    public partial class HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation
    {
        /// <summary>
        /// The property is named after its type, so the child element is written as
        /// Approx1DTransformationType and holds the attributes of both partial parts of that class.
        /// </summary>
        public Approx1DTransformationType Approx1DTransformationType { get; set; }
    }

    public partial class HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection
    {
        /// <summary>
        /// phi1 and the scale values below are double attributes with no Specified flags. They are
        /// always written and read as 0 when absent.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double phi1 { get; set; }
    }

    public partial class HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double scale { get; set; }
    }

    public partial class HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double phi1 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double scale { get; set; }
    }

    public partial class HexagonLandXMLCoordinateSystemProjectionObliqueMercator
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double scale { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string variant { get; set; }
    }

    public partial class HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double scale { get; set; }
    }

    public partial class HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double azimuth { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double rsoAzimuth { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string secondHeightReduction { get; set; }
    }

    public partial class HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection
    {
        /// <summary>
        /// Here azimuth is a string, unlike the double azimuth on
        /// RectifiedSkewedOrthometricProjection, so its value is not parsed as a number.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string azimuth { get; set; }
    }

    public partial class HexagonLandXMLParcel
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AreaId { get; set; }

        /// <summary>
        /// The fully qualified type name selects DocFileRef from the LandXml.V12 namespace, and
        /// each item is written as a repeated DocFileRef element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("DocFileRef")]
        public Alrinor.Sprout.Data.LandXml.V12.DocFileRef[] DocFileRef { get; set; }

        /// <summary>
        /// Item is typed object and written as a child element named Item, with its runtime type
        /// recorded through xsi:type.
        /// </summary>
        public object Item { get; set; }
    }

    public partial class HexagonLandXMLParcelAreaCode
    {
        /// <summary>
        /// attributeCount is an int attribute without a Specified flag, so 0 is written when it was
        /// never set. Nothing shown checks it against the attributes present.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int attributeCount { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string codeName { get; set; }
    }

    public partial class HexagonLandXMLPlanFeature
    {
        [System.Xml.Serialization.XmlElementAttribute("DocFileRef")]
        public Alrinor.Sprout.Data.LandXml.V12.DocFileRef[] DocFileRef { get; set; }

        public object Item { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LineId { get; set; }
    }

    public partial class HexagonLandXMLPlanFeatureLineCode
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int attributeCount { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string codeName { get; set; }
    }

    public partial class HexagonLandXMLPoint
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public PointClassType @class { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string desc { get; set; }
    }

    public partial class HexagonLandXMLPointPointCode
    {
        /// <summary>
        /// Each AttributeType entry is written as a repeated Items element under the point code.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Items")]
        public AttributeType[] Items { get; set; }

        /// <summary>
        /// codeType is a double that is written only when codeTypeSpecified is true, and reading
        /// the attribute sets that flag.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double codeType { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool codeTypeSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string description { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string note { get; set; }
    }

    public partial class HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string dataLink { get; set; }

        /// <summary>
        /// numReferenceStations is written only when numReferenceStationsSpecified is true, so a
        /// count of 0 stations can be stored separately from an omitted count.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int numReferenceStations { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numReferenceStationsSpecified { get; set; }
    }

    public partial class HexagonLandXMLSurveyInstrumentSetup
    {
        public object Item { get; set; }

        /// <summary>
        /// helmertType has no Specified flag, so it is always written.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public TPSSetupMethodType helmertType { get; set; }
    }

    public partial class HexagonLandXMLSurveyInstrumentSetupRawObservation
    {
        /// <summary>
        /// Each of these observation values is paired with an XmlIgnore'd Specified flag. The value
        /// is written only when its flag is true, and reading the attribute sets the flag.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool averagedFaces { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool averagedFacesSpecified { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool edmTrackingSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public EDMType edmType { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool edmTypeSpecified { get; set; }

        /// <summary>
        /// instrumentId, reference and reflectorKind are strings, and each is simply omitted when
        /// null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string instrumentId { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double instrumentPointElevation { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool instrumentPointElevationSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string reference { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string reflectorKind { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double targetHeight { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool targetHeightSpecified { get; set; }
    }

    public partial class HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults
    {
        /// <summary>
        /// XmlElement without a name makes each BacksightResultsType entry a repeated Residuals
        /// element that carries its hzDir and targetFeaturePointRef attributes.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute()]
        public BacksightResultsType[] Residuals { get; set; }
    }

    public partial class HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults
    {
        /// <summary>
        /// orientation is a nullable double without XmlAttribute, so it is written as a child
        /// element rather than an attribute.
        /// </summary>
        public double? orientation { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool orientationUsed { get; set; }

        /// <summary>
        /// scale is written only when scaleSpecified is true. sdHzAngle, by contrast, is a string
        /// kept as text and not parsed into a number.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double scale { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool scaleSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string sdHzAngle { get; set; }
    }

    public partial class HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults
    {
        /// <summary>
        /// heightCalculation is a string but still has a heightCalculationSpecified flag, so even a
        /// non-null value is written only when that flag is true.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string heightCalculation { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool heightCalculationSpecified { get; set; }

        /// <summary>
        /// scaleApplied has no Specified flag, so false is written when it was never set.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool scaleApplied { get; set; }
    }

    public partial class HexagonLandXMLSurveyTPSCorrection
    {
        /// <summary>
        /// Each TPS correction value has its own Specified flag, so a real 0 ppm can be written
        /// while an unset value is left out. The attribute name keeps the capitalized form
        /// RefractionCoefficient.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefractionCoefficient { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefractionCoefficientSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double altitudePPM { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool altitudePPMSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double height { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool heightSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double relativeHumidity { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool relativeHumiditySpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double seaLevelPPM { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool seaLevelPPMSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string setID { get; set; }
    }

    public partial class OrientationResultsType
    {
        /// <summary>
        /// CalculatedOrientation has no Specified flag, so it is always written, and an unset value
        /// appears as "0".
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CalculatedOrientation { get; set; }
    }
}
