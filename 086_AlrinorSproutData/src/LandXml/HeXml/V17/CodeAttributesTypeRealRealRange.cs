/*
 * Real range bounds stored both as optional typed pairs and as always-written bounds with
 * inclusivity flags.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [XmlRoot(Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [XmlType(AnonymousType = true, Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [Serializable]
    [DesignerCategory("code")]
    public class CodeAttributesTypeRealRealRange
    {
        /// <summary>
        /// Written only while its Specified flag is true; realRangeTo works the same way.
        /// </summary>
        [XmlAttribute]
        public double realRangeFrom { get; set; }

        [XmlIgnore]
        public bool realRangeFromSpecified { get; set; }

        [XmlAttribute]
        public double realRangeTo { get; set; }

        [XmlIgnore]
        public bool realRangeToSpecified { get; set; }

        /// <summary>
        /// from, to and both inclusive flags lack Specified flags and are always written, so an
        /// unset range gives from="0" fromInclusive="false" to="0" toInclusive="false".
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double from { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool fromInclusive { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double to { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool toInclusive { get; set; }
    }
}
