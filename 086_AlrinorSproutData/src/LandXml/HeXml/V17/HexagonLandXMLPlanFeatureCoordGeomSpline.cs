/*
 * Binds a plan feature spline: one LandXML 1.2 Chain child and an oID attribute.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [Serializable]
    [XmlType(AnonymousType = true, Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [XmlRoot(Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable = false)]
    [DesignerCategory("code")]
    public class HexagonLandXMLPlanFeatureCoordGeomSpline
    {
        /// <summary>
        /// No element name is given, so the property name Chain is used, qualified with the LandXML
        /// 1.2 namespace.
        /// </summary>
        [XmlElement(Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
        public Chain Chain { get; set; }

        [XmlAttribute]
        public string oID { get; set; }
    }
}
