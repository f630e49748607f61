using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.InframodelXml.V402
{
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-4.0.2")]
	[XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-4.0.2", IsNullable = false)]
	public class SpeedStation
	{
		private double stationField;

		private double speedField;

		private bool speedFieldSpecified;

		[XmlAttribute]
		public double station
		{
			get
			{
				return stationField;
			}
			set
			{
				stationField = value;
			}
		}

		[XmlAttribute]
		public double speed
		{
			get
			{
				return speedField;
			}
			set
			{
				speedField = value;
			}
		}

		[XmlIgnore]
		public bool speedSpecified
		{
			get
			{
				return speedFieldSpecified;
			}
			set
			{
				speedFieldSpecified = value;
			}
		}

		public bool stationSpecified => !object.Equals(stationField, null);
	}
}
