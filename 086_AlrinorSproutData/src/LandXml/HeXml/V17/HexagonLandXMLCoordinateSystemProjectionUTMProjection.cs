using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    [GeneratedCode("System.Xml", "4.0.30319.18408")] [Serializable()] [DesignerCategory("code")] [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.7")] [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.7", IsNullable = false)] public class HexagonLandXMLCoordinateSystemProjectionUTMProjection
    {
        private HemisphereType hemisphereField;
        private string zoneNumberField;

        [XmlAttribute()] public HemisphereType hemisphere
        {
            get => hemisphereField;
            set => hemisphereField = value;
        }

        [XmlAttribute(DataType = "integer")] public string zoneNumber
        {
            get => zoneNumberField;
            set => zoneNumberField = value;
        }
    }
}
