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
    public class RectStruct {
        
        private Feature[] featureField;
        
        private double lengthField;
        
        private double lengthDirField;
        
        private bool lengthDirFieldSpecified;
        
        private double widthField;
        
        private string descField;
        
        private string inletCaseField;
        
        private double lossCoeffField;
        
        private bool lossCoeffFieldSpecified;
        
        private string materialField;
        
        private double thicknessField;
        
        private bool thicknessFieldSpecified;
        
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
        public double length {
            get {
                return this.lengthField;
            }
            set {
                this.lengthField = value;
            }
        }

        [XmlAttributeAttribute()]
        public double lengthDir {
            get {
                return this.lengthDirField;
            }
            set {
                this.lengthDirField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool lengthDirSpecified {
            get {
                return this.lengthDirFieldSpecified;
            }
            set {
                this.lengthDirFieldSpecified = value;
            }
        }

        [XmlAttributeAttribute()]
        public double width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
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
        public string inletCase {
            get {
                return this.inletCaseField;
            }
            set {
                this.inletCaseField = value;
            }
        }

        [XmlAttributeAttribute()]
        public double lossCoeff {
            get {
                return this.lossCoeffField;
            }
            set {
                this.lossCoeffField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool lossCoeffSpecified {
            get {
                return this.lossCoeffFieldSpecified;
            }
            set {
                this.lossCoeffFieldSpecified = value;
            }
        }

        [XmlAttributeAttribute()]
        public string material {
            get {
                return this.materialField;
            }
            set {
                this.materialField = value;
            }
        }

        [XmlAttributeAttribute()]
        public double thickness {
            get {
                return this.thicknessField;
            }
            set {
                this.thicknessField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool thicknessSpecified {
            get {
                return this.thicknessFieldSpecified;
            }
            set {
                this.thicknessFieldSpecified = value;
            }
        }
    }
}
