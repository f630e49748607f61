using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.InframodelXml.V401
{
	/// <remarks />
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	[Serializable]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-4.0.1")]
	[XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-4.0.1", IsNullable = false)]
	[DebuggerStepThrough]
	public class SourceData
	{
		private object[] itemsField;

		/// <remarks />
		[XmlElement("Boundaries", Type = typeof(Boundaries), Order = 0)]
		[XmlElement("Breaklines", Type = typeof(Breaklines), Order = 0)]
		[XmlElement("Chain", Type = typeof(Chain), Order = 0)]
		[XmlElement("Contours", Type = typeof(Contours), Order = 0)]
		[XmlElement("DataPoints", Type = typeof(DataPoints), Order = 0)]
		[XmlElement("Feature", Type = typeof(Feature), Order = 0)]
		[XmlElement("PointFiles", Type = typeof(PointFiles), Order = 0)]
		public object[] Items
		{
			get
			{
				return itemsField;
			}
			set
			{
				itemsField = value;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the Items property was set during deserialization.
		/// </summary>
		public bool ItemsSpecified => !Equals(itemsField, null);
	}
}
