using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
	[GeneratedCode("System.Xml", "4.6.1590.0")]
	[Serializable]
	[XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.8")]
	[XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.8", IsNullable = false)]
	[DesignerCategory("code")]
	public partial class HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation
	{
		private Helmert2DTransformationType helmert2DTransformationField;
		private Approx1DTransformationType approx1DTransformationField;
		private HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair[] commonPointPairField;
		[XmlElement(Order = 0)]
		public Helmert2DTransformationType Helmert2DTransformation
		{
			get
			{
				return helmert2DTransformationField;
			}
			set
			{
				helmert2DTransformationField = value;
			}
		}
		[XmlElement(Order = 1)]
		public Approx1DTransformationType Approx1DTransformation
		{
			get
			{
				return approx1DTransformationField;
			}
			set
			{
				approx1DTransformationField = value;
			}
		}
		[XmlElement("CommonPointPair", Order = 2)]
		public HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair[] CommonPointPair
		{
			get
			{
				return commonPointPairField;
			}
			set
			{
				commonPointPairField = value;
			}
		}
	}
}
