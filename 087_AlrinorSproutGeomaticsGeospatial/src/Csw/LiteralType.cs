using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using System.Xml;
using System.ComponentModel;

namespace Alrinor.Sprout.Geomatics.Geospatial.Csw
{
	/// <remarks />
	[GeneratedCode("System.Xml", "4.7.2102.0")]
	[Serializable]
	[XmlType(Namespace = "http://www.opengis.net/ogc")]
	[DesignerCategory("code")]
	public class LiteralType : ExpressionType
	{

		private XmlNode[] anyField;

		/// <remarks />
		[XmlText]
		[XmlAnyElement]
		public XmlNode[] Any
		{
			get
			{
				return anyField;
			}
			set
			{
				anyField = value;
			}
		}
	}
}
