#pragma warning disable 1591

namespace Alrinor.Sprout.Dom.Gnss.Xml
{
    using System.Xml.Serialization;
	using System.ComponentModel; 

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://surveyvendor.example/sprout/schema/GNSSAntenna-1.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://surveyvendor.example/sprout/schema/GNSSAntenna-1.0", IsNullable=true)]
	[DesignerCategoryAttribute("code")] 
    public class ManufacturerCode
    {

        private string abbreviationField;

        private string descriptionField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string abbreviation
        {
            get
            {
                return this.abbreviationField;
            }
            set
            {
                this.abbreviationField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string description
        {
            get
            {
                return this.descriptionField;
            }
            set
            {
                this.descriptionField = value;
            }
        }
    }
}
#pragma warning restore 1591
