#pragma warning disable 1591

namespace Alrinor.Sprout.Dom.Gnss.Xml
{
    using System.Xml.Serialization;
	using System.ComponentModel; 

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://surveyvendor.example/sprout/schema/GNSSAntenna-1.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://surveyvendor.example/sprout/schema/GNSSAntenna-1.0", IsNullable=false)]
	[DesignerCategoryAttribute("code")] 
    public class Corrections
    {

        private RowType[] rowField;

        [System.Xml.Serialization.XmlElementAttribute("Row", Order=0)]
        public RowType[] Row
        {
            get
            {
                return this.rowField;
            }
            set
            {
                this.rowField = value;
            }
        }
    }
}

#pragma warning restore 1591
