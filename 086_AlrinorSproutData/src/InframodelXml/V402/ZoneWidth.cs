namespace Alrinor.Sprout.Data.InframodelXml.V402 {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public class ZoneWidth {
        
        private Feature[] itemsField;
        
        private double staStartField;
        
        private double staEndField;
        
        private double startWidthField;
        
        private double endWidthField;
        
        private bool endWidthFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("Feature", Order=0)]
        public Feature[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        public bool ItemsSpecified {
            get {
                return this.itemsField != null;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double staStart {
            get {
                return this.staStartField;
            }
            set {
                this.staStartField = value;
            }
        }
        
        public bool staStartSpecified {
            get {
                return !object.Equals(this.staStartField, null);
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double staEnd {
            get {
                return this.staEndField;
            }
            set {
                this.staEndField = value;
            }
        }
        
        public bool staEndSpecified {
            get {
                return !object.Equals(this.staEndField, null);
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double startWidth {
            get {
                return this.startWidthField;
            }
            set {
                this.startWidthField = value;
            }
        }
        
        public bool startWidthSpecified {
            get {
                return !object.Equals(this.startWidthField, null);
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double endWidth {
            get {
                return this.endWidthField;
            }
            set {
                this.endWidthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool endWidthSpecified {
            get {
                return this.endWidthFieldSpecified;
            }
            set {
                this.endWidthFieldSpecified = value;
            }
        }
    }
}
