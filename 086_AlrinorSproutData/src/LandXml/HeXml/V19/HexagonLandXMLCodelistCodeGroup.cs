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
	public partial class HexagonLandXMLCodelistCodeGroup
	{
		private HexagonLandXMLCodelistCodeGroupCode[] codeField;

		private string codeGroupNameField;

		private bool activatedOnInstrumentField;

		[XmlElement("Code", Order = 0)]
		public HexagonLandXMLCodelistCodeGroupCode[] Code
		{
			get
			{
				return codeField;
			}
			set
			{
				codeField = value;
			}
		}

		[XmlAttribute]
		public string codeGroupName
		{
			get
			{
				return codeGroupNameField;
			}
			set
			{
				codeGroupNameField = value;
			}
		}

		[XmlAttribute]
		public bool activatedOnInstrument
		{
			get
			{
				return activatedOnInstrumentField;
			}
			set
			{
				activatedOnInstrumentField = value;
			}
		}

		public HexagonLandXMLCodelistCodeGroup()
		{
			activatedOnInstrumentField = true;
		}
	}
}
