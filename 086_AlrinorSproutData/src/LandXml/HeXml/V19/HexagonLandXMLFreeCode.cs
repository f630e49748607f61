/*
 * Maps a code entry made of optional string attributes for the code, its description and its
 * group, a timestamp attribute, and any number of child Attribute elements written without a
 * wrapper.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [DesignerCategory("code")]
    [XmlRoot(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable = false)]
    [Serializable]
    [XmlType(AnonymousType = true, Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
    public partial class HexagonLandXMLFreeCode
    {
        [XmlElement("Attribute")]
        public AttributeType[] Attribute { get; set; }

        /// <summary>
        /// DateTime has no Specified flag here, so the timestamp attribute is always written, as
        /// DateTime.MinValue when it was never set.
        /// </summary>
        [XmlAttribute]
        public DateTime timeStamp { get; set; }

        [XmlAttribute]
        public string code { get; set; }

        [XmlAttribute]
        public string codeDesc { get; set; }

        [XmlAttribute]
        public string codeGroup { get; set; }
    }
}
