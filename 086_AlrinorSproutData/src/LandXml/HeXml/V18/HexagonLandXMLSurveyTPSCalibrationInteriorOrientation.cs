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
	public class HexagonLandXMLSurveyTPSCalibrationInteriorOrientation
	{
		private string uniqueIDField;

		private double principalPntXField;

		private double principalPntYField;

		private double cameraConstantField;

		private double crossHairPosXField;

		private double crossHairPosYField;

		private double virtualCameraConstantField;

		[XmlAttribute]
		public string uniqueID
		{
			get
			{
				return this.uniqueIDField;
			}
			set
			{
				this.uniqueIDField = value;
			}
		}

		[XmlAttribute]
		public double PrincipalPntX
		{
			get
			{
				return this.principalPntXField;
			}
			set
			{
				this.principalPntXField = value;
			}
		}

		[XmlAttribute]
		public double PrincipalPntY
		{
			get
			{
				return this.principalPntYField;
			}
			set
			{
				this.principalPntYField = value;
			}
		}

		[XmlAttribute]
		public double CameraConstant
		{
			get
			{
				return this.cameraConstantField;
			}
			set
			{
				this.cameraConstantField = value;
			}
		}

		[XmlAttribute]
		public double CrossHairPosX
		{
			get
			{
				return this.crossHairPosXField;
			}
			set
			{
				this.crossHairPosXField = value;
			}
		}

		[XmlAttribute]
		public double CrossHairPosY
		{
			get
			{
				return this.crossHairPosYField;
			}
			set
			{
				this.crossHairPosYField = value;
			}
		}

		[XmlAttribute]
		public double VirtualCameraConstant
		{
			get
			{
				return this.virtualCameraConstantField;
			}
			set
			{
				this.virtualCameraConstantField = value;
			}
		}
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double FocalLength { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string affinityScale { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string affinityRotation { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double focalLength { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double principalPointX { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double principalPointY { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("cameraInfo")]
		public HexagonLandXMLSurveyTPSCalibrationCameraInfo cameraInfo { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("chipWindow")]
		public HexagonLandXMLSurveyTPSCalibrationChipWindow chipWindow { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double pixelSize { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string id { get; set; }
	}
}
