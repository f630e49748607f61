using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    [GeneratedCode("System.Xml", "4.0.30319.18408")] [Serializable()] [DesignerCategory("code")] [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.7")] [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.7", IsNullable = false)] public class HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation
    {
        private Helmert2DTransformationType helmert2DTransformationField;
        private Approx1DTransformationType approx1DTransformationField;
        private HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair[] commonPointPairField;

        [XmlElement(Order = 0)] public Helmert2DTransformationType Helmert2DTransformation
        {
            get => helmert2DTransformationField;
            set => helmert2DTransformationField = value;
        }

        [XmlElement(Order = 1)] public Approx1DTransformationType Approx1DTransformation
        {
            get => approx1DTransformationField;
            set => approx1DTransformationField = value;
        }

        [XmlElement("CommonPointPair", Order = 2)] public HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair[] CommonPointPair
        {
            get => commonPointPairField;
            set => commonPointPairField = value;
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public object type { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public object @object { get; set; }
    }
}
