namespace Alrinor.Sprout.Data.LandXml.HeXml.V16
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.6")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection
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

        private double latOriginField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double latOrigin {
            get {
                return this.latOriginField;
            }
            set {
                this.latOriginField = value;
            }
        }

        private double longOriginCentralField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double longOriginCentral {
            get {
                return this.longOriginCentralField;
            }
            set {
                this.longOriginCentralField = value;
            }
        }

        private double falsingNorthingField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double falsingNorthing {
            get {
                return this.falsingNorthingField;
            }
            set {
                this.falsingNorthingField = value;
            }
        }

        private double falsingEastingField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double falsingEasting {
            get {
                return this.falsingEastingField;
            }
            set {
                this.falsingEastingField = value;
            }
        }

        private double centerLatitudeField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CenterLatitude {
            get {
                return this.centerLatitudeField;
            }
            set {
                this.centerLatitudeField = value;
            }
        }
    }
}
