using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
	[DesignerCategoryAttribute("code")]
	[XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.7", IsNullable = false)]
	[XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.7")]
	[GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
	[SerializableAttribute]
	public class HexagonLandXMLCoordinateSystemProjectionCustomizedProjection
	{
		private CustomizedProjectionKind customizedProjectionKindField;
		[XmlAttribute]
		public CustomizedProjectionKind customizedProjectionKind
		{
			get
			{
				return this.customizedProjectionKindField;
			}
			set
			{
				this.customizedProjectionKindField = value;
			}
		}

		[System.Xml.Serialization.XmlAnyElementAttribute()]
		public System.Xml.XmlElement AnyElement { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public CustomizedProjectionKind kind { get; set; }
	}
}
