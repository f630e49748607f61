/*
 * Describes a parcel's area code: code, description, colour, group and line style as attributes,
 * plus any number of Attribute child elements.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V13
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.3", IsNullable=false)]
    public partial class HexagonLandXMLParcelAreaCode
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string code { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string codeDesc { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string color { get; set; }

        /// <summary>
        /// XmlSerializer omits style when it equals Solid. On reading, a missing attribute leaves
        /// the enum's zero value, because nothing here assigns Solid, so the two cases agree only
        /// if Solid is that zero member.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(LineStyleType.Solid)]
        public LineStyleType style { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string codeGroup { get; set; }

        /// <summary>
        /// Attribute children repeat directly under AreaCode, with no wrapper element.
        /// </summary>
        [XmlElement("Attribute")]
        public AttributeType[] Attribute { get; set; }
    }
}
