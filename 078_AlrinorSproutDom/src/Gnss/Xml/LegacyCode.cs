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
    public class LegacyCode
    {

        private string previousField;

        private string newField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string previous
        {
            get
            {
                return this.previousField;
            }
            set
            {
                this.previousField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string @new
        {
            get
            {
                return this.newField;
            }
            set
            {
                this.newField = value;
            }
        }
    }
}
#pragma warning restore 1591
