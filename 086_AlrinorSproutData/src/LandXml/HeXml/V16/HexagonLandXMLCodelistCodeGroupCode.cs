/*
 * Maps one code entry. At most one LineCode, PointCode, AreaCode or FreeCode child is held in
 * Item, and the code's descriptive values are carried as string attributes.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V16
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    [XmlRoot(Namespace="http://xml.hexagon.com/schema/HeXML-1.6", IsNullable = false)]
    public class HexagonLandXMLCodelistCodeGroupCode
    {
        /// <summary>
        /// On read, the element name picks the type. On write, the runtime type of Item picks the
        /// element name, and assigning an object of a type not listed here makes serialization
        /// fail.
        /// </summary>
        [XmlElement("LineCode", typeof(HexagonLandXMLCodelistCodeGroupCodeLineCode))]
        [XmlElement("PointCode", typeof(HexagonLandXMLCodelistCodeGroupCodePointCode))]
        [XmlElement("AreaCode", typeof(HexagonLandXMLCodelistCodeGroupCodeAreaCode))]
        [XmlElement("FreeCode", typeof(HexagonLandXMLCodelistCodeGroupCodeFreeCode))]
        public object Item { get; set; }

        /// <summary>
        /// All of these attributes are strings, so a null value is left out of the output rather
        /// than written empty.
        /// </summary>
        [XmlAttribute]
        public string codeName { get; set; }

        [XmlAttribute]
        public string codeDesc { get; set; }

        [XmlAttribute]
        public string quickCodeValue { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string StandardizedCode { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string codeValue { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string codeComment { get; set; }
    }
}
