/*
 * Maps a line code definition on top of lineworkAreaCommon, adding repeated CodeAttributes
 * elements and a featureStyle child.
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
    public class HexagonLandXMLCodelistCodeGroupCodeLineCode : lineworkAreaCommon
    {
        [XmlElement("CodeAttributes")]
        public CodeAttributesType[] CodeAttributes { get; set; }

        /// <summary>
        /// No name or type is given, so the element is named featureStyle and its value is handled
        /// as an untyped object.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute()]
        public object featureStyle { get; set; }
    }
}
