/*
 * Maps one code of a codelist group: text attributes name and describe it, and a single child
 * element carries its line, point, area or free definition.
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
    public class HexagonLandXMLCodelistCodeGroupCode
    {
        /// <summary>
        /// XmlSerializer picks the element name from the runtime type of Item, e.g. a
        /// HexagonLandXMLCodelistCodeGroupCodeAreaCode instance is written as AreaCode. An object
        /// of any other type makes serialization fail, and null writes no child at all.
        /// </summary>
        [XmlElement("LineCode", typeof(HexagonLandXMLCodelistCodeGroupCodeLineCode))]
        [XmlElement("PointCode", typeof(HexagonLandXMLCodelistCodeGroupCodePointCode))]
        [XmlElement("AreaCode", typeof(HexagonLandXMLCodelistCodeGroupCodeAreaCode))]
        [XmlElement("FreeCode", typeof(HexagonLandXMLCodelistCodeGroupCodeFreeCode))]
        public object Item { get; set; }

        [XmlAttribute]
        public string codeName { get; set; }

        [XmlAttribute]
        public string codeDesc { get; set; }

        [XmlAttribute]
        public string codeType { get; set; }

        [XmlAttribute]
        public string quickCodeValue { get; set; }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string codeID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string codeValue { get; set; }
    }
}
