/*
 * Binds a spline element: one LandXML 1.2 Chain child and an oID attribute.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable=false)]
    public class HexagonLandXMLParcelCoordGeomSpline
    {
        /// <summary>
        /// The Chain child must be in the LandXML 1.2 namespace. A Chain element in another
        /// namespace is not read into this property, which then stays null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.2")]
        public Alrinor.Sprout.Data.LandXml.V12.Chain Chain { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string oID { get; set; }
    }
}
