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
	public partial class HexagonLandXMLCoordinateSystemProjectedTransformation
	{
		private HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation hybrid3DTransformationField;
		private string nameField;
		[XmlElement(Order = 0)]
		public HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation Hybrid3DTransformation
		{
			get
			{
				return hybrid3DTransformationField;
			}
			set
			{
				hybrid3DTransformationField = value;
			}
		}
		[XmlAttribute]
		public string name
		{
			get
			{
				return nameField;
			}
			set
			{
				nameField = value;
			}
		}
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string type { get; set; }
	}
}
