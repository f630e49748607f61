namespace Alrinor.Sprout.Data.LandXml.HeXml.V16
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.6")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale
    {

        private double falseEField;

        private double falseNField;

        private double lambda0Field;

        private double phi0Field;

        private double phi1Field;

        private double phi2Field;
        /// <summary>
        /// 假E
        /// </summary>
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
        /// <summary>
        /// 假N
        /// </summary>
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
        /// <summary>
        /// 中央子午线
        /// </summary>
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
        /// <summary>
        /// 第一标准纬度
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double phi1
        {
            get
            {
                return this.phi1Field;
            }
            set
            {
                this.phi1Field = value;
            }
        }
        /// <summary>
        /// 第二标准纬度
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double phi2
        {
            get
            {
                return this.phi2Field;
            }
            set
            {
                this.phi2Field = value;
            }
        }

        private double radiusField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double radius {
            get {
                return this.radiusField;
            }
            set {
                this.radiusField = value;
            }
        }

        private double lon0Field;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double lon0 {
            get {
                return this.lon0Field;
            }
            set {
                this.lon0Field = value;
            }
        }
    }
}
