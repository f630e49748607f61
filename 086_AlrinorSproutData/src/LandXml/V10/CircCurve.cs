/*
 * Maps a CircCurve element with length, radius and station attributes.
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
    public class CircCurve
    {
        /// <summary>
        /// length and radius have no Specified flags, so both are always written, as 0 when never
        /// set.
        /// </summary>
        [XmlAttribute]
        public double length { get; set; }

        [XmlAttribute]
        public double radius { get; set; }

        /// <summary>
        /// Backs station, kept as a string, so its text passes through with no numeric parsing.
        /// </summary>
        private string stationField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string station {
            get {
                return this.stationField;
            }
            set {
                this.stationField = value;
            }
        }
    }
}
