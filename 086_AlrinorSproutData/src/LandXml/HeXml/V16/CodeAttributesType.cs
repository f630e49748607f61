/*
 * Describes one code attribute: its name and texts, its type and validation settings, and one
 * child element holding its real, text or integer definition. Optional enum and boolean attributes
 * are written only when their Specified flags are true.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V16
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [DesignerCategory("code")]
    [XmlType(Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    [Serializable]
    [XmlRoot(Namespace="http://xml.hexagon.com/schema/HeXML-1.6", IsNullable = true)]
    public class CodeAttributesType
    {
        /// <summary>
        /// The element name follows Item's runtime type, so a CodeAttributesTypeReal writes as
        /// real; reading sets Item to the class that matches the element, and any other type makes
        /// serialization fail.
        /// </summary>
        [XmlElement("real", typeof(CodeAttributesTypeReal))]
        [XmlElement("text", typeof(CodeAttributesTypeText))]
        [XmlElement("integer", typeof(CodeAttributesTypeInteger))]
        public object Item { get; set; }

        [XmlAttribute]
        public string attributeName { get; set; }

        /// <summary>
        /// Nothing here keeps valueType in step with the element kind held in Item.
        /// </summary>
        [XmlAttribute]
        public CodeAttributesTypeValueType valueType { get; set; }

        [XmlIgnore]
        public bool valueTypeSpecified { get; set; }

        [XmlAttribute]
        public CodeAttributesTypeValueRegion valueRegion { get; set; }

        [XmlIgnore]
        public bool valueRegionSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool mustValidate { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string attributeDesc { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string attributeComment { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mustValidateSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool typeSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public AttributeTypes type { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string defaultValue { get; set; }
    }
}
