using System.Linq;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Data.LandXml.HeXml.V13;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Geometry.Shapes;
using System.Collections.Generic;
using System.Globalization;
using System;
using System.IO;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml13FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Only values marked as specified are copied. The others keep the GNSSDOP defaults.
        /// </summary>
        private static IGNSSDOP ToGNSSDOP(object hexagonGpsQuality)
        {
            var result = new GNSSDOP();

            var hexagonGpsQuality13 = (HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)hexagonGpsQuality;

            if (hexagonGpsQuality13.GDOPSpecified)
            {
                result.GDOP = hexagonGpsQuality13.GDOP;
            }

            if (hexagonGpsQuality13.HDOPSpecified)
            {
                result.HDOP = hexagonGpsQuality13.HDOP;
            }

            if (hexagonGpsQuality13.PDOPSpecified)
            {
                result.PDOP = hexagonGpsQuality13.PDOP;
            }

            if (hexagonGpsQuality13.TDOPSpecified)
            {
                result.TDOP = hexagonGpsQuality13.TDOP;
            }

            if (hexagonGpsQuality13.VDOPSpecified)
            {
                result.VDOP = hexagonGpsQuality13.VDOP;
            }

            return result;
        }

        private static IGNSSNetworkConnection ToGNSSNetworkConnection(object hexagonRtkInfo)
        {
            var hexagonRtkInteger = (HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)hexagonRtkInfo;
            // Lazy creation means a connection object exists only if at least one field below is
            // present. Otherwise the method returns null instead of an empty connection.
            var connection = new Lazy<IGNSSNetworkConnection>
            (
                () => new GNSSNetworkConnection()
            );

            if (!string.IsNullOrEmpty(hexagonRtkInteger.GPUID))
            {
                connection.Value.GPUID = hexagonRtkInteger.GPUID;
            }

            if (!string.IsNullOrEmpty(hexagonRtkInteger.ipAddress))
            {
                connection.Value.IPAddress = hexagonRtkInteger.ipAddress;
            }

            if (!string.IsNullOrEmpty(hexagonRtkInteger.mountpoint))
            {
                connection.Value.MountPoint = hexagonRtkInteger.mountpoint;
            }

            if (hexagonRtkInteger.portSpecified)
            {
                connection.Value.Port = (int)hexagonRtkInteger.port;
            }

            if (hexagonRtkInteger.networkTypeSpecified)
            {
#if OTHER_DOMAIN_VERSION
                connection.Value.CorrectionKind = ToGNSSNetworkCorrectionKind(hexagonRtkInteger.networkType);
#endif
            }

            if (connection.IsValueCreated)
            {
                return connection.Value;
            }

            return null;
        }

        /// <summary>
        /// Any network type not listed here maps to None.
        /// </summary>
        private static NetworkCorrectionKind ToGNSSNetworkCorrectionKind(GNSSNetworkType networkType)
        {
            switch (networkType)
            {
                case GNSSNetworkType.VRS:
                    return NetworkCorrectionKind.Vrs;
                case GNSSNetworkType.FKP:
                    return NetworkCorrectionKind.FKP;
                case GNSSNetworkType.iMAX:
                    return NetworkCorrectionKind.iMAX;
                case GNSSNetworkType.MAC:
                    return NetworkCorrectionKind.MAX;
                default:
                    return NetworkCorrectionKind.None;
            }
        }

        /// <summary>
        /// Counts and the data format are set only when specified. The network connection may be
        /// null.
        /// </summary>
        private static IGNSSRtkRoverInfo ToGNSSRtkRoverInfo(object hexagonRtkInfo)
        {
            var result = new GNSSRtkRoverInfo();

            var rtkInfo = (HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)hexagonRtkInfo;

            if (rtkInfo.numRTKPositionUsedSpecified)
            {
#if OTHER_DOMAIN_VERSION
                result.NumberOfRtkPositionsUsed = rtkInfo.numRTKPositionUsed;
#endif
            }

            if (rtkInfo.numRefStationUsedSpecified)
            {
#if OTHER_DOMAIN_VERSION
                result.ActualNumberOfReferenceStationsUsed = rtkInfo.numRefStationUsed;
#endif
            }

            if (rtkInfo.dataFormatSpecified)
            {
#if OTHER_DOMAIN_VERSION
                result.DataFormat = ToGNSSRtkDataFormat(rtkInfo.dataFormat);
#endif
            }

            result.NetworkConnection = ToGNSSNetworkConnection(hexagonRtkInfo);

            return result;
        }

        /// <summary>
        /// Surveys or setup arrays that are missing are skipped without error.
        /// </summary>
        private void ProcessGNSSSurvey()
        {
            if (rawHexagonLandXml == null)
            {
                return;
            }

            var surveys = rawHexagonLandXml.Survey;

            if (surveys == null)
            {
                return;
            }

            for (var i = 0; i < surveys.Length; i++)
            {
                var gpsSetups = surveys[i].GPSSetup;

                if (gpsSetups == null)
                {
                    continue;
                }

                for (var j = 0; j < gpsSetups.Length; j++)
                {
                    ProcessHexagonGPSSetup(gpsSetups[j]);
                }
            }
        }

        private void ProcessHexagonGPSSetup(HexagonLandXMLSurveyGPSSetup hexagonGPSSetup)
        {
            // Setups without an id cannot be matched and are skipped.
            if (string.IsNullOrEmpty(hexagonGPSSetup?.uniqueID))
            {
                return;
            }

            var hexagonGpsPosition = (HexagonLandXMLSurveyGPSSetupGPSPosition)hexagonGPSSetup.GPSPosition;

            // Without a reference id there is no base setup, so no baseline is built.
            if (string.IsNullOrEmpty(hexagonGpsPosition?.RTKInfo?.referenceRef))
            {
                return;
            }

            var hexagonGpsSetupId = hexagonGPSSetup.uniqueID;

            var landXmlGpsSetup = GetLandXmlGPSSetup(hexagonGpsSetupId);

            var targetSetup = GetOrCreateGNSSInstrumentSetup(landXmlGpsSetup) as GNSSInstrumentSetup;

            // Only GNSS instrument setups can carry rover info and baselines.
            if (targetSetup == null)
            {
                return;
            }

            var hexagonRtkInfo = hexagonGpsPosition.RTKInfo;
            var sourceLandXmlGPSSetupName = hexagonRtkInfo.referenceRef;

#if OTHER_DOMAIN_VERSION
            var sourceSetups =
                (from landXmlSetup in LandXmlGPSSetups.Values
                    where string.Equals(
                        landXmlSetup.id,
                        sourceLandXmlGPSSetupName,
                        StringComparison.InvariantCultureIgnoreCase)
                    orderby landXmlSetup.GetEnd().ToOADate()
                    select GetOrCreateGNSSInstrumentSetupEntity(landXmlSetup)).ToList();
#endif

            // No setup with the reference id was found, so the rover is left without a baseline.
#if OTHER_DOMAIN_VERSION
            if (!sourceSetups.Any())
            {
                return;
            }
#endif

            // Several setups may share the reference id, which is compared ignoring case. The one
            // with the latest end time is used as the baseline's reference.
#if OTHER_DOMAIN_VERSION
            var sourceGNSSInstrumentSetupEntity = sourceSetups.OrderBy(sourceSetup => sourceSetup.GetEnd()).LastOrDefault();
#endif

#if OTHER_DOMAIN_VERSION
            if (sourceGNSSInstrumentSetupEntity == null)
            {
                return;
            }
#endif

            // Rover info is attached only once a reference setup has been found.
            targetSetup.RtkRoverInfo = ToGNSSRtkRoverInfo(hexagonRtkInfo);

            GNSSBaseline newBaseline = null;

            // An existing baseline for the same reference and rover pair is reused and its values
            // are overwritten. Only a newly created baseline is added at the end, so re-processing
            // does not duplicate entries.
#if OTHER_DOMAIN_VERSION
            var baseline = GNSSBaselines.FirstOrDefault(b =>
                b.ReferenceSetup == sourceGNSSInstrumentSetupEntity && b.RoverSetup == targetSetup);
#endif

#if OTHER_DOMAIN_VERSION
            if (baseline == null)
            {
                newBaseline = new GNSSBaseline();
#if OTHER_DOMAIN_VERSION
                newBaseline.ReferenceSetup = sourceGNSSInstrumentSetupEntity;
#endif
#if OTHER_DOMAIN_VERSION
                newBaseline.RoverSetup = targetSetup;
#endif
                baseline = newBaseline;
            }
#endif

#if OTHER_DOMAIN_VERSION
            baseline.DOP = hexagonGpsPosition.GPSQuality != null
                               ? ToGNSSDOP(hexagonGpsPosition.GPSQuality)
                               : null;
#endif

#if OTHER_DOMAIN_VERSION
            baseline.Quality = GetWGS84CartesianQuality(targetSetup);
#endif

            // The Rtk flag is always set on top of the flags derived from the RTK info.
#if OTHER_DOMAIN_VERSION
            baseline.Flags = ToGNSSBaselineFlags(hexagonRtkInfo) | GNSSBaselineFlags.Rtk;
#endif

#if OTHER_DOMAIN_VERSION
            baseline.Timestamp = targetSetup.StartTime;
#endif

#if OTHER_DOMAIN_VERSION
            var currentPosition = (IPosition)targetSetup.Position;
#endif
#if OTHER_DOMAIN_VERSION
            var referencePosition = sourceGNSSInstrumentSetupEntity.Position();
#endif

            // Differences are computed only when both positions exist. Otherwise any previous
            // values stay on a reused baseline.
#if OTHER_DOMAIN_VERSION
            if (currentPosition != null && referencePosition != null)
            {
                // Ellipsoidal positions are converted to grid on these new Position objects, not
                // on the setups' positions, so the X/Y/Z differences below are grid easting,
                // northing and height. For example, rover X 1050.0 and base X 1000.0 give an
                // easting difference of 50.0.
                var roverPosition = new Position(currentPosition);

                if (roverPosition.IsEllipsoidal())
                {
#if OTHER_DOMAIN_VERSION
                    roverPosition.ConvertToGrid();
#endif
                }

                var basePosition = new Position(referencePosition);

                if (basePosition.IsEllipsoidal())
                {
#if OTHER_DOMAIN_VERSION
                    basePosition.ConvertToGrid();
#endif
                }

#if OTHER_DOMAIN_VERSION
                baseline.EastingDifference = roverPosition.X - basePosition.X;
#endif
#if OTHER_DOMAIN_VERSION
                baseline.NorthingDifference = roverPosition.Y - basePosition.Y;
#endif
#if OTHER_DOMAIN_VERSION
                baseline.HeightDifference = ((Point3)roverPosition).GetZ() - ((Point3)basePosition).GetZ();
#endif
            }
#endif

            // The covariance must be assigned before the quality updates, which derive position
            // and height quality from it.
#if OTHER_DOMAIN_VERSION
            if (hexagonGpsPosition.Covariance != null)
            {
#if OTHER_DOMAIN_VERSION
                baseline.Covariance = hexagonGpsPosition.Covariance;
#endif
#if OTHER_DOMAIN_VERSION
                baseline.UpdatePositionQuality();
#endif
#if OTHER_DOMAIN_VERSION
                baseline.UpdateHeightQuality();
#endif
            }
#endif

            if (newBaseline == null)
            {
                return;
            }

            LandXmlFileExtensions.AddChecked(GNSSBaselines, DataSource, newBaseline);
        }

        private Image CreateImage(DocFileRef hexagonImageReference)
        {
            var image = new Image();

            if (hexagonImageReference != null)
            {
                if (!string.IsNullOrEmpty(hexagonImageReference.name))
                {
                    image.Name = hexagonImageReference.name;
                }

                // Default extension, used when the reference gives no file type.
#if OTHER_DOMAIN_VERSION
                var imageFileExtension = (string)YgJiC4Ni27STA5PsB2mW(3594);
#endif

                if (!string.IsNullOrEmpty(hexagonImageReference.fileType))
                {
#if OTHER_DOMAIN_VERSION
                    imageFileExtension = hexagonImageReference.fileType;
#endif
                }

                // Default folder, used when the reference gives no location.
#if OTHER_DOMAIN_VERSION
                var imageFolder = (string)YgJiC4Ni27STA5PsB2mW(3604);
#endif

                if (!string.IsNullOrEmpty(hexagonImageReference.location))
                {
#if OTHER_DOMAIN_VERSION
                    imageFolder = hexagonImageReference.location;
#endif
                }

                var targetFolder = FilePath;

#if OTHER_DOMAIN_VERSION
                var imageFileName = string.IsNullOrEmpty(image.Name)
                                        ? image.Name
                                        : string.Format(CultureInfo.InvariantCulture, (string)YgJiC4Ni27STA5PsB2mW(3620), image.Name,
                                              imageFileExtension);
#endif

#if OTHER_DOMAIN_VERSION
                var targetPath = Path.Combine(targetFolder, imageFolder, imageFileName);
#endif

                // Only paths that resolve inside the survey file's folder are registered for
                // copying. The image is still returned either way. TryAdd keeps the first path for
                // a repeated name.
#if OTHER_DOMAIN_VERSION
                if (IsInsideFolder(targetFolder, targetPath))
                {
                    ImageFileNames.TryAdd(image.Name, targetPath);
                }
#endif
            }

            return image;
        }

        private static bool IsInsideFolder(string baseFolder, string path)
        {
            // Appending "." and then a trailing separator makes the prefix test work on whole
            // folder names, so a base of "C:\data" does not match "C:\database\x".
            var fullBase = Path.GetFullPath(Path.Combine(baseFolder, "."));

            if (!fullBase.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
            {
                fullBase += Path.DirectorySeparatorChar;
            }

            var fullPath = Path.GetFullPath(path);

            // The comparison ignores case, and both sides are full paths, so ".." segments in the
            // path are resolved before the test.
            return fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
        }
    }
}
