namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Xml.Serialization;

    /// <summary>
    /// Describes the geometry of a feature in the XML export format.
    /// </summary>
    [XmlType(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", AnonymousType=true)]
    [XmlRoot(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=false)]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DesignerCategory("code")]
    [Serializable]
    public class HexagonLandXMLPlanFeatureCoordGeom
    {
        private object[] itemsField;

        /// <summary>
        /// Gets or sets the Spline, Curve and BestFitCurve elements.
        /// </summary>
        [XmlElement("Spline", typeof(HexagonLandXMLPlanFeatureCoordGeomSpline), Order=0)]
        [XmlElement("Curve", typeof(HexagonLandXMLPlanFeatureCoordGeomCurve), Order=0)]
        [XmlElement("BestFitCurve", typeof(HexagonLandXMLPlanFeatureCoordGeomBestFitCurve), Order=0)]
        public object[] Items
        {
            get
            {
                return this.itemsField;
            }
            set
            {
                this.itemsField = value;
            }
        }
    }
}
