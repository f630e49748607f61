using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
	/// <remarks />
	[GeneratedCode("System.Xml", "4.6.1590.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.8")]
	[XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.8", IsNullable = false)]
	public class HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults
	{
		private BacksightResultsType[] backsightResultsField;

		private OrientationResultsType orientationResultsField;

		private HeightResultsType heightResultsField;

		private StationResultsType stationResultsField;

		private bool scaleUsedField;

		private double calcScaleField;

		private bool calcScaleFieldSpecified;

		private ResectionType resectionTypeField;

		private HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod helmertHgtMethodField;

		private bool helmertHgtMethodFieldSpecified;

		/// <remarks />
		[XmlElement("BacksightResults", Order = 0)]
		public BacksightResultsType[] BacksightResults
		{
			get
			{
				return backsightResultsField;
			}
			set
			{
				backsightResultsField = value;
			}
		}

		/// <remarks />
		[XmlElement(Order = 1)]
		public OrientationResultsType OrientationResults
		{
			get
			{
				return orientationResultsField;
			}
			set
			{
				orientationResultsField = value;
			}
		}

		/// <remarks />
		[XmlElement(Order = 2)]
		public HeightResultsType HeightResults
		{
			get
			{
				return heightResultsField;
			}
			set
			{
				heightResultsField = value;
			}
		}

		/// <remarks />
		[XmlElement(Order = 3)]
		public StationResultsType StationResults
		{
			get
			{
				return stationResultsField;
			}
			set
			{
				stationResultsField = value;
			}
		}

		/// <remarks />
		[XmlAttribute]
		public bool scaleUsed
		{
			get
			{
				return scaleUsedField;
			}
			set
			{
				scaleUsedField = value;
			}
		}

		/// <remarks />
		[XmlAttribute]
		public double calcScale
		{
			get
			{
				return calcScaleField;
			}
			set
			{
				calcScaleField = value;
			}
		}

		/// <remarks />
		[XmlIgnore]
		public bool calcScaleSpecified
		{
			get
			{
				return calcScaleFieldSpecified;
			}
			set
			{
				calcScaleFieldSpecified = value;
			}
		}

		/// <remarks />
		[XmlAttribute]
		public ResectionType resectionType
		{
			get
			{
				return resectionTypeField;
			}
			set
			{
				resectionTypeField = value;
			}
		}

		/// <remarks />
		[XmlAttribute]
		public HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod helmertHgtMethod
		{
			get
			{
				return helmertHgtMethodField;
			}
			set
			{
				helmertHgtMethodField = value;
			}
		}

		/// <remarks />
		[XmlIgnore]
		public bool helmertHgtMethodSpecified
		{
			get
			{
				return helmertHgtMethodFieldSpecified;
			}
			set
			{
				helmertHgtMethodFieldSpecified = value;
			}
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool scaleComponentSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double scaleComponent { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool stationHeightSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double stationHeight { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool heightFixed { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool computeScale { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double scale { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool acceptStationScale { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string pointResults { get; set; }
	}
}
