namespace Alrinor.Sprout.Data.LandXml.HeXml.V19 {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HexagonLandXMLSurveyTPSCorrection {
        
        private string instrumentDetailsIDField;
        
        private string uniqueIDField;
        
        private double referenceRadiusField;
        
        private bool referenceRadiusFieldSpecified;
        
        private double offsetCentralMeridianField;
        
        private bool offsetCentralMeridianFieldSpecified;
        
        private double scaleFactorCentralMeridianField;
        
        private bool scaleFactorCentralMeridianFieldSpecified;
        
        private double dryTemperatureField;
        
        private bool dryTemperatureFieldSpecified;
        
        private double wetTemperatureField;
        
        private bool wetTemperatureFieldSpecified;
        
        private double pressureField;
        
        private bool pressureFieldSpecified;
        
        private decimal refractionCoefficientField;
        
        private bool refractionCoefficientFieldSpecified;
        
        private double atmosphericPPMField;
        
        private bool atmosphericPPMFieldSpecified;
        
        private double projectionPPMField;
        
        private bool projectionPPMFieldSpecified;
        
        private double heightReductionPPMField;
        
        private bool heightReductionPPMFieldSpecified;
        
        private double individualPPMField;
        
        private bool individualPPMFieldSpecified;
        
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
                return this.referenceRadiusField;
            }
            set {
                this.referenceRadiusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool referenceRadiusSpecified {
            get {
                return this.referenceRadiusFieldSpecified;
            }
            set {
                this.referenceRadiusFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double offsetCentralMeridian {
            get {
                return this.offsetCentralMeridianField;
            }
            set {
                this.offsetCentralMeridianField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool offsetCentralMeridianSpecified {
            get {
                return this.offsetCentralMeridianFieldSpecified;
            }
            set {
                this.offsetCentralMeridianFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double scaleFactorCentralMeridian {
            get {
                return this.scaleFactorCentralMeridianField;
            }
            set {
                this.scaleFactorCentralMeridianField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool scaleFactorCentralMeridianSpecified {
            get {
                return this.scaleFactorCentralMeridianFieldSpecified;
            }
            set {
                this.scaleFactorCentralMeridianFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double dryTemperature {
            get {
                return this.dryTemperatureField;
            }
            set {
                this.dryTemperatureField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dryTemperatureSpecified {
            get {
                return this.dryTemperatureFieldSpecified;
            }
            set {
                this.dryTemperatureFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double wetTemperature {
            get {
                return this.wetTemperatureField;
            }
            set {
                this.wetTemperatureField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool wetTemperatureSpecified {
            get {
                return this.wetTemperatureFieldSpecified;
            }
            set {
                this.wetTemperatureFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double pressure {
            get {
                return this.pressureField;
            }
            set {
                this.pressureField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pressureSpecified {
            get {
                return this.pressureFieldSpecified;
            }
            set {
                this.pressureFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal refractionCoefficient {
            get {
                return this.refractionCoefficientField;
            }
            set {
                this.refractionCoefficientField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool refractionCoefficientSpecified {
            get {
                return this.refractionCoefficientFieldSpecified;
            }
            set {
                this.refractionCoefficientFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double atmosphericPPM {
            get {
                return this.atmosphericPPMField;
            }
            set {
                this.atmosphericPPMField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool atmosphericPPMSpecified {
            get {
                return this.atmosphericPPMFieldSpecified;
            }
            set {
                this.atmosphericPPMFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double projectionPPM {
            get {
                return this.projectionPPMField;
            }
            set {
                this.projectionPPMField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool projectionPPMSpecified {
            get {
                return this.projectionPPMFieldSpecified;
            }
            set {
                this.projectionPPMFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double heightReductionPPM {
            get {
                return this.heightReductionPPMField;
            }
            set {
                this.heightReductionPPMField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool heightReductionPPMSpecified {
            get {
                return this.heightReductionPPMFieldSpecified;
            }
            set {
                this.heightReductionPPMFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double individualPPM {
            get {
                return this.individualPPMField;
            }
            set {
                this.individualPPMField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool individualPPMSpecified {
            get {
                return this.individualPPMFieldSpecified;
            }
            set {
                this.individualPPMFieldSpecified = value;
            }
        }
    }
}
