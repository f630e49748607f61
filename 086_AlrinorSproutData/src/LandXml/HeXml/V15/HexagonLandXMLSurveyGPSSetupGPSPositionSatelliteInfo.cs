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
	public partial class HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo
	{
		private ulong gPSSatTrackedField;

		private ulong gPSSatUsedField;

		private ulong? gALILEOSatTrackedField;

		private ulong? gALILEOSatUsedField;

		private ulong? gLONASSSatTrackedField;

		private ulong? gLONASSSatUsedField;

		[XmlAttribute]
		public ulong GPSSatTracked
		{
			get
			{
				return gPSSatTrackedField;
			}
			set
			{
				gPSSatTrackedField = value;
			}
		}

		[XmlAttribute]
		public ulong GPSSatUsed
		{
			get
			{
				return gPSSatUsedField;
			}
			set
			{
				gPSSatUsedField = value;
			}
		}

		[XmlAttribute]
		public ulong GALILEOSatTracked
		{
			get
			{
				if (gALILEOSatTrackedField.HasValue)
				{
					return gALILEOSatTrackedField.Value;
				}
				return 0uL;
			}
			set
			{
				gALILEOSatTrackedField = value;
			}
		}

		[XmlIgnore]
		public bool GALILEOSatTrackedSpecified
		{
			get
			{
				return gALILEOSatTrackedField.HasValue;
			}
			set
			{
				if (!value)
				{
					gALILEOSatTrackedField = null;
				}
			}
		}

		[XmlAttribute]
		public ulong GALILEOSatUsed
		{
			get
			{
				if (gALILEOSatUsedField.HasValue)
				{
					return gALILEOSatUsedField.Value;
				}
				return 0uL;
			}
			set
			{
				gALILEOSatUsedField = value;
			}
		}

		[XmlIgnore]
		public bool GALILEOSatUsedSpecified
		{
			get
			{
				return gALILEOSatUsedField.HasValue;
			}
			set
			{
				if (!value)
				{
					gALILEOSatUsedField = null;
				}
			}
		}

		[XmlAttribute]
		public ulong GLONASSSatTracked
		{
			get
			{
				if (gLONASSSatTrackedField.HasValue)
				{
					return gLONASSSatTrackedField.Value;
				}
				return 0uL;
			}
			set
			{
				gLONASSSatTrackedField = value;
			}
		}

		[XmlIgnore]
		public bool GLONASSSatTrackedSpecified
		{
			get
			{
				return gLONASSSatTrackedField.HasValue;
			}
			set
			{
				if (!value)
				{
					gLONASSSatTrackedField = null;
				}
			}
		}

		[XmlAttribute]
		public ulong GLONASSSatUsed
		{
			get
			{
				if (gLONASSSatUsedField.HasValue)
				{
					return gLONASSSatUsedField.Value;
				}
				return 0uL;
			}
			set
			{
				gLONASSSatUsedField = value;
			}
		}

		[XmlIgnore]
		public bool GLONASSSatUsedSpecified
		{
			get
			{
				return gLONASSSatUsedField.HasValue;
			}
			set
			{
				if (!value)
				{
					gLONASSSatUsedField = null;
				}
			}
		}
	}
}
