/*
 * Maps one string-line layer to XML as a flat set of attributes. These are mostly string-valued
 * settings plus a station range, surface sources and two bool switches.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [DesignerCategory("code")]
    [XmlRoot(Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable = false)]
    [Serializable]
    [XmlType(AnonymousType = true, Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    public class HexagonLandXMLAlignmentsRRStringLineLayer
    {
        [XmlAttribute]
        public string name { get; set; }

        [XmlAttribute]
        public string inclStringlines { get; set; }

        [XmlAttribute]
        public string centreLine { get; set; }

        [XmlAttribute]
        public string excluded { get; set; }

        /// <summary>
        /// StaRange stays an unparsed string, so any range syntax passes through without checks.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string StaRange { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string optInclusions { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LineLayerStyle { get; set; }

        /// <summary>
        /// Unlike the string settings above, these two are real bools. They are always written as
        /// true or false and are left false when missing on read.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool includeDesignSurface { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool includeSideSlopes { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string designSurfaceSource { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string excludeSideslopesSource { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string lineLayerName { get; set; }
    }
}
