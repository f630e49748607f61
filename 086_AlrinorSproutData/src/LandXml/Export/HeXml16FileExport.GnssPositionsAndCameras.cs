using System.Diagnostics.CodeAnalysis;
using System.Globalization;

using Alrinor.Sprout.Data.LandXml.HeXml.V16;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml16FileExport : LandXml12FileExport
    {
        private HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality CreateHexagonLandXMLGPSQuality(GNSSBaseline gnssBaseline)
        {
            // Returns null when either the baseline or its DOP set is missing. The GPSQuality
            // element is then left out of the position.
#if OTHER_DOMAIN_VERSION
            var gnssDop = gnssBaseline?.Dop;
#endif
#if OTHER_DOMAIN_VERSION
            if (gnssDop == null)
            {
                return null;
            }
#endif

            var gpsQuality = new HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality();

            // NaN marks an unknown DOP value. Each value is only emitted when its Specified flag
            // is set, so unknown values are left out rather than written as NaN.
#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(gnssDop.PDOP))
            {
                gpsQuality.PDOP = gnssDop.PDOP;

                gpsQuality.PDOPSpecified = true;
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(gnssDop.TDOP))
            {
                gpsQuality.TDOP = gnssDop.TDOP;

                gpsQuality.TDOPSpecified = true;
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(gnssDop.HDOP))
            {
                gpsQuality.HDOP = gnssDop.HDOP;

                gpsQuality.HDOPSpecified = true;
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(gnssDop.GDOP))
            {
                gpsQuality.GDOP = gnssDop.GDOP;

                gpsQuality.GDOPSpecified = true;
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(gnssDop.VDOP))
            {
                gpsQuality.VDOP = gnssDop.VDOP;

                gpsQuality.VDOPSpecified = true;
            }
#endif

            return gpsQuality;
        }

        private HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo CreateHexagonLandXMLRTKInfo(IGNSSMeasurement gnssBaseline)
        {
#if OTHER_DOMAIN_VERSION
            var gnssInstrumentSetup = (IGNSSInstrumentSetup)gnssBaseline.InstrumentSetup;
#endif
#if OTHER_DOMAIN_VERSION
            var roverSetup = (IGNSSInstrumentSetup)gnssBaseline.RoverInstrumentSetup;
#endif
            // Both the base setup and the rover setup must be present. If either is missing, the
            // RTK element is left out rather than written half-filled.
#if OTHER_DOMAIN_VERSION
            if (gnssInstrumentSetup == null || roverSetup == null)
            {
                return null;
            }
#endif

#if OTHER_DOMAIN_VERSION
            var technicalPoint = (ITechnicalPoint)gnssInstrumentSetup.CommonTargetTechnicalPoint;
#endif
            string cgPointReference;
            // TryGetCgPointReference takes the point by ref and may replace it. If it returns
            // false, no RTK element is written at all, even when rover data exists.
#if OTHER_DOMAIN_VERSION
            if (!TryGetCgPointReference(ref technicalPoint, out cgPointReference))
            {
                return null;
            }
#endif

            var rtkInfo = new HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo()
            {
#if OTHER_DOMAIN_VERSION // uses a guarded local or member
                cgPoint = cgPointReference
#endif
            };

#if OTHER_DOMAIN_VERSION
            var roverInfo = (IGNSSRtkRoverInfo)roverSetup.CustomData;
#endif
#if OTHER_DOMAIN_VERSION
            if (roverInfo == null)
            {
                // Without rover custom data, the element still carries the point reference, so a
                // consumer can tell RTK was used even when the counts and format are unknown.
                return rtkInfo;
            }
#endif

            // A count of zero or less is treated as unknown and left out by not setting
            // posCountSpecified. The same rule applies to epochCount below.
#if OTHER_DOMAIN_VERSION
            if (roverInfo.PositionCount > 0)
            {
                rtkInfo.posCount = roverInfo.PositionCount;
                rtkInfo.posCountSpecified = true;
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (roverInfo.EpochCount > 0)
            {
                rtkInfo.epochCount = roverInfo.EpochCount;
                rtkInfo.epochCountSpecified = true;
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (roverInfo.MessageFormat != CorrectionMessageFormat.Unknown)
            {
#if OTHER_DOMAIN_VERSION
                rtkInfo.format = roverInfo.MessageFormat.FormatEnum();
#endif

                rtkInfo.formatSpecified = true;
            }
#endif

#if OTHER_DOMAIN_VERSION
            var networkInfo = (IGNSSNetworkConnection)roverInfo.NetworkInfo;
#endif
#if OTHER_DOMAIN_VERSION
            if (networkInfo != null)
            {
#if OTHER_DOMAIN_VERSION
                if (!string.IsNullOrEmpty(networkInfo.Serial))
                {
                    rtkInfo.serialNumber = networkInfo.Serial;
                }
#endif

                if (!string.IsNullOrEmpty(networkInfo.IPAddress))
                {
                    rtkInfo.ipAddress = networkInfo.IPAddress;
                }

                if (!string.IsNullOrEmpty(networkInfo.MountPoint))
                {
                    rtkInfo.rtkBase = networkInfo.MountPoint;
                }

                // Unlike the other network fields, the port is always emitted when network info
                // exists, so a port of 0 is still written.
                rtkInfo.port = networkInfo.Port;
                rtkInfo.portSpecified = true;

#if OTHER_DOMAIN_VERSION
                if (networkInfo.SourceType != NetworkCorrectionKind.Unknown)
                {
                    rtkInfo.sourceType = networkInfo.SourceType.FormatEnum();

                    rtkInfo.sourceTypeSpecified = true;
                }
#endif
            }
#endif

            // Each flag is tested on its own bit. A baseline can therefore set networkRTK,
            // insideRTKNetwork, both or neither.
            if ((gnssBaseline.BaselineFlags & GNSSBaselineFlags.NetworkRtk) != 0)
            {
                rtkInfo.networkRTK = true;
                rtkInfo.networkRTKSpecified = true;
            }

            if ((gnssBaseline.BaselineFlags & GNSSBaselineFlags.InsideNetwork) != 0)
            {
                rtkInfo.insideRTKNetworkSpecified = true;
                rtkInfo.insideRTKNetwork = GNSSInsideNetwork.Inside;
            }

            return rtkInfo;
        }

        private HexagonLandXMLSurveyGPSSetupGPSPosition CreateHexagonLandXMLSurveyGPSSetupGPSPosition(
            GNSSBaseline gnssBaseline)
        {
            // If the target point has no reference, the whole GPS position is dropped. Quality and
            // RTK data are never written without a point.
            var technicalPoint = gnssBaseline.TargetTechnicalPoint();
            string pointReference;
            if (!TryGetCgPointReference(ref technicalPoint, out pointReference))
            {
                return null;
            }

            var gpsPosition = new HexagonLandXMLSurveyGPSSetupGPSPosition
            {
                cgPoint = pointReference,
                GPSQuality = CreateHexagonLandXMLGPSQuality(gnssBaseline),
#if OTHER_DOMAIN_VERSION
                totalMeasurementCount = gnssBaseline.ObservationCount,
#endif
                RTKInfo = CreateHexagonLandXMLRTKInfo(gnssBaseline)
            };

            return gpsPosition;
        }

        private static string ToCameraType(CameraKind cameraKind)
        {
            switch (cameraKind)
            {
#if OTHER_DOMAIN_VERSION // returns only through guarded statements
                case CameraKind.External:
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
                    return LocalText.IoLx_Camera_Type_External;
#endif
                case CameraKind.Internal:
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
                    return LocalText.IoLx_Camera_Type_Exposure;
#endif
                case CameraKind.Selfcalibrating:
#endif
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
                    return LocalText.IoLx_Camera_Type_Selfcalibrating;
#endif
            }
            // Camera kinds with no case here produce an empty type string.
            return string.Empty;
        }

        private HexagonLandXMLSurveyTPSCalibrationCameraInfo CreateCameraCalibration(
            ICameraCalibration cameraCalibration)
        {
            // Every call draws a fresh unique id. When a chip window is present, it draws a second
            // one.
            var cameraInfo = new HexagonLandXMLSurveyTPSCalibrationCameraInfo
            {
                uniqueID = GetUniqueId()
            };

            // YPixelScale is written as given, while XPixelScale is converted into the output
            // linear unit and stored as PixelSize.
            if (!double.IsNaN(cameraCalibration.YPixelScale))
            {
                cameraInfo.YPixelScale = cameraCalibration.YPixelScale;
            }

#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(cameraCalibration.XPixelScale))
            {
                cameraInfo.PixelSize = cameraCalibration.XPixelScale.ToRawLinear(LinearUnit);
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(cameraCalibration.CalibratedChipDimensionWidth))
            {
                var dimensionWidth = cameraCalibration.CalibratedChipDimensionWidth;
                // The invariant culture keeps a decimal point in the text whatever the machine
                // locale is. For example, 6.4 is always written as "6.4" and never as "6,4".
                cameraInfo.ChipDimensionWidth = dimensionWidth.ToString(CultureInfo.InvariantCulture);
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(cameraCalibration.CalibratedChipDimensionHeight))
            {
                var dimensionHeight = cameraCalibration.CalibratedChipDimensionHeight;
                cameraInfo.ChipDimensionHeight = dimensionHeight.ToString(CultureInfo.InvariantCulture);
            }
#endif

            // Both distances must be known. If either is NaN, neither NominalFocalLength nor
            // TargetRange is written.
#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(cameraCalibration.NominalPrincipalDistance))
            {
                if (!double.IsNaN(cameraCalibration.PrincipalDistance))
                {
                    cameraInfo.NominalFocalLength = cameraCalibration.NominalPrincipalDistance;
                    cameraInfo.TargetRange = cameraCalibration.PrincipalDistance;
                }
            }
#endif

            // The camera record points to the chip window through its uniqueID. With no chip
            // window, orgObject is set to an empty string.
            if (cameraCalibration.ChipWindow != null)
            {
                var chipWindow = CreateChipWindow(cameraCalibration.ChipWindow);
                if (chipWindow != null)
                {
                    cameraInfo.orgObject = chipWindow.uniqueID;
                }
            }
            else
            {
                cameraInfo.orgObject = string.Empty;
            }

            var orientation = cameraCalibration.ExteriorOrientation;
            if (orientation != null)
            {

                var point = orientation.PrincipalPoint;

                // The projection centre is written only when the principal point has no NaN
                // component, and its coordinates are converted into the output linear unit.
                if (!point.IsPartialNaN)
                {
                    if (!double.IsNaN(point.X))
                    {
                        cameraInfo.ProjectionCenterX = point.X.ToDistanceInUnit(LinearUnit);
                    }

                    if (!double.IsNaN(point.Y))
                    {
                        cameraInfo.ProjectionCenterY = point.Y.ToDistanceInUnit(LinearUnit);
                    }

                    if (!double.IsNaN(point.Z))
                    {
                        cameraInfo.ProjectionCenterZ = point.Z.ToDistanceInUnit(LinearUnit);
                    }
                }

                if (!double.IsNaN(orientation.Phi))
                {
                    cameraInfo.Phi = orientation.Phi.ToRawAngleInUnit(AngularUnit);
                }

                // Theta is stored in the Omega field. Like Phi and Kappa, it is converted into the
                // output angular unit.
                if (!double.IsNaN(orientation.Theta))
                {
                    cameraInfo.Omega = orientation.Theta.ToRawAngleInUnit(AngularUnit);
                }

                if (!double.IsNaN(orientation.Kappa))
                {
                    cameraInfo.Kappa = orientation.Kappa.ToRawAngleInUnit(AngularUnit);
                }
            }

            return cameraInfo;
        }

        /// <summary>
        /// Builds a chip window with its own unique id. Anchor, height and width are written as
        /// invariant-culture text and left out when NaN.
        /// </summary>
        private HexagonLandXMLSurveyTPSCalibrationChipWindow CreateChipWindow(IChipWindow chipWindow)
        {
            var chipInfo = new HexagonLandXMLSurveyTPSCalibrationChipWindow
            {
                uniqueID = GetUniqueId()
            };

#if OTHER_DOMAIN_VERSION
            var coordinate = chipWindow.Center;
#endif

            // The anchor coordinates are written only when the centre has no NaN component.
#if OTHER_DOMAIN_VERSION
            if (!coordinate.IsPartialNaN)
            {
                if (!double.IsNaN(coordinate.X))
                {
                    chipInfo.XAnchor = coordinate.X.ToString(CultureInfo.InvariantCulture);
                }

                if (!double.IsNaN(coordinate.Y))
                {
                    chipInfo.YAnchor = coordinate.Y.ToString(CultureInfo.InvariantCulture);
                }
            }
#endif

            if (!double.IsNaN(chipWindow.Height))
            {
                chipInfo.Height = chipWindow.Height.ToString(CultureInfo.InvariantCulture);
            }

            if (!double.IsNaN(chipWindow.Width))
            {
                chipInfo.Width = chipWindow.Width.ToString(CultureInfo.InvariantCulture);
            }

            return chipInfo;
        }
    }
}
