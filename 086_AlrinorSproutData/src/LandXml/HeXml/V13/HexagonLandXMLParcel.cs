/*
 * Adds HeXML 1.3 data to a parcel: an optional AreaCode child with its code and styling, a wrapped
 * list of image references, and a name attribute. The image references use a type from the LandXML
 * 1.2 namespace, so one element mixes the two namespaces.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V13
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.3")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.3", IsNullable=false)]
    public partial class HexagonLandXMLParcel
    {
        [System.Xml.Serialization.XmlElementAttribute()]
        public HexagonLandXMLParcelAreaCode AreaCode { get; set; }

        /// <summary>
        /// The OnboardImages wrapper takes this type's namespace, while each DocFileRef item inside
        /// it is qualified with the LandXML 1.2 namespace; null items are skipped.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute()]
        [System.Xml.Serialization.XmlArrayItemAttribute("DocFileRef", typeof(Alrinor.Sprout.Data.LandXml.V12.DocFileRef), Namespace="http://www.landxml.org/schema/LandXML-1.2", IsNullable=false)]
        public Alrinor.Sprout.Data.LandXml.V12.DocFileRef[] OnboardImages { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }
    }
}
