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
    public class HexagonLandXMLApplicationResultsApplicationGeneric : ApplicationType {
        
        private HexagonLandXMLApplicationResultsApplicationGenericGenericApplResult[] genericApplResultField;
        
        [XmlElementAttribute("GenericApplResult", Order=0)]
        public HexagonLandXMLApplicationResultsApplicationGenericGenericApplResult[] GenericApplResult{
            get{
                return this.genericApplResultField;
            }
            set {
                this.genericApplResultField = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string codeFormat { get; set; }
    }
    
}
