using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V15
{
	[Serializable]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.0.30319.450")]
	[XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.5")]
	[XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.5", IsNullable = false)]
	public class HexagonLandXMLSurveyTPSCalibration
	{
		private HexagonLandXMLSurveyTPSCalibrationCameraInfo[] cameraInfoField;

		private HexagonLandXMLSurveyTPSCalibrationInteriorOrientation[] interiorOrientationField;

		private HexagonLandXMLSurveyTPSCalibrationChipWindow[] chipWindowField;

		private string instrumentDetailsIDField;

		[XmlElement("CameraInfo")]
		public HexagonLandXMLSurveyTPSCalibrationCameraInfo[] CameraInfo
		{
			get
			{
				return cameraInfoField;
			}
			set
			{
				cameraInfoField = value;
			}
		}

		[XmlElement("InteriorOrientation")]
		public HexagonLandXMLSurveyTPSCalibrationInteriorOrientation[] InteriorOrientation
		{
			get
			{
				return interiorOrientationField;
			}
			set
			{
				interiorOrientationField = value;
			}
		}

		[XmlElement("ChipWindow")]
		public HexagonLandXMLSurveyTPSCalibrationChipWindow[] ChipWindow
		{
			get
			{
				return chipWindowField;
			}
			set
			{
				chipWindowField = value;
			}
		}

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
	}
}
