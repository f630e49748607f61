using static Alrinor.Sprout.Math.Units.UnitExtensions;
using System;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility;
using GNSSMeasurement = Alrinor.Sprout.Dom.Gnss.GNSSMeasurement;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml18FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Each field is set only when its text parses as an integer; unparsable or empty values
        /// leave the ChipWindow default.
        /// </summary>
        private static ChipWindow CreateChipWindow(object hexagonChipWindow)
        {
            var chipWindow = new ChipWindow();
            // Position needs both coordinates; if either is missing or unparsable, neither is set.
            if (!string.IsNullOrEmpty(((HexagonLandXMLSurveyTPSCalibrationChipWindow)hexagonChipWindow).Xposition) && !string.IsNullOrEmpty(((HexagonLandXMLSurveyTPSCalibrationChipWindow)hexagonChipWindow).Yposition))
            {
                if (int.TryParse(((HexagonLandXMLSurveyTPSCalibrationChipWindow)hexagonChipWindow).Xposition, out int x) && int.TryParse(((HexagonLandXMLSurveyTPSCalibrationChipWindow)hexagonChipWindow).Yposition, out int y))
                {
                    chipWindow.Position = new Vector2D(x, y);
                }
            }

            if (!string.IsNullOrEmpty(((HexagonLandXMLSurveyTPSCalibrationChipWindow)hexagonChipWindow).ChipWindowWidth) && int.TryParse(((HexagonLandXMLSurveyTPSCalibrationChipWindow)hexagonChipWindow).ChipWindowWidth, out int width))
            {
                chipWindow.Width = width;
            }

            if (!string.IsNullOrEmpty(((HexagonLandXMLSurveyTPSCalibrationChipWindow)hexagonChipWindow).ChipWindowHeight) && int.TryParse(((HexagonLandXMLSurveyTPSCalibrationChipWindow)hexagonChipWindow).ChipWindowHeight, out int height))
            {
                chipWindow.Height = height;
            }

            return chipWindow;
        }

        /// <summary>
        /// Matching is exact and case-sensitive; any unknown or null text maps to KindNone.
        /// </summary>
        private static CameraKind ToCameraKind(object cameraKind)
        {
            if (string.Equals((string)cameraKind, V18XmlUnit.SingleObservation, StringComparison.InvariantCulture))
            {
                return CameraKind.SingleObservation;
            }

            if (string.Equals((string)cameraKind, V18XmlUnit.VideoMode, StringComparison.InvariantCulture))
            {
                return CameraKind.VideoMode;
            }

            if (string.Equals((string)cameraKind, V18XmlUnit.BatchCameraModeType, StringComparison.InvariantCulture))
            {
                return CameraKind.Batch;
            }

            return CameraKind.KindNone;
        }

        /// <summary>
        /// NaN marks an absent numeric value and an empty JSON representation an absent object; in
        /// both cases the CameraCalibration default stays.
        /// </summary>
        private CameraCalibration CreateCameraCalibration(HexagonLandXMLSurveyTPSCalibrationCameraInfo hexagonCameraCalibration)
        {
            var cameraCalibration = new CameraCalibration();

            // The exterior orientation is read from the same element, and only when it references
            // an image through IdRef.
            if (!string.IsNullOrEmpty(hexagonCameraCalibration.IdRef))
            {
                cameraCalibration.ExteriorOrientation = CreateExteriorOrientation(hexagonCameraCalibration);
            }

            if(!double.IsNaN(hexagonCameraCalibration.DeviationX))
            {
                // Deviations and pixel size are linear lengths and are converted to the file's
                // linear unit like other distances.
#if OTHER_DOMAIN_VERSION
                cameraCalibration.DeviationX = hexagonCameraCalibration.DeviationX.ToLegacyLinearUnit(LinearUnit);
#endif
            }

            if (!double.IsNaN(hexagonCameraCalibration.DeviationY))
            {
#if OTHER_DOMAIN_VERSION
                cameraCalibration.DeviationY = hexagonCameraCalibration.DeviationY.ToLegacyLinearUnit(LinearUnit);
#endif
            }

            if (!string.IsNullOrEmpty(hexagonCameraCalibration.Width))
            {
                // A width that does not parse as an integer is ignored rather than failing the
                // import.
                if(int.TryParse(hexagonCameraCalibration.Width, out int width))
                {
                    cameraCalibration.Width = width;
                }
            }

            if (!string.IsNullOrEmpty(hexagonCameraCalibration.AreaMode))
            {
#if OTHER_DOMAIN_VERSION
                cameraCalibration.AreaMode = hexagonCameraCalibration.AreaMode;
#endif
            }

            if (!string.IsNullOrEmpty(hexagonCameraCalibration.SerialNr))
            {
                cameraCalibration.SerialNumber = int.TryParse(hexagonCameraCalibration.SerialNr, out var serialNumber) ? serialNumber : 0;
            }

            if(!JsonStringRepresentationIsNullOrEmpty(hexagonCameraCalibration.DirectionCalibration))
            {
#if OTHER_DOMAIN_VERSION
                cameraCalibration.DirectionCalibration = hexagonCameraCalibration.DirectionCalibration.Value;
#endif
            }

            if (!JsonStringRepresentationIsNullOrEmpty(hexagonCameraCalibration.DistortionK1))
            {
                cameraCalibration.K1 = hexagonCameraCalibration.DistortionK1;
            }

            if (!JsonStringRepresentationIsNullOrEmpty(hexagonCameraCalibration.DistortionK2))
            {
                cameraCalibration.K2 = hexagonCameraCalibration.DistortionK2;
            }

            if (!double.IsNaN(hexagonCameraCalibration.PixelSize))
            {
#if OTHER_DOMAIN_VERSION
                cameraCalibration.PixelSize = hexagonCameraCalibration.PixelSize.ToDistance(LinearUnit);
#endif
            }

            if(!JsonStringRepresentationIsNullOrEmpty(hexagonCameraCalibration.ChipWindow))
            {
                cameraCalibration.ChipWindow = GetChipWindow((string)hexagonCameraCalibration.ChipWindow);
            }

            return cameraCalibration;
        }

        /// <summary>
        /// Each angle is set only when present and is converted to the file's angular unit; absent
        /// angles keep their default.
        /// </summary>
        private IExteriorOrientation CreateExteriorOrientation(TPSImageExteriorOrientation hexagonExteriorOrientation)
        {
            var exteriorOrientation = new ExteriorOrientation();

            // The projection center is set only when all three coordinates are present, so a
            // partial position is never stored.
            if (!JsonStringRepresentationIsNullOrEmpty(hexagonExteriorOrientation.ProjectionCenterZ) && !JsonStringRepresentationIsNullOrEmpty(hexagonExteriorOrientation.ProjectionCenterX) && !JsonStringRepresentationIsNullOrEmpty(hexagonExteriorOrientation.ProjectionCenterY))
            {
#if OTHER_DOMAIN_VERSION
                exteriorOrientation.ProjectionCenter = new Vector3D(
                hexagonExteriorOrientation.ProjectionCenterX.ToDistance(LinearUnit),
                hexagonExteriorOrientation.ProjectionCenterY.ToDistance(LinearUnit),
                hexagonExteriorOrientation.ProjectionCenterZ.ToDistance(LinearUnit));
#endif
            }

            if (!JsonStringRepresentationIsNullOrEmpty(hexagonExteriorOrientation.Kappa))
            {
                exteriorOrientation.Kappa = hexagonExteriorOrientation.Kappa.ToRawAngle(AngularUnit);
            }

            if (!double.IsNaN(hexagonExteriorOrientation.Omega))
            {
#if OTHER_DOMAIN_VERSION
                exteriorOrientation.Omega = hexagonExteriorOrientation.Omega.ToLegacyAngularUnit(AngularUnit);
#endif
            }

            if (!JsonStringRepresentationIsNullOrEmpty(hexagonExteriorOrientation.Phi))
            {
                exteriorOrientation.Phi = hexagonExteriorOrientation.Phi.ToRawAngle(AngularUnit);
            }

            return exteriorOrientation;
        }

        private void ProcessHexagonGPSSetup(HexagonLandXMLSurveyGPSSetup hexagonGPSSetup)
        {
            // Setups without an id, a position or a resolvable target point are skipped silently
            // rather than reported.
            if (hexagonGPSSetup == null || hexagonGPSSetup.uniqueID.IsNullOrWhiteSpace())
            {
                return;
            }

            var xmlGPSPosition = hexagonGPSSetup.GPSPosition;

            if (xmlGPSPosition == null || xmlGPSPosition.targetPntRef.IsNullOrWhiteSpace())
            {
                return;
            }

            var targetPoint = GetTechnicalPoint(xmlGPSPosition.targetPntRef);

            if (targetPoint == null)
            {
                return;
            }

            var gpsSetup = GetLandXmlGPSSetup(hexagonGPSSetup.gPSSetupRef);
            GNSSPppMeasurementInfo gnssPppMeasurementInfo = null;

#if OTHER_DOMAIN_VERSION
            if (CanCreateGNSSPppMeasurementInfo(targetPoint))
            {
                gnssPppMeasurementInfo = (GNSSPppMeasurementInfo)CreateGNSSPppMeasurementInfo(gpsSetup);
#if OTHER_DOMAIN_VERSION
                TrySetGNSSPppMeasurementInfoAntennaType(
                    gnssPppMeasurementInfo,
                    xmlGPSPosition.antTypeRef);
                TrySetGNSSPppMeasurementInfoFilterState(gnssPppMeasurementInfo, xmlGPSPosition.filterState);
#endif
            }
#endif

            if (xmlGPSPosition.RTKInfo != null)
            {
                var rtkInfo = (HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)xmlGPSPosition.RTKInfo;
                // RTK info may arrive for a point whose earlier check created no processing info,
                // so creation is retried here before the processed mask is set.
#if OTHER_DOMAIN_VERSION
                if (EnsureGNSSPppMeasurementInfoCreated(targetPoint, ref gnssPppMeasurementInfo))
                {
#if OTHER_DOMAIN_VERSION
                    this.TrySetGNSSPppMeasurementInfoGnssProcessedMask(gnssPppMeasurementInfo, rtkInfo.processedmask);
#endif
                }
#endif
            }

            // The processing info is attached once, after both the PPP fields and the RTK mask
            // have been filled in.
            if (gnssPppMeasurementInfo != null)
            {
#if OTHER_DOMAIN_VERSION
                targetPoint.AddProcessingInfo(gnssPppMeasurementInfo);
#endif
            }

            var gnssInstrumentSetup = GetOrCreateGNSSInstrumentSetup(gpsSetup) as GNSSInstrumentSetup;

            // Only GNSSInstrumentSetup instances carry the quality and mobile unit data needed
            // below.
            if (gnssInstrumentSetup == null)
            {
                return;
            }

            // Collects every imported GPS setup whose name equals this setup's name, ordered by
            // setupID before being mapped to instrument setups.
            var allSetups = this.LandXmlGPSSetups.Values
                .Where(s => string.Equals(s.stationName, gpsSetup.stationName))
                .OrderBy(s => s.id)
                .Select(GetOrCreateGNSSInstrumentSetupEntity)
                .ToList();

            ISetup setupOfPreviouslyFoundPoint;

            if (allSetups.Any())
            {
                // Try find setup of previously found point
#if OTHER_DOMAIN_VERSION
                setupOfPreviouslyFoundPoint = allSetups.OrderBy(x => x.Date).LastOrDefault();
#endif
            }
            else
            {
                // With no setup sharing the name there is no start point, so no baseline is
                // created.
                return;
            }

#if OTHER_DOMAIN_VERSION
            var gnssBaseline = GetOrCreateGNSSBaseline(setupOfPreviouslyFoundPoint, gnssInstrumentSetup);
#endif

            // GPS time takes precedence; GLONASS time is used only when GPS time is absent.
#if OTHER_DOMAIN_VERSION
            gnssBaseline.Time = xmlGPSPosition.gpsTime ?? xmlGPSPosition.glonassTime;
            ((GNSSMeasurement)gnssBaseline).Quality = gnssInstrumentSetup.ToLegacyQuality();
#endif

            // DX, DY, DZ, position kind and height accuracy are set only when the vector can be
            // calculated; otherwise the baseline keeps only time and quality.
#if OTHER_DOMAIN_VERSION
            if (TryCalculateGNSSBaselineVector(
                    gnssBaseline,
                    out double dx,
                    out double dy,
                    out double dz))
            {
                ((GNSSMeasurement)gnssBaseline).DX = dx;
                ((GNSSMeasurement)gnssBaseline).DY = dy;
                ((GNSSMeasurement)gnssBaseline).DZ = dz;

#if OTHER_DOMAIN_VERSION
                gnssBaseline.SetPositionKind(gnssInstrumentSetup.ToPositionKind());
#endif

#if OTHER_DOMAIN_VERSION
                var vertObsStd = gnssInstrumentSetup.MobileUnit?.VertObsStd;
                gnssBaseline.SetGaussianAccuracyOfTheHeight(vertObsStd);
#endif
            }
#endif
        }
    }
}
