/*
 * Maps a HeXML 1.5 string-line layer as XML attributes for XmlSerializer.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V15
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [DesignerCategory("code")]
    [XmlRoot(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable = false)]
    [Serializable]
    [XmlType(AnonymousType = true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    public partial class HexagonLandXMLAlignmentsRRStringLineLayer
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
        /// Written only when sortedSpecified is true. On read, XmlSerializer sets that flag when
        /// the attribute is present.
        /// </summary>
        [XmlAttribute]
        public bool sorted { get; set; }

        /// <summary>
        /// Must be set to true alongside sorted; otherwise the sorted attribute is left out even
        /// when its value is true.
        /// </summary>
        [XmlIgnore]
        public bool sortedSpecified { get; set; }
    }
}
