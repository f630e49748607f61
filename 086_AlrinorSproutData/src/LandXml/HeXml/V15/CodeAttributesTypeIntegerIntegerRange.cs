namespace Alrinor.Sprout.Data.LandXml.HeXml.V15 {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    public partial class CodeAttributesTypeIntegerIntegerRange {
        
        private string integerRangeFromField;
        
        private string integerRangeToField;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string integerRangeFrom {
            get {
                return this.integerRangeFromField;
            }
            set {
                this.integerRangeFromField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string integerRangeTo {
            get {
                return this.integerRangeToField;
            }
            set {
                this.integerRangeToField = value;
            }
        }
    }
}
