using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
	/// <remarks/>
	[Serializable]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", AnonymousType=true)]
	[XmlRoot(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=false)]
	[GeneratedCode("System.Xml", "4.7.2102.0")]
	public class HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation
	{
		private Helmert2DTransformationType helmert2DTransformationField;

		private Approx1DTransformationType approx1DTransformationField;

		private HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair[] commonPointPairField;

		/// <remarks/>
		[XmlElement(Order=0)]
		public Helmert2DTransformationType Helmert2DTransformation
		{
			get
			{
				return this.helmert2DTransformationField;
			}
			set
			{
				this.helmert2DTransformationField = value;
			}
		}

		/// <remarks/>
		[XmlElement(Order=1)]
		public Approx1DTransformationType Approx1DTransformation
		{
			get
			{
				return this.approx1DTransformationField;
			}
			set
			{
				this.approx1DTransformationField = value;
			}
		}

		/// <remarks/>
		[XmlElement("CommonPointPair", Order=2)]
		public HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair[] CommonPointPair
		{
			get
			{
				return this.commonPointPairField;
			}
			set
			{
				this.commonPointPairField = value;
			}
		}
	}
}
