/*
 * Maps one alignment element of the HeXML 1.1 namespace: its display attributes, cross sections
 * and name. The partial declaration adds layer and staName from HeXml11.Members.cs.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V11
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace="http://xml.hexagon.com/schema/HeXML-1.1")]
    [XmlRoot(Namespace="http://xml.hexagon.com/schema/HeXML-1.1", IsNullable = false)]
    public partial class HexagonLandXMLAlignmentsAlignment
    {
        public HexagonLandXMLAlignmentsAlignmentDisplayAttributes DisplayAttributes { get; set; }

        /// <summary>
        /// Each CrossSect child becomes one array entry, without a wrapping element.
        /// </summary>
        [XmlElement("CrossSect")]
        public HexagonLandXMLAlignmentsAlignmentCrossSect[] CrossSect { get; set; }

        [XmlAttribute]
        public string name { get; set; }
    }
}
