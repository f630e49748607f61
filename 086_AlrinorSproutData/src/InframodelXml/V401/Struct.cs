namespace Alrinor.Sprout.Data.InframodelXml.V401 {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public class Struct {
        
        private PointType centerField;
        
        private object itemField;
        
        private ItemChoiceType1 itemElementNameField;
        
        private Invert[] invertField;
        
        private StructFlow structFlowField;
        
        private StructFeature[] featureField;
        
        private string nameField;
        
        private string descField;
        
        private double elevRimField;
        
        private bool elevRimFieldSpecified;
        
        private double elevSumpField;
        
        private bool elevSumpFieldSpecified;
        
        private string oIDField;
        
        private stateType stateField;
        
        public Struct() {
            this.centerField = new PointType();
            this.structFlowField = new StructFlow();
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public PointType Center {
            get {
                return this.centerField;
            }
            set {
                this.centerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("InletStruct", typeof(InletStruct), Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("OutletStruct", typeof(OutletStruct), Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("RectStruct", typeof(RectStruct), Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("Connection", typeof(Connection), Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("CircStruct", typeof(CircStruct), Order=1)]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemChoiceType1 ItemElementName {
            get {
                return this.itemElementNameField;
            }
            set {
                this.itemElementNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Invert", Order=3)]
        public Invert[] Invert {
            get {
                return this.invertField;
            }
            set {
                this.invertField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public StructFlow StructFlow {
            get {
                return this.structFlowField;
            }
            set {
                this.structFlowField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Feature", Order=5)]
        public StructFeature[] Feature {
            get {
                return this.featureField;
            }
            set {
                this.featureField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double elevRim {
            get {
                return this.elevRimField;
            }
            set {
                this.elevRimField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool elevRimSpecified {
            get {
                return this.elevRimFieldSpecified;
            }
            set {
                this.elevRimFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double elevSump {
            get {
                return this.elevSumpField;
            }
            set {
                this.elevSumpField = value;
                this.elevSumpFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string oID {
            get {
                return this.oIDField;
            }
            set {
                this.oIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public stateType state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }

        public bool CenterSpecified {
            get {
                return !object.Equals(this.centerField, null);
            }
        }

        public bool ItemSpecified {
            get {
                return !object.Equals(this.itemField, null);
            }
        }

        public bool ItemElementNameSpecified {
            get {
                return !object.Equals(this.itemElementNameField, null);
            }
        }

        public bool InvertSpecified {
            get {
                return !object.Equals(this.invertField, null);
            }
        }

        public bool StructFlowSpecified {
            get {
                return !object.Equals(this.structFlowField, null);
            }
        }

        public bool FeatureSpecified {
            get {
                return !object.Equals(this.featureField, null);
            }
        }

        public bool nameSpecified {
            get {
                return !object.Equals(this.nameField, null);
            }
        }

        public bool descSpecified {
            get {
                return !object.Equals(this.descField, null);
            }
        }

        public bool elevSumpSpecified {
            get {
                return this.elevSumpFieldSpecified;
            }
        }

        public bool oIDSpecified {
            get {
                return !object.Equals(this.oIDField, null);
            }
        }

        public bool stateSpecified {
            get {
                return !object.Equals(this.stateField, null);
            }
        }
    }
}
