/*
 * Defines an integer code attribute with an optional range or choice list and a default value.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [Serializable]
    [XmlRoot(Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    public class CodeAttributesTypeInteger
    {
        /// <summary>
        /// Holds either an integerRange or an integerChoiceList child, chosen by element name.
        /// </summary>
        [XmlElement("integerRange", typeof(CodeAttributesTypeIntegerIntegerRange))]
        [XmlElement("integerChoiceList", typeof(CodeAttributesTypeIntegerIntegerChoiceList))]
        public object Item { get; set; }

        /// <summary>
        /// The integer data type keeps the value as xs:integer text, so no int or long bounds
        /// apply; null omits the attribute.
        /// </summary>
        [XmlAttribute(DataType = "integer")]
        public string integerDefaultValue { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string integer { get; set; }
    }
}
