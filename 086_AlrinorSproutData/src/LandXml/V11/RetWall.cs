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
    public class RetWall
    {
        private RetWallPnt[] retWallPntField;

        private Feature[] featureField;

        private string descField;

        private string nameField;

        private stateType stateField;

        private bool stateFieldSpecified;

        [XmlElementAttribute("RetWallPnt")]
        public RetWallPnt[] RetWallPnt
        {
            get
            {
                return this.retWallPntField;
            }
            set
            {
                this.retWallPntField = value;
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
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        [XmlAttributeAttribute()]
        public stateType state
        {
            get
            {
                return this.stateField;
            }
            set
            {
                this.stateField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool stateSpecified
        {
            get
            {
                return this.stateFieldSpecified;
            }
            set
            {
                this.stateFieldSpecified = value;
            }
        }
    }
}
