/*
 * Maps a parcel element in the HeXML 1.6 namespace for XmlSerializer. It carries an area code
 * child, a name and an id attribute, and two sets of DocFileRef entries. The DocFileRef entries
 * belong to the LandXML 1.2 namespace, so one parcel mixes elements from both schemas.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V16
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.6", IsNullable=false)]
    public class HexagonLandXMLParcel
    {
        [System.Xml.Serialization.XmlElementAttribute()]
        public HexagonLandXMLParcelAreaCode AreaCode { get; set; }

        /// <summary>
        /// The images are written inside an OnboardImages wrapper element, with one DocFileRef
        /// child per entry. Null entries are never written as nil items.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute()]
        [System.Xml.Serialization.XmlArrayItemAttribute("DocFileRef", typeof(Alrinor.Sprout.Data.LandXml.V12.DocFileRef), Namespace="http://www.landxml.org/schema/LandXML-1.2", IsNullable=false)]
        public Alrinor.Sprout.Data.LandXml.V12.DocFileRef[] OnboardImages { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }

        /// <summary>
        /// These DocFileRef elements sit directly under the parcel with no wrapper. That is how
        /// they are told apart from the DocFileRef items nested inside OnboardImages.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("DocFileRef", Namespace="http://www.landxml.org/schema/LandXML-1.2")]
        public Alrinor.Sprout.Data.LandXml.V12.DocFileRef[] Items { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id { get; set; }
    }
}
