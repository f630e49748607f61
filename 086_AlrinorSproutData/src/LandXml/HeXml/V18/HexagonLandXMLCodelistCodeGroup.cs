/*
 * Maps one group of codes in an HeXML 1.8 codelist for XmlSerializer: the group's name,
 * description and activation flag are attributes, and each member code is a repeated Code child
 * element.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [XmlRoot(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable = false)]
    public class HexagonLandXMLCodelistCodeGroup
    {
        [XmlElement("Code")]
        public HexagonLandXMLCodelistCodeGroupCode[] Code { get; set; }

        [XmlAttribute]
        public string codeGroupName { get; set; }

        /// <summary>
        /// This bool has no Specified partner, so it is always written, and a group that never had
        /// it set writes false.
        /// </summary>
        [XmlAttribute]
        public bool activatedOnInstrument { get; set; }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string codeGroupDescription { get; set; }
    }
}
