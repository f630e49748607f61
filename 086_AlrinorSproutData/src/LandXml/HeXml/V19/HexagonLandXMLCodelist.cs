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
	[XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.9")]
	public class HexagonLandXMLCodelist
	{
		private HexagonLandXMLCodelistCodeGroup[] codeGroupField;

		private HexagonLandXMLCodelistCodeTemplate[] codeTemplateField;

		private string codelistNameField;

		private string codelistDescriptionField;

		private string codelistCreatorField;

		private DateTime dateCreatedField;

		private bool dateCreatedFieldSpecified;

		private string templateUsedField;

		[XmlElement("CodeGroup", Order = 0)]
		public HexagonLandXMLCodelistCodeGroup[] CodeGroup
		{
			get
			{
				return codeGroupField;
			}
			set
			{
				codeGroupField = value;
			}
		}

		[XmlElement("CodeTemplate", Order = 1)]
		public HexagonLandXMLCodelistCodeTemplate[] CodeTemplate
		{
			get
			{
				return codeTemplateField;
			}
			set
			{
				codeTemplateField = value;
			}
		}

		[XmlAttribute]
		public string codelistName
		{
			get
			{
				return codelistNameField;
			}
			set
			{
				codelistNameField = value;
			}
		}

		[XmlAttribute]
		public string codelistDescription
		{
			get
			{
				return codelistDescriptionField;
			}
			set
			{
				codelistDescriptionField = value;
			}
		}

		[XmlAttribute]
		public string codelistCreator
		{
			get
			{
				return codelistCreatorField;
			}
			set
			{
				codelistCreatorField = value;
			}
		}

		[XmlAttribute]
		public DateTime dateCreated
		{
			get
			{
				return dateCreatedField;
			}
			set
			{
				dateCreatedField = value;
			}
		}

		[XmlIgnore]
		public bool dateCreatedSpecified
		{
			get
			{
				return dateCreatedFieldSpecified;
			}
			set
			{
				dateCreatedFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public string templateUsed
		{
			get
			{
				return templateUsedField;
			}
			set
			{
				templateUsedField = value;
			}
		}
	}
}
