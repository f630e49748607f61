/*
 * Maps GPSHiddenPoint results to a single XML element whose values are all attributes, added to
 * those inherited from ApplicationType. Most measurements come in pairs suffixed 1 and 2, covering
 * height differences, slope and horizontal distances, elevation angles, bearings, and instrument
 * and target heights for two observations. Alongside these sit single offset, along-distance and
 * bearing values, plus string references to points and patterns. Most numeric attributes are
 * paired with an ignored Specified flag, which XmlSerializer consults on write and sets on read,
 * so the flag and the value must be set together.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    /// <summary>
    /// AnonymousType keeps the class from being tied to a named schema type. XmlRoot lets it be
    /// serialized on its own as a root element named after the class.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint : ApplicationType
    {
        /// <summary>
        /// This attribute is a string yet has a Specified flag, so it is written only when it is
        /// non-null and the flag is also true.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointHeightPoint1 { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointHeightPoint1Specified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointHeightPoint2 { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointHeightPoint2Specified { get; set; }

        /// <summary>
        /// Without a Specified flag, this string attribute is written whenever it is non-null, and
        /// it stays null when absent on read.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointHeightKind { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointVDistKind1 { get; set; }

        /// <summary>
        /// This is the first observation's height difference. Like each double here, it reads as 0
        /// from a file that lacks it, so GPSHiddenPointDiffHeight1Specified is the only way to tell
        /// a missing value from a real zero.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointDiffHeight1 { get; set; }

        /// <summary>
        /// Set this to true after assigning the height difference; otherwise the attribute is
        /// dropped from the output even when the value is non-zero.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointDiffHeight1Specified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointVSlopeDist1 { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointVSlopeDist1Specified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointVElevAngle1 { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointVElevAngle1Specified { get; set; }

        /// <summary>
        /// This is the second-observation counterpart of GPSHiddenPointVDistKind1 and is likewise
        /// written whenever it is non-null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointVDistKind2 { get; set; }

        /// <summary>
        /// Members ending in 2 mirror those ending in 1 for the second observation. Each has its
        /// own Specified flag, which must be set independently.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointDiffHeight2 { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointDiffHeight2Specified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointVSlopeDist2 { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointVSlopeDist2Specified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointVElevAngle2 { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointVElevAngle2Specified { get; set; }

        /// <summary>
        /// Instrument and target heights are stored per observation. Setting
        /// GPSHiddenPointInstrumentHeight1Specified does not cause GPSHiddenPointTargetHeight1 to
        /// be written.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointInstrumentHeight1 { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointInstrumentHeight1Specified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointTargetHeight1 { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointTargetHeight1Specified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointInstrumentHeight2 { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointInstrumentHeight2Specified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointTargetHeight2 { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointTargetHeight2Specified { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointBearingSpecified { get; set; }

        /// <summary>
        /// The unsuffixed horizontal distance is separate from GPSHiddenPointHzDistance1 and 2, and
        /// each of them has its own flag.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointHzDistance { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointHzDistanceSpecified { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointSlopeDistanceSpecified { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointElevationAngleSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointAuxPoint2 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointHzDistance1 { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointHzDistance1Specified { get; set; }

        /// <summary>
        /// GPSHiddenPointSlopeDist1 is a different attribute from GPSHiddenPointSlopeDistance1 and
        /// from GPSHiddenPointVSlopeDist1, so a value read under one name never appears in the
        /// others.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointSlopeDist1 { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointSlopeDist1Specified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointElevationAngle1 { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointElevationAngle1Specified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointHzDistance2 { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointHzDistance2Specified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointSlopeDist2 { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointSlopeDist2Specified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointElevationAngle2 { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointElevationAngle2Specified { get; set; }

        /// <summary>
        /// These are the bearings for the two observations. Their reference points are held
        /// separately as strings in GPSHiddenPointBearingRef1 and GPSHiddenPointBearingRef2.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointBearing1 { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointBearing1Specified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointBearing2 { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointBearing2Specified { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointChainageSpecified { get; set; }

        /// <summary>
        /// The offset is written only while GPSHiddenPointOffsetSpecified is true.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointOffset { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointOffsetSpecified { get; set; }

        /// <summary>
        /// GPSHiddenPointHzBearing has no Specified flag, so it is always written, as 0 when never
        /// assigned.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointHzBearing { get; set; }

        /// <summary>
        /// This flag governs GPSHiddenPointVAngle1 just below it. Placing the flag before the value
        /// has no effect, because the serializer matches by name.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointVAngle1Specified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointVAngle1 { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointInstrumentHeightSpecified { get; set; }

        /// <summary>
        /// This single instrument height is a separate attribute from the per-observation
        /// GPSHiddenPointInstrumentHeight1 and 2.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointInstrumentHeight { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointDistAlongSpecified { get; set; }

        /// <summary>
        /// Written only when GPSHiddenPointDistAlongSpecified is true; the serializer sets that
        /// flag on read when the attribute appears.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointDistAlong { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointSlopeDistance1Specified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointSlopeDistance1 { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointSlopeDistance2Specified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointSlopeDistance2 { get; set; }

        /// <summary>
        /// pos and pntRef are plain strings with no checks, omitted on write when null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string pos { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointORGPoint { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointToPattern { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string pntRef { get; set; }

        /// <summary>
        /// The bearing references are stored as text and are not resolved here. Each is written
        /// only when non-null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointBearingRef1 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointBearingRef2 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointBearingCenterRef { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointBearingCenterCorrectionRef { get; set; }

        /// <summary>
        /// Like the other string attributes, the technical-point values have no flag and are
        /// omitted only when null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointInstrumentHeightTechnicalPoint { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointTargetHeightTechnicalPoint { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointSVertDatum { get; set; }
    }
}
