using System;
using System.ComponentModel;
using System.CodeDom.Compiler;
using System.Xml.Serialization;


namespace Alrinor.Sprout.Data.LandXml.V12
{
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
    [XmlRootAttribute(Namespace = "http://www.landxml.org/schema/LandXML-1.2", IsNullable = false)]
    public class RectPipe
    {
        private Feature[] featureField;

        private double heightField;

        private double widthField;

        private string descField;

        private double hazenWilliamsField;

        private bool hazenWilliamsFieldSpecified;

        private double manningsField;

        private bool manningsFieldSpecified;

        private string materialField;

        private double thicknessField;

        private bool thicknessFieldSpecified;

        [XmlElementAttribute("Feature")]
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

        [XmlAttributeAttribute()]
        public double height
        {
            get
            {
                return this.heightField;
            }
            set
            {
                this.heightField = value;
            }
        }

        [XmlAttributeAttribute()]
        public double width
        {
            get
            {
                return this.widthField;
            }
            set
            {
                this.widthField = value;
            }
        }

        [XmlAttributeAttribute()]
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

        [XmlAttributeAttribute()]
        public double hazenWilliams
        {
            get
            {
                return this.hazenWilliamsField;
            }
            set
            {
                this.hazenWilliamsField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool hazenWilliamsSpecified
        {
            get
            {
                return this.hazenWilliamsFieldSpecified;
            }
            set
            {
                this.hazenWilliamsFieldSpecified = value;
            }
        }

        [XmlAttributeAttribute()]
        public double mannings
        {
            get
            {
                return this.manningsField;
            }
            set
            {
                this.manningsField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool manningsSpecified
        {
            get
            {
                return this.manningsFieldSpecified;
            }
            set
            {
                this.manningsFieldSpecified = value;
            }
        }

        [XmlAttributeAttribute()]
        public string material
        {
            get
            {
                return this.materialField;
            }
            set
            {
                this.materialField = value;
            }
        }

        [XmlAttributeAttribute()]
        public double thickness
        {
            get
            {
                return this.thicknessField;
            }
            set
            {
                this.thicknessField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool thicknessSpecified
        {
            get
            {
                return this.thicknessFieldSpecified;
            }
            set
            {
                this.thicknessFieldSpecified = value;
            }
        }
    }
}
