namespace Alrinor.Sprout.Data.NilimXml.V40 {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2116.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.nilim.go.jp/ts/main/TSFormControl-4.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.nilim.go.jp/ts/main/TSFormControl-4.0", IsNullable=false)]
    public class MeasurePnts {
        
        private MeasurePntsMeasurePnt[] measurePntField;
        
        private MeasurePntsClassification classificationField;
        
        private string operatorField;
        
        private string refAlignField;
        
        private string descField;
        
        [System.Xml.Serialization.XmlElementAttribute("MeasurePnt", Order=0)]
        public MeasurePntsMeasurePnt[] MeasurePnt {
            get {
                return this.measurePntField;
            }
            set {
                this.measurePntField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public MeasurePntsClassification classification {
            get {
                return this.classificationField;
            }
            set {
                this.classificationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string @operator {
            get {
                return this.operatorField;
            }
            set {
                this.operatorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string refAlign {
            get {
                return this.refAlignField;
            }
            set {
                this.refAlignField = value;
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
    }
}
