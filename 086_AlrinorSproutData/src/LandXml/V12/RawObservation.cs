/*
 * Maps a single raw observation. It has optional TargetPoint and OffsetVals children, notes and
 * features in Items, IDREF links to setups, and measured values as attributes.
 */
namespace Alrinor.Sprout.Data.LandXml.V12
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace="http://www.landxml.org/schema/LandXML-1.2")]
    [XmlRoot(Namespace="http://www.landxml.org/schema/LandXML-1.2", IsNullable = false)]
    public class RawObservation
    {
        /// <summary>
        /// Declaration order means the serializer writes TargetPoint first, then OffsetVals, then
        /// the Items entries.
        /// </summary>
        [XmlElement]
        public PointType TargetPoint { get; set; }

        [XmlElement]
        public OffsetVals OffsetVals { get; set; }

        [XmlElement("FieldNote", typeof(FieldNote))]
        [XmlElement("Feature", typeof(Feature))]
        public object[] Items { get; set; }

        /// <summary>
        /// setupID and targetSetupID are xs:IDREF, each naming the id of an element elsewhere in
        /// the document.
        /// </summary>
        [XmlAttribute(DataType = "IDREF")]
        public string setupID { get; set; }

        [XmlAttribute(DataType = "IDREF")]
        public string targetSetupID { get; set; }

        [XmlAttribute]
        public purposeType purpose { get; set; }

        [XmlIgnore]
        public bool purposeSpecified { get; set; }

        /// <summary>
        /// Each measurement attribute from targetHeight through timeStamp pairs with a flag. The
        /// value is written only while its flag is true, and reading sets the flag. For example,
        /// slopeDistance 0 with slopeDistanceSpecified true writes slopeDistance as 0, while a
        /// false flag writes nothing.
        /// </summary>
        [XmlAttribute]
        public double targetHeight { get; set; }

        [XmlIgnore]
        public bool targetHeightSpecified { get; set; }

        [XmlAttribute]
        public double horizAngle { get; set; }

        [XmlIgnore]
        public bool horizAngleSpecified { get; set; }

        [XmlAttribute]
        public double slopeDistance { get; set; }

        [XmlIgnore]
        public bool slopeDistanceSpecified { get; set; }

        [XmlAttribute]
        public double zenithAngle { get; set; }

        [XmlIgnore]
        public bool zenithAngleSpecified { get; set; }

        [XmlAttribute]
        public double horizDistance { get; set; }

        [XmlIgnore]
        public bool horizDistanceSpecified { get; set; }

        [XmlAttribute]
        public double vertDistance { get; set; }

        [XmlIgnore]
        public bool vertDistanceSpecified { get; set; }

        [XmlAttribute]
        public double azimuth { get; set; }

        [XmlIgnore]
        public bool azimuthSpecified { get; set; }

        /// <summary>
        /// When its flag is set, directFace is written as true or false.
        /// </summary>
        [XmlAttribute]
        public bool directFace { get; set; }

        [XmlIgnore]
        public bool directFaceSpecified { get; set; }

        [XmlAttribute]
        public DateTime timeStamp { get; set; }

        [XmlIgnore]
        public bool timeStampSpecified { get; set; }
    }
}
