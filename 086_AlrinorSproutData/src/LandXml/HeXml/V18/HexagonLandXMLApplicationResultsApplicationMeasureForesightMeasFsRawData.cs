namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using System.CodeDom.Compiler;
    
    [GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=false)]
    public class HexagonLandXMLApplicationResultsApplicationMeasureForesightMeasFsRawData {
        
        private string measFsMeasPointIDField;
        
        [XmlAttributeAttribute()]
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
