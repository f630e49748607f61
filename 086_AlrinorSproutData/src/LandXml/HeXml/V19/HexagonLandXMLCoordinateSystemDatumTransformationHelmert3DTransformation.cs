using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
	[Serializable]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.9")]
	[GeneratedCode("System.Xml", "4.7.2102.0")]
	[XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.9", IsNullable = false)]
	public partial class HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformation : Helmert3DTransformationType
	{
		private HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart[] commonPointPairCartField;
		[XmlElement("CommonPointPairCart", Order = 0)]
		public HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart[] CommonPointPairCart
		{
			get
			{
				return commonPointPairCartField;
			}
			set
			{
				commonPointPairCartField = value;
			}
		}
	}
}
