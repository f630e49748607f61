using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V202
{
    [GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace = "http://www.opengis.net/wfs/2.0")]
    public class QueryExpressionTextType {

        public QueryExpressionTextType() {
            this.isPrivateField = false;
        }

        [XmlAnyElementAttribute(Order = 0)]
        [XmlAnyElementAttribute(Namespace = "http://www.opengis.net/wfs/2.0", Order = 0)]
        [XmlChoiceIdentifierAttribute("ItemElementName")]
        public System.Xml.XmlElement Item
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

        public bool ItemSpecified
        {
            get
            {
                return !object.Equals(this.itemField, null);
            }
        }

        [XmlElementAttribute(Order = 1)]
        [XmlIgnoreAttribute()]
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

        public bool ItemElementNameSpecified
        {
            get
            {
                return !object.Equals(this.itemElementNameField, null);
            }
        }

        [XmlTextAttribute()]
        public string[] Text
        {
            get
            {
                return this.textField;
            }
            set
            {
                this.textField = value;
            }
        }

        public bool TextSpecified
        {
            get
            {
                return !object.Equals(this.textField, null);
            }
        }

        [XmlAttributeAttribute()]
        public System.Xml.XmlQualifiedName[] returnFeatureTypes
        {
            get
            {
                return this.returnFeatureTypesField;
            }
            set
            {
                this.returnFeatureTypesField = value;
            }
        }

        public bool returnFeatureTypesSpecified
        {
            get
            {
                return !object.Equals(this.returnFeatureTypesField, null);
            }
        }

        [XmlAttributeAttribute(DataType = "anyURI")]
        public string language
        {
            get
            {
                return this.languageField;
            }
            set
            {
                this.languageField = value;
            }
        }

        public bool languageSpecified
        {
            get
            {
                return !object.Equals(this.languageField, null);
            }
        }

        [XmlAttributeAttribute()]
        [DefaultValueAttribute(false)]
        public bool isPrivate
        {
            get
            {
                return this.isPrivateField;
            }
            set
            {
                this.isPrivateField = value;
            }
        }

        public bool isPrivateSpecified
        {
            get
            {
                return !object.Equals(this.isPrivateField, null);
            }
        }
        private System.Xml.XmlElement itemField;

        private ItemChoiceType itemElementNameField;

        private string[] textField;

        private System.Xml.XmlQualifiedName[] returnFeatureTypesField;

        private string languageField;

        private bool isPrivateField;
    }
}
