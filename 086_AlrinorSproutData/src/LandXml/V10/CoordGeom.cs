/*
 * Maps a CoordGeom element: an ordered run of geometry children in one mixed array, plus desc,
 * name and state attributes.
 */
namespace Alrinor.Sprout.Data.LandXml.V10
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.landxml.org/schema/LandXML-1.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.0", IsNullable=false)]
    public class CoordGeom
    {
        /// <summary>
        /// The runtime type of each entry selects its element name, so entries must be one of these
        /// five types; the array keeps document order, so a run such as Line, Curve, Line reads
        /// back in that same order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("IrregularLine", typeof(IrregularLine))]
        [System.Xml.Serialization.XmlElementAttribute("Line", typeof(Line))]
        [System.Xml.Serialization.XmlElementAttribute("Spiral", typeof(Spiral))]
        [System.Xml.Serialization.XmlElementAttribute("Chain", typeof(Chain))]
        [System.Xml.Serialization.XmlElementAttribute("Curve", typeof(Curve))]
        public object[] Items { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string desc { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public stateType state { get; set; }

        /// <summary>
        /// state is written only while this flag is true; reading the attribute sets it.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stateSpecified { get; set; }
    }
}
