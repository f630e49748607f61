using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
	[DesignerCategoryAttribute("code")]
	[XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.7", IsNullable = false)]
	[XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.7")]
	[GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
	[SerializableAttribute]
	public class HexagonLandXMLCoordinateSystemProjection
	{
		private object itemField;
		private string nameField;
		[XmlElementAttribute("PolarStereographicProjection", typeof(HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection), Order = 0)]
		[XmlElementAttribute("ObliqueMercator", typeof(HexagonLandXMLCoordinateSystemProjectionObliqueMercator), Order = 0)]
		[XmlElementAttribute("RectifiedSkewedOrthometricProjection", typeof(HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection), Order = 0)]
		[XmlElementAttribute("TransverseMercatorProjection", typeof(HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection), Order = 0)]
		[XmlElementAttribute("UTMProjection", typeof(HexagonLandXMLCoordinateSystemProjectionUTMProjection), Order = 0)]
		[XmlElementAttribute("MercatorProjection", typeof(HexagonLandXMLCoordinateSystemProjectionMercatorProjection), Order = 0)]
		[XmlElementAttribute("CustomizedProjection", typeof(HexagonLandXMLCoordinateSystemProjectionCustomizedProjection), Order = 0)]
		[XmlElementAttribute("Cassini-SoldnerProjection", typeof(HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection), Order = 0)]
		[XmlElementAttribute("DoubleStereographicProjection", typeof(HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection), Order = 0)]
		[XmlElementAttribute("LambertProjectionWithoutScale", typeof(HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale), Order = 0)]
		[XmlElementAttribute("LambertConformalConicProjection", typeof(HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection), Order = 0)]
		public object Item
		{
			get
			{
				return this.itemField;
			}
			set
			{
				this.itemField = value;
			}
		}

		[XmlAttribute]
		public string name
		{
			get
			{
				return this.nameField;
			}
			set
			{
				this.nameField = value;
			}
		}
	}
}
