using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

#pragma warning disable 1591

namespace Alrinor.Sprout.Data.LandXml.HeXml.V12
{
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.2")]
    [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.2", IsNullable = false)]
    [GeneratedCode("System.Xml", "4.0.30319.450")]
    public partial class HexagonLandXMLParcelAreaCode
    {
        private AttributeType[] attributeField;

        private string codeField;

        private string codeDescField;

        private string colorField;

        private LineStyleType styleField;

        private string codeGroupField;

        public HexagonLandXMLParcelAreaCode()
        {
            this.styleField = LineStyleType.Solid;
        }

        [XmlElement("Attribute")]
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

        [XmlAttribute]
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

        [XmlAttribute]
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

        [XmlAttribute]
        public string color
        {
            get
            {
                return this.colorField;
            }
            set
            {
                this.colorField = value;
            }
        }

        [DefaultValue(LineStyleType.Solid)]
        [XmlAttribute]
        public LineStyleType style
        {
            get
            {
                return this.styleField;
            }
            set
            {
                this.styleField = value;
            }
        }

        [XmlAttribute]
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
