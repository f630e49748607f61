/*
 * One integer choice entry with two string attributes.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [XmlType(AnonymousType = true, Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [XmlRoot(Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [Serializable]
    [DesignerCategory("code")]
    public class CodeAttributesTypeIntegerIntegerChoiceListIntegerList
    {
        /// <summary>
        /// Held as xs:integer text; null omits the attribute.
        /// </summary>
        [XmlAttribute(DataType = "integer")]
        public string integerListValue { get; set; }

        /// <summary>
        /// Written as attribute "Value", independent of integerListValue; both may be present.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Value { get; set; }
    }
}
