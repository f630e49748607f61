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
	public partial class HexagonLandXMLCoordinateSystemProjectedTransformation
	{
		private HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation hybrid3DTransformationField;

		private string nameField;

		/// <remarks/>
		[XmlElement(Order=0)]
		public HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation Hybrid3DTransformation
		{
			get
			{
				return this.hybrid3DTransformationField;
			}
			set
			{
				this.hybrid3DTransformationField = value;
			}
		}

		/// <remarks/>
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
