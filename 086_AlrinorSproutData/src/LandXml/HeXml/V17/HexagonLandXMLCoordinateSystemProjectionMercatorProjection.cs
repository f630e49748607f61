using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    [GeneratedCode("System.Xml", "4.0.30319.18408")] [Serializable()] [DesignerCategory("code")] [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.7")] [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.7", IsNullable = false)] public class HexagonLandXMLCoordinateSystemProjectionMercatorProjection
    {
        private double falseEField;
        private double falseNField;
        private double lambda0Field;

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

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double falseEasting { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double falseNorthing { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double centralMeridian { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double r { get; set; }
    }
}
