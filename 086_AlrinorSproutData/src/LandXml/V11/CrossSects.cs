/*
 * Wraps a set of CrossSect children with description and name attributes; the sections are read
 * into one array and keep document order.
 */
namespace Alrinor.Sprout.Data.LandXml.V11
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [XmlType(AnonymousType = true, Namespace="http://www.landxml.org/schema/LandXML-1.1")]
    [DesignerCategory("code")]
    [Serializable]
    [XmlRoot(Namespace="http://www.landxml.org/schema/LandXML-1.1", IsNullable = false)]
    public class CrossSects
    {
        [XmlElement("CrossSect")]
        public CrossSect[] CrossSect { get; set; }

        [XmlAttribute]
        public string desc { get; set; }

        [XmlAttribute]
        public string name { get; set; }
    }
}
