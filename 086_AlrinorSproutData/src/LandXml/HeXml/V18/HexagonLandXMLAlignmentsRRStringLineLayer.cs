/*
 * Describes a string line layer by name, inclusion and exclusion lists, and two untyped child
 * elements, for HeXML 1.8 serialization.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [DesignerCategory("code")]
    [XmlRoot(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable = false)]
    [Serializable]
    [XmlType(AnonymousType = true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    public class HexagonLandXMLAlignmentsRRStringLineLayer
    {
        /// <summary>
        /// Each list is one attribute string, stored as read without splitting.
        /// </summary>
        [XmlAttribute]
        public string name { get; set; }

        [XmlAttribute]
        public string inclStringlines { get; set; }

        [XmlAttribute]
        public string centreLine { get; set; }

        [XmlAttribute]
        public string excluded { get; set; }

        [XmlAttribute]
        public bool sorted { get; set; }

        /// <summary>
        /// sorted is written only when this flag is true; reading sets the flag when the attribute
        /// is present.
        /// </summary>
        [XmlIgnore]
        public bool sortedSpecified { get; set; }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string VertexName { get; set; }

        /// <summary>
        /// Item and domain are object-typed elements, so written values carry xsi:type under the
        /// element names Item and domain.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Item")]
        public object Item { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string VertexNames { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string stationListName { get; set; }

        /// <summary>
        /// LayerNames and ExcludedLayerNames are independent strings; nothing here checks that a
        /// name does not appear in both.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LayerNames { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ExcludedLayerNames { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("domain")]
        public object domain { get; set; }
    }
}
