using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using System;
using System.Collections.Generic;
using System.Linq;
using GnssImports = Alrinor.Sprout.Dom.Gnss;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml19FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Attaches a GPS setup to its target technical point, either as point post-processing info
        /// or as a baseline on an instrument setup, then flags tilt-compensated points so they are
        /// kept.
        /// </summary>
        private void ProcessHexagonGPSSetup(HexagonLandXMLSurveyGPSSetup hexagonGPSSetup)
        {
            if (hexagonGPSSetup == null || string.IsNullOrEmpty(hexagonGPSSetup.uniqueID)) return;

            object gpsPosition = hexagonGPSSetup.GPSPosition;

            HexagonLandXMLSurveyGPSSetupGPSPosition hexagonGPSPosition
                                                = gpsPosition as HexagonLandXMLSurveyGPSSetupGPSPosition;

            if (string.IsNullOrEmpty(hexagonGPSPosition?.targetPntRef)) return;

            TechnicalPoint tp = GetTechnicalPoint(hexagonGPSPosition.targetPntRef);

            if (tp == null) return;

            GPSSetup lxGPSSetup = GetLandXmlGPSSetup(hexagonGPSSetup.uniqueID);

            // Points that qualify get post-processing info, all others are handled as RTK
            // baselines; the two branches never both run for one setup.
#if OTHER_DOMAIN_VERSION // LandXmlFileImport.CanCreateGNSSPppMeasurementInfo stands nowhere built
            if (CanCreateGNSSPppMeasurementInfo(tp))
            {
                #region [=== GNSS Point Processing ===]

                IGNSSPppMeasurementInfo gnssPppMeasurementInfo = CreateGNSSPppMeasurementInfo(lxGPSSetup);

                if (gnssPppMeasurementInfo != null)
                {
#if OTHER_DOMAIN_VERSION // IGNSSPppMeasurementInfo.GNSSDOP
                    gnssPppMeasurementInfo.GNSSDOP = hexagonGPSPosition.GPSQuality != null
                                                         ? ToGNSSDOP(hexagonGPSPosition.GPSQuality)
                                                         : null;
#endif

#if OTHER_DOMAIN_VERSION // IGNSSPppMeasurementInfo.TiltCompensationActive
                    gnssPppMeasurementInfo.TiltCompensationActive = hexagonGPSPosition.tiltCompensatedSpecified
                                                                    && hexagonGPSPosition.tiltCompensated;
#endif

                    gnssPppMeasurementInfo.AttitudeInfo
                        = CreateGNSSAttitudeInfo(hexagonGPSPosition.TiltInfo);

#if OTHER_DOMAIN_VERSION // IGNSSPppMeasurementInfo.GNSSVelocity
                    gnssPppMeasurementInfo.GNSSVelocity
                        = CreateGNSSVelocity(hexagonGPSPosition.velocity);
#endif

                    if (hexagonGPSPosition.PPPInfo != null)
                    {
                        ProcessGNSSSatelliteInfo(gnssPppMeasurementInfo, hexagonGPSPosition.PPPInfo);

#if OTHER_DOMAIN_VERSION // IGNSSPppMeasurementInfo.UpdateSatelliteCounts
                        gnssPppMeasurementInfo.UpdateSatelliteCounts();
#endif

#if OTHER_DOMAIN_VERSION // IGNSSPppMeasurementInfo.UpdateSatelliteSystems
                        gnssPppMeasurementInfo.UpdateSatelliteSystems();
#endif
                    }

                    // The occupation start falls back to the point's observation time only when
                    // satellite processing left it unset; the second argument is NaN, so no extra
                    // value is supplied with that time.
                    if (gnssPppMeasurementInfo.StartOfOccupation == null)
                    {
#if OTHER_DOMAIN_VERSION // TechnicalPoint.ObservationTime
                        gnssPppMeasurementInfo.StartOfOccupation = GPSTime.FromDateTime(tp.ObservationTime, double.NaN);
#endif
                    }

#if OTHER_DOMAIN_VERSION // TechnicalPoint.PostProcessingInfo
                    tp.PostProcessingInfo = gnssPppMeasurementInfo;
#endif
                }

                #endregion
            }
            else
            {
                #region [=== GNSS Instrument Setup ===]

                var rtkInfo = hexagonGPSPosition.RTKInfo;

                // A baseline needs a reference; without referenceRef no instrument setup or
                // baseline is created, though the tilt flag on the point is still applied below.
                if (!(string.IsNullOrEmpty(rtkInfo?.referenceRef)))
                {
                    GnssImports.GNSSInstrumentSetup gnssInstrumentSetup = GetOrCreateGNSSInstrumentSetup(lxGPSSetup) as GnssImports.GNSSInstrumentSetup;

                    if (gnssInstrumentSetup == null) return;

                    // Collects every GPS setup whose site matches the RTK reference, comparing
                    // translated ids rather than raw strings, so differently written refs for the
                    // same id still match.
#if OTHER_DOMAIN_VERSION // GPSSetup.siteRef, GPSSetup.siteRefSpecified, SampleProcessorProxyManager missing
                    List<ISetup> gpsSetups
                        = LandXmlGPSSetups.Values
                                          .Where(x => x.siteRefSpecified
                                                      && rtkInfo != null
                                                      && SampleProcessorProxyManager.SimpleStringIdTranslator.ToId(rtkInfo.referenceRef)
                                                                                    .Equals(SampleProcessorProxyManager.SimpleStringIdTranslator.ToId(x.siteRef)))
                                          .OrderBy(x => x.date.OleDate)
                                          .Select(GetOrCreateGNSSInstrumentSetupEntity)
                                          .ToList();
#endif

#if OTHER_DOMAIN_VERSION // gpsSetups guarded above
                    if (!(gpsSetups.Any())) return;
#endif

                    // When several setups match the same reference, the most recently created or
                    // modified one becomes the baseline's reference setup.
#if OTHER_DOMAIN_VERSION // ISetup.TimeCreatedOrModified
                    ISetup setup = gpsSetups.OrderBy(x => x.TimeCreatedOrModified).LastOrDefault();
#endif

#if OTHER_DOMAIN_VERSION // setup guarded above
                    if (setup == null) return;
#endif

#if OTHER_DOMAIN_VERSION // setup guarded above
                    IGNSSBaseline gnssBaseline = GetOrCreateGNSSBaseline(setup, gnssInstrumentSetup);
#endif

                    IGNSSDOP gnssDop = hexagonGPSPosition.GPSQuality != null
                                               ? ToGNSSDOP(hexagonGPSPosition.GPSQuality)
                                               : null;

#if OTHER_DOMAIN_VERSION // IGNSSBaseline.GNSSDOP
                    gnssBaseline.GNSSDOP = gnssDop;
#endif

                    // Occupation times are copied from the instrument setup, so they must be set
                    // on it before this point for the baseline to carry them.
#if OTHER_DOMAIN_VERSION // gnssBaseline guarded above
                    gnssBaseline.StartOfOccupation = gnssInstrumentSetup.StartOfOccupation;
#endif

                    // CalculatedAverage is always added on top of the flags read from the RTK
                    // info.
#if OTHER_DOMAIN_VERSION // IGNSSBaseline.GNSSBaselineFlags
                    gnssBaseline.GNSSBaselineFlags = ToBaseLineFlags(rtkInfo) | GNSSBaselineFlags.CalculatedAverage;
#endif

#if OTHER_DOMAIN_VERSION // gnssBaseline guarded above
                    gnssBaseline.EndOfOccupation = gnssInstrumentSetup.EndOfOccupation;
#endif

#if OTHER_DOMAIN_VERSION // IGNSSBaseline.GNSSVelocity
                    gnssBaseline.GNSSVelocity = CreateGNSSVelocity(hexagonGPSPosition.velocity);
#endif

                    // Baseline components are written only when the vector can be calculated;
                    // otherwise any earlier values stay untouched.
#if OTHER_DOMAIN_VERSION // gnssBaseline guarded above
                    if (TryCalculateGNSSBaselineVector(gnssBaseline, out double dx, out double dy, out double dz))
                    {
                        gnssBaseline.DX = dx;
                        ((IGNSSMeasurement)gnssBaseline).DY = dy;
                        gnssBaseline.DZ = dz;
                    }
#endif

                    if (hexagonGPSPosition.PPPInfo != null)
                    {
#if OTHER_DOMAIN_VERSION // gnssBaseline guarded above
                        ProcessGNSSSatelliteInfo(gnssBaseline, hexagonGPSPosition.PPPInfo);
#endif

                        // Counts and systems are refreshed after satellite info is added, so they
                        // reflect the imported satellites.
#if OTHER_DOMAIN_VERSION // IGNSSBaseline.UpdateSatelliteCounts
                        gnssBaseline.UpdateSatelliteCounts();
#endif

#if OTHER_DOMAIN_VERSION // IGNSSBaseline.UpdateSatelliteSystems
                        gnssBaseline.UpdateSatelliteSystems();
#endif
                    }

#if OTHER_DOMAIN_VERSION // GNSSInstrumentSetup.TiltCompensationActive
                    gnssInstrumentSetup.TiltCompensationActive = hexagonGPSPosition.tiltCompensatedSpecified
                                                                 && hexagonGPSPosition.tiltCompensated;
#endif

                    gnssInstrumentSetup.AttitudeInfo = CreateGNSSAttitudeInfo(hexagonGPSPosition.TiltInfo);

#if OTHER_DOMAIN_VERSION // GNSSInstrumentSetup.RTKDataFormat
                    gnssInstrumentSetup.RTKDataFormat = rtkInfo.dataFormat;
#endif

                    if (hexagonGPSPosition.verticalOffsetSpecified)
                    {
                        // The vertical offset is read only when flagged as present, so a missing
                        // value leaves the antenna height offset unchanged instead of setting it
                        // to zero.
                        gnssInstrumentSetup.AntennaHeightOffset = ((double)(hexagonGPSPosition.verticalOffset)).ToDistance(LinearUnit);
                    }
                }

                #endregion
            }
#endif

            #region [=== TechnicalPoint Processing ===]

            // Tilt-compensated points get MustBeKept added to their existing flags, in either
            // branch above.
            if (hexagonGPSPosition.tiltCompensatedSpecified && hexagonGPSPosition.tiltCompensated)
            {
                TechnicalPointFlags tpFlags = tp.PointFlags
                                              | TechnicalPointFlags.MustBeKept;

                tp.PointFlags = tpFlags;
            }

            #endregion
        }

        /// <summary>
        /// Converts an angular rate to the application's angular unit per second; for example 120
        /// units per minute gives 2 per second.
        /// </summary>
        private double ToAngularVelocityUnit(double value, AngularVelocityType angularVelocityType)
        {
            // NaN and infinity are returned unchanged, skipping unit conversion.
            if (double.IsNaN(value)) return value;

            if (double.IsInfinity(value)) return value;

            double convert = value.ToAngle(AngularUnit);

            switch (angularVelocityType)
            {
                case AngularVelocityType.angularUnitPerSecond:
                    return convert;

                case AngularVelocityType.angularUnitPerMinutes:
                    return convert / 60;

                case AngularVelocityType.angularUnitPerHour:
                    return convert / 3600;

                default:
                    // A rate type outside the three known ones throws rather than guessing a time
                    // base.
                    throw new ArgumentOutOfRangeException(nameof(angularVelocityType), angularVelocityType, null);
            }
        }

        /// <summary>
        /// Converts a linear rate to the application's linear unit per second; for example 7200
        /// units per hour gives 2 per second.
        /// </summary>
        private double ToLinearVelocityUnit(double value, LinearVelocityType linearVelocityType)
        {
            if (double.IsNaN(value)) return value;

            if (double.IsInfinity(value)) return value;

            double distance = value.ToDistance(LinearUnit);

            switch (linearVelocityType)
            {
                case LinearVelocityType.linearUnitPerSecond:
                    return distance;

                case LinearVelocityType.linearUnitPerMinutes:
                    return distance / 60;

                case LinearVelocityType.linearUnitPerHour:
                    return distance / 3600;

                default:
                    throw new ArgumentOutOfRangeException(nameof(linearVelocityType), linearVelocityType, null);
            }
        }

        #region [=== Camera Calibration ===]

        /// <summary>
        /// Builds a chip window from the parsed fields; a field that is empty or not an integer
        /// leaves the matching property at its default.
        /// </summary>
        private static ChipWindow CreateChipWindow(object hexagonChipWindow)
        {
            var chipWindow = new ChipWindow();

            // Position is set only when both X and Y parse, so a half-given position is dropped
            // entirely.
            if (int.TryParse(((HexagonLandXMLSurveyTPSCalibrationChipWindow)hexagonChipWindow).Xposition,
                             out int x)
                && int.TryParse((string)((HexagonLandXMLSurveyTPSCalibrationChipWindow)hexagonChipWindow)
                                .Yposition,
                                out int y))
            {
                chipWindow.Position = new Vector2D(x, y);
            }

            if (!string.IsNullOrEmpty((string)((HexagonLandXMLSurveyTPSCalibrationChipWindow)hexagonChipWindow)
                                      .ChipWindowHeight)
                && int.TryParse((string)((HexagonLandXMLSurveyTPSCalibrationChipWindow)hexagonChipWindow)
                                .ChipWindowHeight,
                                out int height))
            {
                chipWindow.Height = height;
            }

            if (!string.IsNullOrEmpty((string)((HexagonLandXMLSurveyTPSCalibrationChipWindow)hexagonChipWindow)
                                      .ChipWindowWidth)
                && int.TryParse((string)((HexagonLandXMLSurveyTPSCalibrationChipWindow)hexagonChipWindow)
                                .ChipWindowWidth,
                                out int width))
            {
                chipWindow.Width = width;
            }

            return chipWindow;
        }

        /// <summary>
        /// Any value that is not one of the three known position types maps to Unknown rather than
        /// throwing.
        /// </summary>
        private static CameraKind ToCameraKind(object cameraKind)
        {
            if (Equals(cameraKind, HexagonLandXMLSurveyTPSCalibrationPositionType.primary)) return CameraKind.Primary;

            if (Equals(cameraKind, HexagonLandXMLSurveyTPSCalibrationPositionType.overview)) return CameraKind.Overview;

            if (Equals(cameraKind, HexagonLandXMLSurveyTPSCalibrationPositionType.secondary)) return CameraKind.Secondary;

            return CameraKind.Unknown;
        }

        /// <summary>
        /// Copies calibration values, skipping NaN numbers and unparsable integer strings so their
        /// properties keep their defaults.
        /// </summary>
        private CameraCalibration CreateCameraCalibration(HexagonLandXMLSurveyTPSCalibrationCameraInfo hexagonCameraCalibration)
        {
            CameraCalibration cameraCalibration = new CameraCalibration();

            if (!double.IsNaN(hexagonCameraCalibration.PixelSize))
            {
                // Pixel size is a length and is converted to the linear unit; pixel scale is
                // copied without conversion.
                cameraCalibration.XPixelSize = hexagonCameraCalibration.PixelSize.ToDistance(LinearUnit);
            }

            if (!double.IsNaN(hexagonCameraCalibration.PixelScale))
            {
#if OTHER_DOMAIN_VERSION // CameraCalibration.PixelScale
                cameraCalibration.PixelScale = hexagonCameraCalibration.PixelScale;
#endif
            }

            if (!string.IsNullOrEmpty(hexagonCameraCalibration.ChipDimensionHeight) && System.Int32.TryParse(hexagonCameraCalibration.ChipDimensionHeight, out int chipDimensionHeight))
            {
#if OTHER_DOMAIN_VERSION // CameraCalibration.ChipYSize
                cameraCalibration.ChipYSize = chipDimensionHeight;
#endif
            }

            if (!string.IsNullOrEmpty(hexagonCameraCalibration.ChipDimensionWidth) && System.Int32.TryParse(hexagonCameraCalibration.ChipDimensionWidth, out int chipDimensionWith))
            {
#if OTHER_DOMAIN_VERSION // CameraCalibration.ChipXSize
                cameraCalibration.ChipXSize = chipDimensionWith;
#endif
            }

            // Distortion is taken only as a pair; if either coefficient is NaN, neither is set.
            if (!double.IsNaN(hexagonCameraCalibration.DistortionK1)
                && !double.IsNaN(hexagonCameraCalibration.DistortionK2))
            {
#if OTHER_DOMAIN_VERSION // CameraCalibration.DistortionK1
                cameraCalibration.DistortionK1 = hexagonCameraCalibration.DistortionK1;
#endif

#if OTHER_DOMAIN_VERSION // CameraCalibration.DistortionK2
                cameraCalibration.DistortionK2 = hexagonCameraCalibration.DistortionK2;
#endif
            }

            if (!string.IsNullOrEmpty((string)hexagonCameraCalibration.ChipWindow))
            {
                // The chip window here comes from a string reference via GetChipWindow, not from
                // CreateChipWindow.
                var chipWindow = GetChipWindow((string)hexagonCameraCalibration.ChipWindow);

                cameraCalibration.ChipWindow = chipWindow;
            }

            // Exterior orientation is always assigned, whatever else was missing.
            cameraCalibration.ExteriorOrientation = CreateExteriorOrientation(hexagonCameraCalibration);

            return cameraCalibration;
        }

        #endregion [=== Camera Calibration ===]
    }
}
