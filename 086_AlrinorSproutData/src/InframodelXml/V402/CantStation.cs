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
	public class CantStation
	{
		private double stationField;

		private double equilibriumCantField;

		private bool equilibriumCantFieldSpecified;

		private double appliedCantField;

		private double cantDeficiencyField;

		private bool cantDeficiencyFieldSpecified;

		private double cantExcessField;

		private bool cantExcessFieldSpecified;

		private double rateOfChangeOfAppliedCantOverTimeField;

		private bool rateOfChangeOfAppliedCantOverTimeFieldSpecified;

		private double rateOfChangeOfAppliedCantOverLengthField;

		private bool rateOfChangeOfAppliedCantOverLengthFieldSpecified;

		private double rateOfChangeOfCantDeficiencyOverTimeField;

		private bool rateOfChangeOfCantDeficiencyOverTimeFieldSpecified;

		private double cantGradientField;

		private bool cantGradientFieldSpecified;

		private double speedField;

		private bool speedFieldSpecified;

		private spiralType transitionTypeField;

		private bool transitionTypeFieldSpecified;

		private clockwise curvatureField;

		private bool adverseField;

		private bool adverseFieldSpecified;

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
		public double equilibriumCant
		{
			get
			{
				return equilibriumCantField;
			}
			set
			{
				equilibriumCantField = value;
			}
		}

		[XmlIgnore]
		public bool equilibriumCantSpecified
		{
			get
			{
				return equilibriumCantFieldSpecified;
			}
			set
			{
				equilibriumCantFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double appliedCant
		{
			get
			{
				return appliedCantField;
			}
			set
			{
				appliedCantField = value;
			}
		}

		[XmlAttribute]
		public double cantDeficiency
		{
			get
			{
				return cantDeficiencyField;
			}
			set
			{
				cantDeficiencyField = value;
			}
		}

		[XmlIgnore]
		public bool cantDeficiencySpecified
		{
			get
			{
				return cantDeficiencyFieldSpecified;
			}
			set
			{
				cantDeficiencyFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double cantExcess
		{
			get
			{
				return cantExcessField;
			}
			set
			{
				cantExcessField = value;
			}
		}

		[XmlIgnore]
		public bool cantExcessSpecified
		{
			get
			{
				return cantExcessFieldSpecified;
			}
			set
			{
				cantExcessFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double rateOfChangeOfAppliedCantOverTime
		{
			get
			{
				return rateOfChangeOfAppliedCantOverTimeField;
			}
			set
			{
				rateOfChangeOfAppliedCantOverTimeField = value;
			}
		}

		[XmlIgnore]
		public bool rateOfChangeOfAppliedCantOverTimeSpecified
		{
			get
			{
				return rateOfChangeOfAppliedCantOverTimeFieldSpecified;
			}
			set
			{
				rateOfChangeOfAppliedCantOverTimeFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double rateOfChangeOfAppliedCantOverLength
		{
			get
			{
				return rateOfChangeOfAppliedCantOverLengthField;
			}
			set
			{
				rateOfChangeOfAppliedCantOverLengthField = value;
			}
		}

		[XmlIgnore]
		public bool rateOfChangeOfAppliedCantOverLengthSpecified
		{
			get
			{
				return rateOfChangeOfAppliedCantOverLengthFieldSpecified;
			}
			set
			{
				rateOfChangeOfAppliedCantOverLengthFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double rateOfChangeOfCantDeficiencyOverTime
		{
			get
			{
				return rateOfChangeOfCantDeficiencyOverTimeField;
			}
			set
			{
				rateOfChangeOfCantDeficiencyOverTimeField = value;
			}
		}

		[XmlIgnore]
		public bool rateOfChangeOfCantDeficiencyOverTimeSpecified
		{
			get
			{
				return rateOfChangeOfCantDeficiencyOverTimeFieldSpecified;
			}
			set
			{
				rateOfChangeOfCantDeficiencyOverTimeFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double cantGradient
		{
			get
			{
				return cantGradientField;
			}
			set
			{
				cantGradientField = value;
			}
		}

		[XmlIgnore]
		public bool cantGradientSpecified
		{
			get
			{
				return cantGradientFieldSpecified;
			}
			set
			{
				cantGradientFieldSpecified = value;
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

		[XmlAttribute]
		public spiralType transitionType
		{
			get
			{
				return transitionTypeField;
			}
			set
			{
				transitionTypeField = value;
			}
		}

		[XmlIgnore]
		public bool transitionTypeSpecified
		{
			get
			{
				return transitionTypeFieldSpecified;
			}
			set
			{
				transitionTypeFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public clockwise curvature
		{
			get
			{
				return curvatureField;
			}
			set
			{
				curvatureField = value;
			}
		}

		[XmlAttribute]
		public bool adverse
		{
			get
			{
				return adverseField;
			}
			set
			{
				adverseField = value;
			}
		}

		[XmlIgnore]
		public bool adverseSpecified
		{
			get
			{
				return adverseFieldSpecified;
			}
			set
			{
				adverseFieldSpecified = value;
			}
		}

		public bool stationSpecified => !object.Equals(stationField, null);

		public bool appliedCantSpecified => !object.Equals(appliedCantField, null);

		public bool curvatureSpecified => !object.Equals(curvatureField, null);
	}
}
