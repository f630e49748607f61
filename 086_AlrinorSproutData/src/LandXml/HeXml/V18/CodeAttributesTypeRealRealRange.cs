/*
 * Bounds a real code attribute with optional from and to doubles and an inclusiveness flag.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [XmlRoot(Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [XmlType(AnonymousType = true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [Serializable]
    [DesignerCategory("code")]
    public class CodeAttributesTypeRealRealRange
    {
        [XmlAttribute]
        public double realRangeFrom { get; set; }

        [XmlIgnore]
        public bool realRangeFromSpecified { get; set; }

        [XmlAttribute]
        public double realRangeTo { get; set; }

        [XmlIgnore]
        public bool realRangeToSpecified { get; set; }
        /// <summary>
        /// This has no Specified flag, so it is always written, as false when unset, and a file
        /// without it reads as false.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool realRangeToInclusive { get; set; }
    }
}
