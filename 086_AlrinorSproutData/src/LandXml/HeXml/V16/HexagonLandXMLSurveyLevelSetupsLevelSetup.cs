using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;
using System;
namespace Alrinor.Sprout.Data.LandXml.HeXml.V16
{

	[GeneratedCode("System.Xml", "4.0.30319.18408")]
	[XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.6")]
	[Serializable]
	[DesignerCategory("code")]
	public class HexagonLandXMLSurveyLevelSetupsLevelSetup
	{
		private HexagonLandXMLSurveyLevelSetupsLevelSetupLevelRawObservation[] levelRawObservationField;

		private string uniqueIDField;

		private System.DateTime timeStampField;

		private bool timeStampFieldSpecified;

		private string levelMethodField;

		private double instrumentHorizonField;

		private bool instrumentHorizonFieldSpecified;

		private double distanceBalanceField;

		private bool distanceBalanceFieldSpecified;

		private double distanceStationField;

		private bool distanceStationFieldSpecified;

		private double distanceTotalField;

		private bool distanceTotalFieldSpecified;

		private double distanceBalanceStnField;

		private bool distanceBalanceStnFieldSpecified;

		private double checkB1B2Field;

		private bool checkB1B2FieldSpecified;

		private double checkF1F2Field;

		private bool checkF1F2FieldSpecified;

		private double checkFFBBField;

		private bool checkFFBBFieldSpecified;

		private double checkStationField;

		private bool checkStationFieldSpecified;

		private double checkAllStationsField;

		private bool checkAllStationsFieldSpecified;

		private bool setupCompleteField;

		private bool setupCompleteFieldSpecified;

		[XmlElement("LevelRawObservation", Order = 0)]
		public HexagonLandXMLSurveyLevelSetupsLevelSetupLevelRawObservation[] LevelRawObservation
		{
			get
			{
				return levelRawObservationField;
			}
			set
			{
				levelRawObservationField = value;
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
		public System.DateTime timeStamp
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

		[XmlIgnore]
		public bool timeStampSpecified
		{
			get
			{
				return timeStampFieldSpecified;
			}
			set
			{
				timeStampFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public string levelMethod
		{
			get
			{
				return levelMethodField;
			}
			set
			{
				levelMethodField = value;
			}
		}

		[XmlAttribute]
		public double instrumentHorizon
		{
			get
			{
				return instrumentHorizonField;
			}
			set
			{
				instrumentHorizonField = value;
			}
		}

		[XmlIgnore]
		public bool instrumentHorizonSpecified
		{
			get
			{
				return instrumentHorizonFieldSpecified;
			}
			set
			{
				instrumentHorizonFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double distanceBalance
		{
			get
			{
				return distanceBalanceField;
			}
			set
			{
				distanceBalanceField = value;
			}
		}

		[XmlIgnore]
		public bool distanceBalanceSpecified
		{
			get
			{
				return distanceBalanceFieldSpecified;
			}
			set
			{
				distanceBalanceFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double distanceStation
		{
			get
			{
				return distanceStationField;
			}
			set
			{
				distanceStationField = value;
			}
		}

		[XmlIgnore]
		public bool distanceStationSpecified
		{
			get
			{
				return distanceStationFieldSpecified;
			}
			set
			{
				distanceStationFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double distanceTotal
		{
			get
			{
				return distanceTotalField;
			}
			set
			{
				distanceTotalField = value;
			}
		}

		[XmlIgnore]
		public bool distanceTotalSpecified
		{
			get
			{
				return distanceTotalFieldSpecified;
			}
			set
			{
				distanceTotalFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double distanceBalanceStn
		{
			get
			{
				return distanceBalanceStnField;
			}
			set
			{
				distanceBalanceStnField = value;
			}
		}

		[XmlIgnore]
		public bool distanceBalanceStnSpecified
		{
			get
			{
				return distanceBalanceStnFieldSpecified;
			}
			set
			{
				distanceBalanceStnFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double checkB1B2
		{
			get
			{
				return checkB1B2Field;
			}
			set
			{
				checkB1B2Field = value;
			}
		}

		[XmlIgnore]
		public bool checkB1B2Specified
		{
			get
			{
				return checkB1B2FieldSpecified;
			}
			set
			{
				checkB1B2FieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double checkF1F2
		{
			get
			{
				return checkF1F2Field;
			}
			set
			{
				checkF1F2Field = value;
			}
		}

		[XmlIgnore]
		public bool checkF1F2Specified
		{
			get
			{
				return checkF1F2FieldSpecified;
			}
			set
			{
				checkF1F2FieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double checkFFBB
		{
			get
			{
				return checkFFBBField;
			}
			set
			{
				checkFFBBField = value;
			}
		}

		[XmlIgnore]
		public bool checkFFBBSpecified
		{
			get
			{
				return checkFFBBFieldSpecified;
			}
			set
			{
				checkFFBBFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double checkStation
		{
			get
			{
				return checkStationField;
			}
			set
			{
				checkStationField = value;
			}
		}

		[XmlIgnore]
		public bool checkStationSpecified
		{
			get
			{
				return checkStationFieldSpecified;
			}
			set
			{
				checkStationFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double checkAllStations
		{
			get
			{
				return checkAllStationsField;
			}
			set
			{
				checkAllStationsField = value;
			}
		}

		[XmlIgnore]
		public bool checkAllStationsSpecified
		{
			get
			{
				return checkAllStationsFieldSpecified;
			}
			set
			{
				checkAllStationsFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public bool setupComplete
		{
			get
			{
				return setupCompleteField;
			}
			set
			{
				setupCompleteField = value;
			}
		}

		[XmlIgnore]
		public bool setupCompleteSpecified
		{
			get
			{
				return setupCompleteFieldSpecified;
			}
			set
			{
				setupCompleteFieldSpecified = value;
			}
		}
	}
}
