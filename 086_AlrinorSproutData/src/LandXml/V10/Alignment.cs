/*
 * Maps the LandXML 1.0 Alignment element for XmlSerializer, reading its mixed child elements into
 * one array and its name, start station, description and state from attributes.
 */
namespace Alrinor.Sprout.Data.LandXml.V10
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.landxml.org/schema/LandXML-1.0")]
    [XmlRoot(Namespace="http://www.landxml.org/schema/LandXML-1.0", IsNullable=false)]
    public class Alignment
    {
        /// <summary>
        /// Each entry's runtime type picks its element name, so only these five types fit; document
        /// order is kept.
        /// </summary>
        [XmlElement("CoordGeom", typeof(CoordGeom))]
        [XmlElement("CrossSects", typeof(CrossSects))]
        [XmlElement("Profile", typeof(Profile))]
        [XmlElement("StaEquation", typeof(StaEquation))]
        [XmlElement("Feature", typeof(Feature))]
        public object[] Items { get; set; }

        [XmlAttribute()]
        public string name { get; set; }

        [XmlAttribute()]
        public double staStart { get; set; }

        [XmlAttribute()]
        public string desc { get; set; }

        [XmlAttribute()]
        public stateType state { get; set; }

        /// <summary>
        /// state is written only while this is true; reading sets it when the attribute appears.
        /// </summary>
        [XmlIgnore()]
        public bool stateSpecified { get; set; }
    }
}
