using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
	[Serializable]
	[XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.8")]
	[XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.8", IsNullable = false)]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.6.1590.0")]
	public class HexagonLandXMLPlanFeatureCoordGeom
	{
		private object[] itemsField;

		[XmlElement("Curve", typeof(HexagonLandXMLPlanFeatureCoordGeomCurve), Order = 0)]
		[XmlElement("Spline", typeof(HexagonLandXMLPlanFeatureCoordGeomSpline), Order = 0)]
		[XmlElement("BestFitCurve", typeof(HexagonLandXMLPlanFeatureCoordGeomBestFitCurve), Order = 0)]
		public object[] Items
		{
			get
			{
				return itemsField;
			}
			set
			{
				itemsField = value;
			}
		}
	}
}
