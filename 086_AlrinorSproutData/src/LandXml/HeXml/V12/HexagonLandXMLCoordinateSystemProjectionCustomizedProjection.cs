namespace Alrinor.Sprout.Data.LandXml.HeXml.V12
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.2", IsNullable = false)]
    public class HexagonLandXMLCoordinateSystemProjectionCustomizedProjection
    {
        private CustomizedProjectionKind customizedProjectionKindField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CustomizedProjectionKind customizedProjectionKind
        {
            get
            {
                return this.customizedProjectionKindField;
            }
            set
            {
                this.customizedProjectionKindField = value;
            }
        }
    }
}
