using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
	[Serializable]
	[XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.7")]
	[DesignerCategory("code")]
	[XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.7", IsNullable = false)]
	[GeneratedCode("System.Xml", "4.0.30319.18408")]
	public class HexagonLandXMLSurveyInstrumentSetup
	{
		private HexagonLandXMLSurveyInstrumentSetupRawObservation[] rawObservationField;

		private HexagonLandXMLSurveyInstrumentSetupTPSSetupResult tPSSetupResultField;

		private HexagonLandXMLSurveyInstrumentSetupScan[] scanField;

		private HexagonLandXMLSurveyInstrumentSetupPanoramaImage[] panoramaImageField;

		private HexagonLandXMLSurveyInstrumentSetupTPSImage[] tPSImageField;

		private string uniqueIDField;

		private TPSSetupMethodType tpsSetupMethodField;

		private bool tpsSetupMethodFieldSpecified;

		[XmlElement("RawObservation", Order = 0)]
		public HexagonLandXMLSurveyInstrumentSetupRawObservation[] RawObservation
		{
			get
			{
				return rawObservationField;
			}
			set
			{
				rawObservationField = value;
			}
		}

		[XmlElement(Order = 1)]
		public HexagonLandXMLSurveyInstrumentSetupTPSSetupResult TPSSetupResult
		{
			get
			{
				return tPSSetupResultField;
			}
			set
			{
				tPSSetupResultField = value;
			}
		}

		[XmlElement("Scan", Order = 2)]
		public HexagonLandXMLSurveyInstrumentSetupScan[] Scan
		{
			get
			{
				return scanField;
			}
			set
			{
				scanField = value;
			}
		}

		[XmlElement("PanoramaImage", Order = 3)]
		public HexagonLandXMLSurveyInstrumentSetupPanoramaImage[] PanoramaImage
		{
			get
			{
				return panoramaImageField;
			}
			set
			{
				panoramaImageField = value;
			}
		}

		[XmlElement("TPSImage", Order = 4)]
		public HexagonLandXMLSurveyInstrumentSetupTPSImage[] TPSImage
		{
			get
			{
				return tPSImageField;
			}
			set
			{
				tPSImageField = value;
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
		public TPSSetupMethodType tpsSetupMethod
		{
			get
			{
				return tpsSetupMethodField;
			}
			set
			{
				tpsSetupMethodField = value;
			}
		}

		[XmlIgnore]
		public bool tpsSetupMethodSpecified
		{
			get
			{
				return tpsSetupMethodFieldSpecified;
			}
			set
			{
				tpsSetupMethodFieldSpecified = value;
			}
		}
	}
}
