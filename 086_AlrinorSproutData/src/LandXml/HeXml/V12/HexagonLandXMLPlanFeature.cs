namespace Alrinor.Sprout.Data.LandXml.HeXml.V12
{
    using System;
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.2", IsNullable = false)]
    public partial class HexagonLandXMLPlanFeature
    {

        private HexagonLandXMLPlanFeatureLineCode lineCodeField;

        private Alrinor.Sprout.Data.LandXml.V12.DocFileRef[] onboardImagesField;

        private string nameField;

        public HexagonLandXMLPlanFeature()
        {
            this.lineCodeField = new HexagonLandXMLPlanFeatureLineCode();
        }

        /// <remarks/>
        public HexagonLandXMLPlanFeatureLineCode LineCode
        {
            get
            {
                return this.lineCodeField;
            }
            set
            {
                this.lineCodeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("DocFileRef", Namespace = "http://www.landxml.org/schema/LandXML-1.2", IsNullable = false)]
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

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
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
