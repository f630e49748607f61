using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
	[Serializable]
	[GeneratedCode("System.Xml", "4.7.2102.0")]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.9")]
	[XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.9", IsNullable = false)]
	public class HexagonLandXMLCodelistCodeTemplate
	{
		private string templateIdField;

		private string codeNameField;

		private string stringNrField;

		[XmlAttribute(DataType = "integer")]
		public string templateId
		{
			get
			{
				return templateIdField;
			}
			set
			{
				templateIdField = value;
			}
		}

		[XmlAttribute]
		public string codeName
		{
			get
			{
				return codeNameField;
			}
			set
			{
				codeNameField = value;
			}
		}

		[XmlAttribute(DataType = "integer")]
		public string stringNr
		{
			get
			{
				return stringNrField;
			}
			set
			{
				stringNrField = value;
			}
		}
	}
}
