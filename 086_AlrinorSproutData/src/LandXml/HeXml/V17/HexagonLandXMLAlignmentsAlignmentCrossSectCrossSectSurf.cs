/*
 * Maps one surface entry of a cross-section to XML. It holds a vertex name, its connections, two
 * string attributes, and an extra child element in the untyped Item.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [XmlRoot(Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable = false)]
    public class HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurf
    {
        [XmlElement()]
        public string RRVertexName { get; set; }

        [XmlElement()]
        public HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurfRRVertexConnections RRVertexConnections { get; set; }

        [XmlAttribute]
        public string name { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string crossSectSurf { get; set; }

        /// <summary>
        /// As an object element, Item is written with an xsi:type naming its runtime type. A type
        /// the serializer was not told about makes serialization fail.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute()]
        public object Item { get; set; }
    }
}
