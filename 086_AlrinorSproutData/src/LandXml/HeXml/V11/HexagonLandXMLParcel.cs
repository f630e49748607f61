namespace Alrinor.Sprout.Data.LandXml.HeXml.V11
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;

    [GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [SerializableAttribute()]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.1")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.1", IsNullable=false)]
    public partial class HexagonLandXMLParcel
    {
        
        private HexagonLandXMLParcelAreaCode areaCodeField;
        
        private Alrinor.Sprout.Data.LandXml.V12.DocFileRef[] onboardImagesField;
        
        private string nameField;
        
        public HexagonLandXMLParcel()
        {
            this.areaCodeField = new HexagonLandXMLParcelAreaCode();
        }
        
        public HexagonLandXMLParcelAreaCode AreaCode
        {
            get
            {
                return this.areaCodeField;
            }
            set
            {
                this.areaCodeField = value;
            }
        }
        
        [XmlArrayItemAttribute("DocFileRef", Namespace="http://www.landxml.org/schema/LandXML-1.2", IsNullable=false)]
        public Alrinor.Sprout.Data.LandXml.V12.DocFileRef[] OnboardImages
        {
            get
            {
                return this.onboardImagesField;
            }
            set
            {
                this.onboardImagesField = value;
            }
        }
        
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
    }
}
