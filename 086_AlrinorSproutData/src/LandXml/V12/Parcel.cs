/*
 * Maps a parcel element: Feature children, then a mixed list of geometry, title, exclusion and
 * nested-parcel children, then plain string attributes.
 */
namespace Alrinor.Sprout.Data.LandXml.V12
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.landxml.org/schema/LandXML-1.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.2", IsNullable=false)]
    public class Parcel
    {
        /// <summary>
        /// Declared before Items, so the serializer writes every Feature element ahead of all Items
        /// entries.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Feature")]
        public Feature[] Feature { get; set; }

        /// <summary>
        /// Each entry's runtime type picks its element name, and a PointType entry is written as
        /// Center. A Parcels entry wraps further Parcel elements, so parcels can nest to any depth.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("LocationAddress", typeof(LocationAddress))]
        [System.Xml.Serialization.XmlElementAttribute("Parcels", typeof(Parcels))]
        [System.Xml.Serialization.XmlElementAttribute("Title", typeof(Title))]
        [System.Xml.Serialization.XmlElementAttribute("Exclusions", typeof(Exclusions))]
        [System.Xml.Serialization.XmlElementAttribute("VolumeGeom", typeof(VolumeGeom))]
        [System.Xml.Serialization.XmlElementAttribute("Center", typeof(PointType))]
        [System.Xml.Serialization.XmlElementAttribute("CoordGeom", typeof(CoordGeom))]
        public object[] Items { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string oID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string desc { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string staId { get; set; }

        /// <summary>
        /// class is a C# keyword, so the property needs the @ prefix and the attribute name is set
        /// explicitly. Like the other string attributes, it is omitted when null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("class")]
        public string @class { get; set; }
    }
}
