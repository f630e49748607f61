using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
namespace Alrinor.Sprout.Data.InframodelXml.V400 {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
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
        
        private bool slopeFieldSpecified;
        
        private stateType stateField;
        
        private bool stateFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("Channel", typeof(Channel), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("CircPipe", typeof(CircPipe), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("RectPipe", typeof(RectPipe), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("ElliPipe", typeof(ElliPipe), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("EggPipe", typeof(EggPipe), Order=0)]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public PipeFlow PipeFlow {
            get {
                return this.pipeFlowField;
            }
            set {
                this.pipeFlowField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public PointType Center {
            get {
                return this.centerField;
            }
            set {
                this.centerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Feature", Order=3)]
        public PipeFeature[] Feature {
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
        public string refEnd {
            get {
                return this.refEndField;
            }
            set {
                this.refEndField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string refStart {
            get {
                return this.refStartField;
            }
            set {
                this.refStartField = value;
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
        public double length {
            get {
                return this.lengthField;
            }
            set {
                this.lengthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lengthSpecified {
            get {
                return this.lengthFieldSpecified;
            }
            set {
                this.lengthFieldSpecified = value;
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
        public double slope {
            get {
                return this.slopeField;
            }
            set {
                this.slopeField = value;
                this.slopeFieldSpecified = true;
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
                return this.slopeFieldSpecified;
            }
        }
    }
}
