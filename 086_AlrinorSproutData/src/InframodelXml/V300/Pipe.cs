namespace Alrinor.Sprout.Data.InframodelXml.V300 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public class Pipe {
        
        private object itemField;
        
        private PipeFlow pipeFlowField;
        
        private PointType centerField;
        
        private PipeFeature[] featureField;
        
        private string nameField;
        
        private string refEndField;
        
        private string refStartField;
        
        private string descField;
        
        private double lengthField;
        
        private bool lengthFieldSpecified;
        
        private string oIDField;
        
        private double slopeField;
        
        private stateType stateField;
        
        private bool stateFieldSpecified;
        
        /// <remarks/>
        public Pipe() {
            this.pipeFlowField = new PipeFlow();
            this.centerField = new PointType();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Channel", typeof(Channel), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("ElliPipe", typeof(ElliPipe), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("EggPipe", typeof(EggPipe), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("RectPipe", typeof(RectPipe), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("CircPipe", typeof(CircPipe), Order=0)]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public PipeFlow PipeFlow {
            get {
                return this.pipeFlowField;
            }
            set {
                this.pipeFlowField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public PointType Center {
            get {
                return this.centerField;
            }
            set {
                this.centerField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Feature", Order=3)]
        public PipeFeature[] Feature {
            get {
                return this.featureField;
            }
            set {
                this.featureField = value;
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
        public string refEnd {
            get {
                return this.refEndField;
            }
            set {
                this.refEndField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string refStart {
            get {
                return this.refStartField;
            }
            set {
                this.refStartField = value;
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
        public double length {
            get {
                return this.lengthField;
            }
            set {
                this.lengthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lengthSpecified {
            get {
                return this.lengthFieldSpecified;
            }
            set {
                this.lengthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string oID {
            get {
                return this.oIDField;
            }
            set {
                this.oIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double slope {
            get {
                return this.slopeField;
            }
            set {
                this.slopeField = value;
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

        public bool ItemSpecified {
            get {
                return !object.Equals(this.itemField, null);
            }
        }
        
        public bool PipeFlowSpecified {
            get {
                return !object.Equals(this.pipeFlowField, null);
            }
        }
        
        public bool CenterSpecified {
            get {
                return !object.Equals(this.centerField, null);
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
        
        public bool refEndSpecified {
            get {
                return !object.Equals(this.refEndField, null);
            }
        }
        
        public bool refStartSpecified {
            get {
                return !object.Equals(this.refStartField, null);
            }
        }
        
        public bool descSpecified {
            get {
                return !object.Equals(this.descField, null);
            }
        }
        
        public bool oIDSpecified {
            get {
                return !object.Equals(this.oIDField, null);
            }
        }
        
        public bool slopeSpecified {
            get {
                return !object.Equals(this.slopeField, null);
            }
        }
    }
}
