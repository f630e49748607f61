/*
 * Describes a feature's line code: the code, color, style, code group, coding scheme and two
 * description attributes, plus repeated Attribute child elements.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V16
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [Serializable]
    [XmlType(AnonymousType = true, Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    [DesignerCategory("code")]
    [XmlRoot(Namespace="http://xml.hexagon.com/schema/HeXML-1.6", IsNullable = false)]
    public class HexagonLandXMLPlanFeatureLineCode
    {
        /// <summary>
        /// The Attribute elements repeat directly under this element, with no wrapper.
        /// </summary>
        [XmlElement("Attribute")]
        public AttributeType[] Attribute { get; set; }

        [XmlAttribute]
        public string code { get; set; }

        [XmlAttribute]
        public string color { get; set; }

        /// <summary>
        /// A Solid style is left out when written and is assumed when the attribute is absent on
        /// read.
        /// </summary>
        [DefaultValue(LineStyleType.Solid)]
        [XmlAttribute]
        public LineStyleType style { get; set; }

        [XmlAttribute]
        public string codeGroup { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string codingSchemeName { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string desc { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string description { get; set; }
    }
}
