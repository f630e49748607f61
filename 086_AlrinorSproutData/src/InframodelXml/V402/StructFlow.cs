namespace Alrinor.Sprout.Data.InframodelXml.V402 {
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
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

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FeatureSpecified {
            get {
                return !object.Equals(featureField,null);
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lossInSpecified {
            get {
                return !object.Equals(lossInField, null);
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lossOutSpecified {
            get {
                return !object.Equals(lossOutField, null);
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool descSpecified
        {
            get
            {
                return !object.Equals(descField, null);
            }
        }
    }
}
