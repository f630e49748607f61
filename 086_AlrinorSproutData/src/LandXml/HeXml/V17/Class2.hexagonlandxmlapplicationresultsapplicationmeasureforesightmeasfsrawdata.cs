namespace Alrinor.Sprout.Data.LandXml.HeXml.V17 {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable=false)]
    public class HexagonLandXMLApplicationResultsApplicationMeasureForesightMeasFsRawData {
        
        private string measFsMeasPointIDField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string measFsMeasPointID {
            get {
                return this.measFsMeasPointIDField;
            }
            set {
                this.measFsMeasPointIDField = value;
            }
        }
    }
}
