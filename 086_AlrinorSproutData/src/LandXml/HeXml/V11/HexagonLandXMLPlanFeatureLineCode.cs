namespace Alrinor.Sprout.Data.LandXml.HeXml.V11
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.1")]
    [XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.1", IsNullable=false)]
    public partial class HexagonLandXMLPlanFeatureLineCode
    {
        
        private Alrinor.Sprout.Data.LandXml.HeXml.V11.AttributeType[] attributeField;
        
        private string codeField;
        
        private string codeDescField;
        
        private string colorField;
        
        private Alrinor.Sprout.Data.LandXml.HeXml.V11.LineStyleType styleField;
        
        private string codeGroupField;

        public HexagonLandXMLPlanFeatureLineCode()
        {
            this.styleField = Alrinor.Sprout.Data.LandXml.HeXml.V11.LineStyleType.Solid;
        }
        
        [XmlElementAttribute("Attribute")]
        public Alrinor.Sprout.Data.LandXml.HeXml.V11.AttributeType[] Attribute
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
        
        [XmlAttributeAttribute()]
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
        
        [XmlAttributeAttribute()]
        [DefaultValue(Alrinor.Sprout.Data.LandXml.HeXml.V11.LineStyleType.Solid)]
        public Alrinor.Sprout.Data.LandXml.HeXml.V11.LineStyleType style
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
