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
	public partial class HexagonLandXMLCodelistCodeGroupCode
	{
		private object itemField;

		private string codeNameField;

		private string codeDescField;

		private string codeTypeField;

		private string quickCodeValueField;

		[XmlElement("LineCode", typeof(HexagonLandXMLCodelistCodeGroupCodeLineCode), Order = 0)]
		[XmlElement("PointCode", typeof(HexagonLandXMLCodelistCodeGroupCodePointCode), Order = 0)]
		[XmlElement("AreaCode", typeof(HexagonLandXMLCodelistCodeGroupCodeAreaCode), Order = 0)]
		[XmlElement("FreeCode", typeof(HexagonLandXMLCodelistCodeGroupCodeFreeCode), Order = 0)]
		public object Item
		{
			get
			{
				return itemField;
			}
			set
			{
				itemField = value;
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

		[XmlAttribute]
		public string codeDesc
		{
			get
			{
				return codeDescField;
			}
			set
			{
				codeDescField = value;
			}
		}

		[XmlAttribute]
		public string codeType
		{
			get
			{
				return codeTypeField;
			}
			set
			{
				codeTypeField = value;
			}
		}

		[XmlAttribute]
		public string quickCodeValue
		{
			get
			{
				return quickCodeValueField;
			}
			set
			{
				quickCodeValueField = value;
			}
		}
	}
}
