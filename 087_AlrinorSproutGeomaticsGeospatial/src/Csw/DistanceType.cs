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
	public class DistanceType
	{

		private string unitsField;

		private double valueField;

		/// <remarks />
		[XmlAttribute(DataType = "anyURI")]
		public string units
		{
			get
			{
				return unitsField;
			}
			set
			{
				unitsField = value;
			}
		}

		/// <remarks />
		[XmlText]
		public double Value
		{
			get
			{
				return valueField;
			}
			set
			{
				valueField = value;
			}
		}
	}
}
