using Alrinor.Sprout.Data.LandXml.V12;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V18 {
    using System.Xml.Serialization;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=false)]
    public class HexagonLandXMLParcelCoordGeomBestFitCurve {
        
        private object itemField;

        private ItemChoiceType2 itemElementNameField;

        private string oIDField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PntList3D", typeof(string), Namespace="http://www.landxml.org/schema/LandXML-1.2", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Chain", typeof(Alrinor.Sprout.Data.LandXml.V12.Chain), Namespace="http://www.landxml.org/schema/LandXML-1.2", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("PntList2D", typeof(string), Namespace="http://www.landxml.org/schema/LandXML-1.2", Order=0)]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemChoiceType2 ItemElementName {
            get {
                return this.itemElementNameField;
            }
            set {
                this.itemElementNameField = value;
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
