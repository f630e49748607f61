/*
 * Describes one parcel by its name, its description and any number of Feature children.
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
    public class Parcel
    {
        /// <summary>
        /// Features appear as repeated Feature elements directly under Parcel, with no wrapper
        /// element. A null array writes none.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Feature")]
        public Feature[] Feature { get; set; }

        [XmlAttribute]
        public string name { get; set; }

        [XmlAttribute]
        public string desc { get; set; }
    }
}
