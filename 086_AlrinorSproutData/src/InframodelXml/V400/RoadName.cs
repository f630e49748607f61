namespace Alrinor.Sprout.Data.InframodelXml.V400 {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public class RoadName {
        
        private string roadNameTypeField;
        
        private string roadNameField;
        
        private string roadNameSuffixField;
        
        private string roadTypeField;
        
        private string[] pclRefField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string roadNameType {
            get {
                return this.roadNameTypeField;
            }
            set {
                this.roadNameTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string roadName {
            get {
                return this.roadNameField;
            }
            set {
                this.roadNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string roadNameSuffix {
            get {
                return this.roadNameSuffixField;
            }
            set {
                this.roadNameSuffixField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string roadType {
            get {
                return this.roadTypeField;
            }
            set {
                this.roadTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string[] pclRef {
            get {
                return this.pclRefField;
            }
            set {
                this.pclRefField = value;
            }
        }
        
        public bool roadNameTypeSpecified {
            get {
                return !object.Equals(this.roadNameTypeField, null);
            }
        }
        
        public bool roadNameSpecified {
            get {
                return !object.Equals(this.roadNameField, null);
            }
        }
        
        public bool roadNameSuffixSpecified {
            get {
                return !object.Equals(this.roadNameSuffixField, null);
            }
        }
        
        public bool roadTypeSpecified {
            get {
                return !object.Equals(this.roadTypeField, null);
            }
        }
        
        public bool pclRefSpecified {
            get {
                return !object.Equals(this.pclRefField, null);
            }
        }
    }
}
