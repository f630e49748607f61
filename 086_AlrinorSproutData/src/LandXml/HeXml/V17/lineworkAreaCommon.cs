using System;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.7")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.7", IsNullable = true)]
    public class lineworkAreaCommon
    {

        private string lineStyleField;

        private string lineColorField;

        private string lineWidthField;

        private string areaBorderStyleField;

        private string areaBorderColorField;

        private string areaBorderWidthField;

        private string areaShadingStyleField;

        private string areaShadingColorField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string lineStyle
        {
            get
            {
                return this.lineStyleField;
            }
            set
            {
                this.lineStyleField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string lineColor
        {
            get
            {
                return this.lineColorField;
            }
            set
            {
                this.lineColorField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string lineWidth
        {
            get
            {
                return this.lineWidthField;
            }
            set
            {
                this.lineWidthField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string areaBorderStyle
        {
            get
            {
                return this.areaBorderStyleField;
            }
            set
            {
                this.areaBorderStyleField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string areaBorderColor
        {
            get
            {
                return this.areaBorderColorField;
            }
            set
            {
                this.areaBorderColorField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string areaBorderWidth
        {
            get
            {
                return this.areaBorderWidthField;
            }
            set
            {
                this.areaBorderWidthField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string areaShadingStyle
        {
            get
            {
                return this.areaShadingStyleField;
            }
            set
            {
                this.areaShadingStyleField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string areaShadingColor
        {
            get
            {
                return this.areaShadingColorField;
            }
            set
            {
                this.areaShadingColorField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string lineWeight { get; set; }
    }
}
