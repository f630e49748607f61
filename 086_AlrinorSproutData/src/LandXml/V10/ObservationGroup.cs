/*
 * Groups observations taken together, raw or reduced, with their backsights, features and notes in
 * one ordered array, and refers to a setup through setupID. id and setupID are written only when
 * their Specified flags are true.
 */
namespace Alrinor.Sprout.Data.LandXml.V10
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace="http://www.landxml.org/schema/LandXML-1.0")]
    [XmlRoot(Namespace="http://www.landxml.org/schema/LandXML-1.0", IsNullable = false)]
    public class ObservationGroup
    {
        /// <summary>
        /// Eight element kinds share this array in document order, and each entry's runtime type
        /// picks its element name on write.
        /// </summary>
        [XmlElement("FieldNote", typeof(FieldNote))]
        [XmlElement("Feature", typeof(Feature))]
        [XmlElement("ReducedArcObservation", typeof(ReducedArcObservation))]
        [XmlElement("RawObservation", typeof(RawObservation))]
        [XmlElement("RedHorizontalPosition", typeof(RedHorizontalPosition))]
        [XmlElement("Backsight", typeof(Backsight))]
        [XmlElement("RedVerticalObservation", typeof(RedVerticalObservation))]
        [XmlElement("ReducedObservation", typeof(ReducedObservation))]
        public object[] Items { get; set; }

        [XmlAttribute(DataType = "ID")]
        public string id { get; set; }

        /// <summary>
        /// An IDREF, so its value should equal some ID attribute in the same document, such as
        /// InstrumentSetup.id.
        /// </summary>
        [XmlAttribute(DataType = "IDREF")]
        public string setupID { get; set; }

        /// <summary>
        /// These flags follow the name-plus-Specified rule, so leaving setupIDSpecified false drops
        /// setupID on write even when it holds text.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ItemsSpecified { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool idSpecified { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool setupIDSpecified { get; set; }

        private string instrumentOriginField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string instrumentOrigin {
            get {
                return this.instrumentOriginField;
            }
            set {
                this.instrumentOriginField = value;
            }
        }
    }
}
