/*
 * Describes one code attribute: a choice child element fixes whether it is real, text or integer.
 * Further attributes name and type it, several of them gated by Specified flags, for XmlSerializer
 * in HeXML 1.8.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [DesignerCategory("code")]
    [XmlType(Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [Serializable]
    [XmlRoot(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable = true)]
    public class CodeAttributesType
    {
        /// <summary>
        /// On read, the element name picks the class; on write, the runtime class picks the element
        /// name. Assigning any other type makes serialization fail.
        /// </summary>
        [XmlElement("real", typeof(CodeAttributesTypeReal))]
        [XmlElement("text", typeof(CodeAttributesTypeText))]
        [XmlElement("integer", typeof(CodeAttributesTypeInteger))]
        public object Item { get; set; }

        [XmlAttribute]
        public string attributeName { get; set; }

        [XmlAttribute]
        public AttributeTypes attributeType { get; set; }

        /// <summary>
        /// This flag must be true alongside attributeType for the attribute to be written; reading
        /// sets it when the attribute is present.
        /// </summary>
        [XmlIgnore]
        public bool attributeTypeSpecified { get; set; }

        [XmlAttribute]
        public CodeAttributesTypeValueType valueType { get; set; }

        [XmlIgnore]
        public bool valueTypeSpecified { get; set; }

        [XmlAttribute]
        public CodeAttributesTypeValueRegion valueRegion { get; set; }

        [XmlIgnore]
        public bool valueRegionSpecified { get; set; }
        /// <summary>
        /// Kept as raw text with no parsing; null omits the attribute.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string attributeValueRequired { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }

        /// <summary>
        /// attributeKind and attributeType share a type but are separate attributes, each with its
        /// own flag.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public AttributeTypes attributeKind { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool attributeKindSpecified { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool defaultValueSpecified { get; set; }
    }
}
