using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V113
{
	[Serializable]
	[XmlType(Namespace = "http://www.opengis.net/gml")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	public class AngleChoiceType
	{
		private object itemField;

		[XmlElement("angle", typeof(MeasureType), Order = 0)]
		[XmlElement("dmsAngle", typeof(DMSAngleType), Order = 0)]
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

		public bool ItemSpecified
		{
			get
			{
				return !object.Equals(itemField, (object)null);
			}
		}
	}
}
