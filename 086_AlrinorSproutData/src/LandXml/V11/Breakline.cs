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
    public class Breakline
    {
        private string itemField;

        private Feature[] featureField;

        private breakLineType brkTypeField;

        private bool brkTypeFieldSpecified;

        private string descField;

        private string nameField;

        private stateType stateField;

        private bool stateFieldSpecified;

        private ItemChoiceType itemElementNameField;

        [XmlElement("PntList2D", typeof(string))]
        [XmlElement("PntList3D", typeof(string))]
        [XmlChoiceIdentifierAttribute("ItemElementName")]
        public string Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute("ItemElementName")]
        public ItemChoiceType ItemElementName
        {
            get
            {
                return this.itemElementNameField;
            }
            set
            {
                this.itemElementNameField = value;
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
        public breakLineType brkType
        {
            get
            {
                return this.brkTypeField;
            }
            set
            {
                this.brkTypeField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool brkTypeSpecified
        {
            get
            {
                return this.brkTypeFieldSpecified;
            }
            set
            {
                this.brkTypeFieldSpecified = value;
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
