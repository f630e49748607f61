namespace Alrinor.Sprout.Data.NilimXml.V40 {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2116.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.nilim.go.jp/ts/main/TSFormControl-4.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.nilim.go.jp/ts/main/TSFormControl-4.0", IsNullable=false)]
    public class MeasurePntsMeasurePnt {
        
        private string pntNameField;
        
        private double controlSectField;
        
        private bool controlSectFieldSpecified;
        
        private bool xSectChgField;
        
        private bool xSectChgFieldSpecified;
        
        private string targetPntField;
        
        private double cumulativeDistField;
        
        private string buildFormNameField;
        
        private double cLOffsetField;
        
        private System.DateTime timeStampField;
        
        private string prismMethodField;
        
        private string surveySetsField;
        
        private string satNumField;
        
        private double rmsField;
        
        private bool rmsFieldSpecified;
        
        private string epocNumField;
        
        private string descField;
        
        private string textField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string pntName {
            get {
                return this.pntNameField;
            }
            set {
                this.pntNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double controlSect {
            get {
                return this.controlSectField;
            }
            set {
                this.controlSectField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool controlSectSpecified {
            get {
                return this.controlSectFieldSpecified;
            }
            set {
                this.controlSectFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool xSectChg {
            get {
                return this.xSectChgField;
            }
            set {
                this.xSectChgField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool xSectChgSpecified {
            get {
                return this.xSectChgFieldSpecified;
            }
            set {
                this.xSectChgFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string targetPnt {
            get {
                return this.targetPntField;
            }
            set {
                this.targetPntField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double cumulativeDist {
            get {
                return this.cumulativeDistField;
            }
            set {
                this.cumulativeDistField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string buildFormName {
            get {
                return this.buildFormNameField;
            }
            set {
                this.buildFormNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double cLOffset {
            get {
                return this.cLOffsetField;
            }
            set {
                this.cLOffsetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime timeStamp {
            get {
                return this.timeStampField;
            }
            set {
                this.timeStampField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string prismMethod {
            get {
                return this.prismMethodField;
            }
            set {
                this.prismMethodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string surveySets {
            get {
                return this.surveySetsField;
            }
            set {
                this.surveySetsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string satNum {
            get {
                return this.satNumField;
            }
            set {
                this.satNumField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double rms {
            get {
                return this.rmsField;
            }
            set {
                this.rmsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rmsSpecified {
            get {
                return this.rmsFieldSpecified;
            }
            set {
                this.rmsFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string epocNum {
            get {
                return this.epocNumField;
            }
            set {
                this.epocNumField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string desc {
            get {
                return this.descField;
            }
            set {
                this.descField = value;
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }
    }
}
