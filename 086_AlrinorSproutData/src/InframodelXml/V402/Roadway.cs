namespace Alrinor.Sprout.Data.InframodelXml.V402 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public class Roadway {
        
        private object[] itemsField;
        
        private ItemsChoiceType3[] itemsElementNameField;
        
        private string nameField;
        
        private string[] alignmentRefsField;
        
        private string[] surfaceRefsField;
        
        private string[] gradeModelRefsField;
        
        private double staStartField;
        
        private bool staStartFieldSpecified;
        
        private double staEndField;
        
        private bool staEndFieldSpecified;
        
        private string descField;
        
        private roadTerrainType roadTerrainField;
        
        private bool roadTerrainFieldSpecified;
        
        private stateType stateField;
        
        private bool stateFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Feature", typeof(Feature), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("BridgeElement", typeof(BridgeElement), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Classification", typeof(Classification), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("CrashData", typeof(CrashData), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("DecisionSightDistance", typeof(DecisionSightDistance), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Lanes", typeof(Lanes), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("NoPassingZone", typeof(NoPassingZone), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("PlanFeature", typeof(PlanFeature), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Roadside", typeof(Roadside), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Speeds", typeof(Speeds), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("TrafficVolume", typeof(TrafficVolume), Order=0)]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName", Order=1)]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType3[] ItemsElementName {
            get {
                return this.itemsElementNameField;
            }
            set {
                this.itemsElementNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string[] alignmentRefs {
            get {
                return this.alignmentRefsField;
            }
            set {
                this.alignmentRefsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string[] surfaceRefs {
            get {
                return this.surfaceRefsField;
            }
            set {
                this.surfaceRefsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string[] gradeModelRefs {
            get {
                return this.gradeModelRefsField;
            }
            set {
                this.gradeModelRefsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double staStart {
            get {
                return this.staStartField;
            }
            set {
                this.staStartField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool staStartSpecified {
            get {
                return this.staStartFieldSpecified;
            }
            set {
                this.staStartFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double staEnd {
            get {
                return this.staEndField;
            }
            set {
                this.staEndField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool staEndSpecified {
            get {
                return this.staEndFieldSpecified;
            }
            set {
                this.staEndFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string desc {
            get {
                return this.descField;
            }
            set {
                this.descField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public roadTerrainType roadTerrain {
            get {
                return this.roadTerrainField;
            }
            set {
                this.roadTerrainField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool roadTerrainSpecified {
            get {
                return this.roadTerrainFieldSpecified;
            }
            set {
                this.roadTerrainFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public stateType state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stateSpecified {
            get {
                return this.stateFieldSpecified;
            }
            set {
                this.stateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool ItemsSpecified {
            get {
                return !object.Equals(this.itemsField, null);
            }
        }
        
        /// <remarks/>
        public bool ItemsElementNameSpecified {
            get {
                return !object.Equals(this.itemsElementNameField, null);
            }
        }
        
        /// <remarks/>
        public bool nameSpecified {
            get {
                return !object.Equals(this.nameField, null);
            }
        }
        
        /// <remarks/>
        public bool alignmentRefsSpecified {
            get {
                return !object.Equals(this.alignmentRefsField, null);
            }
        }
        
        /// <remarks/>
        public bool surfaceRefsSpecified {
            get {
                return !object.Equals(this.surfaceRefsField, null);
            }
        }
        
        /// <remarks/>
        public bool gradeModelRefsSpecified {
            get {
                return !object.Equals(this.gradeModelRefsField, null);
            }
        }
        
        /// <remarks/>
        public bool descSpecified {
            get {
                return !object.Equals(this.descField, null);
            }
        }
    }
}
