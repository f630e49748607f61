#pragma warning disable 1591

namespace Alrinor.Sprout.Data.InframodelXml.V401 {
    using System.Xml.Serialization;

    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public class Invert
    {
        private string descField;
        
        private double elevField;
        
        private inOut flowDirField;
        
        private string refPipeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string desc
        {
            get
            {
                return this.descField;
            }
            set
            {
                this.descField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double elev
        {
            get
            {
                return this.elevField;
            }
            set
            {
                this.elevField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public inOut flowDir
        {
            get
            {
                return this.flowDirField;
            }
            set
            {
                this.flowDirField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string refPipe
        {
            get
            {
                return this.refPipeField;
            }
            set
            {
                this.refPipeField = value;
            }
        }

        /// <remarks/>
        public bool descSpecified
        {
            get
            {
                return !object.Equals(descField, null);
            }
        }

        /// <remarks/>
        public bool elevSpecified
        {
            get
            {
                return !object.Equals(elevField, null);
            }
        }

        /// <remarks/>
        public bool flowDirSpecified
        {
            get
            {
                return !object.Equals(flowDirField, null);
            }
        }

        /// <remarks/>
        public bool refPipeSpecified
        {
            get
            {
                return !object.Equals(refPipeField, null);
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public class StructFlow
    {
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Feature", Order=0)]
        public Feature[] Feature
        {
            get
            {
                return this.featureField;
            }
            set
            {
                this.featureField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double lossIn
        {
            get
            {
                return this.lossInField;
            }
            set
            {
                this.lossInField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double lossOut
        {
            get
            {
                return this.lossOutField;
            }
            set
            {
                this.lossOutField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string desc
        {
            get
            {
                return this.descField;
            }
            set
            {
                this.descField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double hglIn
        {
            get
            {
                return this.hglInField;
            }
            set
            {
                this.hglInField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hglInSpecified
        {
            get
            {
                return this.hglInFieldSpecified;
            }
            set
            {
                this.hglInFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double hglOut
        {
            get
            {
                return this.hglOutField;
            }
            set
            {
                this.hglOutField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hglOutSpecified
        {
            get
            {
                return this.hglOutFieldSpecified;
            }
            set
            {
                this.hglOutFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double localDepression
        {
            get
            {
                return this.localDepressionField;
            }
            set
            {
                this.localDepressionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool localDepressionSpecified
        {
            get
            {
                return this.localDepressionFieldSpecified;
            }
            set
            {
                this.localDepressionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double slopeSurf
        {
            get
            {
                return this.slopeSurfField;
            }
            set
            {
                this.slopeSurfField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slopeSurfSpecified
        {
            get
            {
                return this.slopeSurfFieldSpecified;
            }
            set
            {
                this.slopeSurfFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double slopeGutter
        {
            get
            {
                return this.slopeGutterField;
            }
            set
            {
                this.slopeGutterField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slopeGutterSpecified
        {
            get
            {
                return this.slopeGutterFieldSpecified;
            }
            set
            {
                this.slopeGutterFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double widthGutter
        {
            get
            {
                return this.widthGutterField;
            }
            set
            {
                this.widthGutterField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool widthGutterSpecified
        {
            get
            {
                return this.widthGutterFieldSpecified;
            }
            set
            {
                this.widthGutterFieldSpecified = value;
            }
        }

        /// <remarks/>
        public bool FeatureSpecified
        {
            get
            {
                return !object.Equals(featureField, null);
            }
        }

        /// <remarks/>
        public bool lossInSpecified
        {
            get
            {
                return !object.Equals(lossInField, null);
            }
        }

        /// <remarks/>
        public bool lossOutSpecified
        {
            get
            {
                return !object.Equals(lossOutField, null);
            }
        }

        /// <remarks/>
        public bool descSpecified
        {
            get
            {
                return !object.Equals(descField, null);
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public class StructFeature : InframodelAbstractFeatureType
    {
        private StructFeatureProperty[] propertyField;
        
        private DocFileRef[] docFileRefField;
        
        private Feature[] featureField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Property", Order=0)]
        public StructFeatureProperty[] Property
        {
            get
            {
                return this.propertyField;
            }
            set
            {
                this.propertyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DocFileRef", Order=1)]
        public DocFileRef[] DocFileRef
        {
            get
            {
                return this.docFileRefField;
            }
            set
            {
                this.docFileRefField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Feature", Order=2)]
        public Feature[] Feature
        {
            get
            {
                return this.featureField;
            }
            set
            {
                this.featureField = value;
            }
        }

        /// <remarks/>
        public bool PropertySpecified
        {
            get
            {
                return !object.Equals(propertyField, null);
            }
        }

        /// <remarks/>
        public bool DocFileRefSpecified
        {
            get
            {
                return !object.Equals(docFileRefField, null);
            }
        }

        /// <remarks/>
        public bool FeatureSpecified
        {
            get
            {
                return !object.Equals(featureField, null);
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public class StructFeatureProperty
    {
        private string labelField;
        
        private string valueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string label
        {
            get
            {
                return this.labelField;
            }
            set
            {
                this.labelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }

        /// <remarks/>
        public bool labelSpecified
        {
            get
            {
                return !object.Equals(labelField, null);
            }
        }

        /// <remarks/>
        public bool valueSpecified
        {
            get
            {
                return !object.Equals(valueField, null);
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public class Pipes
    {
        public Pipes()
        {
            this.unitsField = new Units();
        }
        
        private Units unitsField;
        
        private Pipe[] pipeField;
        
        private Feature[] featureField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Units Units
        {
            get
            {
                return this.unitsField;
            }
            set
            {
                this.unitsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Pipe", Order=1)]
        public Pipe[] Pipe
        {
            get
            {
                return this.pipeField;
            }
            set
            {
                this.pipeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Feature", Order=2)]
        public Feature[] Feature
        {
            get
            {
                return this.featureField;
            }
            set
            {
                this.featureField = value;
            }
        }

        /// <remarks/>
        public bool UnitsSpecified
        {
            get
            {
                return !object.Equals(unitsField, null);
            }
        }

        /// <remarks/>
        public bool PipeSpecified
        {
            get
            {
                return !object.Equals(pipeField, null);
            }
        }

        /// <remarks/>
        public bool FeatureSpecified
        {
            get
            {
                return !object.Equals(featureField, null);
            }
        }
    }
}

#pragma warning restore 1591
