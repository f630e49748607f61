using Alrinor.Sprout.Data.LandXml.V12;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V18 {
    using System.Xml.Serialization;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=false)]
    public class HexagonLandXMLParcelCoordGeomCurve {
        
        private Alrinor.Sprout.Data.LandXml.V12.PointType[] itemsField;
        
        private ItemsChoiceType2[] itemsElementNameField;
        
        private string oIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("End", typeof(Alrinor.Sprout.Data.LandXml.V12.PointType), Namespace="http://www.landxml.org/schema/LandXML-1.2", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Mid", typeof(Alrinor.Sprout.Data.LandXml.V12.PointType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Start", typeof(Alrinor.Sprout.Data.LandXml.V12.PointType), Namespace="http://www.landxml.org/schema/LandXML-1.2", Order=0)]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public Alrinor.Sprout.Data.LandXml.V12.PointType[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName", Order=1)]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType2[] ItemsElementName {
            get {
                return this.itemsElementNameField;
            }
            set {
                this.itemsElementNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string oID {
            get {
                return this.oIDField;
            }
            set {
                this.oIDField = value;
            }
        }
    }
}
