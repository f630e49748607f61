namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    public class HexagonLandXMLApplicationResultsApplicationTPSSetupResults : ApplicationType {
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
