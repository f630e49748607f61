namespace Alrinor.Sprout.Data.LandXml.HeXml.V12 {
    using System.Xml.Serialization;
#pragma warning disable 1591
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.2", IsNullable=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLSurvey {
        
        private HexagonLandXMLSurveyTPSCorrection[] tPSCorrectionField;
        
        private HexagonLandXMLSurveyInstrumentSetup[] instrumentSetupField;
        
        private HexagonLandXMLSurveyGPSSetup[] gPSSetupField;
        
        private string nameField;

        [System.Xml.Serialization.XmlElementAttribute("TPSCorrection")]
        public HexagonLandXMLSurveyTPSCorrection[] TPSCorrection {
            get {
                return this.tPSCorrectionField;
            }
            set {
                this.tPSCorrectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("InstrumentSetup")]
        public HexagonLandXMLSurveyInstrumentSetup[] InstrumentSetup {
            get {
                return this.instrumentSetupField;
            }
            set {
                this.instrumentSetupField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("GPSSetup")]
        public HexagonLandXMLSurveyGPSSetup[] GPSSetup {
            get {
                return this.gPSSetupField;
            }
            set {
                this.gPSSetupField = value;
            }
        }
        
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

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.2", IsNullable=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HexagonLandXMLSurveyTPSCorrection {
        
        private string instrumentDetailsIDField;
        
        private string uniqueIDField;
        
        private System.Nullable<double> referenceRadiusField;
        
        private System.Nullable<double> offsetCentralMeridianField;
        
        private System.Nullable<double> scaleFactorCentralMeridianField;
        
        private System.Nullable<double> dryTemperatureField;
        
        private System.Nullable<double> wetTemperatureField;
        
        private System.Nullable<double> pressureField;
        
        private System.Nullable<decimal> refractionCoefficientField;
        
        private System.Nullable<double> atmosphericPPMField;
        
        private System.Nullable<double> projectionPPMField;
        
        private System.Nullable<double> heightReductionPPMField;
        
        private System.Nullable<double> individualPPMField;

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string instrumentDetailsID {
            get {
                return this.instrumentDetailsIDField;
            }
            set {
                this.instrumentDetailsIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string uniqueID {
            get {
                return this.uniqueIDField;
            }
            set {
                this.uniqueIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double referenceRadius {
            get {
                if ((this.referenceRadiusField.HasValue == false)) {
                    return 0;
                }
                else {
                    return this.referenceRadiusField.Value;
                }
            }
            set {
                this.referenceRadiusField = value;
            }
        }
        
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double offsetCentralMeridian {
            get {
                if ((this.offsetCentralMeridianField.HasValue == false)) {
                    return 0;
                }
                else {
                    return this.offsetCentralMeridianField.Value;
                }
            }
            set {
                this.offsetCentralMeridianField = value;
            }
        }
        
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double scaleFactorCentralMeridian {
            get {
                if ((this.scaleFactorCentralMeridianField.HasValue == false)) {
                    return 0;
                }
                else {
                    return this.scaleFactorCentralMeridianField.Value;
                }
            }
            set {
                this.scaleFactorCentralMeridianField = value;
            }
        }
        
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double dryTemperature {
            get {
                if ((this.dryTemperatureField.HasValue == false)) {
                    return 0;
                }
                else {
                    return this.dryTemperatureField.Value;
                }
            }
            set {
                this.dryTemperatureField = value;
            }
        }
        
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double wetTemperature {
            get {
                if ((this.wetTemperatureField.HasValue == false)) {
                    return 0;
                }
                else {
                    return this.wetTemperatureField.Value;
                }
            }
            set {
                this.wetTemperatureField = value;
            }
        }
        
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double pressure {
            get {
                if ((this.pressureField.HasValue == false)) {
                    return 0;
                }
                else {
                    return this.pressureField.Value;
                }
            }
            set {
                this.pressureField = value;
            }
        }
        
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal refractionCoefficient {
            get {
                if ((this.refractionCoefficientField.HasValue == false)) {
                    return decimal.Zero;
                }
                else {
                    return this.refractionCoefficientField.Value;
                }
            }
            set {
                this.refractionCoefficientField = value;
            }
        }
        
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double atmosphericPPM {
            get {
                if ((this.atmosphericPPMField.HasValue == false)) {
                    return 0;
                }
                else {
                    return this.atmosphericPPMField.Value;
                }
            }
            set {
                this.atmosphericPPMField = value;
            }
        }
        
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double projectionPPM {
            get {
                if ((this.projectionPPMField.HasValue == false)) {
                    return 0;
                }
                else {
                    return this.projectionPPMField.Value;
                }
            }
            set {
                this.projectionPPMField = value;
            }
        }
        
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double heightReductionPPM {
            get {
                if ((this.heightReductionPPMField.HasValue == false)) {
                    return 0;
                }
                else {
                    return this.heightReductionPPMField.Value;
                }
            }
            set {
                this.heightReductionPPMField = value;
            }
        }
        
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double individualPPM {
            get {
                if ((this.individualPPMField.HasValue == false)) {
                    return 0;
                }
                else {
                    return this.individualPPMField.Value;
                }
            }
            set {
                this.individualPPMField = value;
            }
        }
        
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
#pragma warning restore 1591 
}
