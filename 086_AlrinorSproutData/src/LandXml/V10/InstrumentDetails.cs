/*
 * Describes a surveying instrument through identity strings, precision and collimation figures,
 * and an optional Corrections child. Every numeric attribute is a double paired with an XmlIgnore
 * Specified flag. The serializer sets the flag when it reads the attribute and writes the
 * attribute only while the flag is true, so a value assigned without its flag is silently left
 * out. Strings are written whenever they are non-null.
 */
namespace Alrinor.Sprout.Data.LandXml.V10
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.landxml.org/schema/LandXML-1.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.0", IsNullable=false)]
    public class InstrumentDetails
    {
        /// <summary>
        /// Written as a Corrections child element only when non-null; if the child is missing, this
        /// stays null after reading.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute()]
        public Corrections Corrections { get; set; }

        /// <summary>
        /// An XML ID, which IDREF attributes elsewhere in the same document may name.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="ID")]
        public string id { get; set; }

        /// <summary>
        /// Example: assigning 0.5 here while horizAnglePrecisionSpecified stays false writes no
        /// horizAnglePrecision attribute at all.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double horizAnglePrecision { get; set; }

        /// <summary>
        /// Also tells a reader whether a 0 in horizAnglePrecision came from the document or is just
        /// the unset default.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool horizAnglePrecisionSpecified { get; set; }

        /// <summary>
        /// manufacturer, model and serialNumber have no flags: a null string is omitted, and any
        /// other value is written as it stands.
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

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double horizCollimation { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool horizCollimationSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double vertCollimation { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vertCollimationSpecified { get; set; }

        /// <summary>
        /// The backing fields from here on follow the same flag-and-value pairing as the
        /// auto-properties above; only the storage differs.
        /// </summary>
        private bool horizontalStandardErrorSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool horizontalStandardErrorSpecified {
            get {
                return this.horizontalStandardErrorSpecifiedField;
            }
            set {
                this.horizontalStandardErrorSpecifiedField = value;
            }
        }

        private double horizontalStandardErrorField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double horizontalStandardError {
            get {
                return this.horizontalStandardErrorField;
            }
            set {
                this.horizontalStandardErrorField = value;
            }
        }

        /// <summary>
        /// Pairs with verticalStandardErrorPerUnit below through the name-plus-Specified rule, so
        /// renaming either one breaks the pairing.
        /// </summary>
        private bool verticalStandardErrorPerUnitSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool verticalStandardErrorPerUnitSpecified {
            get {
                return this.verticalStandardErrorPerUnitSpecifiedField;
            }
            set {
                this.verticalStandardErrorPerUnitSpecifiedField = value;
            }
        }

        private double verticalStandardErrorPerUnitField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double verticalStandardErrorPerUnit {
            get {
                return this.verticalStandardErrorPerUnitField;
            }
            set {
                this.verticalStandardErrorPerUnitField = value;
            }
        }

        /// <summary>
        /// Set this only when inclineCollimationError holds a real value; otherwise the unset 0 is
        /// written into the document.
        /// </summary>
        private bool inclineCollimationErrorSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool inclineCollimationErrorSpecified {
            get {
                return this.inclineCollimationErrorSpecifiedField;
            }
            set {
                this.inclineCollimationErrorSpecifiedField = value;
            }
        }

        private double inclineCollimationErrorField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double inclineCollimationError {
            get {
                return this.inclineCollimationErrorField;
            }
            set {
                this.inclineCollimationErrorField = value;
            }
        }
    }
}
