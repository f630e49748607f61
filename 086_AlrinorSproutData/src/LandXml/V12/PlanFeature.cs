/*
 * Maps a plan feature element: a mixed list of coordinate geometry, document references and
 * features, plus string attributes.
 */
namespace Alrinor.Sprout.Data.LandXml.V12
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.landxml.org/schema/LandXML-1.2")]
    [XmlRoot(Namespace="http://www.landxml.org/schema/LandXML-1.2", IsNullable=false)]
    public class PlanFeature
    {
        /// <summary>
        /// The runtime type of each entry picks CoordGeom, DocFileRef or Feature as its element
        /// name, and document order is kept.
        /// </summary>
        [XmlElement("CoordGeom", typeof(CoordGeom))]
        [XmlElement("DocFileRef", typeof(DocFileRef))]
        [XmlElement("Feature", typeof(Feature))]
        public object[] Items { get; set; }

        [XmlAttribute()]
        public string name { get; set; }

        [XmlAttribute()]
        public string desc { get; set; }

        [XmlAttribute()]
        public string oID { get; set; }

        /// <summary>
        /// Code and FeatDictCode map to attributes named code and featDictCode. As with every
        /// string attribute here, null values are left out.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("class")]
        public string @class { get; set; }

        [XmlAttribute("code")]
        public string Code { get; set; }

        [XmlAttribute("featDictCode")]
        public string FeatDictCode { get; set; }
    }
}
