using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    [GeneratedCode("System.Xml", "4.0.30319.18408")] [Serializable()] [DesignerCategory("code")] [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.7")] [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.7", IsNullable = false)] public class HexagonLandXMLCoordinateSystemProjectedTransformation
    {
        private HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation hybrid3DTransformationField;
        private string nameField;

        [XmlElement(Order = 0)] public HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation Hybrid3DTransformation
        {
            get => hybrid3DTransformationField;
            set => hybrid3DTransformationField = value;
        }

        [XmlAttribute()] public string name
        {
            get => nameField;
            set => nameField = value;
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation Item { get; set; }
    }
}
