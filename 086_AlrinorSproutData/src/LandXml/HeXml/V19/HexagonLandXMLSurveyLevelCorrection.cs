using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
	[Serializable]
	[XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.9")]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.7.2102.0")]
	[XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.9", IsNullable = false)]
	public partial class HexagonLandXMLSurveyLevelCorrection
	{
		private string instrumentDetailsIDField;

		private string uniqueIDField;

		private double collimationErrorField;

		private bool collimationErrorFieldSpecified;

		private bool earthCurvatureField;

		private bool earthCurvatureFieldSpecified;

		private double expansionCoeffField;

		private bool expansionCoeffFieldSpecified;

		private double calibrationTemperatureField;

		private bool calibrationTemperatureFieldSpecified;

		[XmlAttribute(DataType = "IDREF")]
		public string instrumentDetailsID
		{
			get
			{
				return instrumentDetailsIDField;
			}
			set
			{
				instrumentDetailsIDField = value;
			}
		}

		[XmlAttribute]
		public string uniqueID
		{
			get
			{
				return uniqueIDField;
			}
			set
			{
				uniqueIDField = value;
			}
		}

		[XmlAttribute]
		public double collimationError
		{
			get
			{
				return collimationErrorField;
			}
			set
			{
				collimationErrorField = value;
			}
		}

		[XmlIgnore]
		public bool collimationErrorSpecified
		{
			get
			{
				return collimationErrorFieldSpecified;
			}
			set
			{
				collimationErrorFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public bool earthCurvature
		{
			get
			{
				return earthCurvatureField;
			}
			set
			{
				earthCurvatureField = value;
			}
		}

		[XmlIgnore]
		public bool earthCurvatureSpecified
		{
			get
			{
				return earthCurvatureFieldSpecified;
			}
			set
			{
				earthCurvatureFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double expansionCoeff
		{
			get
			{
				return expansionCoeffField;
			}
			set
			{
				expansionCoeffField = value;
			}
		}

		[XmlIgnore]
		public bool expansionCoeffSpecified
		{
			get
			{
				return expansionCoeffFieldSpecified;
			}
			set
			{
				expansionCoeffFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double calibrationTemperature
		{
			get
			{
				return calibrationTemperatureField;
			}
			set
			{
				calibrationTemperatureField = value;
			}
		}

		[XmlIgnore]
		public bool calibrationTemperatureSpecified
		{
			get
			{
				return calibrationTemperatureFieldSpecified;
			}
			set
			{
				calibrationTemperatureFieldSpecified = value;
			}
		}
	}
}
