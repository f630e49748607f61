/*
 * Carries a point comment whose whole content is the element's text, with no attributes or child
 * elements.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V16
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    /// <summary>
    /// There is no root mapping, so this type is serialized only as part of an enclosing element.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    public class HexagonLandXMLPointComment
    {
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Text { get; set; }
    }
}
