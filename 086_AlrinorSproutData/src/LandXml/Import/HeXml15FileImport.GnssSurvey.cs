using Alrinor.Sprout.Data.LandXml.HeXml.V15;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence;
using System;
using System.Linq;
using System.Xml.Serialization;
using System.Xml.XPath;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    /// <summary>
    /// Represents a reader and importer of a Hexagon LandXml v1.5 file.
    /// </summary>
    /// <remarks>
    /// LandXml v1.5 Reader. This is based on LandXML V1.2, hence reuses most of the functionalities from the LandXml 1.2 importer.
    /// Only specific functionalities which are newly added in 1.5 gets added here in this derived class such as
    /// 1. Site Calibration 
    /// 2. GNSS surveys' data.
    /// </remarks>
    internal sealed partial class HeXml15FileImport : LandXml12FileImport
    {
		#region Private

		#region Methods

		/// <summary>
		/// Processes the gnss per sv.
		/// </summary>
		/// <param name="gnssBaseline">The gnss baseline.</param>
		/// <param name="hexagonGNSSSatelliteInfo">The hexagon gnss satellite information.</param>
		private static void ProcessGNSSSatelliteInfo(dynamic gnssBaseline, object hexagonGNSSSatelliteInfo)
		{
			// Lazy holders let a constellation block exist only if at least one of its counts was
			// specified; touching Value is what creates it.
			Lazy<GNSSSvInfo> gnssGalileo = new Lazy<GNSSSvInfo>(() => new GNSSSvInfo());
			Lazy<GNSSSvInfo> gnssSbas = new Lazy<GNSSSvInfo>(() => new GNSSSvInfo());

			// GPS counts are always written, even when the source left them at zero; only the SBAS
			// and Galileo blocks depend on their Specified flags.
			gnssBaseline.GnssSgl = new GNSSSvInfo
			{
#if OTHER_DOMAIN_VERSION // GNSSSvInfo.SvTrackedCount
				SvTrackedCount = (int)((HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)hexagonGNSSSatelliteInfo).GPSSatTracked,
#endif
				SvUsedCount = (int)((HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)hexagonGNSSSatelliteInfo).GPSSatUsed
			};

#if OTHER_DOMAIN_VERSION // GNSSSvInfo.SvTrackedCount
			if (((HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)hexagonGNSSSatelliteInfo).SBASSatTrackedSpecified)
				gnssSbas.Value.SvTrackedCount = (int)((HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)hexagonGNSSSatelliteInfo).SBASSatTracked;
#endif

			if (((HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)hexagonGNSSSatelliteInfo).SBASSatUsedSpecified)
				gnssSbas.Value.SvUsedCount = (int)((HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)hexagonGNSSSatelliteInfo).SBASSatUsed;

#if OTHER_DOMAIN_VERSION // GNSSSvInfo.SvTrackedCount
			if (((HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)hexagonGNSSSatelliteInfo).GALILEOSatTrackedSpecified)
				gnssGalileo.Value.SvTrackedCount = (int)((HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)hexagonGNSSSatelliteInfo).GALILEOSatTracked;
#endif

			if (((HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)hexagonGNSSSatelliteInfo).GALILEOSatUsedSpecified)
				gnssGalileo.Value.SvUsedCount = (int)((HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)hexagonGNSSSatelliteInfo).GALILEOSatUsed;

			// IsValueCreated is true only when a Specified branch above read Value, so a file
			// without SBAS data leaves GnssSbas untouched rather than setting an empty block.
			if (gnssSbas.IsValueCreated)
				gnssBaseline.GnssSbas = gnssSbas.Value;

			if (gnssGalileo.IsValueCreated)
				gnssBaseline.GnssGalileo = gnssGalileo.Value;
		}

        /// <summary>
        /// Converts the hexagon RTK information to baseline flags.
        /// </summary>
        /// <param name="hexagonRtkInfo">The RTK information.</param>
        /// <returns>GNSSBaselineFlags.</returns>
        private static GNSSBaselineFlags ToBaseLineFlags(object hexagonRtkInfo)
        {
            // Flags are combined with bitwise OR, so each check adds independently and None is
            // returned when neither condition holds.
            GNSSBaselineFlags baseLineFlags = GNSSBaselineFlags.None;

            #region GNSSSetupInfo.GNSSBaselineFlags

            // Both the value and its Specified flag must hold; an absent IsUpdating attribute
            // deserializes as false, so the flag check alone would not be enough, and the value
            // alone could be a default.
            if (((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)hexagonRtkInfo).IsUpdating &&
                ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)hexagonRtkInfo).IsUpdatingSpecified)
            {
                baseLineFlags |= GNSSBaselineFlags.IsUpdating;
            }

            // HasRtkInfo is set only when a distance warning is present and equals zero; a missing
            // DistWarning or any non-zero value leaves the flag clear.
            if (((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)hexagonRtkInfo).DistWarningSpecified &&
                (int)((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)hexagonRtkInfo).DistWarning == 0)
            {
                baseLineFlags |= GNSSBaselineFlags.HasRtkInfo;
            }

            #endregion GNSSSetupInfo.GNSSBaselineFlags

            return baseLineFlags;
        }

        /// <summary>
        /// Converts the hexagon RTK data format to a correction message format.
        /// </summary>
        /// <param name="dataFormat">The RTK data format.</param>
        /// <returns>CorrectionMessageFormat.</returns>
        private static CorrectionMessageFormat ToCorrectionMessageFormat(GNSSRTKFormat dataFormat)
        {
            // Any format without a match here, including ones added to GNSSRTKFormat later, maps
            // to Unknown instead of throwing.
            switch (dataFormat)
            {
                case GNSSRTKFormat.Alrinor4G: return CorrectionMessageFormat.ALRINOR4G;
                case GNSSRTKFormat.Alrinor: return CorrectionMessageFormat.ALRINOR;
                case GNSSRTKFormat.RTCMv3: return CorrectionMessageFormat.RTCM_V3;
                case GNSSRTKFormat.CMRCMR: return CorrectionMessageFormat.CMR;
                case GNSSRTKFormat.RTCMv212: return CorrectionMessageFormat.RTCM_V2_1_2;
                case GNSSRTKFormat.RTCMv292: return CorrectionMessageFormat.RTCM_V2_9_2;
                case GNSSRTKFormat.RTCMv21819: return CorrectionMessageFormat.RTCM_V2_18_19;
                case GNSSRTKFormat.RTCMv22021: return CorrectionMessageFormat.RTCM_V2_20_21;
                case GNSSRTKFormat.SBAS: return CorrectionMessageFormat.SBAS;
                default: return CorrectionMessageFormat.Unknown;
            }
        }

        /// <summary>
        /// Converts the hexagon gps quality to GNSSDOP.
        /// </summary>
        /// <param name="hexagonGpsQuality">The GPS quality.</param>
        /// <returns>GNSSDOP.</returns>
        private static IGNSSDOP ToGNSSDOP(object hexagonGpsQuality)
        {
            // A DOP object is always returned; values whose Specified flag is false keep whatever
            // default GNSSDOP gives them.
            var gnssDop = new GNSSDOP();

            if (((HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)hexagonGpsQuality).GDOPSpecified)
                gnssDop.GDOP = ((HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)hexagonGpsQuality).GDOP;

            if (((HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)hexagonGpsQuality).HDOPSpecified)
                gnssDop.HDOP = ((HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)hexagonGpsQuality).HDOP;

            if (((HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)hexagonGpsQuality).PDOPSpecified)
            {
                gnssDop.PDOP = ((HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)hexagonGpsQuality).PDOP;
            }

            if (((HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)hexagonGpsQuality).TDOPSpecified)
                gnssDop.TDOP = ((HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)hexagonGpsQuality).TDOP;

            // The source names this field VerticalDilutionOfPrecision rather than VDOP; it feeds
            // the VDOP property.
            if (((HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)hexagonGpsQuality).VerticalDilutionOfPrecisionSpecified)
                gnssDop.VDOP = ((HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)hexagonGpsQuality).VerticalDilutionOfPrecision;

            return gnssDop;
        }

        /// <summary>
        /// Converts the hexagon RTK information to GNSS network connection.
        /// </summary>
        /// <param name="hexagonRtkInfo">The RTK information.</param>
        /// <returns>IGNSSNetworkConnection.</returns>
        private static IGNSSNetworkConnection ToGNSSNetworkConnection(object hexagonRtkInfo)
        {
            // The connection is built lazily so that a record with no server, address, mountpoint,
            // port or network type yields null instead of an empty connection.
            Lazy<IGNSSNetworkConnection> gnssNetworkConnection = new Lazy<IGNSSNetworkConnection>(() => new GNSSNetworkConnection());

            // Empty strings count as absent, same as null, so they neither set a value nor cause
            // the connection to be created.
            if (!string.IsNullOrEmpty(((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)hexagonRtkInfo).serverName))
            {
#if OTHER_DOMAIN_VERSION // IGNSSNetworkConnection.ServerName
                gnssNetworkConnection.Value.ServerName = ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)hexagonRtkInfo).serverName;
#endif
            }

#if OTHER_DOMAIN_VERSION // IGNSSNetworkConnection.Address
            if (!string.IsNullOrEmpty(((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)hexagonRtkInfo).ipAddress))
                gnssNetworkConnection.Value.Address = ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)hexagonRtkInfo).ipAddress;
#endif

            if (!string.IsNullOrEmpty(((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)hexagonRtkInfo).mountpoint))
                gnssNetworkConnection.Value.MountPoint = ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)hexagonRtkInfo).mountpoint;

            // The port is cast to int; only the Specified flag decides whether it is taken, so a
            // specified port of zero is still stored.
            if (((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)hexagonRtkInfo).serverPortSpecified)
                gnssNetworkConnection.Value.Port = (int)((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)hexagonRtkInfo).serverPort;

            if (((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)hexagonRtkInfo).networkTypeSpecified)
                gnssNetworkConnection.Value.NetworkCorrection = ToGNSSNetworkCorrectionKind(((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)hexagonRtkInfo).networkType);

			// Reaching here without any branch touching Value means nothing was specified, and
			// callers receive null for NetworkConnection.
			if (!gnssNetworkConnection.IsValueCreated)
			{
				return null;
			}
			return gnssNetworkConnection.Value;
        }

        /// <summary>
        /// Converts the hexagon network type to GNSS network correction kind.
        /// </summary>
        /// <param name="networkType">Type of the network.</param>
        /// <returns>NetworkCorrectionKind.</returns>
        private static NetworkCorrectionKind ToGNSSNetworkCorrectionKind(GNSSNetworkType networkType)
        {
            // Unrecognised network types map to Unknown rather than throwing.
            switch (networkType)
            {
                case GNSSNetworkType.VRS: return NetworkCorrectionKind.Vrs;
                case GNSSNetworkType.FKP: return NetworkCorrectionKind.FKP;
                case GNSSNetworkType.iMAX: return NetworkCorrectionKind.iMAX;
                case GNSSNetworkType.MAC: return NetworkCorrectionKind.MAC;
                default: return NetworkCorrectionKind.Unknown;
            }
        }

        /// <summary>
        /// Converts the hexagon RTK information to GNSS RTK rover information.
        /// </summary>
        /// <param name="hexagonRtkInfo">The RTK information.</param>
        /// <returns>IGNSSRtkRoverInfo.</returns>
        private static IGNSSRtkRoverInfo ToGNSSRtkRoverInfo(object hexagonRtkInfo)
        {
            // The rover info is always created, even when no base ID, distance or data format is
            // specified.
            var gnssRtkRoverInfo = new GNSSRtkRoverInfo();

            if (((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)hexagonRtkInfo).BaseIDSpecified)
            {
#if OTHER_DOMAIN_VERSION // GNSSRtkRoverInfo.BaseID
                gnssRtkRoverInfo.BaseID = ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)hexagonRtkInfo).BaseID;
#endif
            }

            if (((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)hexagonRtkInfo).BaseDistSpecified)
            {
#if OTHER_DOMAIN_VERSION // GNSSRtkRoverInfo.BaseDistance
                gnssRtkRoverInfo.BaseDistance = ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)hexagonRtkInfo).BaseDist;
#endif
            }

            if (((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)hexagonRtkInfo).dataFormatSpecified)
            {
#if OTHER_DOMAIN_VERSION // GNSSRtkRoverInfo.CorrectionMessageFormat
                gnssRtkRoverInfo.CorrectionMessageFormat = ToCorrectionMessageFormat(((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)hexagonRtkInfo).dataFormat);
#endif
            }

            // NetworkConnection may be null when the RTK record carries no connection details.
            gnssRtkRoverInfo.NetworkConnection = ToGNSSNetworkConnection(hexagonRtkInfo);
            return gnssRtkRoverInfo;
        }

        #endregion Methods

		#region Private

		private void ProcessGNSSSurvey()
		{
			// A missing root file or a file without Survey elements ends processing quietly.
			HexagonLandXMLSurvey[] hexagonLandXmlSurveys = rawHexagonLandXml?.Survey;
			if (hexagonLandXmlSurveys == null)
			{
				return;
			}

			for (int counter = 0; counter < hexagonLandXmlSurveys.Length; counter++)
			{
				HexagonLandXMLSurveyGPSSetup[] gPSSetup = hexagonLandXmlSurveys[counter].GPSSetup;
				// Surveys without GPS setups are skipped so that the remaining surveys are still
				// processed.
				if (gPSSetup == null)
				{
					continue;
				}
				HexagonLandXMLSurveyGPSSetup[] gpsSetups = gPSSetup;
				for (int counter1 = 0; counter1 < gpsSetups.Length; counter1++)
				{
					HexagonLandXMLSurveyGPSSetup hexagonGpsSetup = gpsSetups[counter1];
					// Setups are handled in file order, one at a time.
					ProcessHexagonGPSSetup(hexagonGpsSetup);
				}
			}
		}
		#endregion
		#endregion
	}
}
