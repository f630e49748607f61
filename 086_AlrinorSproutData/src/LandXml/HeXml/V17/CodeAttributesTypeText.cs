/*
 * Defines a text code attribute with an optional choice list and a text attribute.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [XmlType(AnonymousType = true, Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [DesignerCategory("code")]
    [Serializable]
    [XmlRoot(Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    public class CodeAttributesTypeText
    {
        /// <summary>
        /// Typed directly, so only a textChoiceList element fills it; null writes nothing.
        /// </summary>
        [XmlElement("textChoiceList")]
        public CodeAttributesTypeTextTextChoiceList Item { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string text { get; set; }
    }
}
