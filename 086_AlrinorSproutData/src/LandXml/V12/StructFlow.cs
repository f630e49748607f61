namespace Alrinor.Sprout.Data.LandXml.V12
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.landxml.org/schema/LandXML-1.2")]
    [XmlRootAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.2", IsNullable=false)]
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
        
        [XmlElementAttribute("Feature")]
        public Feature[] Feature {
            get {
                return this.featureField;
            }
            set {
                this.featureField = value;
            }
        }

        [XmlAttributeAttribute()]
        public double lossIn {
            get {
                return this.lossInField;
            }
            set {
                this.lossInField = value;
            }
        }

        [XmlAttributeAttribute()]
        public double lossOut {
            get {
                return this.lossOutField;
            }
            set {
                this.lossOutField = value;
            }
        }

        [XmlAttributeAttribute()]
        public string desc {
            get {
                return this.descField;
            }
            set {
                this.descField = value;
            }
        }

        [XmlAttributeAttribute()]
        public double hglIn {
            get {
                return this.hglInField;
            }
            set {
                this.hglInField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool hglInSpecified {
            get {
                return this.hglInFieldSpecified;
            }
            set {
                this.hglInFieldSpecified = value;
            }
        }

        [XmlAttributeAttribute()]
        public double hglOut {
            get {
                return this.hglOutField;
            }
            set {
                this.hglOutField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool hglOutSpecified {
            get {
                return this.hglOutFieldSpecified;
            }
            set {
                this.hglOutFieldSpecified = value;
            }
        }

        [XmlAttributeAttribute()]
        public double localDepression {
            get {
                return this.localDepressionField;
            }
            set {
                this.localDepressionField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool localDepressionSpecified {
            get {
                return this.localDepressionFieldSpecified;
            }
            set {
                this.localDepressionFieldSpecified = value;
            }
        }

        [XmlAttributeAttribute()]
        public double slopeSurf {
            get {
                return this.slopeSurfField;
            }
            set {
                this.slopeSurfField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool slopeSurfSpecified {
            get {
                return this.slopeSurfFieldSpecified;
            }
            set {
                this.slopeSurfFieldSpecified = value;
            }
        }

        [XmlAttributeAttribute()]
        public double slopeGutter {
            get {
                return this.slopeGutterField;
            }
            set {
                this.slopeGutterField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool slopeGutterSpecified {
            get {
                return this.slopeGutterFieldSpecified;
            }
            set {
                this.slopeGutterFieldSpecified = value;
            }
        }

        [XmlAttributeAttribute()]
        public double widthGutter {
            get {
                return this.widthGutterField;
            }
            set {
                this.widthGutterField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool widthGutterSpecified {
            get {
                return this.widthGutterFieldSpecified;
            }
            set {
                this.widthGutterFieldSpecified = value;
            }
        }
    }
}
