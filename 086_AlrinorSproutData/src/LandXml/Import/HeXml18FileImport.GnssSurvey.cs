using System;
using Alrinor.Sprout.Dom.Gnss;

using GnssNetworks = Alrinor.Sprout.Data.LandXml.HeXml.V18.GNSSNetworkType;
using GnssRtkFmts = Alrinor.Sprout.Data.LandXml.HeXml.V18.GNSSRTKFormat;
using HexagonLandXmlGpsSetupGpsPositionGpsQuality = Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality;
using HexagonLandXmlGpsSetupGpsPositionRtkInfo = Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo;
using HexagonLandXmlGpsSetupGpsPositionSatelliteInfo = Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo;
using HexagonLandXmlSurvey = Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurvey;
using HexagonLandXmlSurveyGPSSetup = Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyGPSSetup;
using IGnssDop = Alrinor.Sprout.Dom.Gnss.IGNSSDOP;
using IGnssNetworkConnection = Alrinor.Sprout.Dom.Gnss.IGNSSNetworkConnection;
using IGnssRtkRoverInfo = Alrinor.Sprout.Dom.Gnss.IGNSSRtkRoverInfo;
using IGnssSatelliteInfo = Alrinor.Sprout.Dom.Gnss.IGNSSSvInfo;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml18FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Both arguments are dynamic, so member names are resolved only at run time. A renamed
        /// schema property fails when this runs, not at build.
        /// </summary>
        static void ProcessGNSSSatelliteInfo(
            dynamic gnssBaseline, dynamic hexagonGNSSSatelliteInfo)
        {
            // The counts are passed to the shared converter in tracked-then-used order, and its
            // four out values are copied onto the baseline.
            ToGNSSSatelliteInfo(
                hexagonGNSSSatelliteInfo.GPSSatTracked,
                hexagonGNSSSatelliteInfo.SBASSatTracked,
                hexagonGNSSSatelliteInfo.GLONASSSatTracked,
                hexagonGNSSSatelliteInfo.QZSSSatTracked,
                hexagonGNSSSatelliteInfo.GPSSatUsed,
                hexagonGNSSSatelliteInfo.SBASSatUsed,
                hexagonGNSSSatelliteInfo.GLONASSSatUsed,
                hexagonGNSSSatelliteInfo.QZSSSatUsed,
                out IGnssSatelliteInfo gpsSatInfo, out IGnssSatelliteInfo glonassSatInfo,
                out IGnssSatelliteInfo galileoSatInfo, out IGnssSatelliteInfo beidouSatInfo);

            gnssBaseline.GPSSvInfo = gpsSatInfo;
            gnssBaseline.GLONASSSvInfo = glonassSatInfo;
            gnssBaseline.GalileoSvInfo = galileoSatInfo;
            gnssBaseline.BeidouSvInfo = beidouSatInfo;
        }

        static void ProcessGNSSPppSatelliteInfo(
            dynamic gnssPppMeasurementInfo, dynamic hexagonGNSSSatelliteInfo)
        {
            // The casts below fix the argument to the GPS-position satellite type at run time. Any
            // other object throws an invalid cast exception.
            ToGNSSSatelliteInfo(
                hexagonGNSSSatelliteInfo.GPSSatTracked,
                hexagonGNSSSatelliteInfo.SBASSatTracked,
                (int)((HexagonLandXmlGpsSetupGpsPositionSatelliteInfo)hexagonGNSSSatelliteInfo).GLONASSSatTracked,
                hexagonGNSSSatelliteInfo.QZSSSatTracked,
                hexagonGNSSSatelliteInfo.GPSSatUsed,
                (int)((HexagonLandXmlGpsSetupGpsPositionSatelliteInfo)hexagonGNSSSatelliteInfo).GALILEOSatUsed,
                hexagonGNSSSatelliteInfo.SBASSatUsed,
                (int)((HexagonLandXmlGpsSetupGpsPositionSatelliteInfo)hexagonGNSSSatelliteInfo).BEIDOUSatUsed,
                out IGnssSatelliteInfo gpsSatInfo, out IGnssSatelliteInfo glonassSatInfo,
                out IGnssSatelliteInfo galileoSatInfo, out IGnssSatelliteInfo beidouSatInfo);

            gnssPppMeasurementInfo.GPSSvInfo = gpsSatInfo;
            gnssPppMeasurementInfo.GLONASSSvInfo = glonassSatInfo;
            gnssPppMeasurementInfo.GalileoSvInfo = galileoSatInfo;
            gnssPppMeasurementInfo.BeidouSvInfo = beidouSatInfo;
        }

        static GNSSBaselineFlags ToBaseLineFlags(dynamic hexagonRtkInfo)
        {
            // Starts with no warning bits. Each check ORs in its own flag, so both warnings can be
            // set together.
            var imeasFlags = default(GNSSBaselineFlags);

            // The late-observation warning is set only when the flag is both present and true.
            if (hexagonRtkInfo.lateObsSpecified && hexagonRtkInfo.lateObs)
                imeasFlags = imeasFlags | GNSSBaselineFlags.kBASEFixWarningLateObs;

            // A fix quality of zero is read as an unacceptable fix and flagged. It counts only
            // when the attribute is present, so an absent value is not taken as zero.
            if (hexagonRtkInfo.fixQualitySpecified && (int)hexagonRtkInfo.fixQuality == 0)
                imeasFlags = imeasFlags | GNSSBaselineFlags.kBASEFixWarningUnacceptableObsM;

            return imeasFlags;
        }

        static CorrectionMessageFormat ToCorrectionMessageFormat(
            GnssRtkFmts dataFormat)
        {
            switch (dataFormat)
            {
                case GnssRtkFmts.Alrinor4G: return CorrectionMessageFormat.ALRINOR4G;
                case GnssRtkFmts.Alrinor: return CorrectionMessageFormat.ALRINOR;
                case GnssRtkFmts.RTCMv3: return CorrectionMessageFormat.RTCM_V3;
                case GnssRtkFmts.CMRCMR: return CorrectionMessageFormat.CMRCMR;
                case GnssRtkFmts.RTCMv212: return CorrectionMessageFormat.RTCM_V2_1_2;
                case GnssRtkFmts.RTCMv292: return CorrectionMessageFormat.RTCM_V2_9_2;
                case GnssRtkFmts.RTCMv21819: return CorrectionMessageFormat.RTCM_V2_18_19;
                case GnssRtkFmts.RTCMv22021: return CorrectionMessageFormat.RTCM_V2_20_21;
                case GnssRtkFmts.SBAS: return CorrectionMessageFormat.SBAS;
            }
            // Any format not listed, including one added to the file schema later, falls back to
            // the model's default format instead of throwing.
            return default(CorrectionMessageFormat);
        }

        static IGnssDop ToGNSSDOP(HexagonLandXmlGpsSetupGpsPositionGpsQuality hexagonGpsQuality)
        {
            // An absent DOP value becomes NaN rather than 0, so the model can tell a missing value
            // from a real reading.
            var pdop = hexagonGpsQuality.PDOPSpecified ? hexagonGpsQuality.PDOP : double.NaN;
            var hdop = hexagonGpsQuality.HDOPSpecified ? hexagonGpsQuality.HDOP : double.NaN;
            var mhdop = hexagonGpsQuality.MHDOPSpecified ? hexagonGpsQuality.MHDOP : double.NaN;
            var tdop = hexagonGpsQuality.TDOPSpecified ? hexagonGpsQuality.TDOP : double.NaN;
            var vdop = hexagonGpsQuality.VDOPSpecified ? hexagonGpsQuality.VDOP : double.NaN;

            return ToGNSSDOP(pdop, hdop, mhdop, tdop, vdop);
        }

        static IGnssNetworkConnection ToGNSSNetworkConnection(
            dynamic hexagonRtkInfo)
        {
            // Lazy defers creating the connection until the first field is written, and
            // IsValueCreated later tells whether anything was written.
            var gNSSNetworkConn = new Lazy<IGnssNetworkConnection>(() =>
                new GNSSNetworkConnection());
            if (!String.IsNullOrEmpty(hexagonRtkInfo.ipAddress))
            {
                gNSSNetworkConn.Value.IPAddress = hexagonRtkInfo.ipAddress;
            }
            if (hexagonRtkInfo.portSpecified)
            {
                gNSSNetworkConn.Value.Port = (int)hexagonRtkInfo.port;
            }
            if (!String.IsNullOrEmpty(hexagonRtkInfo.userName))
            {
#if OTHER_DOMAIN_VERSION
                gNSSNetworkConn.Value.UserName = hexagonRtkInfo.userName;
#endif
            }

            if (!String.IsNullOrEmpty(hexagonRtkInfo.gpuId))
            {
                gNSSNetworkConn.Value.GPUID = hexagonRtkInfo.gpuId;
            }

            if (hexagonRtkInfo.networkTypeSpecified)
            {
                gNSSNetworkConn.Value.NetworkCorrection =
                    ToGNSSNetworkCorrectionKind(hexagonRtkInfo.networkType);
            }

            // A connection object exists only if at least one field below was set, so a rover
            // whose record carries no network details gets null rather than an empty connection.
            // Any new field must go through Value in the same way.
            return gNSSNetworkConn.IsValueCreated ? gNSSNetworkConn.Value : null;
        }

        static NetworkCorrectionKind ToGNSSNetworkCorrectionKind(GnssNetworks networkType)
        {
            switch (networkType)
            {
                case GnssNetworks.VRS: return NetworkCorrectionKind.Vrs;
                case GnssNetworks.FKP: return NetworkCorrectionKind.FKP;
                case GnssNetworks.iMAX: return NetworkCorrectionKind.iMAX;
                case GnssNetworks.MAC: return NetworkCorrectionKind.MAC;
            }
            // A network type not listed falls back to the model's default kind.
            return default(NetworkCorrectionKind);
        }

        static IGnssRtkRoverInfo ToGNSSRtkRoverInfo(dynamic hexagonRtkInfo)
        {
            // Always returns a rover info object, even when no field was present. Only
            // NetworkConnection may be null.
            IGnssRtkRoverInfo gNSSRtkRoverInfo = new GNSSRtkRoverInfo();
            if (!String.IsNullOrEmpty(hexagonRtkInfo.siteName))
            {
#if OTHER_DOMAIN_VERSION
                gNSSRtkRoverInfo.SiteName = hexagonRtkInfo.siteName;
#endif
            }
            // The format is mapped only when present, so the model keeps its own default
            // otherwise.
            if (hexagonRtkInfo.dataFormatSpecified)
            {
#if OTHER_DOMAIN_VERSION
                gNSSRtkRoverInfo.CorrectionMessageFormat =
                    ToCorrectionMessageFormat(hexagonRtkInfo.dataFormat);
#endif
            }
            gNSSRtkRoverInfo.NetworkConnection =
                ToGNSSNetworkConnection(hexagonRtkInfo);
            // The argument is dynamic, but this cast needs the GPS-position RTK type at run time.
            // Any other object throws here.
            if (((HexagonLandXmlGpsSetupGpsPositionRtkInfo)hexagonRtkInfo).numRTKPositionUsedSpecified)
            {
#if OTHER_DOMAIN_VERSION
                gNSSRtkRoverInfo.NumRTKPosUsed =
                    ((HexagonLandXmlGpsSetupGpsPositionRtkInfo)hexagonRtkInfo).numRTKPositionUsed;
#endif
            }
            return gNSSRtkRoverInfo;
        }

        void ProcessGNSSSurvey()
        {
            HexagonLandXmlSurvey[] hexagonLandXmlSurvey;

            // A file with no Hexagon extension data leaves nothing to process.
            if (rawHexagonLandXml == null)
            {
                hexagonLandXmlSurvey = null;
            }
            else
            {
                hexagonLandXmlSurvey = rawHexagonLandXml.Survey;
            }

            var hexagonLandXmlSurvey2 = hexagonLandXmlSurvey;
            // With no Survey elements there is nothing to import, and the method returns without
            // touching the model.
            if (hexagonLandXmlSurvey2 == null)
            {
                return;
            }

            var array = hexagonLandXmlSurvey2;
            
            for (var i = 0; i < array.Length; i++)
            {
                var hexagonLandXmlSurveyGpsSetups = array[i].GPSSetup;
                // A survey without GPS setups is skipped, so the remaining surveys are still
                // processed.
                if (hexagonLandXmlSurveyGpsSetups == null)
                    continue;

                foreach (var hexagonLandXmlSurveyGpsSetup in hexagonLandXmlSurveyGpsSetups)
                {
                    // Setups are processed in file order, survey by survey.
                    ProcessHexagonGPSSetup(hexagonLandXmlSurveyGpsSetup);
                }
            }
        }
    }
}
