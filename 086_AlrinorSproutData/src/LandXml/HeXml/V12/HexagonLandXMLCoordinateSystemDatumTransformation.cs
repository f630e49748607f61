namespace Alrinor.Sprout.Data.LandXml.HeXml.V12
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.2", IsNullable = false)]
    public class HexagonLandXMLCoordinateSystemDatumTransformation
    {
        private Helmert3DTransformationType helmert3DTransformationField;

        private string nameField;

        public HexagonLandXMLCoordinateSystemDatumTransformation()
        {
            this.helmert3DTransformationField = new Helmert3DTransformationType();
        }

        /// <remarks/>
        public Helmert3DTransformationType Helmert3DTransformation
        {
            get
            {
                return this.helmert3DTransformationField;
            }
            set
            {
                this.helmert3DTransformationField = value;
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
