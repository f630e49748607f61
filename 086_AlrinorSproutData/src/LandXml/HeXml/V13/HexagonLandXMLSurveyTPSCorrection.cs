#pragma warning disable 1591

namespace Alrinor.Sprout.Data.LandXml.HeXml.V13 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.3", IsNullable=false)]
    public partial class HexagonLandXMLSurveyTPSCorrection {
        
        private string instrumentDetailsIDField;
        
        private string uniqueIDField;
        
        private double? referenceRadiusField;
        
        private double? offsetCentralMeridianField;
        
        private double? scaleFactorCentralMeridianField;
        
        private double? dryTemperatureField;
        
        private double? wetTemperatureField;
        
        private double? pressureField;
        
        private decimal? refractionCoefficientField;
        
        private double? atmosphericPPMField;
        
        private double? projectionPPMField;
        
        private double? heightReductionPPMField;
        
        private double? individualPPMField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string instrumentDetailsID {
            get {
                return this.instrumentDetailsIDField;
            }
            set {
                this.instrumentDetailsIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string uniqueID {
            get {
                return this.uniqueIDField;
            }
            set {
                this.uniqueIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double referenceRadius {
            get {
                if ((this.referenceRadiusField.HasValue == false)) {
                    return 0D;
                }
                return this.referenceRadiusField.Value;
            }
            set {
                this.referenceRadiusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool referenceRadiusSpecified {
            get {
                return this.referenceRadiusField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.referenceRadiusField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double offsetCentralMeridian {
            get {
                if ((this.offsetCentralMeridianField.HasValue == false)) {
                    return 0D;
                }
                return this.offsetCentralMeridianField.Value;
            }
            set {
                this.offsetCentralMeridianField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool offsetCentralMeridianSpecified {
            get {
                return this.offsetCentralMeridianField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.offsetCentralMeridianField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double scaleFactorCentralMeridian {
            get {
                if ((this.scaleFactorCentralMeridianField.HasValue == false)) {
                    return 0D;
                }
                return this.scaleFactorCentralMeridianField.Value;
            }
            set {
                this.scaleFactorCentralMeridianField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool scaleFactorCentralMeridianSpecified {
            get {
                return this.scaleFactorCentralMeridianField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.scaleFactorCentralMeridianField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double dryTemperature {
            get {
                if ((this.dryTemperatureField.HasValue == false)) {
                    return 0D;
                }
                return this.dryTemperatureField.Value;
            }
            set {
                this.dryTemperatureField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dryTemperatureSpecified {
            get {
                return this.dryTemperatureField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.dryTemperatureField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double wetTemperature {
            get {
                if ((this.wetTemperatureField.HasValue == false)) {
                    return 0D;
                }
                return this.wetTemperatureField.Value;
            }
            set {
                this.wetTemperatureField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool wetTemperatureSpecified {
            get {
                return this.wetTemperatureField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.wetTemperatureField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double pressure {
            get {
                if ((this.pressureField.HasValue == false)) {
                    return 0D;
                }
                return this.pressureField.Value;
            }
            set {
                this.pressureField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pressureSpecified {
            get {
                return this.pressureField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.pressureField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal refractionCoefficient {
            get {
                if ((this.refractionCoefficientField.HasValue == false)) {
                    return decimal.Zero;
                }
                return this.refractionCoefficientField.Value;
            }
            set {
                this.refractionCoefficientField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool refractionCoefficientSpecified {
            get {
                return this.refractionCoefficientField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refractionCoefficientField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double atmosphericPPM {
            get {
                if ((this.atmosphericPPMField.HasValue == false)) {
                    return 0D;
                }
                return this.atmosphericPPMField.Value;
            }
            set {
                this.atmosphericPPMField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool atmosphericPPMSpecified {
            get {
                return this.atmosphericPPMField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.atmosphericPPMField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double projectionPPM {
            get {
                if ((this.projectionPPMField.HasValue == false)) {
                    return 0D;
                }
                return this.projectionPPMField.Value;
            }
            set {
                this.projectionPPMField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool projectionPPMSpecified {
            get {
                return this.projectionPPMField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.projectionPPMField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double heightReductionPPM {
            get {
                if ((this.heightReductionPPMField.HasValue == false)) {
                    return 0D;
                }
                return this.heightReductionPPMField.Value;
            }
            set {
                this.heightReductionPPMField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool heightReductionPPMSpecified {
            get {
                return this.heightReductionPPMField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.heightReductionPPMField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double individualPPM {
            get {
                if ((this.individualPPMField.HasValue == false)) {
                    return 0D;
                }
                return this.individualPPMField.Value;
            }
            set {
                this.individualPPMField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool individualPPMSpecified {
            get {
                return this.individualPPMField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.individualPPMField = null;
                }
            }
        }
    }
}

#pragma warning restore 1591
