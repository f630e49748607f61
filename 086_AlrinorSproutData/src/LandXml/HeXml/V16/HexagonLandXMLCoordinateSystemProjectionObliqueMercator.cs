/*
 * Holds oblique Mercator projection parameters as attributes for XmlSerializer. Every member is a
 * value type without a Specified flag, so all of them are always written.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V16
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    [XmlRoot(Namespace="http://xml.hexagon.com/schema/HeXML-1.6", IsNullable = false)]
    public class HexagonLandXMLCoordinateSystemProjectionObliqueMercator
    {
        /// <summary>
        /// An attribute missing on read leaves its double at 0, which cannot be told apart from an
        /// explicit zero.
        /// </summary>
        [XmlAttribute]
        public double falseE { get; set; }

        [XmlAttribute]
        public double falseN { get; set; }

        [XmlAttribute]
        public double lambda0 { get; set; }

        [XmlAttribute]
        public double phi0 { get; set; }

        [XmlAttribute]
        public double angle { get; set; }

        /// <summary>
        /// angleChoice is written as the XML name of the AngleChoiceType value, and reads as the
        /// enum's zero value when absent.
        /// </summary>
        [XmlAttribute]
        public AngleChoiceType angleChoice { get; set; }

        [XmlAttribute]
        public double scale0 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double radius { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double alphaC { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double alpha { get; set; }
    }
}
