using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
	[XmlType(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
	[XmlRoot(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=false)]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.6.1590.0")]
	[Serializable]
	public class HexagonLandXMLSurveyTPSCalibration
	{
		private HexagonLandXMLSurveyTPSCalibrationCameraInfo[] cameraInfoField;

		private HexagonLandXMLSurveyTPSCalibrationInteriorOrientation[] interiorOrientationField;

		private HexagonLandXMLSurveyTPSCalibrationChipWindow[] chipWindowField;

		private string instrumentDetailsIDField;

		private double compLongitudinalField;

		private bool compLongitudinalFieldSpecified;

		private double compTransversalField;

		private bool compTransversalFieldSpecified;

		private double verticalIndexErrorField;

		private bool verticalIndexErrorFieldSpecified;

		private double collimHzErrorField;

		private bool collimHzErrorFieldSpecified;

		private double tiltAxisErrorField;

		private bool tiltAxisErrorFieldSpecified;

		private double aTRHzErrorField;

		private bool aTRHzErrorFieldSpecified;

		private double aTRVErrorField;

		private bool aTRVErrorFieldSpecified;

		private DateTime timeStampField;

		private bool timeStampFieldSpecified;

		[XmlElement("CameraInfo", Order=0)]
		public HexagonLandXMLSurveyTPSCalibrationCameraInfo[] CameraInfo
		{
			get
			{
				return this.cameraInfoField;
			}
			set
			{
				this.cameraInfoField = value;
			}
		}

		[XmlElement("InteriorOrientation", Order=1)]
		public HexagonLandXMLSurveyTPSCalibrationInteriorOrientation[] InteriorOrientation
		{
			get
			{
				return this.interiorOrientationField;
			}
			set
			{
				this.interiorOrientationField = value;
			}
		}

		[XmlElement("ChipWindow", Order=2)]
		public HexagonLandXMLSurveyTPSCalibrationChipWindow[] ChipWindow
		{
			get
			{
				return this.chipWindowField;
			}
			set
			{
				this.chipWindowField = value;
			}
		}

		[XmlAttribute(DataType="IDREF")]
		public string instrumentDetailsID
		{
			get
			{
				return this.instrumentDetailsIDField;
			}
			set
			{
				this.instrumentDetailsIDField = value;
			}
		}

		[XmlAttribute]
		public double compLongitudinal
		{
			get
			{
				return this.compLongitudinalField;
			}
			set
			{
				this.compLongitudinalField = value;
			}
		}

		[XmlIgnore]
		public bool compLongitudinalSpecified
		{
			get
			{
				return this.compLongitudinalFieldSpecified;
			}
			set
			{
				this.compLongitudinalFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double compTransversal
		{
			get
			{
				return this.compTransversalField;
			}
			set
			{
				this.compTransversalField = value;
			}
		}

		[XmlIgnore]
		public bool compTransversalSpecified
		{
			get
			{
				return this.compTransversalFieldSpecified;
			}
			set
			{
				this.compTransversalFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double verticalIndexError
		{
			get
			{
				return this.verticalIndexErrorField;
			}
			set
			{
				this.verticalIndexErrorField = value;
			}
		}

		[XmlIgnore]
		public bool verticalIndexErrorSpecified
		{
			get
			{
				return this.verticalIndexErrorFieldSpecified;
			}
			set
			{
				this.verticalIndexErrorFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double collimHzError
		{
			get
			{
				return this.collimHzErrorField;
			}
			set
			{
				this.collimHzErrorField = value;
			}
		}

		[XmlIgnore]
		public bool collimHzErrorSpecified
		{
			get
			{
				return this.collimHzErrorFieldSpecified;
			}
			set
			{
				this.collimHzErrorFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double tiltAxisError
		{
			get
			{
				return this.tiltAxisErrorField;
			}
			set
			{
				this.tiltAxisErrorField = value;
			}
		}

		[XmlIgnore]
		public bool tiltAxisErrorSpecified
		{
			get
			{
				return this.tiltAxisErrorFieldSpecified;
			}
			set
			{
				this.tiltAxisErrorFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double aTRHzError
		{
			get
			{
				return this.aTRHzErrorField;
			}
			set
			{
				this.aTRHzErrorField = value;
			}
		}

		[XmlIgnore]
		public bool aTRHzErrorSpecified
		{
			get
			{
				return this.aTRHzErrorFieldSpecified;
			}
			set
			{
				this.aTRHzErrorFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double aTRVError
		{
			get
			{
				return this.aTRVErrorField;
			}
			set
			{
				this.aTRVErrorField = value;
			}
		}

		[XmlIgnore]
		public bool aTRVErrorSpecified
		{
			get
			{
				return this.aTRVErrorFieldSpecified;
			}
			set
			{
				this.aTRVErrorFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public DateTime timeStamp
		{
			get
			{
				return this.timeStampField;
			}
			set
			{
				this.timeStampField = value;
			}
		}

		[XmlIgnore]
		public bool timeStampSpecified
		{
			get
			{
				return this.timeStampFieldSpecified;
			}
			set
			{
				this.timeStampFieldSpecified = value;
			}
		}
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string uniqueID { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Name { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("TPSImage", Order=3)]
		public TPSImage TPSImage { get; set; }
	}
}
