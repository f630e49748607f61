/*
 * Holds the ordered geometry children of a plan feature, each a Curve, Spline or BestFitCurve
 * object.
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
    public class HexagonLandXMLPlanFeatureCoordGeom
    {
        /// <summary>
        /// The element name follows each item's runtime type, and only these three types may
        /// appear. Order is kept on both read and write.
        /// </summary>
        [XmlElement("Curve", typeof(HexagonLandXMLPlanFeatureCoordGeomCurve))]
        [XmlElement("Spline", typeof(HexagonLandXMLPlanFeatureCoordGeomSpline))]
        [XmlElement("BestFitCurve", typeof(HexagonLandXMLPlanFeatureCoordGeomBestFitCurve))]
        public object[] Items { get; set; }
    }
}
