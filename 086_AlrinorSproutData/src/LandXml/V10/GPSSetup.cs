/*
 * Binds a GPS setup element: its attributes map to the scalar properties, and its mixed children
 * go into one ordered array. Each optional double is paired with a Specified flag. The serializer
 * sets that flag on read when the attribute is present and checks it on write. A caller must
 * therefore set the flag to true along with the value, or the attribute is dropped.
 */
namespace Alrinor.Sprout.Data.LandXml.V10
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.landxml.org/schema/LandXML-1.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.0", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GPSSetup
    {
        /// <summary>
        /// Children of the four listed kinds are kept in document order. The element name for each
        /// item is chosen from its runtime type, so putting any other type in the array makes
        /// serialization throw.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("FieldNote", typeof(FieldNote))]
        [System.Xml.Serialization.XmlElementAttribute("Feature", typeof(Feature))]
        [System.Xml.Serialization.XmlElementAttribute("TargetSetup", typeof(TargetSetup))]
        [System.Xml.Serialization.XmlElementAttribute("GPSPosition", typeof(GPSPosition))]
        public object[] Items { get; set; }

        /// <summary>
        /// Declared as an XML ID so that IDREF attributes elsewhere in the document, such as
        /// setupID on ObservationGroup, can name this setup.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="ID")]
        public string id { get; set; }

        /// <summary>
        /// Has no Specified flag, so it is always written, as 0 when never set.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double antennaHeight { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string stationName { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double startTime { get; set; }

        /// <summary>
        /// Set this to true to write startTime. It stays false after reading a document without
        /// that attribute, which tells a missing time apart from a real 0.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool startTimeSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double stopTime { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stopTimeSpecified { get; set; }

        /// <summary>
        /// This flag's name matches the Duration property exactly, case included, and that match is
        /// what lets the serializer pair them.
        /// </summary>
        private bool durationSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DurationSpecified {
            get {
                return this.durationSpecifiedField;
            }
            set {
                this.durationSpecifiedField = value;
            }
        }

        private string nameField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        private double durationField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Duration {
            get {
                return this.durationField;
            }
            set {
                this.durationField = value;
            }
        }
    }
}
