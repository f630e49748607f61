/*
 * Maps a point element as a CoordinateType extended with a point code, a uniqueID attribute and
 * annotations. The partial declaration adds DocFileRef, PointRole, class and subClass from
 * HeXml11.Members.cs.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V11
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.1", IsNullable=false)]
    public partial class HexagonLandXMLPoint : CoordinateType
    {
        /// <summary>
        /// This stays null when the point has no PointCode child.
        /// </summary>
        public HexagonLandXMLPointPointCode PointCode { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string uniqueID { get; set; }

        public HexagonLandXMLPointAnnotations Annotations { get; set; }
    }
}
