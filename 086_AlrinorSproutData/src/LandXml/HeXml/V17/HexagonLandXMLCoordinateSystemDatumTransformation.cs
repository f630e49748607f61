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
	public class HexagonLandXMLCoordinateSystemDatumTransformation
	{
		private HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformation helmert3DTransformationField;

		private string nameField;

		/// <remarks />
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

		/// <remarks />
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

		[System.Xml.Serialization.XmlElementAttribute(Order=1)]
		public HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformation Helmert3D { get; set; }

		[System.Xml.Serialization.XmlElementAttribute(Order=2)]
		public object type { get; set; }
	}
}
