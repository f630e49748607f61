namespace Alrinor.Sprout.Data.NilimXml.V40 {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2116.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.nilim.go.jp/ts/main/TSFormControl-4.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.nilim.go.jp/ts/main/TSFormControl-4.0", IsNullable=false)]
    public class SurveyRefPnt {
        
        private SurveyRefPntRefType refTypeField;
        
        private string pntNameField;
        
        private double targetHeightField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public SurveyRefPntRefType refType {
            get {
                return this.refTypeField;
            }
            set {
                this.refTypeField = value;
            }
        }
        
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
        public double targetHeight {
            get {
                return this.targetHeightField;
            }
            set {
                this.targetHeightField = value;
            }
        }
    }
}
