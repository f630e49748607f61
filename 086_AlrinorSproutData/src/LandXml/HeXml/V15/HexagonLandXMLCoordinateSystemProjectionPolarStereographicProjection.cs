using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V15
{
    [GeneratedCode("System.Xml", "4.0.30319.450")]
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.5")]
    [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.5", IsNullable = false)]
    public partial class HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection
    {
        private double falseEField;

        private double falseNField;

        private double lambda0Field;

        private double phi0Field;

        private double scale0Field;

        [XmlAttribute]
        public double falseE
        {
            get
            {
                return falseEField;
            }
            set
            {
                falseEField = value;
            }
        }

        [XmlAttribute]
        public double falseN
        {
            get
            {
                return falseNField;
            }
            set
            {
                falseNField = value;
            }
        }

        [XmlAttribute]
        public double lambda0
        {
            get
            {
                return lambda0Field;
            }
            set
            {
                lambda0Field = value;
            }
        }

        [XmlAttribute]
        public double phi0
        {
            get
            {
                return phi0Field;
            }
            set
            {
                phi0Field = value;
            }
        }

        [XmlAttribute]
        public double scale0
        {
            get
            {
                return scale0Field;
            }
            set
            {
                scale0Field = value;
            }
        }
    }
}
