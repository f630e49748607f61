/*
 * Defines a text code attribute with an optional choice list and two default strings.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [XmlType(AnonymousType = true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [DesignerCategory("code")]
    [Serializable]
    [XmlRoot(Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    public class CodeAttributesTypeText
    {
        /// <summary>
        /// Only a textChoiceList element binds here; a null value omits it.
        /// </summary>
        [XmlElement("textChoiceList")]
        public CodeAttributesTypeTextTextChoiceList Item { get; set; }

        /// <summary>
        /// A null value omits the attribute; textDefault below is a separate attribute and is read
        /// on its own.
        /// </summary>
        [XmlAttribute]
        public string textDefaultValue { get; set; }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string textDefault { get; set; }
    }
}
