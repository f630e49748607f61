using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Data.LandXml.HeXml.V17;
using Measurement = Alrinor.Sprout.Dom.Measurement;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    /// <summary>
    /// Export HeXml17.
    /// </summary>
    internal sealed partial class HeXml17FileExport : LandXml12FileExport
    {
        #region Entities from GNSS baselines

        /// <summary>
        /// Creates the Hexagon LandXml SatelliteInfo for GPS entity.
        /// </summary>
        /// <param name="gnssBaseline">The GNSS baseline.</param>
        /// <returns>Created SatelliteInfo for GPS entity</returns>
        private HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo CreateHexagonLandXMLSatelliteInfo(GNSSBaseline gnssBaseline)
        {
            var satelliteInfo = new HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo();
            // A null baseline gives a SatelliteInfo with no counts set. The optional GLONASS,
            // BeiDou and Galileo elements then stay unspecified.
#if OTHER_DOMAIN_VERSION // GNSSBaseline.GnssSvInfo stands in no part
            var gpsSvInfo = gnssBaseline?.GnssSvInfo;
#endif
            var glonassSvInfo = gnssBaseline?.GlonassSvInfo;
            var bddsSvInfo = gnssBaseline?.BeidouSvInfo;
            var galSvInfo = gnssBaseline?.GalileoSvInfo;

#if OTHER_DOMAIN_VERSION // needs gpsSvInfo (guarded above)
            if (gpsSvInfo != null)
            {
                satelliteInfo.GPSSatUsed = (ulong)gpsSvInfo.SvUsedCount;
                satelliteInfo.GPSSatTracked = (ulong)gpsSvInfo.SvAvailableCount;
            }
#endif

            // Each navigation system is handled on its own. A baseline with only some systems
            // writes only those counts.
            if (glonassSvInfo != null)
            {
                satelliteInfo.GLONASSSatUsed = (ulong)glonassSvInfo.SvUsedCount;
                // XmlSerializer writes an optional value element only when its matching Specified
                // flag is true. Setting the count alone would leave it out of the file.
                satelliteInfo.GLONASSSatUsedSpecified = true;
                satelliteInfo.GLONASSSatTracked = (ulong)glonassSvInfo.SvAvailableCount;
                satelliteInfo.GLONASSSatTrackedSpecified = true;
            }

            if (bddsSvInfo != null)
            {
                satelliteInfo.BEIDOUSatUsed = (ulong)bddsSvInfo.SvUsedCount;
                satelliteInfo.BEIDOUSatUsedSpecified = true;
                satelliteInfo.BEIDOUSatTracked = (ulong)bddsSvInfo.SvAvailableCount;
                satelliteInfo.BEIDOUSatTrackedSpecified = true;
            }

            if (galSvInfo != null)
            {
                satelliteInfo.GALILEOSatUsed = (ulong)galSvInfo.SvUsedCount;
                satelliteInfo.GALILEOSatUsedSpecified = true;
                satelliteInfo.GALILEOSatTracked = (ulong)galSvInfo.SvAvailableCount;
                satelliteInfo.GALILEOSatTrackedSpecified = true;
            }

            return satelliteInfo;
        }

        /// <summary>
        /// Creates the hexagon land XML survey GPS setup GPS position.
        /// </summary>
        /// <param name="gnssBaseline">The GNSS baseline.</param>
        /// <returns>Created graph entity.</returns>
        private HexagonLandXMLSurveyGPSSetupGPSPosition CreateHexagonLandXMLSurveyGPSSetupGPSPosition(GNSSBaseline gnssBaseline)
        {
            // The point is passed by ref, so TryGetCgPointReference may replace it with the point
            // the reference was resolved from.
#if OTHER_DOMAIN_VERSION // GNSSBaseline.RoverPoint stands in no part
            ITechnicalPoint point = gnssBaseline.RoverPoint;
#endif

#if OTHER_DOMAIN_VERSION // needs point (guarded above)
            if (!this.TryGetCgPointReference(ref point, out var cgPointReference))
            {
                // Without a CgPoint reference the position cannot be tied to a point. No GPS
                // position is produced, and callers must handle a null result.
                return null;
            }
#endif

            // Quality, satellite and RTK details all come from the same baseline, so they describe
            // the same measurement.
            var hexagonLandXMLSurveyGPSSetupGPSPosition = new HexagonLandXMLSurveyGPSSetupGPSPosition()
            {
#if OTHER_DOMAIN_VERSION // needs cgPointReference (guarded above)
                cgPntRef = cgPointReference,
#endif
                GPS_QUALITY = this.CreateHexagonLandXMLGPSQuality(gnssBaseline),
                SATELLITE_INFO = this.CreateHexagonLandXMLSatelliteInfo(gnssBaseline),
                RTK_INFO = this.CreateHexagonLandXMLRTKInfo(gnssBaseline),
            };

            return hexagonLandXMLSurveyGPSSetupGPSPosition;
        }
        #endregion

        #region Entities from CameraCalibration

        /// <summary>
        /// Converts the new Camera type to the legacy type of HeXml.
        /// </summary>
        /// <param name="cameraKind">Kind of the camera.</param>
        /// <returns>Converted string representation of the CameraType.</returns>
        private static string ToCameraType(CameraKind cameraKind)
        {
            // Maps the camera kind to the legacy HeXml name, e.g. Guidance becomes "Jigsaw". Any
            // other kind gives an empty string rather than an exception.
            switch (cameraKind)
            {
                case CameraKind.Overview: return "Overview";
                case CameraKind.Guidance: return "Jigsaw";
                case CameraKind.Telescope: return "Telescope";
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Creates the camera calibration.
        /// </summary>
        /// <param name="cameraCalibration">The camera calibration.</param>
        /// <returns>Created graph entity.</returns>
        private HexagonLandXMLSurveyTPSCalibrationCameraInfo CreateCameraCalibration(ICameraCalibration cameraCalibration)
        {
            HexagonLandXMLSurveyTPSCalibrationCameraInfo cameraCalibrationEntity = new HexagonLandXMLSurveyTPSCalibrationCameraInfo();
            // The unique id lets other elements refer to this calibration.
            cameraCalibrationEntity.uid = GetUniqueId();

            // NaN marks an unset value. Each NaN check below leaves that property at its default
            // instead of writing NaN to the file.
            if (!double.IsNaN(cameraCalibration.YPixelScale))
            {
                cameraCalibrationEntity.PixelScale = cameraCalibration.YPixelScale;
            }

            if (!double.IsNaN(cameraCalibration.XPixelSize))
            {
                cameraCalibrationEntity.XPixelSize = cameraCalibration.XPixelSize.ToDistanceInUnit(this.LinearUnit);
            }

            if (!double.IsNaN(cameraCalibration.Height))
            {
                // Invariant culture keeps the decimal separator a dot whatever the machine's
                // regional settings are.
                cameraCalibrationEntity.Height = cameraCalibration.Height.ToString(CultureInfo.InvariantCulture);
            }

            if (!double.IsNaN(cameraCalibration.Width))
            {
                cameraCalibrationEntity.Width = cameraCalibration.Width.ToString(CultureInfo.InvariantCulture);
            }

            // The distortion coefficients are written only as a pair. If either K1 or K2 is NaN,
            // neither is exported.
#if OTHER_DOMAIN_VERSION // ICameraCalibration.DistortionK1 stands in no part
            if (!double.IsNaN(cameraCalibration.DistortionK1))
            {
                if (!double.IsNaN(cameraCalibration.K2))
                {
                    cameraCalibrationEntity.DistortionK1 = cameraCalibration.DistortionK1;
                    cameraCalibrationEntity.DistortionK2 = cameraCalibration.K2;
                }
            }
#endif

            // A present chip window is linked by its generated uid, not embedded.
            if (cameraCalibration.ChipWindow != null)
            {
                HexagonLandXMLSurveyTPSCalibrationChipWindow chipWindowEntity = this.CreateChipWindow(cameraCalibration.ChipWindow);
                if (chipWindowEntity != null)
                {
                    cameraCalibrationEntity.ChipWindow = chipWindowEntity.uid;
                }
            }
            else
            {
                // With no chip window the reference is set to an empty string, so it is never left
                // null.
                cameraCalibrationEntity.ChipWindow = string.Empty;
            }

            IExteriorOrientation exteriorOrientation = cameraCalibration.ExteriorOrientation;
            if (exteriorOrientation != null)
            {
                Vector3D position = exteriorOrientation.PrincipalPoint;

                // The projection centre is written only when none of X, Y and Z is NaN. A partly
                // known position is dropped as a whole.
                if (!position.IsPartialNaN)
                {
                    if (!double.IsNaN(position.X))
                    {
                        // Distances are converted from internal values into the project's linear
                        // unit.
                        cameraCalibrationEntity.ProjectionCenterX = position.X.ToDistanceInUnit(this.LinearUnit);
                    }

                    if (!double.IsNaN(position.Y))
                    {
                        cameraCalibrationEntity.ProjectionCenterY = position.Y.ToDistanceInUnit(this.LinearUnit);
                    }

                    if (!double.IsNaN(position.Z))
                    {
                        cameraCalibrationEntity.ProjectionCenterZ = position.Z.ToDistanceInUnit(this.LinearUnit);
                    }
                }

                if (!double.IsNaN(exteriorOrientation.Phi))
                {
                    // Angles are converted into the project's angular unit.
                    cameraCalibrationEntity.Phi = exteriorOrientation.Phi.ToRawAngleInUnit(this.AngularUnit);
                }

                if (!double.IsNaN(exteriorOrientation.Theta))
                {
                    cameraCalibrationEntity.Theta = exteriorOrientation.Theta.ToRawAngleInUnit(this.AngularUnit);
                }

                if (!double.IsNaN(exteriorOrientation.Kappa))
                {
                    cameraCalibrationEntity.Kappa = exteriorOrientation.Kappa.ToRawAngleInUnit(this.AngularUnit);
                }
            }

            return cameraCalibrationEntity;
        }

        /// <summary>
        /// Creates the chip window.
        /// </summary>
        /// <param name="chipWindow">The chip window.</param>
        /// <returns>Created graph entity.</returns>
        private HexagonLandXMLSurveyTPSCalibrationChipWindow CreateChipWindow(IChipWindow chipWindow)
        {
            // Each chip window gets its own uid, and the calibration refers to the window by it.
            var chipWindowEntity = new HexagonLandXMLSurveyTPSCalibrationChipWindow();
            chipWindowEntity.uid = this.GetUniqueId();

            if (!double.IsNaN(chipWindow.Width))
            {
                // Width and height are written as invariant-culture strings, e.g. 640.5 becomes
                // "640.5".
                chipWindowEntity.ChipWindowWidth = chipWindow.Width.ToString(CultureInfo.InvariantCulture);
            }

            if (!double.IsNaN(chipWindow.Height))
            {
                chipWindowEntity.ChipWindowHeight = chipWindow.Height.ToString(CultureInfo.InvariantCulture);
            }

#if OTHER_DOMAIN_VERSION // IChipWindow.Origin stands in no part
            Vector2D coordinates = chipWindow.Origin;
#endif

            // The origin is written only when both X and Y are known. One NaN coordinate drops
            // both.
#if OTHER_DOMAIN_VERSION // needs coordinates (guarded above)
            if (!coordinates.IsPartialNaN)
            {
                if (double.IsNaN(coordinates.X) == false)
                {
                    chipWindowEntity.Xposition = coordinates.X.ToString(CultureInfo.InvariantCulture);
                }

                if (double.IsNaN(coordinates.Y) == false)
                {
                    chipWindowEntity.Yposition = coordinates.Y.ToString(CultureInfo.InvariantCulture);
                }
            }
#endif

            return chipWindowEntity;
        }

        /// <summary>
        /// Creates the image exterior orientation.
        /// </summary>
        /// <param name="exteriorOrientation">The exterior orientation.</param>
        /// <returns>Created graph entity.</returns>
        private TPSImageExteriorOrientation CreateExteriorOrientation(Sprout.Dom.Imaging.IExteriorOrientation exteriorOrientation)
        {
            // Unlike the calibration, this entity has no uid assigned here. Properties left unset
            // keep their defaults when a value is NaN.
            var exteriorOrientationEntity = new TPSImageExteriorOrientation();

            var position = exteriorOrientation.PrincipalPoint;
            // As with the calibration, a position with any NaN component is skipped entirely.
            if (!position.IsPartialNaN)
            {
                if (!double.IsNaN(position.X))
                {
                    exteriorOrientationEntity.ProjectionCenterX = position.X.ToDistanceInUnit(this.LinearUnit);
                }

                if (!double.IsNaN(position.Y))
                {
                    exteriorOrientationEntity.ProjectionCenterY = position.Y.ToDistanceInUnit(this.LinearUnit);
                }

                if (!double.IsNaN(position.Z))
                {
                    exteriorOrientationEntity.ProjectionCenterZ = position.Z.ToDistanceInUnit(this.LinearUnit);
                }
            }

            // Each angle is checked on its own, so a missing angle does not stop the others from
            // being written.
            if (!double.IsNaN(exteriorOrientation.Phi))
            {
                exteriorOrientationEntity.Phi = exteriorOrientation.Phi.ToRawAngleInUnit(this.AngularUnit);
            }

            if (!double.IsNaN(exteriorOrientation.Kappa))
            {
                exteriorOrientationEntity.Kappa = exteriorOrientation.Kappa.ToRawAngleInUnit(this.AngularUnit);
            }

            if (!double.IsNaN(exteriorOrientation.Theta))
            {
                exteriorOrientationEntity.Theta = exteriorOrientation.Theta.ToRawAngleInUnit(this.AngularUnit);
            }

            return exteriorOrientationEntity;
        }
        #endregion
    }
}
