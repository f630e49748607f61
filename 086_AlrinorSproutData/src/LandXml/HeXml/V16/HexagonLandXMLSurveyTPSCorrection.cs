namespace Alrinor.Sprout.Data.LandXml.HeXml.V16 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    public class HexagonLandXMLSurveyTPSCorrection {
        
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

        private bool constantOffsetSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool constantOffsetSpecified {
            get {
                return this.constantOffsetSpecifiedField;
            }
            set {
                this.constantOffsetSpecifiedField = value;
            }
        }

        private double constantOffsetField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double constantOffset {
            get {
                return this.constantOffsetField;
            }
            set {
                this.constantOffsetField = value;
            }
        }

        private bool prismConstantSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool prismConstantSpecified {
            get {
                return this.prismConstantSpecifiedField;
            }
            set {
                this.prismConstantSpecifiedField = value;
            }
        }

        private double prismConstantField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double prismConstant {
            get {
                return this.prismConstantField;
            }
            set {
                this.prismConstantField = value;
            }
        }

        private bool refractiveIndexSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool refractiveIndexSpecified {
            get {
                return this.refractiveIndexSpecifiedField;
            }
            set {
                this.refractiveIndexSpecifiedField = value;
            }
        }

        private double refractiveIndexField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double refractiveIndex {
            get {
                return this.refractiveIndexField;
            }
            set {
                this.refractiveIndexField = value;
            }
        }

        private bool scaleErrorSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool scaleErrorSpecified {
            get {
                return this.scaleErrorSpecifiedField;
            }
            set {
                this.scaleErrorSpecifiedField = value;
            }
        }

        private double scaleErrorField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double scaleError {
            get {
                return this.scaleErrorField;
            }
            set {
                this.scaleErrorField = value;
            }
        }

        private bool earthCurvatureProjectionPPMSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool earthCurvatureProjectionPPMSpecified {
            get {
                return this.earthCurvatureProjectionPPMSpecifiedField;
            }
            set {
                this.earthCurvatureProjectionPPMSpecifiedField = value;
            }
        }

        private double earthCurvatureProjectionPPMField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double earthCurvatureProjectionPPM {
            get {
                return this.earthCurvatureProjectionPPMField;
            }
            set {
                this.earthCurvatureProjectionPPMField = value;
            }
        }

        private bool relativeHumiditySpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool relativeHumiditySpecified {
            get {
                return this.relativeHumiditySpecifiedField;
            }
            set {
                this.relativeHumiditySpecifiedField = value;
            }
        }

        private double relativeHumidityField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double relativeHumidity {
            get {
                return this.relativeHumidityField;
            }
            set {
                this.relativeHumidityField = value;
            }
        }

        private bool atmosphericPressureSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool atmosphericPressureSpecified {
            get {
                return this.atmosphericPressureSpecifiedField;
            }
            set {
                this.atmosphericPressureSpecifiedField = value;
            }
        }

        private double atmosphericPressureField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double atmosphericPressure {
            get {
                return this.atmosphericPressureField;
            }
            set {
                this.atmosphericPressureField = value;
            }
        }

        private bool partialWaterVaporPressureSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool partialWaterVaporPressureSpecified {
            get {
                return this.partialWaterVaporPressureSpecifiedField;
            }
            set {
                this.partialWaterVaporPressureSpecifiedField = value;
            }
        }

        private double partialWaterVaporPressureField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double partialWaterVaporPressure {
            get {
                return this.partialWaterVaporPressureField;
            }
            set {
                this.partialWaterVaporPressureField = value;
            }
        }

        private string iDField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ID {
            get {
                return this.iDField;
            }
            set {
                this.iDField = value;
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
    }
}
