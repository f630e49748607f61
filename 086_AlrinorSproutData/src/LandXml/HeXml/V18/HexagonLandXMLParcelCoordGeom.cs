namespace Alrinor.Sprout.Data.LandXml.HeXml.V18 {
    using System.Xml.Serialization;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=false)]
    public class HexagonLandXMLParcelCoordGeom {
        
        private object[] itemsField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("BestFitCurve", typeof(HexagonLandXMLParcelCoordGeomBestFitCurve), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Spline", typeof(HexagonLandXMLParcelCoordGeomSpline), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Curve", typeof(HexagonLandXMLParcelCoordGeomCurve), Order=0)]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string desc { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string oID { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName", Order=1)]
        public ItemsChoiceType2[] ItemsElementName { get; set; }
    }
}
