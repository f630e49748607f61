/*
 * Maps the point definition of a code. It holds attribute lists, a linework hint, and the point's
 * own code and type. It also carries two separate sets of styling, one for the line (pattern,
 * weight, color) and one for the point symbol.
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
    public class HexagonLandXMLCodelistCodeGroupCodePointCode : lineworkAreaCommon
    {
        [XmlElement("CodeAttributes")]
        public CodeAttributesType[] CodeAttributes { get; set; }

        [XmlAttribute]
        public string codeLinework { get; set; }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string code { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string type { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string pattern { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string weight { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string color { get; set; }

        /// <summary>
        /// The symbol attributes are distinct from pattern, weight and color above, so setting one
        /// set never changes the other; all are strings, and any left null is left out of the XML.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string symbolPattern { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string symbolWeight { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string symbolColor { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string symbolFillColor { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string symbolStyle { get; set; }
    }
}
