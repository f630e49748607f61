/*
 * Holds an ordered mix of BestFitCurve, Spline and Curve child elements for HeXML 1.7 parcel
 * geometry.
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
    public class HexagonLandXMLParcelCoordGeom
    {
        /// <summary>
        /// XmlSerializer picks each element name from the item's runtime type and keeps the array
        /// order. An item of any other type makes serialization fail with an
        /// InvalidOperationException.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("BestFitCurve", typeof(HexagonLandXMLParcelCoordGeomBestFitCurve))]
        [System.Xml.Serialization.XmlElementAttribute("Spline", typeof(HexagonLandXMLParcelCoordGeomSpline))]
        [System.Xml.Serialization.XmlElementAttribute("Curve", typeof(HexagonLandXMLParcelCoordGeomCurve))]
        public object[] Items { get; set; }
    }
}
