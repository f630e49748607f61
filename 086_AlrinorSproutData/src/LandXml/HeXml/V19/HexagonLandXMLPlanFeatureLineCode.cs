namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Xml.Serialization;

    /// <summary>
    /// Describes the line code of a plan feature.
    /// </summary>
    [XmlType(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", AnonymousType=true)]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [XmlRoot(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=false)]
    [DesignerCategory("code")]
    [Serializable]
    public partial class HexagonLandXMLPlanFeatureLineCode
    {
        private AttributeType[] attributeField;
        private string codeField;
        private string codeDescField;
        private string colorField;
        private LineStyleType styleField;
        private string codeGroupField;

        /// <summary>
        /// Initializes a new instance of the <see cref="HexagonLandXMLPlanFeatureLineCode"/> class.
        /// </summary>
        public HexagonLandXMLPlanFeatureLineCode()
        {
            this.styleField = LineStyleType.Solid;
        }

        /// <summary>
        /// Gets or sets the Attribute element.
        /// </summary>
        [XmlElement("Attribute", Order=0)]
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

        /// <summary>
        /// Gets or sets the code attribute.
        /// </summary>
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

        /// <summary>
        /// Gets or sets the codeDesc attribute.
        /// </summary>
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

        /// <summary>
        /// Gets or sets the color attribute.
        /// </summary>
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

        /// <summary>
        /// Gets or sets the style attribute.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(LineStyleType.Solid)]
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

        /// <summary>
        /// Gets or sets the codeGroup attribute.
        /// </summary>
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
