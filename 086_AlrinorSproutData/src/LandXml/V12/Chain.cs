/*
 * Maps a LandXML 1.2 chain element: its text content plus station and staStart attributes, each
 * made optional by a Specified flag. staStart uses an explicit backing field while the others are
 * auto-properties, and both behave the same under XmlSerializer.
 */
namespace Alrinor.Sprout.Data.LandXml.V12
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [XmlType(AnonymousType = true, Namespace="http://www.landxml.org/schema/LandXML-1.2")]
    [XmlRoot(Namespace="http://www.landxml.org/schema/LandXML-1.2", IsNullable = false)]
    [DesignerCategory("code")]
    [Serializable]
    public class Chain
    {
        /// <summary>
        /// The element's text nodes are gathered here and written back in the same order.
        /// </summary>
        [XmlText]
        public string[] Text { get; set; }

        [XmlAttribute]
        public double station { get; set; }

        /// <summary>
        /// station is written only when this is true, so a station of 0 needs the flag set to
        /// appear.
        /// </summary>
        [XmlIgnore]
        public bool stationSpecified { get; set; }

        /// <summary>
        /// Backs staStartSpecified. It is false by default, so staStart stays out of the XML until
        /// the flag is set.
        /// </summary>
        private bool staStartSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool staStartSpecified {
            get {
                return this.staStartSpecifiedField;
            }
            set {
                this.staStartSpecifiedField = value;
            }
        }

        /// <summary>
        /// Backs staStart, and holds 0 when the attribute is absent.
        /// </summary>
        private double staStartField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double staStart {
            get {
                return this.staStartField;
            }
            set {
                this.staStartField = value;
            }
        }
    }
}
