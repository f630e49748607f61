namespace Alrinor.Sprout.Data.InframodelXml.V400 {
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    [Serializable]
    [XmlType(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [XmlRoot(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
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
        
        [XmlAttribute()]
        public double covarianceXX {
            get {
                return this.covarianceXXField;
            }
            set {
                this.covarianceXXField = value;
            }
        }
        
        [XmlIgnore()]
        public bool covarianceXXSpecified {
            get {
                return this.covarianceXXFieldSpecified;
            }
            set {
                this.covarianceXXFieldSpecified = value;
            }
        }
        
        [XmlAttribute()]
        public double covarianceXY {
            get {
                return this.covarianceXYField;
            }
            set {
                this.covarianceXYField = value;
            }
        }
        
        [XmlIgnore()]
        public bool covarianceXYSpecified {
            get {
                return this.covarianceXYFieldSpecified;
            }
            set {
                this.covarianceXYFieldSpecified = value;
            }
        }
        
        [XmlAttribute()]
        public double covarianceXZ {
            get {
                return this.covarianceXZField;
            }
            set {
                this.covarianceXZField = value;
            }
        }
        
        [XmlIgnore()]
        public bool covarianceXZSpecified {
            get {
                return this.covarianceXZFieldSpecified;
            }
            set {
                this.covarianceXZFieldSpecified = value;
            }
        }
        
        [XmlAttribute()]
        public double covarianceYY {
            get {
                return this.covarianceYYField;
            }
            set {
                this.covarianceYYField = value;
            }
        }
        
        [XmlIgnore()]
        public bool covarianceYYSpecified {
            get {
                return this.covarianceYYFieldSpecified;
            }
            set {
                this.covarianceYYFieldSpecified = value;
            }
        }
        
        [XmlAttribute()]
        public double covarianceYZ {
            get {
                return this.covarianceYZField;
            }
            set {
                this.covarianceYZField = value;
            }
        }
        
        [XmlIgnore()]
        public bool covarianceYZSpecified {
            get {
                return this.covarianceYZFieldSpecified;
            }
            set {
                this.covarianceYZFieldSpecified = value;
            }
        }
        
        [XmlAttribute()]
        public double covarianceZZ {
            get {
                return this.covarianceZZField;
            }
            set {
                this.covarianceZZField = value;
            }
        }
        
        [XmlIgnore()]
        public bool covarianceZZSpecified {
            get {
                return this.covarianceZZFieldSpecified;
            }
            set {
                this.covarianceZZFieldSpecified = value;
            }
        }
        
        [XmlAttribute()]
        public GPSSolutionTypeEnum GPSSolnType {
            get {
                return this.gPSSolnTypeField;
            }
            set {
                this.gPSSolnTypeField = value;
            }
        }
        
        [XmlIgnore()]
        public bool GPSSolnTypeSpecified {
            get {
                return this.gPSSolnTypeFieldSpecified;
            }
            set {
                this.gPSSolnTypeFieldSpecified = value;
            }
        }
        
        [XmlAttribute()]
        public GPSSolutionFrequencyEnum GPSSolnFreq {
            get {
                return this.gPSSolnFreqField;
            }
            set {
                this.gPSSolnFreqField = value;
            }
        }
        
        [XmlIgnore()]
        public bool GPSSolnFreqSpecified {
            get {
                return this.gPSSolnFreqFieldSpecified;
            }
            set {
                this.gPSSolnFreqFieldSpecified = value;
            }
        }
        
        [XmlAttribute()]
        public double RMS {
            get {
                return this.rMSField;
            }
            set {
                this.rMSField = value;
            }
        }
        
        [XmlIgnore()]
        public bool RMSSpecified {
            get {
                return this.rMSFieldSpecified;
            }
            set {
                this.rMSFieldSpecified = value;
            }
        }
        
        [XmlAttribute()]
        public double ratio {
            get {
                return this.ratioField;
            }
            set {
                this.ratioField = value;
            }
        }
        
        [XmlIgnore()]
        public bool ratioSpecified {
            get {
                return this.ratioFieldSpecified;
            }
            set {
                this.ratioFieldSpecified = value;
            }
        }
        
        [XmlAttribute()]
        public double referenceVariance {
            get {
                return this.referenceVarianceField;
            }
            set {
                this.referenceVarianceField = value;
            }
        }
        
        [XmlIgnore()]
        public bool referenceVarianceSpecified {
            get {
                return this.referenceVarianceFieldSpecified;
            }
            set {
                this.referenceVarianceFieldSpecified = value;
            }
        }
        
        [XmlAttribute(DataType="integer")]
        public string nbrSatellites {
            get {
                return this.nbrSatellitesField;
            }
            set {
                this.nbrSatellitesField = value;
            }
        }
        
        public bool nbrSatellitesSpecified {
            get {
                return (object.Equals(this.nbrSatellitesField, null) != true);
            }
        }
        
        [XmlAttribute()]
        public double startTime {
            get {
                return this.startTimeField;
            }
            set {
                this.startTimeField = value;
            }
        }
        
        [XmlIgnore()]
        public bool startTimeSpecified {
            get {
                return this.startTimeFieldSpecified;
            }
            set {
                this.startTimeFieldSpecified = value;
            }
        }
        
        [XmlAttribute()]
        public double stopTime {
            get {
                return this.stopTimeField;
            }
            set {
                this.stopTimeField = value;
            }
        }
        
        [XmlIgnore()]
        public bool stopTimeSpecified {
            get {
                return this.stopTimeFieldSpecified;
            }
            set {
                this.stopTimeFieldSpecified = value;
            }
        }
    }
}
