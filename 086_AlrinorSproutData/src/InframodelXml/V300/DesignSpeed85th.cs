namespace Alrinor.Sprout.Data.InframodelXml.V300 {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public class DesignSpeed85th {
        
        private FeatureType[] itemsField;
        
        private double staStartField;
        
        private bool staStartFieldSpecified;
        
        private double staEndField;
        
        private bool staEndFieldSpecified;
        
        private sideofRoadType sideofRoadField;
        
        private bool sideofRoadFieldSpecified;
        
        private double speedField;
        
        private bool speedFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("Feature", Order=0)]
        public FeatureType[] Items {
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
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool staStartSpecified {
            get {
                return this.staStartFieldSpecified;
            }
            set {
                this.staStartFieldSpecified = value;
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
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool staEndSpecified {
            get {
                return this.staEndFieldSpecified;
            }
            set {
                this.staEndFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public sideofRoadType sideofRoad {
            get {
                return this.sideofRoadField;
            }
            set {
                this.sideofRoadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sideofRoadSpecified {
            get {
                return this.sideofRoadFieldSpecified;
            }
            set {
                this.sideofRoadFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double speed {
            get {
                return this.speedField;
            }
            set {
                this.speedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool speedSpecified {
            get {
                return this.speedFieldSpecified;
            }
            set {
                this.speedFieldSpecified = value;
            }
        }
        
        public bool ItemsSpecified {
            get {
                return !object.Equals(this.itemsField, null);
            }
        }
    }
}
