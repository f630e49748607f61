/*
 * Binds a surface Definition. It holds a Pnts wrapper of P items, repeated Faces children and a
 * surfType attribute, and each of the three is written only when its own Specified flag is true.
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
    public class Definition
    {
        /// <summary>
        /// XmlArray makes Pnts a single wrapper element with P items inside. Faces, by contrast,
        /// repeats with no wrapper.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute()]
        [System.Xml.Serialization.XmlArrayItemAttribute("P", IsNullable=false)]
        public P[] Pnts { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Faces")]
        public Faces[] Faces { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public surfTypeEnum surfType { get; set; }

        /// <summary>
        /// The serializer honours Specified flags for elements as well as attributes. Pnts and
        /// Faces are therefore left out when their flag is false, even if the arrays hold data.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PntsSpecified { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FacesSpecified { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool surfTypeSpecified { get; set; }
    }
}
