namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLApplicationResultsApplicationTPSSetupResults : ApplicationType
    {
        
        private string tPSSetupUniqueIDField;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string TPSSetupUniqueID {
            get {
                return this.tPSSetupUniqueIDField;
            }
            set {
                this.tPSSetupUniqueIDField = value;
            }
        }
    }
}
