/*
 * Defines a real code attribute with an optional choice list or range, a default and a value.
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
    public class CodeAttributesTypeReal
    {
        /// <summary>
        /// The child element name selects the class, realChoiceList or realRange.
        /// </summary>
        [XmlElement("realChoiceList", typeof(CodeAttributesTypeRealRealChoiceList))]
        [XmlElement("realRange", typeof(CodeAttributesTypeRealRealRange))]
        public object Item { get; set; }

        /// <summary>
        /// Written only while RealDefaultValueSpecified is true; the attribute name keeps the
        /// capital R.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RealDefaultValue { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RealDefaultValueSpecified { get; set; }

        /// <summary>
        /// While false the real element is left out, even if real holds a number.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool realSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute()]
        public double? real { get; set; }
    }
}
