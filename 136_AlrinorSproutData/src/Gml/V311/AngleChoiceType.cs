using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.Gml.V311
{
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace = "http://www.opengis.net/gml")]
	[XmlRoot("greenwichLongitude", Namespace = "http://www.opengis.net/gml", IsNullable = false)]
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

		public bool ItemSpecified => !object.Equals(itemField, null);
	}
}
