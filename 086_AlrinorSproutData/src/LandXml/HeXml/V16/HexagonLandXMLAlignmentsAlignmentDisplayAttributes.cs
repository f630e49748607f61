/*
 * Holds display settings for an alignment as HeXML 1.6 attributes read and written by
 * XmlSerializer; every value is text except lineStyle, which maps to the imported LineStyleType
 * enum.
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
    public class HexagonLandXMLAlignmentsAlignmentDisplayAttributes
    {
        [XmlAttribute]
        public string lineColor { get; set; }

        /// <summary>
        /// Kept as a string mapped to xsd:integer, so the text passes through without becoming a
        /// CLR number.
        /// </summary>
        [XmlAttribute(DataType = "integer")]
        public string lineWidth { get; set; }

        /// <summary>
        /// Has no Specified flag, so it is always written, with the enum default when never set.
        /// </summary>
        [XmlAttribute]
        public LineStyleType lineStyle { get; set; }

        [XmlAttribute]
        public string lineName { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string color { get; set; }
    }
}
