/*
 * Defines the HeXML 1.5 Alignments element, which holds alignments, string-line layers and a name
 * attribute for XmlSerializer.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V15
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    public partial class HexagonLandXMLAlignments
    {
        /// <summary>
        /// Each array entry is written as a sibling Alignment element with no wrapper.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Alignment")]
        public HexagonLandXMLAlignmentsAlignment[] Alignment { get; set; }

        /// <summary>
        /// Written inside an RRStringLineLayers wrapper element, one RRStringLineLayer child per
        /// entry.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute()]
        [System.Xml.Serialization.XmlArrayItemAttribute("RRStringLineLayer", IsNullable=false)]
        public HexagonLandXMLAlignmentsRRStringLineLayer[] RRStringLineLayers { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }
    }
}
