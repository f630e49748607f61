namespace Alrinor.Sprout.Data.NilimXml.V41 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2116.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.nilim.go.jp/ts/main/TSFormControl-4.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.nilim.go.jp/ts/main/TSFormControl-4.1", IsNullable=false)]
    public class MeasurePnts {
        
        private MeasurePntsMeasurePnt[] measurePntField;
        
        private MeasurePntsClassification classificationField;
        
        private string operatorField;
        
        private string refAlignField;
        
        private string descField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("MeasurePnt", Order=0)]
        public MeasurePntsMeasurePnt[] MeasurePnt {
            get {
                return this.measurePntField;
            }
            set {
                this.measurePntField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public MeasurePntsClassification classification {
            get {
                return this.classificationField;
            }
            set {
                this.classificationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string @operator {
            get {
                return this.operatorField;
            }
            set {
                this.operatorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string refAlign {
            get {
                return this.refAlignField;
            }
            set {
                this.refAlignField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string desc {
            get {
                return this.descField;
            }
            set {
                this.descField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2116.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.nilim.go.jp/ts/main/TSFormControl-4.1")]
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

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string pntName {
            get {
                return this.pntNameField;
            }
            set {
                this.pntNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double controlSect {
            get {
                return this.controlSectField;
            }
            set {
                this.controlSectField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool controlSectSpecified {
            get {
                return this.controlSectFieldSpecified;
            }
            set {
                this.controlSectFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool xSectChg {
            get {
                return this.xSectChgField;
            }
            set {
                this.xSectChgField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool xSectChgSpecified {
            get {
                return this.xSectChgFieldSpecified;
            }
            set {
                this.xSectChgFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string targetPnt {
            get {
                return this.targetPntField;
            }
            set {
                this.targetPntField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double cumulativeDist {
            get {
                return this.cumulativeDistField;
            }
            set {
                this.cumulativeDistField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string buildFormName {
            get {
                return this.buildFormNameField;
            }
            set {
                this.buildFormNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double cLOffset {
            get {
                return this.cLOffsetField;
            }
            set {
                this.cLOffsetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime timeStamp {
            get {
                return this.timeStampField;
            }
            set {
                this.timeStampField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string prismMethod {
            get {
                return this.prismMethodField;
            }
            set {
                this.prismMethodField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string surveySets {
            get {
                return this.surveySetsField;
            }
            set {
                this.surveySetsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string satNum {
            get {
                return this.satNumField;
            }
            set {
                this.satNumField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double rms {
            get {
                return this.rmsField;
            }
            set {
                this.rmsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rmsSpecified {
            get {
                return this.rmsFieldSpecified;
            }
            set {
                this.rmsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string epocNum {
            get {
                return this.epocNumField;
            }
            set {
                this.epocNumField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string desc {
            get {
                return this.descField;
            }
            set {
                this.descField = value;
            }
        }
        
        /// <remarks/>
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
