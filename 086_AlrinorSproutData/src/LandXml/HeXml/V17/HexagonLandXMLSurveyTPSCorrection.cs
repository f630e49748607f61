using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
	[Serializable]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.0.30319.18408")]
	[XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.7", IsNullable = false)]
	[XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.7")]
	public class HexagonLandXMLSurveyTPSCorrection
	{
		private string instrumentDetailsIDField;

		private string uniqueIDField;

		private double referenceRadiusField;

		private bool referenceRadiusFieldSpecified;

		private double offsetCentralMeridianField;

		private bool offsetCentralMeridianFieldSpecified;

		private double scaleFactorCentralMeridianField;

		private bool scaleFactorCentralMeridianFieldSpecified;

		private double dryTemperatureField;

		private bool dryTemperatureFieldSpecified;

		private double wetTemperatureField;

		private bool wetTemperatureFieldSpecified;

		private double pressureField;

		private bool pressureFieldSpecified;

		private decimal refractionCoefficientField;

		private bool refractionCoefficientFieldSpecified;

		private double atmosphericPPMField;

		private bool atmosphericPPMFieldSpecified;

		private double projectionPPMField;

		private bool projectionPPMFieldSpecified;

		private double heightReductionPPMField;

		private bool heightReductionPPMFieldSpecified;

		private double individualPPMField;

		private bool individualPPMFieldSpecified;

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

		[XmlAttribute(DataType = "integer")]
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
		public double referenceRadius
		{
			get
			{
				return referenceRadiusField;
			}
			set
			{
				referenceRadiusField = value;
			}
		}

		[XmlIgnore]
		public bool referenceRadiusSpecified
		{
			get
			{
				return referenceRadiusFieldSpecified;
			}
			set
			{
				referenceRadiusFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double offsetCentralMeridian
		{
			get
			{
				return offsetCentralMeridianField;
			}
			set
			{
				offsetCentralMeridianField = value;
			}
		}

		[XmlIgnore]
		public bool offsetCentralMeridianSpecified
		{
			get
			{
				return offsetCentralMeridianFieldSpecified;
			}
			set
			{
				offsetCentralMeridianFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double scaleFactorCentralMeridian
		{
			get
			{
				return scaleFactorCentralMeridianField;
			}
			set
			{
				scaleFactorCentralMeridianField = value;
			}
		}

		[XmlIgnore]
		public bool scaleFactorCentralMeridianSpecified
		{
			get
			{
				return scaleFactorCentralMeridianFieldSpecified;
			}
			set
			{
				scaleFactorCentralMeridianFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double dryTemperature
		{
			get
			{
				return dryTemperatureField;
			}
			set
			{
				dryTemperatureField = value;
			}
		}

		[XmlIgnore]
		public bool dryTemperatureSpecified
		{
			get
			{
				return dryTemperatureFieldSpecified;
			}
			set
			{
				dryTemperatureFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double wetTemperature
		{
			get
			{
				return wetTemperatureField;
			}
			set
			{
				wetTemperatureField = value;
			}
		}

		[XmlIgnore]
		public bool wetTemperatureSpecified
		{
			get
			{
				return wetTemperatureFieldSpecified;
			}
			set
			{
				wetTemperatureFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double pressure
		{
			get
			{
				return pressureField;
			}
			set
			{
				pressureField = value;
			}
		}

		[XmlIgnore]
		public bool pressureSpecified
		{
			get
			{
				return pressureFieldSpecified;
			}
			set
			{
				pressureFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public decimal refractionCoefficient
		{
			get
			{
				return refractionCoefficientField;
			}
			set
			{
				refractionCoefficientField = value;
			}
		}

		[XmlIgnore]
		public bool refractionCoefficientSpecified
		{
			get
			{
				return refractionCoefficientFieldSpecified;
			}
			set
			{
				refractionCoefficientFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double atmosphericPPM
		{
			get
			{
				return atmosphericPPMField;
			}
			set
			{
				atmosphericPPMField = value;
			}
		}

		[XmlIgnore]
		public bool atmosphericPPMSpecified
		{
			get
			{
				return atmosphericPPMFieldSpecified;
			}
			set
			{
				atmosphericPPMFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double projectionPPM
		{
			get
			{
				return projectionPPMField;
			}
			set
			{
				projectionPPMField = value;
			}
		}

		[XmlIgnore]
		public bool projectionPPMSpecified
		{
			get
			{
				return projectionPPMFieldSpecified;
			}
			set
			{
				projectionPPMFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double heightReductionPPM
		{
			get
			{
				return heightReductionPPMField;
			}
			set
			{
				heightReductionPPMField = value;
			}
		}

		[XmlIgnore]
		public bool heightReductionPPMSpecified
		{
			get
			{
				return heightReductionPPMFieldSpecified;
			}
			set
			{
				heightReductionPPMFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double individualPPM
		{
			get
			{
				return individualPPMField;
			}
			set
			{
				individualPPMField = value;
			}
		}

		[XmlIgnore]
		public bool individualPPMSpecified
		{
			get
			{
				return individualPPMFieldSpecified;
			}
			set
			{
				individualPPMFieldSpecified = value;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double geometricPPM { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool geometricPPMSpecified { get; set; }

		[System.Xml.Serialization.XmlElementAttribute()]
		public double? centralMeridianOffset { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool centralMeridianOffsetSpecified { get; set; }

		[System.Xml.Serialization.XmlElementAttribute()]
		public double? temperature { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool temperatureSpecified { get; set; }

		[System.Xml.Serialization.XmlElementAttribute()]
		public double? atmPressure { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool atmPressureSpecified { get; set; }

		[System.Xml.Serialization.XmlElementAttribute()]
		public double? refractionIndex { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool refractionIndexSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string ID { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string id { get; set; }
	}
}
