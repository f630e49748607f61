/*
 * Maps a coordinate system element with a name attribute and any number of Feature children, which
 * are read straight into the Feature array.
 */
namespace Alrinor.Sprout.Data.LandXml.V11
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable()]
    [DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.landxml.org/schema/LandXML-1.1")]
    [XmlRoot(Namespace="http://www.landxml.org/schema/LandXML-1.1", IsNullable=false)]
    public class CoordinateSystem
    {
        [XmlElement("Feature")]
        public Feature[] Feature { get; set; }

        [XmlAttribute]
        public string name { get; set; }
    }
}
