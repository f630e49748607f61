namespace Alrinor.Sprout.Data.LandXml.HeXml.V16
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.6")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLCoordinateSystemProjection
    {

        private object itemField;

        private string nameField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Cassini-SoldnerProjection", typeof(HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection), Order = 0)]
        [System.Xml.Serialization.XmlElementAttribute("CustomizedProjection", typeof(HexagonLandXMLCoordinateSystemProjectionCustomizedProjection), Order = 0)]
        [System.Xml.Serialization.XmlElementAttribute("DoubleStereographicProjection", typeof(HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection), Order = 0)]
        [System.Xml.Serialization.XmlElementAttribute("LambertConformalConicProjection", typeof(HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection), Order = 0)]
        [System.Xml.Serialization.XmlElementAttribute("LambertProjectionWithoutScale", typeof(HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale), Order = 0)]
        [System.Xml.Serialization.XmlElementAttribute("MercatorProjection", typeof(HexagonLandXMLCoordinateSystemProjectionMercatorProjection), Order = 0)]
        [System.Xml.Serialization.XmlElementAttribute("ObliqueMercator", typeof(HexagonLandXMLCoordinateSystemProjectionObliqueMercator), Order = 0)]
        [System.Xml.Serialization.XmlElementAttribute("PolarStereographicProjection", typeof(HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection), Order = 0)]
        [System.Xml.Serialization.XmlElementAttribute("RectifiedSkewedOrthometricProjection", typeof(HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection), Order = 0)]
        [System.Xml.Serialization.XmlElementAttribute("TransverseMercatorProjection", typeof(HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection), Order = 0)]
        [System.Xml.Serialization.XmlElementAttribute("UTMProjection", typeof(HexagonLandXMLCoordinateSystemProjectionUTMProjection), Order = 0)]
        public object Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        private string itemElementNameField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string itemElementName {
            get {
                return this.itemElementNameField;
            }
            set {
                this.itemElementNameField = value;
            }
        }
    }
}
