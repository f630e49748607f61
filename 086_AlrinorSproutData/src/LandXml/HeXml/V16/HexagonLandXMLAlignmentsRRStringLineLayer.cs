/*
 * Maps a layer element's attributes for XmlSerializer in the HeXML 1.6 namespace. Text members are
 * left out when null; of the booleans, only sorted can be left out, through sortedSpecified.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V16
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [DesignerCategory("code")]
    [XmlRoot(Namespace="http://xml.hexagon.com/schema/HeXML-1.6", IsNullable = false)]
    [Serializable]
    [XmlType(AnonymousType = true, Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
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

        [XmlAttribute]
        public bool sorted { get; set; }

        /// <summary>
        /// XmlSerializer pairs this with sorted by name: false keeps the attribute out on write,
        /// and reading a sorted attribute sets it true.
        /// </summary>
        [XmlIgnore]
        public bool sortedSpecified { get; set; }

        /// <summary>
        /// ent3D and useExcl have no flag, so both are always written, as false when never set.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool ent3D { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool useExcl { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string pntlist3D { get; set; }
    }
}
