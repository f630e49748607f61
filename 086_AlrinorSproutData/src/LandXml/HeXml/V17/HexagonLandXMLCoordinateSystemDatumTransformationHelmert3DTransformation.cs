using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
	/// <remarks />
	[GeneratedCode("System.Xml", "4.0.30319.18408")]
	[Serializable]
	[XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.7")]
	[XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.7", IsNullable = false)]
	[DesignerCategory("code")]
	public class HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformation : Helmert3DTransformationType
	{
		private HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart[] commonPointPairCartField;

		/// <remarks />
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
