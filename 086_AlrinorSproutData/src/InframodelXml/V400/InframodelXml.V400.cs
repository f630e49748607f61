#pragma warning disable CS1591

namespace Alrinor.Sprout.Data.InframodelXml.V400 {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public class Invert {
        
        private string descField;
        
        private double elevField;
        
        private inOut flowDirField;
        
        private string refPipeField;
        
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
        public double elev {
            get {
                return this.elevField;
            }
            set {
                this.elevField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public inOut flowDir {
            get {
                return this.flowDirField;
            }
            set {
                this.flowDirField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string refPipe {
            get {
                return this.refPipeField;
            }
            set {
                this.refPipeField = value;
            }
        }
        
        public bool descSpecified {
            get {
                return !object.Equals(this.descField, null);
            }
        }
        
        public bool elevSpecified {
            get {
                return !object.Equals(this.elevField, null);
            }
        }
        
        public bool flowDirSpecified {
            get {
                return !object.Equals(this.flowDirField, null);
            }
        }
        
        public bool refPipeSpecified {
            get {
                return !object.Equals(this.refPipeField, null);
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public class StructFeature : InframodelAbstractFeatureType {
        
        private StructFeatureProperty[] propertyField;
        
        private DocFileRef[] docFileRefField;
        
        private Feature[] featureField;
        
        [System.Xml.Serialization.XmlElementAttribute("Property", Order=0)]
        public StructFeatureProperty[] Property {
            get {
                return this.propertyField;
            }
            set {
                this.propertyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("DocFileRef", Order=1)]
        public DocFileRef[] DocFileRef {
            get {
                return this.docFileRefField;
            }
            set {
                this.docFileRefField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Feature", Order=2)]
        public Feature[] Feature {
            get {
                return this.featureField;
            }
            set {
                this.featureField = value;
            }
        }
        
        public bool PropertySpecified {
            get {
                return !object.Equals(this.propertyField, null);
            }
        }
        
        public bool DocFileRefSpecified {
            get {
                return !object.Equals(this.docFileRefField, null);
            }
        }
        
        public bool FeatureSpecified {
            get {
                return !object.Equals(this.featureField, null);
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public class StructFlow {
        
        private Feature[] featureField;
        
        private double lossInField;
        
        private double lossOutField;
        
        private string descField;
        
        private double hglInField;
        
        private bool hglInFieldSpecified;
        
        private double hglOutField;
        
        private bool hglOutFieldSpecified;
        
        private double localDepressionField;
        
        private bool localDepressionFieldSpecified;
        
        private double slopeSurfField;
        
        private bool slopeSurfFieldSpecified;
        
        private double slopeGutterField;
        
        private bool slopeGutterFieldSpecified;
        
        private double widthGutterField;
        
        private bool widthGutterFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("Feature", Order=0)]
        public Feature[] Feature {
            get {
                return this.featureField;
            }
            set {
                this.featureField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double lossIn {
            get {
                return this.lossInField;
            }
            set {
                this.lossInField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double lossOut {
            get {
                return this.lossOutField;
            }
            set {
                this.lossOutField = value;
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
        public double hglIn {
            get {
                return this.hglInField;
            }
            set {
                this.hglInField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hglInSpecified {
            get {
                return this.hglInFieldSpecified;
            }
            set {
                this.hglInFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double hglOut {
            get {
                return this.hglOutField;
            }
            set {
                this.hglOutField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hglOutSpecified {
            get {
                return this.hglOutFieldSpecified;
            }
            set {
                this.hglOutFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double localDepression {
            get {
                return this.localDepressionField;
            }
            set {
                this.localDepressionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool localDepressionSpecified {
            get {
                return this.localDepressionFieldSpecified;
            }
            set {
                this.localDepressionFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double slopeSurf {
            get {
                return this.slopeSurfField;
            }
            set {
                this.slopeSurfField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slopeSurfSpecified {
            get {
                return this.slopeSurfFieldSpecified;
            }
            set {
                this.slopeSurfFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double slopeGutter {
            get {
                return this.slopeGutterField;
            }
            set {
                this.slopeGutterField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slopeGutterSpecified {
            get {
                return this.slopeGutterFieldSpecified;
            }
            set {
                this.slopeGutterFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double widthGutter {
            get {
                return this.widthGutterField;
            }
            set {
                this.widthGutterField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool widthGutterSpecified {
            get {
                return this.widthGutterFieldSpecified;
            }
            set {
                this.widthGutterFieldSpecified = value;
            }
        }
        
        public bool FeatureSpecified {
            get {
                return !object.Equals(this.featureField, null);
            }
        }
        
        public bool lossInSpecified {
            get {
                return !object.Equals(this.lossInField, null);
            }
        }
        
        public bool lossOutSpecified {
            get {
                return !object.Equals(this.lossOutField, null);
            }
        }
        
        public bool descSpecified {
            get {
                return !object.Equals(this.descField, null);
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public class StructFeatureProperty {
        
        private string labelField;

        private string valueField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string label {
            get {
                return this.labelField;
            }
            set {
                this.labelField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }

        public bool labelSpecified {
            get {
                return !object.Equals(this.labelField, null);
            }
        }
        
        public bool valueSpecified {
            get {
                return !object.Equals(this.valueField, null);
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public class Pipes {
        
        private Units unitsField;

        private Pipe[] pipeField;

        private Feature[] featureField;

        public Pipes() {
            this.unitsField = new Units();
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Units Units {
            get {
                return this.unitsField;
            }
            set {
                this.unitsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Pipe", Order=1)]
        public Pipe[] Pipe {
            get {
                return this.pipeField;
            }
            set {
                this.pipeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Feature", Order=2)]
        public Feature[] Feature {
            get {
                return this.featureField;
            }
            set {
                this.featureField = value;
            }
        }

        public bool UnitsSpecified {
            get {
                return !object.Equals(this.unitsField, null);
            }
        }
        
        public bool PipeSpecified {
            get {
                return !object.Equals(this.pipeField, null);
            }
        }
        
        public bool FeatureSpecified {
            get {
                return !object.Equals(this.featureField, null);
            }
        }
    }
}

#pragma warning restore CS1591
