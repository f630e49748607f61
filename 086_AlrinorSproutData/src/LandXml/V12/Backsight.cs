/*
 * Holds a LandXML 1.2 backsight observation: a backsight point element plus azimuth, target
 * height, circle reading and a reference to its setup. Each optional value has a Specified flag
 * that XmlSerializer checks before writing and sets after reading.
 */
namespace Alrinor.Sprout.Data.LandXml.V12
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable]
    [XmlType(AnonymousType = true, Namespace="http://www.landxml.org/schema/LandXML-1.2")]
    [XmlRoot(Namespace="http://www.landxml.org/schema/LandXML-1.2", IsNullable = false)]
    [DesignerCategory("code")]
    public class Backsight
    {
        /// <summary>
        /// This element is written only when BacksightPointSpecified is true.
        /// </summary>
        [XmlElement]
        public PointType BacksightPoint { get; set; }

        [XmlAttribute]
        public double azimuth { get; set; }

        [XmlIgnore]
        public bool azimuthSpecified { get; set; }

        /// <summary>
        /// A target height of 0 is written only if targetHeightSpecified is true; otherwise the
        /// attribute is left out.
        /// </summary>
        [XmlAttribute]
        public double targetHeight { get; set; }

        [XmlIgnore]
        public bool targetHeightSpecified { get; set; }

        [XmlAttribute]
        public double circle { get; set; }

        /// <summary>
        /// The IDREF data type marks the value as a reference to another element's ID, written as
        /// an XML name, rather than a nested setup.
        /// </summary>
        [XmlAttribute(DataType = "IDREF")]
        public string setupID { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BacksightPointSpecified { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool circleSpecified { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool setupIDSpecified { get; set; }
    }
}
