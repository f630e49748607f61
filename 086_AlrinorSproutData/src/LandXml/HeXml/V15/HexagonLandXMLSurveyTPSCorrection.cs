using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V15 {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.surveyvendor.example/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.surveyvendor.example/schema/HeXML-1.5", IsNullable = false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HexagonLandXMLSurveyTPSCorrection {
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "IDREF")]
        public string instrumentDetailsID {
            get {
                return this.instrumentDetailsIDField;
            }
            set {
                this.instrumentDetailsIDField = value;
            }
        }

        private string instrumentDetailsIDField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string uniqueID {
            get {
                return this.uniqueIDField;
            }
            set {
                this.uniqueIDField = value;
            }
        }

        private string uniqueIDField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double referenceRadius {
            get {
                if ((this.referenceRadiusField.HasValue == true)) {
                    return this.referenceRadiusField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.referenceRadiusField = value;
            }
        }

        private System.Nullable<double> referenceRadiusField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool referenceRadiusSpecified {
            get {
                return this.referenceRadiusField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.referenceRadiusField = new System.Nullable<double>();
                }
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double offsetCentralMeridian {
            get {
                if ((this.offsetCentralMeridianField.HasValue == true)) {
                    return this.offsetCentralMeridianField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.offsetCentralMeridianField = value;
            }
        }

        private System.Nullable<double> offsetCentralMeridianField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool offsetCentralMeridianSpecified {
            get {
                return this.offsetCentralMeridianField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.offsetCentralMeridianField = new System.Nullable<double>();
                }
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double scaleFactorCentralMeridian {
            get {
                if ((this.scaleFactorCentralMeridianField.HasValue == true)) {
                    return this.scaleFactorCentralMeridianField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.scaleFactorCentralMeridianField = value;
            }
        }

        private System.Nullable<double> scaleFactorCentralMeridianField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool scaleFactorCentralMeridianSpecified {
            get {
                return this.scaleFactorCentralMeridianField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.scaleFactorCentralMeridianField = new System.Nullable<double>();
                }
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double dryTemperature {
            get {
                if ((this.dryTemperatureField.HasValue == true)) {
                    return this.dryTemperatureField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.dryTemperatureField = value;
            }
        }

        private System.Nullable<double> dryTemperatureField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dryTemperatureSpecified {
            get {
                return this.dryTemperatureField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.dryTemperatureField = new System.Nullable<double>();
                }
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double wetTemperature {
            get {
                if ((this.wetTemperatureField.HasValue == true)) {
                    return this.wetTemperatureField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.wetTemperatureField = value;
            }
        }

        private System.Nullable<double> wetTemperatureField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool wetTemperatureSpecified {
            get {
                return this.wetTemperatureField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.wetTemperatureField = new System.Nullable<double>();
                }
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double pressure {
            get {
                if ((this.pressureField.HasValue == true)) {
                    return this.pressureField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.pressureField = value;
            }
        }

        private System.Nullable<double> pressureField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pressureSpecified {
            get {
                return this.pressureField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.pressureField = new System.Nullable<double>();
                }
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal refractionCoefficient {
            get {
                if ((this.refractionCoefficientField.HasValue == true)) {
                    return this.refractionCoefficientField.Value;
                }
                else {
                    return 0m;
                }
            }
            set {
                this.refractionCoefficientField = value;
            }
        }

        private System.Nullable<decimal> refractionCoefficientField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool refractionCoefficientSpecified {
            get {
                return this.refractionCoefficientField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refractionCoefficientField = new System.Nullable<decimal>();
                }
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double atmosphericPPM {
            get {
                if ((this.atmosphericPPMField.HasValue == true)) {
                    return this.atmosphericPPMField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.atmosphericPPMField = value;
            }
        }

        private System.Nullable<double> atmosphericPPMField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool atmosphericPPMSpecified {
            get {
                return this.atmosphericPPMField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.atmosphericPPMField = new System.Nullable<double>();
                }
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double projectionPPM {
            get {
                if ((this.projectionPPMField.HasValue == true)) {
                    return this.projectionPPMField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.projectionPPMField = value;
            }
        }

        private System.Nullable<double> projectionPPMField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool projectionPPMSpecified {
            get {
                return this.projectionPPMField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.projectionPPMField = new System.Nullable<double>();
                }
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double heightReductionPPM {
            get {
                if ((this.heightReductionPPMField.HasValue == true)) {
                    return this.heightReductionPPMField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.heightReductionPPMField = value;
            }
        }

        private System.Nullable<double> heightReductionPPMField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool heightReductionPPMSpecified {
            get {
                return this.heightReductionPPMField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.heightReductionPPMField = new System.Nullable<double>();
                }
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double individualPPM {
            get {
                if ((this.individualPPMField.HasValue == true)) {
                    return this.individualPPMField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.individualPPMField = value;
            }
        }

        private System.Nullable<double> individualPPMField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool individualPPMSpecified {
            get {
                return this.individualPPMField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.individualPPMField = new System.Nullable<double>();
                }
            }
        }
    }
}
