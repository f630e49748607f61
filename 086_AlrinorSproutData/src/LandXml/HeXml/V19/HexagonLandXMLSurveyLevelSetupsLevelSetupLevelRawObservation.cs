using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;
using Alrinor.Sprout.Data.LandXml.V12;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
	[Serializable]
	[XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.9")]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.7.2102.0")]
	[XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.9", IsNullable = false)]
	public class HexagonLandXMLSurveyLevelSetupsLevelSetupLevelRawObservation
	{
		private PointType targetPointField;

		private OffsetVals offsetValsField;

		private FieldNote fieldNoteField;

		private purposeType purposeField;

		private DateTime timeStampField;

		private bool manualEnteredField;

		private bool manualEnteredFieldSpecified;

		private LevelMeasModeType measuredModeField;

		private bool measuredModeFieldSpecified;

		private double staffReadingField;

		private bool staffReadingFieldSpecified;

		private double horizDistanceField;

		private bool horizDistanceFieldSpecified;

		private double stdDevObsField;

		private bool stdDevObsFieldSpecified;

		private double stdDevMeanField;

		private bool stdDevMeanFieldSpecified;

		private double spreadField;

		private bool spreadFieldSpecified;

		private int numRepMeasurementsField;

		private bool numRepMeasurementsFieldSpecified;

		private double instTemperatureField;

		private bool instTemperatureFieldSpecified;

		private string levelCorrectionRefField;

		private double azimuthField;

		private bool azimuthFieldSpecified;

		private bool bReducedField;

		private bool bReducedFieldSpecified;

		private bool bStaffUpsideDownField;

		private bool bStaffUpsideDownFieldSpecified;

		[XmlElement(Order = 0)]
		public PointType TargetPoint
		{
			get
			{
				return targetPointField;
			}
			set
			{
				targetPointField = value;
			}
		}

		[XmlElement(Namespace = "http://www.landxml.org/schema/LandXML-1.2", Order = 1)]
		public OffsetVals OffsetVals
		{
			get
			{
				return offsetValsField;
			}
			set
			{
				offsetValsField = value;
			}
		}

		[XmlElement(Namespace = "http://www.landxml.org/schema/LandXML-1.2", Order = 2)]
		public FieldNote FieldNote
		{
			get
			{
				return fieldNoteField;
			}
			set
			{
				fieldNoteField = value;
			}
		}

		[XmlAttribute]
		public purposeType purpose
		{
			get
			{
				return purposeField;
			}
			set
			{
				purposeField = value;
			}
		}

		[XmlAttribute]
		public DateTime timeStamp
		{
			get
			{
				return timeStampField;
			}
			set
			{
				timeStampField = value;
			}
		}

		[XmlAttribute]
		public bool manualEntered
		{
			get
			{
				return manualEnteredField;
			}
			set
			{
				manualEnteredField = value;
			}
		}

		[XmlIgnore]
		public bool manualEnteredSpecified
		{
			get
			{
				return manualEnteredFieldSpecified;
			}
			set
			{
				manualEnteredFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public LevelMeasModeType measuredMode
		{
			get
			{
				return measuredModeField;
			}
			set
			{
				measuredModeField = value;
			}
		}

		[XmlIgnore]
		public bool measuredModeSpecified
		{
			get
			{
				return measuredModeFieldSpecified;
			}
			set
			{
				measuredModeFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double staffReading
		{
			get
			{
				return staffReadingField;
			}
			set
			{
				staffReadingField = value;
			}
		}

		[XmlIgnore]
		public bool staffReadingSpecified
		{
			get
			{
				return staffReadingFieldSpecified;
			}
			set
			{
				staffReadingFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double horizDistance
		{
			get
			{
				return horizDistanceField;
			}
			set
			{
				horizDistanceField = value;
			}
		}

		[XmlIgnore]
		public bool horizDistanceSpecified
		{
			get
			{
				return horizDistanceFieldSpecified;
			}
			set
			{
				horizDistanceFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double stdDevObs
		{
			get
			{
				return stdDevObsField;
			}
			set
			{
				stdDevObsField = value;
			}
		}

		[XmlIgnore]
		public bool stdDevObsSpecified
		{
			get
			{
				return stdDevObsFieldSpecified;
			}
			set
			{
				stdDevObsFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double stdDevMean
		{
			get
			{
				return stdDevMeanField;
			}
			set
			{
				stdDevMeanField = value;
			}
		}

		[XmlIgnore]
		public bool stdDevMeanSpecified
		{
			get
			{
				return stdDevMeanFieldSpecified;
			}
			set
			{
				stdDevMeanFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double spread
		{
			get
			{
				return spreadField;
			}
			set
			{
				spreadField = value;
			}
		}

		[XmlIgnore]
		public bool spreadSpecified
		{
			get
			{
				return spreadFieldSpecified;
			}
			set
			{
				spreadFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public int numRepMeasurements
		{
			get
			{
				return numRepMeasurementsField;
			}
			set
			{
				numRepMeasurementsField = value;
			}
		}

		[XmlIgnore]
		public bool numRepMeasurementsSpecified
		{
			get
			{
				return numRepMeasurementsFieldSpecified;
			}
			set
			{
				numRepMeasurementsFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double instTemperature
		{
			get
			{
				return instTemperatureField;
			}
			set
			{
				instTemperatureField = value;
			}
		}

		[XmlIgnore]
		public bool instTemperatureSpecified
		{
			get
			{
				return instTemperatureFieldSpecified;
			}
			set
			{
				instTemperatureFieldSpecified = value;
			}
		}

		[XmlAttribute(DataType = "integer")]
		public string levelCorrectionRef
		{
			get
			{
				return levelCorrectionRefField;
			}
			set
			{
				levelCorrectionRefField = value;
			}
		}

		[XmlAttribute]
		public double azimuth
		{
			get
			{
				return azimuthField;
			}
			set
			{
				azimuthField = value;
			}
		}

		[XmlIgnore]
		public bool azimuthSpecified
		{
			get
			{
				return azimuthFieldSpecified;
			}
			set
			{
				azimuthFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public bool bReduced
		{
			get
			{
				return bReducedField;
			}
			set
			{
				bReducedField = value;
			}
		}

		[XmlIgnore]
		public bool bReducedSpecified
		{
			get
			{
				return bReducedFieldSpecified;
			}
			set
			{
				bReducedFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public bool bStaffUpsideDown
		{
			get
			{
				return bStaffUpsideDownField;
			}
			set
			{
				bStaffUpsideDownField = value;
			}
		}

		[XmlIgnore]
		public bool bStaffUpsideDownSpecified
		{
			get
			{
				return bStaffUpsideDownFieldSpecified;
			}
			set
			{
				bStaffUpsideDownFieldSpecified = value;
			}
		}
	}
}
