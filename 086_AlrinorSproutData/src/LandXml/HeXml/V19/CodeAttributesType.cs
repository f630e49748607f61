using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://xml.hexagon.com/schema/HeXML-1.9")]
    [Serializable]
    [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.9", IsNullable = true)]
    public partial class CodeAttributesType
    {
        private object itemField;

        private string attributeNameField;

        private AttributeTypes attributeTypeField;

        private bool attributeTypeFieldSpecified;

        private CodeAttributesTypeValueType valueTypeField;

        private bool valueTypeFieldSpecified;

        private CodeAttributesTypeValueRegion valueRegionField;

        private bool valueRegionFieldSpecified;

        [XmlElement("real", typeof(CodeAttributesTypeReal), Order = 0)]
        [XmlElement("text", typeof(CodeAttributesTypeText), Order = 0)]
        [XmlElement("integer", typeof(CodeAttributesTypeInteger), Order = 0)]
        public object Item
        {
            get
            {
                return itemField;
            }
            set
            {
                itemField = value;
            }
        }

        [XmlAttribute]
        public string attributeName
        {
            get
            {
                return attributeNameField;
            }
            set
            {
                attributeNameField = value;
            }
        }

        [XmlAttribute]
        public AttributeTypes attributeType
        {
            get
            {
                return attributeTypeField;
            }
            set
            {
                attributeTypeField = value;
            }
        }

        [XmlIgnore]
        public bool attributeTypeSpecified
        {
            get
            {
                return attributeTypeFieldSpecified;
            }
            set
            {
                attributeTypeFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public CodeAttributesTypeValueType valueType
        {
            get
            {
                return valueTypeField;
            }
            set
            {
                valueTypeField = value;
            }
        }

        [XmlIgnore]
        public bool valueTypeSpecified
        {
            get
            {
                return valueTypeFieldSpecified;
            }
            set
            {
                valueTypeFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public CodeAttributesTypeValueRegion valueRegion
        {
            get
            {
                return valueRegionField;
            }
            set
            {
                valueRegionField = value;
            }
        }

        [XmlIgnore]
        public bool valueRegionSpecified
        {
            get
            {
                return valueRegionFieldSpecified;
            }
            set
            {
                valueRegionFieldSpecified = value;
            }
        }
    }
}
