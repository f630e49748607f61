using System.Xml.Serialization;
using System.ComponentModel;
namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.9", IsNullable = false)]
    [DesignerCategory("code")]
    public partial class HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection
    {

        private double falseEField;

        private double falseNField;

        private double lambda0Field;

        private double phi0Field;

        private double scale0Field;

        private double phiField;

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

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double scale0
        {
            get
            {
                return this.scale0Field;
            }
            set
            {
                this.scale0Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double phi
        {
            get
            {
                return this.phiField;
            }
            set
            {
                this.phiField = value;
            }
        }
    }
}
