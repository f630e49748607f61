using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V16
{
	[GeneratedCode("System.Xml", "4.0.30319.18408")]
	[DesignerCategory("code")]
	[Serializable]
	[XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.6")]
	public class HexagonLandXMLCoordinateSystemDatumTransformation
	{
		private HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformation helmert3DTransformationField;

		private string nameField;

		[XmlElement(Order = 0)]
		public HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformation Helmert3DTransformation
		{
			get
			{
				return helmert3DTransformationField;
			}
			set
			{
				helmert3DTransformationField = value;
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
	}
}
