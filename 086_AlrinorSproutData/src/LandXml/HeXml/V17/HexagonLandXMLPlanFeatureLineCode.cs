/*
 * Binds a plan feature's line code: code identifiers, colour and style attributes, and two sets of
 * AttributeType children.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [Serializable]
    [XmlType(AnonymousType = true, Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [DesignerCategory("code")]
    [XmlRoot(Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable = false)]
    public class HexagonLandXMLPlanFeatureLineCode
    {
        /// <summary>
        /// Because XML matching is case-sensitive, Attribute here and attributes below are separate
        /// element names.
        /// </summary>
        [XmlElement("Attribute")]
        public AttributeType[] Attribute { get; set; }

        [XmlAttribute]
        public string code { get; set; }

        [XmlAttribute]
        public string codeDesc { get; set; }

        [XmlAttribute]
        public string color { get; set; }

        /// <summary>
        /// The attribute is left out when writing Solid, and a missing attribute reads as Solid.
        /// </summary>
        [DefaultValue(LineStyleType.Solid)]
        [XmlAttribute]
        public LineStyleType style { get; set; }

        [XmlAttribute]
        public string codeGroup { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("attributes")]
        public AttributeType[] attributes { get; set; }

        /// <summary>
        /// codeLinework has no default and no Specified flag, so it is always written. A missing
        /// attribute reads as Solid, the enum's zero value.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public LineStyleType codeLinework { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string codeId { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string type { get; set; }
    }
}
