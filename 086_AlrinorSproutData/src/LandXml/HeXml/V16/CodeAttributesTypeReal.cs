/*
 * Defines a real-valued code attribute: an optional choice list or range child, chosen by runtime
 * type, and two double defaults, each paired with a presence flag.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V16
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [XmlType(AnonymousType = true, Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    [DesignerCategory("code")]
    [Serializable]
    [XmlRoot(Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    public class CodeAttributesTypeReal
    {
        [XmlElement("realChoiceList", typeof(CodeAttributesTypeRealRealChoiceList))]
        [XmlElement("realRange", typeof(CodeAttributesTypeRealRealRange))]
        public object Item { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double realDefaultValue { get; set; }

        /// <summary>
        /// For example, realDefaultValue 1.5 with this flag false writes no realDefaultValue
        /// attribute; reading sets the flag true only when the attribute is there.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool realDefaultValueSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double defaultValue { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool defaultValueSpecified { get; set; }
    }
}
