#pragma warning disable 1591

namespace Alrinor.Sprout.Dom.Gnss.Xml
{
    using System.Xml.Serialization;
	using System.ComponentModel; 

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://surveyvendor.example/sprout/schema/GNSSAntenna-1.0")]
	[DesignerCategoryAttribute("code")] 
    public class IGSCodes
    {
        private LegacyCode[] legacyCodesField;

        private ManufacturerCode[] manufacturerCodesField;

        private AntennaDome[] antennaDomesField;

        [System.Xml.Serialization.XmlArrayAttribute()]
        [System.Xml.Serialization.XmlArrayItemAttribute("LegacyCode", IsNullable=false)]
        public LegacyCode[] LegacyCodes
        {
            get
            {
                return this.legacyCodesField;
            }

            set
            {
                this.legacyCodesField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute()]
        [System.Xml.Serialization.XmlArrayItemAttribute("ManufacturerCode", IsNullable=false)]
        public ManufacturerCode[] ManufacturerCodes
        {
            get
            {
                return this.manufacturerCodesField;
            }

            set
            {
                this.manufacturerCodesField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute()]
        [System.Xml.Serialization.XmlArrayItemAttribute("AntennaDome", IsNullable=false)]
        public AntennaDome[] AntennaDomes
        {
            get
            {
                return this.antennaDomesField;
            }

            set
            {
                this.antennaDomesField = value;
            }
        }
    }
}
#pragma warning restore 1591
