using System;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Data.LandXml.HeXml.V16;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml16FileImport : LandXml12FileImport
    {
        #region Hexagon Setups

        /// <summary>
        /// Translates the RTK network connection info and network corrections
        /// type into a GNSS network connection.
        /// </summary>
        private static IGNSSNetworkConnection ToGNSSNetworkConnection(object hexagonRtkInfo)
        {
            var rtkInfo = (HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)hexagonRtkInfo;
            // Lazy creation lets the method return null when the info has neither a mount point
            // nor a network type, so an empty connection is never attached to the rover info.
            var connection = new Lazy<IGNSSNetworkConnection>(() => new GNSSNetworkConnection());

            // Address, phone number and port are read only when a mount point is present; without
            // a mount point they are ignored even if set.
            if (!string.IsNullOrEmpty(rtkInfo.mountpoint))
            {
                connection.Value.MountPoint = rtkInfo.mountpoint;

                if (!string.IsNullOrEmpty(rtkInfo.ipAddress))
                    connection.Value.IPAddress = rtkInfo.ipAddress;

#if OTHER_DOMAIN_VERSION
                if (!string.IsNullOrEmpty(rtkInfo.phoneNumber))
                    connection.Value.PhoneNumber = rtkInfo.phoneNumber;
#endif

                if (rtkInfo.portSpecified)
                    connection.Value.Port = (int)rtkInfo.port;
            }

            if (rtkInfo.networkTypeSpecified)
                connection.Value.NetworkCorrection = ToGNSSNetworkCorrectionKind(rtkInfo.networkType);

            // IsValueCreated is true only if some branch above touched Value, which separates
            // "nothing to report" from an empty connection.
            return connection.IsValueCreated ? connection.Value : null;
        }

        private static NetworkCorrectionKind ToGNSSNetworkCorrectionKind(GNSSNetworkType networkType)
        {
            switch (networkType)
            {
                case GNSSNetworkType.VRS:
                    return NetworkCorrectionKind.VirtualReferenceStation;
                case GNSSNetworkType.FKP:
                    return NetworkCorrectionKind.FlachenKorrekturParameter;
                case GNSSNetworkType.iMAX:
                    return NetworkCorrectionKind.iMAX;
                case GNSSNetworkType.MAC:
                    return NetworkCorrectionKind.MasterAuxilary;
                // Network types that are not listed, including any added later to the enumeration,
                // map to None rather than throwing.
                default:
                    return NetworkCorrectionKind.None;
            }
        }

        /// <summary>
        /// Each count and the data format are copied only when their Specified flag is set, so
        /// absent values keep the defaults of GNSSRtkRoverInfo.
        /// </summary>
        private static IGNSSRtkRoverInfo ToGNSSRtkRoverInfo(object hexagonRtkInfo)
        {
            var result = new GNSSRtkRoverInfo();

            if (((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)hexagonRtkInfo).numRTKPositionUsedSpecified)
                result.PositionCount = ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)hexagonRtkInfo).numRTKPositionUsed;

            if (((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)hexagonRtkInfo).numRefStationUsedSpecified)
                result.ReferenceStationCount = ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)hexagonRtkInfo).numRefStationUsed;

#if OTHER_DOMAIN_VERSION
            if (((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)hexagonRtkInfo).dataFormatSpecified)
                result.DataFormat = ToGNSSRtkDataFormat(((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)hexagonRtkInfo).dataFormat);
#endif

            result.NetworkConnection = ToGNSSNetworkConnection(hexagonRtkInfo);

            return result;
        }

        /// <summary>
        /// Walks every GPS setup of every survey. A survey with no GPSSetup array is skipped, and a
        /// missing raw document is a no-op.
        /// </summary>
        private void ProcessGNSSSurvey()
        {
            var rawSurveys = (rawHexagonLandXml == null) ? null : rawHexagonLandXml.Survey;

            if (rawSurveys == null)
                return;

            for (var surveyIndex = 0; surveyIndex < rawSurveys.Length; surveyIndex++)
            {
                var setups = rawSurveys[surveyIndex].GPSSetup;

                if (setups == null)
                    continue;

                for (var setupIndex = 0; setupIndex < setups.Length; setupIndex++)
                {
                    var setup = setups[setupIndex];
                    ProcessHexagonGPSSetup(setup);
                }
            }
        }

        /// <summary>
        /// Only rover setups are turned into baselines: a setup needs a unique ID and an RTK
        /// reference reference, otherwise it returns without changes.
        /// </summary>
        private void ProcessHexagonGPSSetup(HexagonLandXMLSurveyGPSSetup hexagonGPSSetup)
        {
            if (string.IsNullOrEmpty(hexagonGPSSetup?.uniqueID))
                return;

            var referenceRef = hexagonGPSSetup.GPSPosition?.RTKInfo?.referenceRef;

            if (string.IsNullOrEmpty(referenceRef))
                return;

            var name = hexagonGPSSetup.name;
            var setup = GetLandXmlGPSSetup(name);

            var targetGNSSInstrumentSetup = GetOrCreateGNSSInstrumentSetup(setup) as GNSSInstrumentSetup;

            if (targetGNSSInstrumentSetup == null)
                return;

            var hexagonPosition = hexagonGPSSetup.GPSPosition;

            var rtkInfo = hexagonPosition.RTKInfo;

            var sourceLandXmlGPSSetupName = rtkInfo.referenceRef;

            // Every setup recorded at the referenced station is a candidate reference setup.
            // Entities are created for all of them, not only the one that is chosen.
            var sourceSetups = LandXmlGPSSetups.Values
                .Where(gpsSetup => gpsSetup.stationName == sourceLandXmlGPSSetupName)
                .OrderBy(gpsSetup => gpsSetup.startTime)
                .Select<GPSSetup, ISetup>(GetOrCreateGNSSInstrumentSetupEntity)
                .ToList();

            if (!sourceSetups.Any())
                return;

            // When the station was occupied more than once, the setup with the latest start time
            // is used as the baseline source.
#if OTHER_DOMAIN_VERSION
            var sourceGNSSInstrumentSetupEntity = sourceSetups.OrderBy(sourceSetup => sourceSetup.StartTime).LastOrDefault();
#endif

#if OTHER_DOMAIN_VERSION
            if (sourceGNSSInstrumentSetupEntity == null)
                return;
#endif

            targetGNSSInstrumentSetup.RtkRoverInfo = ToGNSSRtkRoverInfo(rtkInfo);

            var isNewBaseline = false;

            // An existing baseline between the same source and target is reused and overwritten,
            // so importing the same setup again does not add a duplicate.
#if OTHER_DOMAIN_VERSION
            var baseline = GNSSBaselines.FirstOrDefault(gnssBaseline =>
                gnssBaseline.SourceSetup == sourceGNSSInstrumentSetupEntity &&
                gnssBaseline.TargetSetup == targetGNSSInstrumentSetup);
#endif

#if OTHER_DOMAIN_VERSION
            if (baseline == null)
            {
                baseline = new GNSSBaseline
                {
                    SourceSetup = sourceGNSSInstrumentSetupEntity,
                    TargetSetup = targetGNSSInstrumentSetup
                };

                isNewBaseline = true;
            }
#endif

            // A missing covariance clears any matrix left from an earlier pass instead of keeping
            // it.
#if OTHER_DOMAIN_VERSION
            baseline.CovarianceMatrix = hexagonPosition.Covariance != null ? ToCovarianceMatrix(hexagonPosition.Covariance) : null;
#endif

#if OTHER_DOMAIN_VERSION
            baseline.Quality = GetWGS84CartesianQuality(targetGNSSInstrumentSetup);
#endif

            // The flags taken from the RTK info are always combined with RealTime, since every
            // baseline built here comes from an RTK position.
#if OTHER_DOMAIN_VERSION
            baseline.BaselineFlags = ToGNSSBaselineFlags(rtkInfo) | GNSSBaselineFlags.RealTime;
#endif

#if OTHER_DOMAIN_VERSION
            ApplyRoverAntenna(baseline, targetGNSSInstrumentSetup.Antenna);
#endif

            var targetPosition = targetGNSSInstrumentSetup.Position;
#if OTHER_DOMAIN_VERSION
            var sourcePosition = sourceGNSSInstrumentSetupEntity.Position;
#endif

            // The deltas are set only when both ends have a position. Otherwise a reused baseline
            // keeps its earlier deltas.
#if OTHER_DOMAIN_VERSION
            if (targetPosition != null && sourcePosition != null)
            {
                // Copies are converted so that the setup positions keep their ellipsoidal form.
                // The differences are target minus source in WGS84 Cartesian coordinates.
                var target = new Position(targetPosition);

                if (target.IsEllipsoidal())
                    target.ConvertWGS84EllipsoidalToCartesian();

                var source = new Position(sourcePosition);

                if (source.IsEllipsoidal())
                    source.ConvertWGS84EllipsoidalToCartesian();

#if OTHER_DOMAIN_VERSION
                baseline.DeltaX = target.GetX() - source.GetX();
#endif
#if OTHER_DOMAIN_VERSION
                baseline.DeltaY = target.GetY() - source.GetY();
#endif
#if OTHER_DOMAIN_VERSION
                baseline.DeltaZ = target.GetZ() - source.GetZ();
#endif
            }
#endif

            if (hexagonPosition.SatelliteInfo != null)
            {
                // Satellite counts and dilution of precision are derived from the satellite info
                // just applied, so they must follow ApplySatelliteInfo.
#if OTHER_DOMAIN_VERSION
                ApplySatelliteInfo(baseline, hexagonPosition.SatelliteInfo);
#endif

#if OTHER_DOMAIN_VERSION
                UpdateSatelliteCounts(baseline);
#endif

#if OTHER_DOMAIN_VERSION
                UpdateDilutionOfPrecision(baseline);
#endif
            }

            // The baseline is added only after it is fully populated. A reused baseline is already
            // in the collection.
#if OTHER_DOMAIN_VERSION
            if (isNewBaseline)
                GNSSBaselines.AddChecked<IGNSSBaseline, GNSSBaseline>(DataSource, (GNSSBaseline)baseline);
#endif
        }

        #endregion Hexagon Setups

        #region Chip Window

        /// <summary>
        /// Creates a hexagon chip window.
        /// </summary>
        private static ChipWindow CreateChipWindow(object hexagonChipWindow)
        {
            var result = new ChipWindow();

            var chipWindow = (HexagonLandXMLSurveyTPSCalibrationChipWindow)hexagonChipWindow;

            // The offset is set only when both coordinates parse as integers. A single valid
            // coordinate leaves Offset unchanged.
#if OTHER_DOMAIN_VERSION
            if (!string.IsNullOrEmpty(chipWindow.Xposition) &&
                !string.IsNullOrEmpty(chipWindow.Yposition) &&
                int.TryParse(chipWindow.Xposition, out var offsetX) &&
                int.TryParse(chipWindow.Yposition, out var offsetY))
                result.Offset = new Vector2D(offsetX, offsetY);
#endif

            // Height and width are applied independently, and text that does not parse leaves the
            // default value.
            if (!string.IsNullOrEmpty(chipWindow.ChipWindowHeight) &&
                int.TryParse(chipWindow.ChipWindowHeight, out var height))
                result.Height = height;

            if (!string.IsNullOrEmpty(chipWindow.ChipWindowWidth) &&
                int.TryParse(chipWindow.ChipWindowWidth, out var width))
                result.Width = width;

            return result;
        }

        #endregion Chip Window
    }
}
