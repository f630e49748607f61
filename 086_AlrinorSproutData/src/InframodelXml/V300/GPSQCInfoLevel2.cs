namespace Alrinor.Sprout.Data.InframodelXml.V300 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public class GPSQCInfoLevel2 {
        
        private double covarianceXXField;
        
        private bool covarianceXXFieldSpecified;
        
        private double covarianceXYField;
        
        private bool covarianceXYFieldSpecified;
        
        private double covarianceXZField;
        
        private bool covarianceXZFieldSpecified;
        
        private double covarianceYYField;
        
        private bool covarianceYYFieldSpecified;
        
        private double covarianceYZField;
        
        private bool covarianceYZFieldSpecified;
        
        private double covarianceZZField;
        
        private bool covarianceZZFieldSpecified;
        
        private GPSSolutionTypeEnum gPSSolnTypeField;
        
        private bool gPSSolnTypeFieldSpecified;
        
        private GPSSolutionFrequencyEnum gPSSolnFreqField;
        
        private bool gPSSolnFreqFieldSpecified;
        
        private double rMSField;
        
        private bool rMSFieldSpecified;
        
        private double ratioField;
        
        private bool ratioFieldSpecified;
        
        private double referenceVarianceField;
        
        private bool referenceVarianceFieldSpecified;
        
        private string nbrSatellitesField;
        
        private double startTimeField;
        
        private bool startTimeFieldSpecified;
        
        private double stopTimeField;
        
        private bool stopTimeFieldSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double covarianceXX {
            get {
                return this.covarianceXXField;
            }
            set {
                this.covarianceXXField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool covarianceXXSpecified {
            get {
                return this.covarianceXXFieldSpecified;
            }
            set {
                this.covarianceXXFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double covarianceXY {
            get {
                return this.covarianceXYField;
            }
            set {
                this.covarianceXYField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool covarianceXYSpecified {
            get {
                return this.covarianceXYFieldSpecified;
            }
            set {
                this.covarianceXYFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double covarianceXZ {
            get {
                return this.covarianceXZField;
            }
            set {
                this.covarianceXZField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool covarianceXZSpecified {
            get {
                return this.covarianceXZFieldSpecified;
            }
            set {
                this.covarianceXZFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double covarianceYY {
            get {
                return this.covarianceYYField;
            }
            set {
                this.covarianceYYField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool covarianceYYSpecified {
            get {
                return this.covarianceYYFieldSpecified;
            }
            set {
                this.covarianceYYFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double covarianceYZ {
            get {
                return this.covarianceYZField;
            }
            set {
                this.covarianceYZField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool covarianceYZSpecified {
            get {
                return this.covarianceYZFieldSpecified;
            }
            set {
                this.covarianceYZFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double covarianceZZ {
            get {
                return this.covarianceZZField;
            }
            set {
                this.covarianceZZField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool covarianceZZSpecified {
            get {
                return this.covarianceZZFieldSpecified;
            }
            set {
                this.covarianceZZFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public GPSSolutionTypeEnum GPSSolnType {
            get {
                return this.gPSSolnTypeField;
            }
            set {
                this.gPSSolnTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSSolnTypeSpecified {
            get {
                return this.gPSSolnTypeFieldSpecified;
            }
            set {
                this.gPSSolnTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public GPSSolutionFrequencyEnum GPSSolnFreq {
            get {
                return this.gPSSolnFreqField;
            }
            set {
                this.gPSSolnFreqField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSSolnFreqSpecified {
            get {
                return this.gPSSolnFreqFieldSpecified;
            }
            set {
                this.gPSSolnFreqFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RMS {
            get {
                return this.rMSField;
            }
            set {
                this.rMSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RMSSpecified {
            get {
                return this.rMSFieldSpecified;
            }
            set {
                this.rMSFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double ratio {
            get {
                return this.ratioField;
            }
            set {
                this.ratioField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ratioSpecified {
            get {
                return this.ratioFieldSpecified;
            }
            set {
                this.ratioFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double referenceVariance {
            get {
                return this.referenceVarianceField;
            }
            set {
                this.referenceVarianceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool referenceVarianceSpecified {
            get {
                return this.referenceVarianceFieldSpecified;
            }
            set {
                this.referenceVarianceFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string nbrSatellites {
            get {
                return this.nbrSatellitesField;
            }
            set {
                this.nbrSatellitesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double startTime {
            get {
                return this.startTimeField;
            }
            set {
                this.startTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool startTimeSpecified {
            get {
                return this.startTimeFieldSpecified;
            }
            set {
                this.startTimeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double stopTime {
            get {
                return this.stopTimeField;
            }
            set {
                this.stopTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stopTimeSpecified {
            get {
                return this.stopTimeFieldSpecified;
            }
            set {
                this.stopTimeFieldSpecified = value;
            }
        }
        
        public bool nbrSatellitesSpecified {
            get {
                return !object.Equals(this.nbrSatellitesField, null);
            }
        }
    }
}
