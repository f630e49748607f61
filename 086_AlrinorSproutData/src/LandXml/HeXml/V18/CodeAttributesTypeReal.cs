/*
 * Defines a real code attribute as a choice-list or range child, plus two optional double
 * defaults.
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
    public class CodeAttributesTypeReal
    {
        /// <summary>
        /// The element name realChoiceList or realRange chooses the class; any other runtime type
        /// fails on write.
        /// </summary>
        [XmlElement("realChoiceList", typeof(CodeAttributesTypeRealRealChoiceList))]
        [XmlElement("realRange", typeof(CodeAttributesTypeRealRealRange))]
        public object Item { get; set; }

        [XmlAttribute]
        public double realDefaultValue { get; set; }

        [XmlIgnore]
        public bool realDefaultValueSpecified { get; set; }
        /// <summary>
        /// This flag pairs with realDefault by name, so declaration order does not matter; while
        /// false it keeps realDefault out of the output.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool realDefaultSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double realDefault { get; set; }
    }
}
