namespace Alrinor.Sprout.Data.NilimXml.V40 {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2116.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.nilim.go.jp/ts/main/TSFormControl-4.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.nilim.go.jp/ts/main/TSFormControl-4.0", IsNullable=false)]
    public class SurveySetsSurveyPosition {
        
        private string pntNameField;
        
        private double setHeightField;
        
        private bool setHeightFieldSpecified;
        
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
        public double setHeight {
            get {
                return this.setHeightField;
            }
            set {
                this.setHeightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool setHeightSpecified {
            get {
                return this.setHeightFieldSpecified;
            }
            set {
                this.setHeightFieldSpecified = value;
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
