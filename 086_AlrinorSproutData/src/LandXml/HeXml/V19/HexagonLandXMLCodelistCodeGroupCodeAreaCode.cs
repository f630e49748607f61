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
	public partial class HexagonLandXMLCodelistCodeGroupCodeAreaCode : lineworkAreaCommon
	{
		private CodeAttributesType[] codeAttributesField;

		[XmlElement("CodeAttributes", Order = 0)]
		public CodeAttributesType[] CodeAttributes
		{
			get
			{
				return codeAttributesField;
			}
			set
			{
				codeAttributesField = value;
			}
		}
	}
}
