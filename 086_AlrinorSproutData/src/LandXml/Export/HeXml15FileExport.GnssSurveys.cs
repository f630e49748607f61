using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Alrinor.Sprout.Data.LandXml.HeXml.V15;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model.Cache;
#if OTHER_DOMAIN_VERSION  // the alias names Alrinor.Sprout.Model.Id, which stands nowhere
using Id = Alrinor.Sprout.Model.Id;
#endif

namespace Alrinor.Sprout.Data.LandXml.Export
{
    /// <summary>
    /// LandXml file export for the HeXml 1.5 file format.
    /// </summary>
    internal sealed partial class HeXml15FileExport
        : LandXml12FileExport
    {
        #region Private methods

        /// <summary>
        /// Writes one survey record per GNSS instrument setup that has fixed baselines, a survey
        /// name and at least one known receiver per position.
        /// </summary>
        private void CreateGNSSHexagonLandXMLSurveys()
        {
            // Setups are ordered by local time so surveys are added in time order.
#if OTHER_DOMAIN_VERSION // GNSSInstrumentSetupEntity.LocalTime
            var gnssBaseLines = this.DataContext.GetFiltered(QueryCache.GNSSInstrumentSetups).OrderBy(entity => entity.LocalTime).ToList();
#endif
#if OTHER_DOMAIN_VERSION // DataContext.GetQueryCache
            var setupToBaseLine = this.DataContext.GetQueryCache().SetupToGNSSBaseline;
#endif
#if OTHER_DOMAIN_VERSION // gnssBaseLines (guarded above), setupToBaseLine (guarded above), sprouts (guarded above), surveyName (guarded above)
            foreach (var instrumentSetupEntity in gnssBaseLines)
            {
                if (!setupToBaseLine.TryGetValue(instrumentSetupEntity, out var baseLines))
                    continue;
                // Only baselines with a fixed solution are exported, and a setup with none
                // produces no survey record.
                var sprouts = baseLines.Where(item => item.GetSolutionType() == GNSSSolutionType.Fix).ToList();
                if (sprouts.Count() == 0)
                    continue;
                // Setups without a registered survey name are left out, even when they have fixed
                // baselines.
                if (!GnssSurveyNames.TryGetValue(instrumentSetupEntity.Id, out var surveyName))
                    continue;

                var gpsSetups = new List<HexagonLandXMLSurveyGPSSetup>();
                // Positions are ordered by end time so each survey lists its GPS setups in time
                // order.
                foreach (var gnssBaseline in sprouts.OrderBy(item => item.EndTime))
                {
                    var receiver = gnssBaseline.TargetGNSSInstrumentSetup();
                    
                    if (receiver == null)
                        continue;

                    // A receiver with no entity id is looked up under the NaId key, so it only
                    // gets a setup if that key is registered; otherwise it is skipped.
                    if (!GnssSetupIds.TryGetValue(Model.Extensions.EntityExtensions.EntityId(receiver.InstrumentEntity) ?? Id.NaId.ToString(),
                            out var receiverName))
                        continue;

                    gpsSetups.Add(
                        new HexagonLandXMLSurveyGPSSetup
                        {
                            uniqueID = receiverName,
                            GPSPosition = CreateHexagonLandXMLSurveyGPSSetupGPSPosition(gnssBaseline)
                        });
                }

                var hexagonSurvey = new HexagonLandXMLSurvey
                {
                    name = surveyName,
                    GPSSetup = gpsSetups.ToArray()
                };
                // When header components are found they override the name taken from
                // GnssSurveyNames.
                if (LandXmlFileExport.TryGetSurveyHeaderComponents(instrumentSetupEntity, out var protocol, out var name, out var description))
                {
                    hexagonSurvey.Protocol = protocol;
                    hexagonSurvey.name = name;
                    hexagonSurvey.Description2 = description;
                }

                hexagonXmlSurveys.Add(hexagonSurvey);
            }
#endif
        }

        /// <summary>
        /// Builds the precision block, returning null when there is no baseline or it has no DOP
        /// values. A NaN value leaves its Specified flag false, so only the values that were
        /// computed are written.
        /// </summary>
        private HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality CreateHexagonLandXMLGPSQuality([CanBeNull] GNSSBaseline gnssBaseline)
        {
#if OTHER_DOMAIN_VERSION // GNSSBaseline.BaselineDOP
            var gnssDOP = gnssBaseline?.BaselineDOP;
#endif
#if OTHER_DOMAIN_VERSION // gnssDOP (guarded above)
            if(gnssDOP == null)
                return null;
#endif

            var hexagonQuality=new HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality();
#if OTHER_DOMAIN_VERSION // gnssDOP (guarded above)
            if (!double.IsNaN(gnssDOP.PDOP))
            {
                hexagonQuality.PDOP = gnssDOP.PDOP;
                hexagonQuality.PDOPSpecified = true;
            }
#endif
#if OTHER_DOMAIN_VERSION // gnssDOP (guarded above)
            if (!double.IsNaN(gnssDOP.HDOP))
            {
                hexagonQuality.HDOP = gnssDOP.HDOP;
                hexagonQuality.HDOPSpecified = true;
            }
#endif
#if OTHER_DOMAIN_VERSION // gnssDOP (guarded above)
            if (!double.IsNaN(gnssDOP.VDOP))
            {
                hexagonQuality.VDOP = gnssDOP.VDOP;
                hexagonQuality.VDOPSpecified = true;
            }
#endif
#if OTHER_DOMAIN_VERSION // gnssDOP (guarded above)
            if (!double.IsNaN(gnssDOP.TDOP))
            {
                hexagonQuality.TDOP = gnssDOP.TDOP;
                hexagonQuality.TDOPSpecified = true;
            }
#endif
#if OTHER_DOMAIN_VERSION // gnssDOP (guarded above)
            if (!double.IsNaN(gnssDOP.GDOP))
            {
                hexagonQuality.GDOP = gnssDOP.GDOP;
                hexagonQuality.GDOPSpecified = true;
            }
#endif

            return hexagonQuality;
        }

        /// <summary>
        /// Builds the real-time correction details for one measurement. Returns null when the
        /// setup, the receiver or the target point reference is missing.
        /// </summary>
        private HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo CreateHexagonLandXMLRTKInfo(IGNSSMeasurement gnssBaseline)
        {
#if OTHER_DOMAIN_VERSION // IGNSSMeasurement.Setup
            var setup = (IGNSSInstrumentSetup)gnssBaseline.Setup;
#endif
#if OTHER_DOMAIN_VERSION // setup (guarded above)
            if (setup == null)
                return null;
#endif
            var receiver = gnssBaseline.TargetGNSSInstrumentSetup();
            if (receiver == null)
                return null;
#if OTHER_DOMAIN_VERSION // IGNSSInstrumentSetup.TargetTechnicalPoint
            ITechnicalPoint targetPoint = setup.TargetTechnicalPoint();
#endif
            // The point reference is required: without one the method returns no RTK info at all,
            // not even the reference station details.
#if OTHER_DOMAIN_VERSION // targetPoint (guarded above)
            if (!TryGetCgPointReference(ref targetPoint, out var targetPntRef))
                return null;
#endif

            var result = new HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo();
#if OTHER_DOMAIN_VERSION // targetPntRef (guarded above)
            result.targetPntRef = targetPntRef;
#endif

            // With no rover info the result still carries the target point reference, just without
            // any correction details.
            var rtk = receiver.RtkRoverInfo;
            if (rtk == null)
                return result;

            // Zero or a negative reference station id counts as absent, so refStationID stays
            // unspecified and is not written.
#if OTHER_DOMAIN_VERSION // IGNSSRtkRoverInfo.ReferenceStationId
            if (rtk.ReferenceStationId > 0)
            {
                result.refStationIDSpecified = true;
                result.refStationID = rtk.ReferenceStationId;
            }
#endif

            if (rtk.ReferenceStationCount > 0)
            {
                result.numRefStationUsed = rtk.ReferenceStationCount;
                result.numRefStationUsedSpecified = true;
            }

#if OTHER_DOMAIN_VERSION // IGNSSRtkRoverInfo.DataFormat
            if (rtk.DataFormat != CorrectionMessageFormat.Invalid)
            {
                result.dataFormat = rtk.DataFormat.ToDataFormatTypeLandXml();
                result.dataFormatSpecified = true;
            }
#endif

            var connection = rtk.NetworkConnection;
            if (connection != null)
            {
                if (!string.IsNullOrEmpty(connection.GPUID))
                    result.GPUID = connection.GPUID;

                if (!string.IsNullOrEmpty(connection.IPAddress))
                    result.ipAddress = connection.IPAddress;

                if (!string.IsNullOrEmpty(connection.MountPoint))
                    result.mountpoint = connection.MountPoint;

                // Unlike the other connection fields, sendRate is marked specified whenever a
                // connection exists, so a zero rate is still written.
                result.sendRateSpecified = true;
#if OTHER_DOMAIN_VERSION // IGNSSNetworkConnection.SendRate
                result.sendRate = connection.SendRate;
#endif

                if (connection.NetworkCorrection != NetworkCorrectionKind.Unknown)
                {
                    result.networkType = connection.NetworkCorrection.ToLandXmlRtkNetworkType();
                    result.networkTypeSpecified = true;
                }
            }

            // The flags are tested as a bit set, so each extended flag is checked on its own and
            // several can apply to one measurement.
#if OTHER_DOMAIN_VERSION // GnssRtkFlagsExtendedKind (guarded above), IGNSSMeasurement.FlagsExtended
            if ((gnssBaseline.FlagsExtended & GnssRtkFlagsExtendedKind.ClaimOfTheRate) > 0)
            {
                result.claimOfTheRateSpecified = true;
                result.claimOfTheRate = true;
            }
#endif

#if OTHER_DOMAIN_VERSION // GnssRtkFlagsExtendedKind (guarded above), IGNSSMeasurement.FlagsExtended
            if ((gnssBaseline.FlagsExtended & GnssRtkFlagsExtendedKind.RTKOverNtripInsideNetwork) > 0)
            {
                result.insideRTKNetworkSpecified = true;
                result.insideRTKNetwork = GNSSInsideNetwork.Inside;
            }
#endif

            return result;
        }

        /// <summary>
        /// Returns null when the target point has no point reference; the setup is then still added
        /// with an empty position.
        /// </summary>
        private HexagonLandXMLSurveyGPSSetupGPSPosition CreateHexagonLandXMLSurveyGPSSetupGPSPosition(GNSSBaseline gnssBaseline)
        {
            ITechnicalPoint targetPoint = gnssBaseline.TargetTechnicalPoint();
            if (!TryGetCgPointReference(ref targetPoint, out var calcPointReference))
                return null;
            var result = new HexagonLandXMLSurveyGPSSetupGPSPosition
            {
                targetPntRef = calcPointReference,
                GPSQuality = CreateHexagonLandXMLGPSQuality(gnssBaseline),
#if OTHER_DOMAIN_VERSION // GNSSBaseline.EndTime
                calculatedAt = gnssBaseline.EndTime,
#endif
                RTKInfo = CreateHexagonLandXMLRTKInfo(gnssBaseline)
            };

            return result;
        }

        /// <summary>
        /// Maps a camera kind to its format string; any other kind gives an empty string.
        /// </summary>
        private static string ToCameraType(CameraKind cameraKind)
        {
            switch (cameraKind)
            {
                case CameraKind.Metric:
                    return "Metric";
                case CameraKind.MetricPsp:
                    return "MetricPSP";
                case CameraKind.Panorama:
                    return "Panorama";
            }
            return string.Empty;
        }

        #endregion
    }
}
