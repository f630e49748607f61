/*
 * Holds lineCode elements for HeXML 1.8 serialization.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    public class HexagonLandXMLCodeLineCode2D
    {
        /// <summary>
        /// Items repeat directly under the parent, with no wrapping array element.
        /// </summary>
        [XmlElement("lineCode")]
        public CodeAttributesType[] lineCode { get; set; }
    }
}
