using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using System;
using System.Globalization;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;


namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml19FileExport : LandXml12FileExport
    {
        #region Methods


        private HexagonLandXMLSurveyGPSSetupGPSPositionTiltInfo CreateHexagonLandXMLTiltInfo(GNSSBaseline gnssBaseline)
        {
            // Returns null for a missing baseline, setup or attitude, so the caller can leave the
            // tilt element out.
#if OTHER_DOMAIN_VERSION // GNSSBaseline.InstrumentSetup
            IGNSSInstrumentSetup setup = gnssBaseline?.InstrumentSetup;
#endif
#if OTHER_DOMAIN_VERSION // setup guarded above
            if (setup is null) return null;
#endif

#if OTHER_DOMAIN_VERSION // setup guarded above
            IGNSSAttitudeInfo attitudeInfo = setup.AttitudeInfo;
#endif
#if OTHER_DOMAIN_VERSION // attitudeInfo guarded above
            if (attitudeInfo is null) return null;
#endif

#if OTHER_DOMAIN_VERSION // setup guarded above
            ITechnicalPoint referencePoint = setup.TechnicalPoint;
#endif
            // Returns null when no tilt can be derived from the attitude at the setup's technical
            // point, so the position carries no tilt element at all.
#if OTHER_DOMAIN_VERSION // DataContext is no ITransformationSetProvider, attitudeInfo guarded above, referencePoint guarded above
            if (Numerics.TryCalculateTiltInfo(DataContext as ITransformationSetProvider, new DataSourcedPosition(referencePoint), attitudeInfo.Attitude, attitudeInfo.AttitudeQuality, out TiltInfo tiltInfo) == false)
            {
                return null;
            }
#endif

            // Each has...StdDev flag is true only when the standard deviation is a number; the
            // converted value is assigned in every case and the flag decides whether it counts.
            HexagonLandXMLSurveyGPSSetupGPSPositionTiltInfo tiltInfoType = new HexagonLandXMLSurveyGPSSetupGPSPositionTiltInfo()
            {
#if OTHER_DOMAIN_VERSION // tiltInfo guarded above
                tilt = tiltInfo.Tilt.ToRawAngleInUnit(AngularUnit),
#endif
#if OTHER_DOMAIN_VERSION // tiltInfo guarded above
                hasTiltStdDev = !Double.IsNaN(tiltInfo.TiltStandardDeviation),
#endif
#if OTHER_DOMAIN_VERSION // tiltInfo guarded above
                tiltStdDev = tiltInfo.TiltStandardDeviation.ToRawAngleInUnit(AngularUnit),
#endif
#if OTHER_DOMAIN_VERSION // tiltInfo guarded above
                tiltDirection = tiltInfo.TiltDirection.ToRawAngleInUnit(AngularUnit),
#endif
#if OTHER_DOMAIN_VERSION // tiltInfo guarded above
                hasDirectionStdDev = Double.IsNaN(tiltInfo.TiltDirectionStandardDeviation) == false,
#endif
#if OTHER_DOMAIN_VERSION // tiltInfo guarded above
                DirectionStdDev = tiltInfo.TiltDirectionStandardDeviation.ToRawAngleInUnit(AngularUnit),
#endif
#if OTHER_DOMAIN_VERSION // tiltInfo guarded above
                heading = tiltInfo.Heading.ToRawAngleInUnit(AngularUnit),
#endif
#if OTHER_DOMAIN_VERSION // tiltInfo guarded above
                hasHeadingStdDev = Double.IsNaN(tiltInfo.HeadingStandardDeviation) == false,
#endif
#if OTHER_DOMAIN_VERSION // tiltInfo guarded above
                HeadingStdDev = tiltInfo.HeadingStandardDeviation.ToRawAngleInUnit(AngularUnit),
#endif
#if OTHER_DOMAIN_VERSION // attitudeInfo guarded above
                AttitudeQuaternion = CreateHexagonLandXMLQuaternionType(attitudeInfo.Attitude, attitudeInfo.AttitudeQuality),
#endif
#if OTHER_DOMAIN_VERSION // CS1503 Argument 1: cannot convert from 'Quaternion4D' to 'double'
                AngularVelocity = CreateHexagonLandXMLAngularVelocity(attitudeInfo.Attitude, attitudeInfo.AngularVelocityEasting, attitudeInfo.AngularVelocityUp, attitudeInfo.AngularVelocityQuality),
#endif
#if OTHER_DOMAIN_VERSION // attitudeInfo guarded above
                LeverArm = CreateHexagonLandXMLLeverArm(attitudeInfo.LeverArmEasting, attitudeInfo.LeverArmNorthing, attitudeInfo.LeverArmUp),
#endif
            };

            // The maximum tilt is written only when it is a number, and the heading offset is
            // nested under it, so a heading offset without a maximum tilt is never exported.
#if OTHER_DOMAIN_VERSION // attitudeInfo guarded above
            if (Double.IsNaN(attitudeInfo.MaximumTilt) == false)
            {
                tiltInfoType.maxTilt = attitudeInfo.MaximumTilt.ToRawAngleInUnit(AngularUnit);

#if OTHER_DOMAIN_VERSION // IGNSSAttitudeInfo.HeadingOffset
                if (Double.IsNaN(attitudeInfo.HeadingOffset) == false)
                {
                    tiltInfoType.HeadingOffset = attitudeInfo.HeadingOffset.ToRawAngleInUnit(AngularUnit);
                    // The flag is set only here, together with the value, so HeadingOffset is
                    // marked present only when both maximum tilt and heading offset are numbers.
                    tiltInfoType.hasHeadingOffset = true;
                }
#endif
            }
#endif

            return tiltInfoType;
        }


        /// <summary>
        /// Maps a camera kind to its text in the exchange file; any kind not listed here gives an
        /// empty string.
        /// </summary>
        private static String ToCameraType(CameraKind cameraKind)
        {
            switch (cameraKind)
            {
                case CameraKind.Tps:
                    return "TPS";

                case CameraKind.Nikon:
                    return "Nikon";

                case CameraKind.Olympus:
                    return "Olympus";
            }

            return String.Empty;
        }


        /// <summary>
        /// Builds the camera calibration element under a new unique id; each value is written only
        /// when it is a number, converting lengths to LinearUnit and angles to AngularUnit.
        /// </summary>
        private HexagonLandXMLSurveyTPSCalibrationCameraInfo CreateCameraCalibration(ICameraCalibration cameraCalibration)
        {
            HexagonLandXMLSurveyTPSCalibrationCameraInfo camera = new HexagonLandXMLSurveyTPSCalibrationCameraInfo() { Id = GetUniqueId() };

            // PixelScale is written only when YPixelScale is a number; a NaN Y scale leaves
            // PixelScale out even if other scale parts are set.
            if (!Double.IsNaN(cameraCalibration.YPixelScale))
            {
#if OTHER_DOMAIN_VERSION // ICameraCalibration.PixelScale
                camera.PixelScale = cameraCalibration.PixelScale;
#endif
            }

#if OTHER_DOMAIN_VERSION // ICameraCalibration.FocalLength
            if (!Double.IsNaN(cameraCalibration.FocalLength))
            {
                camera.FocalLength = cameraCalibration.FocalLength.ToDistanceInUnit(this.LinearUnit);
            }
#endif

            if (!Double.IsNaN(cameraCalibration.Height))
            {
                // Height and width are written as invariant-culture text, so the decimal separator
                // is always a period whatever the machine's locale.
                camera.Height = cameraCalibration.Height.ToString(CultureInfo.InvariantCulture);
            }

            if (!Double.IsNaN(cameraCalibration.Width))
            {
                camera.Width = cameraCalibration.Width.ToString(CultureInfo.InvariantCulture);
            }

            // The distortion coefficients are written as a pair; if either K1 or K2 is NaN,
            // neither is exported.
            if (!Double.IsNaN(cameraCalibration.K1) && !Double.IsNaN(cameraCalibration.K2))
            {
                camera.DistortionK1 = cameraCalibration.K1;
                camera.DistortionK2 = cameraCalibration.K2;
            }

            if (cameraCalibration.ChipWindow != null)
            {
                HexagonLandXMLSurveyTPSCalibrationChipWindow chipWindow = this.CreateChipWindow(cameraCalibration.ChipWindow);
                if (chipWindow != null) { camera.ChipWindowRef = chipWindow.Id; }
            }
            else
            {
                // Without a chip window the reference is set to an empty string rather than left
                // unset, while a chip window that yields no element leaves the reference
                // untouched.
                camera.ChipWindowRef = string.Empty;
            }

            // The exterior orientation fields are filled only when the calibration's orientation
            // is an IExteriorOrientation; otherwise they are left out.
            IExteriorOrientation exteriorOrientation = cameraCalibration.ExteriorOrientation as IExteriorOrientation;

            if (exteriorOrientation != null)
            {
                Vector3D principalPoint = exteriorOrientation.PrincipalPoint;
                // A principal point with any NaN component is skipped as a whole, so the
                // per-component NaN checks below only guard a vector that has already passed this
                // test.
                if (!principalPoint.IsPartialNaN)
                {
                    if (!Double.IsNaN(principalPoint.X))
                    {
                        camera.PrincipalPointX = principalPoint.X.ToDistanceInUnit(this.LinearUnit);
                    }

                    if (!Double.IsNaN(principalPoint.Y))
                    {
                        camera.PrincipalPointY = principalPoint.Y.ToDistanceInUnit(this.LinearUnit);
                    }

                    if (!Double.IsNaN(principalPoint.Z))
                    {
                        camera.PrincipalPointZ = principalPoint.Z.ToDistanceInUnit(this.LinearUnit);
                    }
                }

                if (!Double.IsNaN(exteriorOrientation.Phi))
                {
                    camera.Phi = exteriorOrientation.Phi.ToRawAngleInUnit(this.AngularUnit);
                }

                if (!Double.IsNaN(exteriorOrientation.Theta))
                {
                    camera.Theta = exteriorOrientation.Theta.ToRawAngleInUnit(this.AngularUnit);
                }

#if OTHER_DOMAIN_VERSION // IExteriorOrientation.Psi
                if (!Double.IsNaN(exteriorOrientation.Psi))
                {
                    camera.Psi = exteriorOrientation.Psi.ToRawAngleInUnit(this.AngularUnit);
                }
#endif
            }

            return camera;
        }


        /// <summary>
        /// Builds a chip window element under its own unique id; the camera links to it through
        /// ChipWindowRef.
        /// </summary>
        private HexagonLandXMLSurveyTPSCalibrationChipWindow CreateChipWindow(IChipWindow chipWindow)
        {
            Vector2D offset;
            HexagonLandXMLSurveyTPSCalibrationChipWindow window = new HexagonLandXMLSurveyTPSCalibrationChipWindow() { Id = GetUniqueId() };

#if OTHER_DOMAIN_VERSION // IChipWindow.Offset
            offset = chipWindow.Offset;
#endif
            // An offset with any NaN component is left out completely, as with the principal
            // point.
#if OTHER_DOMAIN_VERSION // offset assigned in a guarded statement
            if (!offset.IsPartialNaN)
            {
                if (!Double.IsNaN(offset.X))
                {
                    window.XOffset = offset.X.ToString(CultureInfo.InvariantCulture);
                }

                if (!Double.IsNaN(offset.Y))
                {
                    window.YOffset = offset.Y.ToString(CultureInfo.InvariantCulture);
                }
            }
#endif

            if (!Double.IsNaN(chipWindow.Height))
            {
                window.ChipWindowHeight = chipWindow.Height.ToString(CultureInfo.InvariantCulture);
            }

            if (!Double.IsNaN(chipWindow.Width))
            {
                window.ChipWindowWidth = chipWindow.Width.ToString(CultureInfo.InvariantCulture);
            }

            return window;
        }


        /// <summary>
        /// Writes the image's exterior orientation with the same NaN rules as the camera
        /// calibration; the principal point's Z value goes into the Z property.
        /// </summary>
        private TPSImageExteriorOrientation CreateExteriorOrientation(IExteriorOrientation exteriorOrientation)
        {
            var exteriorOrientationOut = new TPSImageExteriorOrientation();

            var principalPoint = exteriorOrientation.PrincipalPoint;
            if (!principalPoint.IsPartialNaN)
            {
                if (!Double.IsNaN(principalPoint.X))
                {
                    exteriorOrientationOut.PrincipalPointX = principalPoint.X.ToDistanceInUnit(this.LinearUnit);
                }

                if (!Double.IsNaN(principalPoint.Y))
                {
                    exteriorOrientationOut.PrincipalPointY = principalPoint.Y.ToDistanceInUnit(this.LinearUnit);
                }

                if (!Double.IsNaN(principalPoint.Z))
                {
                    exteriorOrientationOut.Z = principalPoint.Z.ToDistanceInUnit(this.LinearUnit);
                }
            }

            if (!Double.IsNaN(exteriorOrientation.Phi))
            {
                exteriorOrientationOut.Phi = exteriorOrientation.Phi.ToRawAngleInUnit(AngularUnit);
            }

            if (!Double.IsNaN(exteriorOrientation.Theta))
            {
                exteriorOrientationOut.Theta = exteriorOrientation.Theta.ToRawAngleInUnit(AngularUnit);
            }

#if OTHER_DOMAIN_VERSION // IExteriorOrientation.Psi
            if (!Double.IsNaN(exteriorOrientation.Psi))
            {
                exteriorOrientationOut.Psi = exteriorOrientation.Psi.ToRawAngleInUnit(AngularUnit);
            }
#endif

            return exteriorOrientationOut;
        }


        #endregion
    }
}
