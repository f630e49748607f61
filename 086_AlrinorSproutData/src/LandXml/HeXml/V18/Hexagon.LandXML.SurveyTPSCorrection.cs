using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

#pragma warning disable 1591

namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [SerializableAttribute]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.8")]
    [XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.8", IsNullable = false)]
    public class HexagonLandXMLSurveyTPSCorrection {
        private string instrumentDetailsIDField;
        
        private string uniqueIDField;
        
        private System.Double referenceRadiusField;

        private bool referenceRadiusFieldSpecified;

        private System.Double offsetCentralMeridianField;

        private bool offsetCentralMeridianFieldSpecified;

        private System.Double scaleFactorCentralMeridianField;

        private bool scaleFactorCentralMeridianFieldSpecified;

        private System.Double dryTemperatureField;

        private bool dryTemperatureFieldSpecified;

        private System.Double wetTemperatureField;

        private bool wetTemperatureFieldSpecified;

        private System.Double pressureField;

        private bool pressureFieldSpecified;

        private decimal refractionCoefficientField;

        private bool refractionCoefficientFieldSpecified;

        private System.Double atmosphericPPMField;

        private bool atmosphericPPMFieldSpecified;

        private System.Double projectionPPMField;

        private bool projectionPPMFieldSpecified;

        private System.Double heightReductionPPMField;

        private bool heightReductionPPMFieldSpecified;

        private System.Double individualPPMField;

        private bool individualPPMFieldSpecified;
        
        /// <remarks/>
        [XmlAttributeAttribute(DataType = "IDREF")]
        public string instrumentDetailsID {
            get {
                return this.instrumentDetailsIDField;
            }
            set {
                this.instrumentDetailsIDField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute(DataType = "integer")]
        public string uniqueID {
            get {
                return this.uniqueIDField;
            }
            set {
                this.uniqueIDField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public System.Double referenceRadius {
            get {
                return this.referenceRadiusField;
            }
            set {
                this.referenceRadiusField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute]
        public bool referenceRadiusSpecified {
            get {
                return this.referenceRadiusFieldSpecified;
            }
            set {
                this.referenceRadiusFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public System.Double offsetCentralMeridian {
            get {
                return this.offsetCentralMeridianField;
            }
            set {
                this.offsetCentralMeridianField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute]
        public bool offsetCentralMeridianSpecified {
            get {
                return this.offsetCentralMeridianFieldSpecified;
            }
            set {
                this.offsetCentralMeridianFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public System.Double scaleFactorCentralMeridian {
            get {
                return this.scaleFactorCentralMeridianField;
            }
            set {
                this.scaleFactorCentralMeridianField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute]
        public bool scaleFactorCentralMeridianSpecified {
            get {
                return this.scaleFactorCentralMeridianFieldSpecified;
            }
            set {
                this.scaleFactorCentralMeridianFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public System.Double dryTemperature {
            get {
                return this.dryTemperatureField;
            }
            set {
                this.dryTemperatureField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute]
        public bool dryTemperatureSpecified {
            get {
                return this.dryTemperatureFieldSpecified;
            }
            set {
                this.dryTemperatureFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public System.Double wetTemperature {
            get {
                return this.wetTemperatureField;
            }
            set {
                this.wetTemperatureField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute]
        public bool wetTemperatureSpecified {
            get {
                return this.wetTemperatureFieldSpecified;
            }
            set {
                this.wetTemperatureFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public System.Double pressure {
            get {
                return this.pressureField;
            }
            set {
                this.pressureField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute]
        public bool pressureSpecified {
            get {
                return this.pressureFieldSpecified;
            }
            set {
                this.pressureFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public decimal refractionCoefficient {
            get {
                return this.refractionCoefficientField;
            }
            set {
                this.refractionCoefficientField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute]
        public bool refractionCoefficientSpecified {
            get {
                return this.refractionCoefficientFieldSpecified;
            }
            set {
                this.refractionCoefficientFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public System.Double atmosphericPPM {
            get {
                return this.atmosphericPPMField;
            }
            set {
                this.atmosphericPPMField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute]
        public bool atmosphericPPMSpecified {
            get {
                return this.atmosphericPPMFieldSpecified;
            }
            set {
                this.atmosphericPPMFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public System.Double projectionPPM {
            get {
                return this.projectionPPMField;
            }
            set {
                this.projectionPPMField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute]
        public bool projectionPPMSpecified {
            get {
                return this.projectionPPMFieldSpecified;
            }
            set {
                this.projectionPPMFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public System.Double heightReductionPPM {
            get {
                return this.heightReductionPPMField;
            }
            set {
                this.heightReductionPPMField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute]
        public bool heightReductionPPMSpecified {
            get {
                return this.heightReductionPPMFieldSpecified;
            }
            set {
                this.heightReductionPPMFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public System.Double individualPPM {
            get {
                return this.individualPPMField;
            }
            set {
                this.individualPPMField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute]
        public bool individualPPMSpecified {
            get {
                return this.individualPPMFieldSpecified;
            }
            set {
                this.individualPPMFieldSpecified = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool relativeHumiditySpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double relativeHumidity { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool atmosphericPressureSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double atmosphericPressure { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sea_level_factorPPMSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double sea_level_factorPPM { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double temperature { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool temperatureSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal humidity { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool humiditySpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double scaleCenterMeridianPPM { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool scaleCenterMeridianPPMSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double referenceHeight { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool referenceHeightSpecified { get; set; }
    }
}
