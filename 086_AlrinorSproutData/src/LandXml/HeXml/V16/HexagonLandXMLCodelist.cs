/*
 * Root of a HeXML 1.6 code list. XmlSerializer reads repeated CodeGroup elements into the array,
 * and takes the list's name, description, creator and creation date from attributes.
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
    [XmlRoot(Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    public class HexagonLandXMLCodelist
    {
        /// <summary>
        /// No wrapper element is used, so each group appears as a direct CodeGroup child, and a
        /// null or empty array writes none.
        /// </summary>
        [XmlElement("CodeGroup")]
        public HexagonLandXMLCodelistCodeGroup[] CodeGroup { get; set; }

        [XmlAttribute]
        public string codelistName { get; set; }

        [XmlAttribute]
        public string codelistDescription { get; set; }

        [XmlAttribute]
        public string codelistCreator { get; set; }

        [XmlAttribute]
        public DateTime dateCreated { get; set; }

        /// <summary>
        /// dateCreated is written as an xs:dateTime attribute only when this flag is true, and the
        /// flag is set to true on read when the attribute is present.
        /// </summary>
        [XmlIgnore]
        public bool dateCreatedSpecified { get; set; }
    }
}
