/*
 * Maps the area definition of a code, adding attribute lists and an area colour to the members
 * that lineworkAreaCommon supplies.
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
    public class HexagonLandXMLCodelistCodeGroupCodeAreaCode : lineworkAreaCommon
    {
        /// <summary>
        /// CodeAttributes and AttributeObservationMode both hold CodeAttributesType items, so on
        /// deserialization only the element name decides which array an item is read into.
        /// </summary>
        [XmlElement("CodeAttributes")]
        public CodeAttributesType[] CodeAttributes { get; set; }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string areaColor { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("AttributeObservationMode")]
        public CodeAttributesType[] AttributeObservationMode { get; set; }
    }
}
