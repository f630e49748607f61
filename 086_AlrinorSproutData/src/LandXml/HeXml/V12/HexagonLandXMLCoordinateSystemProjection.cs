namespace Alrinor.Sprout.Data.LandXml.HeXml.V12
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.2", IsNullable = false)]
    public class HexagonLandXMLCoordinateSystemProjection
    {
        private object itemField;

        private string nameField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Cassini-SoldnerProjection", typeof(HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection))]
        [System.Xml.Serialization.XmlElementAttribute("CustomizedProjection", typeof(HexagonLandXMLCoordinateSystemProjectionCustomizedProjection))]
        [System.Xml.Serialization.XmlElementAttribute("DoubleStereographicProjection", typeof(HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection))]
        [System.Xml.Serialization.XmlElementAttribute("LambertConformalConicProjection", typeof(HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection))]
        [System.Xml.Serialization.XmlElementAttribute("LambertProjectionWithoutScale", typeof(HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale))]
        [System.Xml.Serialization.XmlElementAttribute("MercatorProjection", typeof(HexagonLandXMLCoordinateSystemProjectionMercatorProjection))]
        [System.Xml.Serialization.XmlElementAttribute("ObliqueMercator", typeof(HexagonLandXMLCoordinateSystemProjectionObliqueMercator))]
        [System.Xml.Serialization.XmlElementAttribute("PolarStereographicProjection", typeof(HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection))]
        [System.Xml.Serialization.XmlElementAttribute("RectifiedSkewedOrthometricProjection", typeof(HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection))]
        [System.Xml.Serialization.XmlElementAttribute("TransverseMercatorProjection", typeof(HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection))]
        [System.Xml.Serialization.XmlElementAttribute("UTMProjection", typeof(HexagonLandXMLCoordinateSystemProjectionUTMProjection))]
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
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.2", IsNullable = false)]
    public partial class HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection
    {
        private double falseEField;

        private double falseNField;

        private double lambda0Field;

        private double phi0Field;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double falseE
        {
            get
            {
                return this.falseEField;
            }
            set
            {
                this.falseEField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double falseN
        {
            get
            {
                return this.falseNField;
            }
            set
            {
                this.falseNField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double lambda0
        {
            get
            {
                return this.lambda0Field;
            }
            set
            {
                this.lambda0Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double phi0
        {
            get
            {
                return this.phi0Field;
            }
            set
            {
                this.phi0Field = value;
            }
        }
    }
}
