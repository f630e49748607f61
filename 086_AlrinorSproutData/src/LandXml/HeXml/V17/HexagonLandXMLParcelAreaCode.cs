/*
 * Maps one HeXML 1.7 element onto a plain class that XmlSerializer fills when reading and walks
 * when writing. Each public property is bound either to an XML attribute or to repeated child
 * elements. There is no logic, so the class holds nothing beyond what was read or set.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable=false)]
    public class HexagonLandXMLParcelAreaCode
    {
        /// <summary>
        /// Each AttributeType in the array becomes one Attribute child element, in array order. A
        /// null array writes none, and reading XML without such children leaves the property null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Attribute")]
        public AttributeType[] Attribute { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string code { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string codeDesc { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string color { get; set; }

        /// <summary>
        /// XmlSerializer leaves the style attribute out when its value equals Solid, so Solid and a
        /// missing attribute read back the same.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(LineStyleType.Solid)]
        public LineStyleType style { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string codeGroup { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string codeIndex { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string codeDescription { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("CodeAttribute")]
        public AttributeType[] CodeAttribute { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string areaColor { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string areaShadingStyle { get; set; }

        /// <summary>
        /// codeLevel has no default and no Specified flag, so it is always written, and a missing
        /// attribute reads as 0.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int codeLevel { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string desc { get; set; }
    }
}
