/*
 * Describes a surveying instrument: an optional Corrections child, an ID, identifying strings, and
 * a set of optional precision and collimation values. Each numeric attribute is paired with a
 * Specified flag so that an absent value can be told from zero. name and the angle measuring
 * precision pair use explicit backing fields while the rest are auto-properties, which makes no
 * difference to the XML produced.
 */
namespace Alrinor.Sprout.Data.LandXml.V11
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.landxml.org/schema/LandXML-1.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.1", IsNullable=false)]
    public class InstrumentDetails
    {
        [System.Xml.Serialization.XmlElementAttribute()]
        public Corrections Corrections { get; set; }

        /// <summary>
        /// id is an ID-typed attribute that IDREF attributes elsewhere in the document can refer
        /// to.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="ID")]
        public string id { get; set; }

        /// <summary>
        /// Example: horizAnglePrecision = 0.5 with horizAnglePrecisionSpecified false writes
        /// nothing; set the flag and horizAnglePrecision="0.5" appears.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double horizAnglePrecision { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool horizAnglePrecisionSpecified { get; set; }

        /// <summary>
        /// manufacturer, model and serialNumber are plain strings with no Specified flag; null
        /// leaves each one out.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string manufacturer { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string model { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string serialNumber { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double zenithAnglePrecision { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool zenithAnglePrecisionSpecified { get; set; }

        /// <summary>
        /// The collimation pairs work the same way, so reading an element without horizCollimation
        /// leaves 0 and a false flag.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double horizCollimation { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool horizCollimationSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double vertCollimation { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vertCollimationSpecified { get; set; }

        /// <summary>
        /// Backing store for angleMeasuringPrecisionSpecified; it must be set together with
        /// angleMeasuringPrecision for the value to appear in output.
        /// </summary>
        private bool angleMeasuringPrecisionSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool angleMeasuringPrecisionSpecified {
            get {
                return this.angleMeasuringPrecisionSpecifiedField;
            }
            set {
                this.angleMeasuringPrecisionSpecifiedField = value;
            }
        }

        /// <summary>
        /// Backing store for angleMeasuringPrecision, read and written without checks.
        /// </summary>
        private double angleMeasuringPrecisionField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double angleMeasuringPrecision {
            get {
                return this.angleMeasuringPrecisionField;
            }
            set {
                this.angleMeasuringPrecisionField = value;
            }
        }

        /// <summary>
        /// Backing store for name; null leaves the attribute out.
        /// </summary>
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
    }
}
