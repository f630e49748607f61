namespace Alrinor.Sprout.Data.InframodelXml.V402 {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public class ZoneCutFill {
        
        private Feature[] itemsField;
        
        private double staStartField;
        
        private double staEndField;
        
        private double cutSlopeField;
        
        private bool cutSlopeFieldSpecified;
        
        private double fillSlopeField;
        
        private bool fillSlopeFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("Feature", Order=0)]
        public Feature[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double staEnd {
            get {
                return this.staEndField;
            }
            set {
                this.staEndField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double cutSlope {
            get {
                return this.cutSlopeField;
            }
            set {
                this.cutSlopeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cutSlopeSpecified {
            get {
                return this.cutSlopeFieldSpecified;
            }
            set {
                this.cutSlopeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double fillSlope {
            get {
                return this.fillSlopeField;
            }
            set {
                this.fillSlopeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fillSlopeSpecified {
            get {
                return this.fillSlopeFieldSpecified;
            }
            set {
                this.fillSlopeFieldSpecified = value;
            }
        }

        public bool ItemsSpecified {
            get {
                return !object.Equals(this.itemsField, null);
            }
        }
        
        public bool staStartSpecified {
            get {
                return !object.Equals(this.staStartField, null);
            }
        }
        
        public bool staEndSpecified {
            get {
                return !object.Equals(this.staEndField, null);
            }
        }
    }
}
