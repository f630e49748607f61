using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;


namespace Alrinor.Sprout.Data.LandXml.HeXml.V12
{
    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.2")]
    [XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.2", IsNullable = false)]
    public partial class HexagonLandXMLAlignmentsRRStringLineLayer
    {
        private string nameField;
        private string inclStringlinesField;
        private string centreLineField;
        private string excludedField;
        private bool? sortedField;
        private string valueField;

        /// <remarks/>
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

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string inclStringlines
        {
            get
            {
                return this.inclStringlinesField;
            }
            set
            {
                this.inclStringlinesField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string centreLine
        {
            get
            {
                return this.centreLineField;
            }
            set
            {
                this.centreLineField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string excluded
        {
            get
            {
                return this.excludedField;
            }
            set
            {
                this.excludedField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public bool sorted
        {
            get
            {
                if ((this.sortedField.HasValue == false))
                {
                    return false;
                }
                return this.sortedField.Value;
            }
            set
            {
                this.sortedField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool sortedSpecified
        {
            get
            {
                return this.sortedField.HasValue;
            }
            set
            {
                if ((value == false))
                {
                    this.sortedField = default(bool?);
                }
            }
        }

        /// <remarks/>
        [XmlTextAttribute()]
        public string Value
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
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.2")]
    [XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.2", IsNullable = false)]
    public class HexagonLandXMLFreeCode
    {
        private AttributeType[] attributeField;
        private System.DateTime timeStampField;
        private string codeField;
        private string codeDescField;
        private string codeGroupField;

        /// <remarks/>
        [XmlElementAttribute("Attribute")]
        public AttributeType[] Attribute
        {
            get
            {
                return this.attributeField;
            }
            set
            {
                this.attributeField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public System.DateTime timeStamp
        {
            get
            {
                return this.timeStampField;
            }
            set
            {
                this.timeStampField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string code
        {
            get
            {
                return this.codeField;
            }
            set
            {
                this.codeField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string codeDesc
        {
            get
            {
                return this.codeDescField;
            }
            set
            {
                this.codeDescField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string codeGroup
        {
            get
            {
                return this.codeGroupField;
            }
            set
            {
                this.codeGroupField = value;
            }
        }
    }
}
