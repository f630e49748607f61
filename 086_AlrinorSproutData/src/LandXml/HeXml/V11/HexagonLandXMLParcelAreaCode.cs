/*
 * Maps a parcel's area code: the code, description, group, colour and style attributes, plus
 * repeated Attribute children. HeXml11.Members.cs adds upper-case variants of the code,
 * description and group attributes.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V11
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace="http://xml.hexagon.com/schema/HeXML-1.1")]
    [XmlRoot(Namespace="http://xml.hexagon.com/schema/HeXML-1.1", IsNullable = false)]
    public partial class HexagonLandXMLParcelAreaCode
    {
        [XmlElement("Attribute")]
        public AttributeType[] Attribute { get; set; }

        [XmlAttribute]
        public string code { get; set; }

        [XmlAttribute]
        public string codeDesc { get; set; }

        [XmlAttribute]
        public string color { get; set; }

        /// <summary>
        /// On writing, a style equal to Solid is left out. DefaultValue does not set the property,
        /// so an absent attribute leaves the enum's zero value.
        /// </summary>
        [DefaultValue(LineStyleType.Solid)]
        [XmlAttribute]
        public LineStyleType style { get; set; }

        [XmlAttribute]
        public string codeGroup { get; set; }
    }
}
