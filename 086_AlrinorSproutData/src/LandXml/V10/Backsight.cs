/*
 * Maps a Backsight element: the backsight point as a child element and azimuth, target height,
 * circle and occupy point as attributes.
 */
namespace Alrinor.Sprout.Data.LandXml.V10
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable]
    [XmlType(AnonymousType = true, Namespace="http://www.landxml.org/schema/LandXML-1.0")]
    [XmlRoot(Namespace="http://www.landxml.org/schema/LandXML-1.0", IsNullable = false)]
    [DesignerCategory("code")]
    public class Backsight
    {
        [XmlElement]
        public PointType BacksightPoint { get; set; }

        [XmlAttribute]
        public double azimuth { get; set; }

        /// <summary>
        /// azimuth is written only while this is true, and reading sets it when the attribute
        /// appears; targetHeight and circle pair with their flags the same way.
        /// </summary>
        [XmlIgnore]
        public bool azimuthSpecified { get; set; }

        [XmlAttribute]
        public double targetHeight { get; set; }

        [XmlIgnore]
        public bool targetHeightSpecified { get; set; }

        [XmlAttribute]
        public double circle { get; set; }

        /// <summary>
        /// Following the Specified pattern, leaving this false omits the BacksightPoint element on
        /// writing even when a point is set.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BacksightPointSpecified { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool circleSpecified { get; set; }

        private string occupyPointField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string occupyPoint {
            get {
                return this.occupyPointField;
            }
            set {
                this.occupyPointField = value;
            }
        }
    }
}
