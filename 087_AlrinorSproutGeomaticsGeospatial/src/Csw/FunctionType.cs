using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Alrinor.Sprout.Geomatics.Geospatial.Csw
{
	/// <remarks />
	[GeneratedCode("System.Xml", "4.7.2102.0")]
	[Serializable]
	[XmlType(Namespace = "http://www.opengis.net/ogc")]
	[DesignerCategory("code")]
	public class FunctionType : ExpressionType
	{

		private ExpressionType[] expressionField;

		private string nameField;

		/// <remarks />
		[XmlElement("expression")]
		public ExpressionType[] expression
		{
			get
			{
				return expressionField;
			}
			set
			{
				expressionField = value;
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
	}
}
