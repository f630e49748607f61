namespace Alrinor.Sprout.Data.LandXml.V11
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [Serializable]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.landxml.org/schema/LandXML-1.1")]
    [XmlRootAttribute(Namespace = "http://www.landxml.org/schema/LandXML-1.1", IsNullable = false)]
    public class Contours
    {
        private Contour[] contourField;

        private Feature[] featureField;

        [XmlElementAttribute("Contour")]
        public Contour[] Contour
        {
            get
            {
                return this.contourField;
            }
            set
            {
                this.contourField = value;
            }
        }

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
    }

    [GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [Serializable]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.landxml.org/schema/LandXML-1.1")]
    [XmlRootAttribute(Namespace = "http://www.landxml.org/schema/LandXML-1.1", IsNullable = false)]
    public class Contour
    {
        private string pntList2DField;

        private Feature[] featureField;

        private double elevField;

        [XmlElementAttribute()]
        public string PntList2D
        {
            get
            {
                return this.pntList2DField;
            }
            set
            {
                this.pntList2DField = value;
            }
        }

        [XmlElement("Feature")]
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
    }
}
