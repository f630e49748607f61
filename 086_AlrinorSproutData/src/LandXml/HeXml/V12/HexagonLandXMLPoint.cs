/*
 * Extends the LandXML CoordinateType with HeXML 1.2 point data: a point code, onboard image
 * references, a unique ID and an optional subclass.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V12
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.2", IsNullable=false)]
    public partial class HexagonLandXMLPoint : CoordinateType
    {
        /// <summary>
        /// Child PointCode element. It is null when the point carries no code.
        /// </summary>
        public HexagonLandXMLPointPointCode PointCode { get; set; }

        /// <summary>
        /// Serialized as an OnboardImages wrapper element. Its DocFileRef items belong to the
        /// LandXML 1.2 namespace, not the HeXML one.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("DocFileRef", Namespace="http://www.landxml.org/schema/LandXML-1.2", IsNullable=false)]
        public Alrinor.Sprout.Data.LandXml.V12.DocFileRef[] OnboardImages { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string uniqueID { get; set; }

        /// <summary>
        /// Only meaningful when subclassSpecified is true. Otherwise it holds the enum's value 0.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public SubClassType subclass { get; set; }

        /// <summary>
        /// The serializer sets this flag when the subclass attribute is present. It must be true
        /// before writing, or subclass is not emitted.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool subclassSpecified { get; set; }
    }
}
