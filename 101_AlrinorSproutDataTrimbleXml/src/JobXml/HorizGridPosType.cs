namespace Alrinor.Sprout.Data.TrimbleXml.JobXml {
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class horizGridPosType {
        
        private string northField;
        
        private string eastField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string North {
            get {
                return this.northField;
            }
            set {
                this.northField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string East {
            get {
                return this.eastField;
            }
            set {
                this.eastField = value;
            }
        }
        
        public bool NorthSpecified {
            get {
                return !object.Equals(this.northField, null);
            }
        }
        
        public bool EastSpecified {
            get {
                return !object.Equals(this.eastField, null);
            }
        }
    }
}
