/*
 * One real choice entry with a numeric value, an untyped element and a text attribute.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [XmlRoot(Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [XmlType(AnonymousType = true, Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [DesignerCategory("code")]
    [Serializable]
    public class CodeAttributesTypeRealRealChoiceListRealList
    {
        /// <summary>
        /// Emitted only while realListValueSpecified is true.
        /// </summary>
        [XmlAttribute]
        public double realListValue { get; set; }

        [XmlIgnore]
        public bool realListValueSpecified { get; set; }

        /// <summary>
        /// Declared as object, so the runtime value decides how the element is written; null writes
        /// no element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute()]
        public object realListType { get; set; }

        /// <summary>
        /// Attribute "Value", separate from realListValue.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Value { get; set; }
    }
}
