namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.Serializable()]
    public class HexagonLandXMLCoordinateSystemProjectionCustomizedProjection {
        
        private CustomizedProjectionKind customizedProjectionKindField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CustomizedProjectionKind customizedProjectionKind {
            get {
                return this.customizedProjectionKindField;
            }
            set {
                this.customizedProjectionKindField = value;
            }
        }
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement[] Any { get; set; }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CustomizedProjectionKind projectionType { get; set; }
    }
}
