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
	public partial class HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo
	{
		private string referenceRefField;

		private bool? networkSolutionField;

		private GNSSNetworkType? networkTypeField;

		private GNSSRTKFormat? dataFormatField;

		private string ipAddressField;

		private long? portField;

		private string mountpointField;

		private GNSSInsideNetwork? insideRTKNetworkField;

		private string gPUIDField;

		private int? numRefStationUsedField;

		private int? numRTKPositionUsedField;

		[XmlAttribute]
		public string referenceRef
		{
			get
			{
				return referenceRefField;
			}
			set
			{
				referenceRefField = value;
			}
		}

		[XmlAttribute]
		public bool networkSolution
		{
			get
			{
				if (networkSolutionField.HasValue)
				{
					return networkSolutionField.Value;
				}
				return false;
			}
			set
			{
				networkSolutionField = value;
			}
		}

		[XmlIgnore]
		public bool networkSolutionSpecified
		{
			get
			{
				return networkSolutionField.HasValue;
			}
			set
			{
				if (!value)
				{
					networkSolutionField = null;
				}
			}
		}

		[XmlAttribute]
		public GNSSNetworkType networkType
		{
			get
			{
				if (networkTypeField.HasValue)
				{
					return networkTypeField.Value;
				}
				return GNSSNetworkType.None;
			}
			set
			{
				networkTypeField = value;
			}
		}

		[XmlIgnore]
		public bool networkTypeSpecified
		{
			get
			{
				return networkTypeField.HasValue;
			}
			set
			{
				if (!value)
				{
					networkTypeField = null;
				}
			}
		}

		[XmlAttribute]
		public GNSSRTKFormat dataFormat
		{
			get
			{
				if (dataFormatField.HasValue)
				{
					return dataFormatField.Value;
				}
				return GNSSRTKFormat.None;
			}
			set
			{
				dataFormatField = value;
			}
		}

		[XmlIgnore]
		public bool dataFormatSpecified
		{
			get
			{
				return dataFormatField.HasValue;
			}
			set
			{
				if (!value)
				{
					dataFormatField = null;
				}
			}
		}

		[XmlAttribute]
		public string ipAddress
		{
			get
			{
				return ipAddressField;
			}
			set
			{
				ipAddressField = value;
			}
		}

		[XmlAttribute]
		public long port
		{
			get
			{
				if (portField.HasValue)
				{
					return portField.Value;
				}
				return 0L;
			}
			set
			{
				portField = value;
			}
		}

		[XmlIgnore]
		public bool portSpecified
		{
			get
			{
				return portField.HasValue;
			}
			set
			{
				if (!value)
				{
					portField = null;
				}
			}
		}

		[XmlAttribute]
		public string mountpoint
		{
			get
			{
				return mountpointField;
			}
			set
			{
				mountpointField = value;
			}
		}

		[XmlAttribute]
		public GNSSInsideNetwork insideRTKNetwork
		{
			get
			{
				if (insideRTKNetworkField.HasValue)
				{
					return insideRTKNetworkField.Value;
				}
				return GNSSInsideNetwork.Inside;
			}
			set
			{
				insideRTKNetworkField = value;
			}
		}

		[XmlIgnore]
		public bool insideRTKNetworkSpecified
		{
			get
			{
				return insideRTKNetworkField.HasValue;
			}
			set
			{
				if (!value)
				{
					insideRTKNetworkField = null;
				}
			}
		}

		[XmlAttribute]
		public string GPUID
		{
			get
			{
				return gPUIDField;
			}
			set
			{
				gPUIDField = value;
			}
		}

		[XmlAttribute]
		public int numRefStationUsed
		{
			get
			{
				if (numRefStationUsedField.HasValue)
				{
					return numRefStationUsedField.Value;
				}
				return 0;
			}
			set
			{
				numRefStationUsedField = value;
			}
		}

		[XmlIgnore]
		public bool numRefStationUsedSpecified
		{
			get
			{
				return numRefStationUsedField.HasValue;
			}
			set
			{
				if (!value)
				{
					numRefStationUsedField = null;
				}
			}
		}

		[XmlAttribute]
		public int numRTKPositionUsed
		{
			get
			{
				if (numRTKPositionUsedField.HasValue)
				{
					return numRTKPositionUsedField.Value;
				}
				return 0;
			}
			set
			{
				numRTKPositionUsedField = value;
			}
		}

		[XmlIgnore]
		public bool numRTKPositionUsedSpecified
		{
			get
			{
				return numRTKPositionUsedField.HasValue;
			}
			set
			{
				if (!value)
				{
					numRTKPositionUsedField = null;
				}
			}
		}
	}
}
