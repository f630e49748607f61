namespace Alrinor.Sprout.Data.InframodelXml.V402 {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public class ZoneHinge {
        
        private Feature[] itemsField;
        
        private double staStartField;
        
        private double staEndField;
        
        private zoneHingeType hingeTypeField;
        
        private int zonePriorityRefField;
        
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
                return !object.Equals(this.itemsField, null);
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
        public zoneHingeType hingeType {
            get {
                return this.hingeTypeField;
            }
            set {
                this.hingeTypeField = value;
            }
        }
        
        public bool hingeTypeSpecified {
            get {
                return !object.Equals(this.hingeTypeField, null);
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int zonePriorityRef {
            get {
                return this.zonePriorityRefField;
            }
            set {
                this.zonePriorityRefField = value;
            }
        }
        
        public bool zonePriorityRefSpecified {
            get {
                return !object.Equals(this.zonePriorityRefField, null);
            }
        }
    }
}
