/*
 * Binds an InstrumentDetails element. It holds identity strings such as manufacturer, model and
 * serial numbers, an optional Corrections child, and precision and calibration values as doubles.
 * A double can't mark absence, so each double attribute is paired with an XmlIgnore Specified
 * flag. The serializer writes the value only when its flag is true, and sets the flag on read when
 * the attribute appears. Code building one of these must set both members, or the value is
 * silently dropped.
 */
namespace Alrinor.Sprout.Data.LandXml.V12
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.landxml.org/schema/LandXML-1.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.2", IsNullable=false)]
    public class InstrumentDetails
    {
        /// <summary>
        /// A null value writes no Corrections child. When present, it carries its own field notes
        /// and refraction coefficient.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute()]
        public Corrections Corrections { get; set; }

        /// <summary>
        /// Typed as the schema ID type, which XML requires to be unique within a document.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="ID")]
        public string id { get; set; }

        /// <summary>
        /// Example: setting horizAnglePrecision to 0.5 with horizAnglePrecisionSpecified left false
        /// writes nothing. With the flag true, the attribute appears with value 0.5.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double horizAnglePrecision { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool horizAnglePrecisionSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string manufacturer { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string model { get; set; }

        /// <summary>
        /// serialNumber and serialNo are separate attributes. Each is read and written on its own,
        /// and nothing keeps them in step.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string serialNumber { get; set; }

        /// <summary>
        /// zenithAnglePrecision, horizCollimation, vertCollimation and stadiaFactor follow the same
        /// value-and-flag pairing as horizAnglePrecision.
        /// </summary>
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

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double stadiaFactor { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stadiaFactorSpecified { get; set; }

        /// <summary>
        /// Uses an explicit backing field but behaves exactly like the auto-properties above: it
        /// gates collimatorPointErr.
        /// </summary>
        private bool collimatorPointErrSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool collimatorPointErrSpecified {
            get {
                return this.collimatorPointErrSpecifiedField;
            }
            set {
                this.collimatorPointErrSpecifiedField = value;
            }
        }

        private double collimatorPointErrField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double collimatorPointErr {
            get {
                return this.collimatorPointErrField;
            }
            set {
                this.collimatorPointErrField = value;
            }
        }

        private string serialNoField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string serialNo {
            get {
                return this.serialNoField;
            }
            set {
                this.serialNoField = value;
            }
        }

        /// <summary>
        /// rodID is a plain string: null leaves the attribute out, and its content is never
        /// checked.
        /// </summary>
        private string rodIDField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string rodID {
            get {
                return this.rodIDField;
            }
            set {
                this.rodIDField = value;
            }
        }

        /// <summary>
        /// Kept as a raw string, so no date parsing happens and any text passes through unchanged.
        /// </summary>
        private string lastCalibratedDateField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string lastCalibratedDate {
            get {
                return this.lastCalibratedDateField;
            }
            set {
                this.lastCalibratedDateField = value;
            }
        }
    }
}
