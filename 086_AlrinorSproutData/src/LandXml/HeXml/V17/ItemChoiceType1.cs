/*
 * Tells HexagonLandXMLPlanFeatureCoordGeomBestFitCurve which LandXML 1.2 element its single Item
 * is written as.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    /// <summary>
    /// IncludeInSchema=false keeps the enum out of generated schemas. Each XmlEnum text is the
    /// LandXML namespace, a colon and the element name, which is how XmlSerializer matches a choice
    /// to a qualified element.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false, Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable=false)]
    public enum ItemChoiceType1
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("http://www.landxml.org/schema/LandXML-1.2:Chain")]
        Chain,
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("http://www.landxml.org/schema/LandXML-1.2:PntList2D")]
        PntList2D,
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("http://www.landxml.org/schema/LandXML-1.2:PntList3D")]
        PntList3D,
    }
}
