using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    [GeneratedCode("System.Xml", "4.0.30319.18408")] [Serializable()] [DesignerCategory("code")] [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.7")] [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.7", IsNullable = false)] public class HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection
    {
        private double falseEField;
        private double falseNField;
        private double lambda0Field;
        private double phi0Field;
        private double angleField;
        private AngleChoiceType angleChoiceField;
        private double scale0Field;
        private bool rectifyField;

        [XmlAttribute()] public double falseE
        {
            get => falseEField;
            set => falseEField = value;
        }

        [XmlAttribute()] public double falseN
        {
            get => falseNField;
            set => falseNField = value;
        }

        [XmlAttribute()] public double lambda0
        {
            get => lambda0Field;
            set => lambda0Field = value;
        }

        [XmlAttribute()] public double phi0
        {
            get => phi0Field;
            set => phi0Field = value;
        }

        [XmlAttribute()] public double angle
        {
            get => angleField;
            set => angleField = value;
        }

        [XmlAttribute()] public AngleChoiceType angleChoice
        {
            get => angleChoiceField;
            set => angleChoiceField = value;
        }

        [XmlAttribute()] public double scale0
        {
            get => scale0Field;
            set => scale0Field = value;
        }

        [XmlAttribute()] public bool rectify
        {
            get => rectifyField;
            set => rectifyField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double alpha { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public AngleChoiceType type { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double azimuth { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double k { get; set; }
    }
}
