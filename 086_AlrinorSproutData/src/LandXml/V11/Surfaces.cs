/*
 * LandXML 1.1 Surfaces element mapped for XmlSerializer, holding its Surface children as a flat
 * array.
 */
namespace Alrinor.Sprout.Data.LandXml.V11
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.landxml.org/schema/LandXML-1.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.1", IsNullable=false)]
    public class Surfaces
    {
        /// <summary>
        /// Items are written as repeated Surface children, with no wrapper element around the
        /// array.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Surface")]
        public Surface[] Surface { get; set; }

        /// <summary>
        /// By XmlSerializer's Specified convention, Surface is written only when this is true.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SurfaceSpecified { get; set; }
    }
}
