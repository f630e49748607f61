using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using System;
using System.Globalization;

namespace Alrinor.Sprout.Data.LandXml.Export
{
  internal sealed partial class HeXml18FileExport : LandXml12FileExport
  {
    private HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo CreateHexagonLandXMLRTKInfo(Alrinor.Sprout.Dom.Gnss.GNSSBaseline gnssBaseline)
    {
#if OTHER_DOMAIN_VERSION
      IGNSSInstrumentSetup fix = (IGNSSInstrumentSetup) gnssBaseline.Local;
      IGNSSInstrumentSetup gnssInstrumentSetup = (IGNSSInstrumentSetup) gnssBaseline.Remote;
#endif
      // The local setup and its technical point are needed for the point reference, and the remote
      // setup is needed for the correction data. Without any of them, no RTK info is written.
#if OTHER_DOMAIN_VERSION
      if (fix == null || ((ISetup) fix).TechnicalPoint == null || gnssInstrumentSetup == null)
        return (HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo) null;
      ITechnicalPoint technicalPoint = ((ISetup) fix).TechnicalPoint;
#endif
      string point;
      // A technical point that cannot be resolved to a CgPoint reference suppresses the whole RTK
      // block.
#if OTHER_DOMAIN_VERSION
      if (!this.TryGetCgPointReference(ref technicalPoint, out point))
        return (HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo) null;
#endif
      HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo surveyGpsPositionRtkInfo = new HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo()
      {
#if OTHER_DOMAIN_VERSION
        pointReference = point
#endif
      };
#if OTHER_DOMAIN_VERSION
      IGNSSRtkRoverInfo correctionInfo = (IGNSSRtkRoverInfo) gnssInstrumentSetup.CorrectionInfo;
#endif
      // Without correction info, only the point reference is exported.
#if OTHER_DOMAIN_VERSION
      if (correctionInfo == null)
        return surveyGpsPositionRtkInfo;
#endif
      // Zero or negative counts are treated as not available and are left unspecified.
#if OTHER_DOMAIN_VERSION
      if (correctionInfo.PositionCount > 0)
      {
        surveyGpsPositionRtkInfo.positionTypeSpecified = true;
        surveyGpsPositionRtkInfo.positionType = correctionInfo.PositionCount;
      }
      if (correctionInfo.ReferenceStationCount > 0)
      {
        surveyGpsPositionRtkInfo.baseStationIdSpecified = true;
        surveyGpsPositionRtkInfo.baseStationId = correctionInfo.ReferenceStationCount;
      }
      if (correctionInfo.MessageFormat != CorrectionMessageFormat.Unknown)
      {
        surveyGpsPositionRtkInfo.dataFormatSpecified = true;
        surveyGpsPositionRtkInfo.dataFormat = CorrectionMessageFormatToStringConvert.Convert(correctionInfo.MessageFormat);
      }
      IGNSSNetworkConnection source = (IGNSSNetworkConnection) correctionInfo.NetworkConnection;
      if (source != null)
      {
#if OTHER_DOMAIN_VERSION
        if (!string.IsNullOrEmpty(source.IpAddress))
          surveyGpsPositionRtkInfo.ipAddress = source.IpAddress;
        if (!string.IsNullOrEmpty(source.PhoneNumber))
          surveyGpsPositionRtkInfo.phoneNumber = source.PhoneNumber;
#endif
        if (!string.IsNullOrEmpty(source.MountPoint))
          surveyGpsPositionRtkInfo.mountpoint = source.MountPoint;
        // The port is written whenever a connection exists, even if it is zero. The other
        // connection fields are written only when they are non-empty or known.
        surveyGpsPositionRtkInfo.portSpecified = true;
        surveyGpsPositionRtkInfo.port = source.Port;
#if OTHER_DOMAIN_VERSION
        if (source.NetworkType != NetworkCorrectionKind.Unknown)
        {
          surveyGpsPositionRtkInfo.networkTypeSpecified = true;
          surveyGpsPositionRtkInfo.networkType = NetworkCorrectionKindToStringConvert.Convert(source.NetworkType);
        }
#endif
      }
#endif
      // Bit 32 of the baseline type maps to the network-solution flag and bit 64 to the
      // inside-network flag. Each bit is tested on its own, so both can be set together.
#if OTHER_DOMAIN_VERSION
      if (((int) gnssBaseline.Type & 32) > 0)
      {
        surveyGpsPositionRtkInfo.networkSolutionSpecified = true;
        surveyGpsPositionRtkInfo.networkSolution = true;
      }
      if (((int) gnssBaseline.Type & 64) > 0)
      {
        surveyGpsPositionRtkInfo.insideRTKNetworkSpecified = true;
        surveyGpsPositionRtkInfo.insideRTKNetwork = GNSSInsideNetwork.Inside;
      }
#endif
      return surveyGpsPositionRtkInfo;
    }

    private HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo CreateHexagonLandXMLSatelliteInfo(Alrinor.Sprout.Dom.Gnss.GNSSBaseline gnssBaseline)
    {
      HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo satelliteInfo = new HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo();
      // A null baseline gives a satellite info object with every constellation absent, rather than
      // an exception.
      IGNSSSvInfo ignssSvInfo1 = (IGNSSSvInfo) (gnssBaseline != null ? gnssBaseline.GpsSvInfo : (GNSSSvInfo) null);
      IGNSSSvInfo ignssSvInfo2;
      if (gnssBaseline == null)
      {
        ignssSvInfo2 = (IGNSSSvInfo) null;
      }
      else
      {
#if OTHER_DOMAIN_VERSION
        GNSSSvInfo glonasSvInfo = gnssBaseline.GlonasSvInfo;
        ignssSvInfo2 = (IGNSSSvInfo) glonasSvInfo;
#endif
      }
      IGNSSSvInfo ignssSvInfo3 = gnssBaseline?.GalileoSvInfo;
      IGNSSSvInfo ignssSvInfo4 = (IGNSSSvInfo) (gnssBaseline != null ? gnssBaseline.QzssSvInfo : (GNSSSvInfo) null);
      // The GPS counts have no Specified flags, so they are always serialized and stay 0 when the
      // GPS info is missing. The other constellations are omitted entirely when their info is
      // null.
      if (ignssSvInfo1 != null)
      {
        satelliteInfo.GPSTracked = (ulong) ignssSvInfo1.SvAvailableCount;
        satelliteInfo.GPSUsed = (ulong) ignssSvInfo1.SvUsedCount;
      }
#if OTHER_DOMAIN_VERSION
      if (ignssSvInfo2 != null)
      {
        satelliteInfo.GLONASSSatTracked = (ulong) ignssSvInfo2.SvAvailableCount;
        satelliteInfo.GLONASSSatTrackedSpecified = true;
        satelliteInfo.GLONASSSatUsed = (ulong) ignssSvInfo2.SvUsedCount;
        satelliteInfo.GLONASSSatUsedSpecified = true;
      }
#endif
      if (ignssSvInfo3 != null)
      {
        satelliteInfo.GALILEOSatTracked = (ulong) ignssSvInfo3.SvAvailableCount;
        satelliteInfo.GALILEOSatTrackedSpecified = true;
        satelliteInfo.GALILEOSatUsed = (ulong) ignssSvInfo3.SvUsedCount;
        satelliteInfo.GALILEOSatUsedSpecified = true;
      }
      if (ignssSvInfo4 != null)
      {
        satelliteInfo.QZSSSatTracked = (ulong) ignssSvInfo4.SvAvailableCount;
        satelliteInfo.QZSSSatTrackedSpecified = true;
        satelliteInfo.QZSSSatUsed = (ulong) ignssSvInfo4.SvUsedCount;
        satelliteInfo.QZSSSatUsedSpecified = true;
      }
      return satelliteInfo;
    }

    private HexagonLandXMLSurveyGPSSetupGPSPosition CreateHexagonLandXMLSurveyGPSSetupGPSPosition(Alrinor.Sprout.Dom.Gnss.GNSSBaseline gnssBaseline)
    {
#if OTHER_DOMAIN_VERSION
      ITechnicalPoint technicalPoint = ((ISetup) (IGNSSInstrumentSetup) gnssBaseline.Local)?.TechnicalPoint;
#endif
      string point;
      // A baseline whose local point has no CgPoint reference produces no GPS position, so its
      // quality, satellite and RTK info are dropped as well.
#if OTHER_DOMAIN_VERSION
      if (!this.TryGetCgPointReference(ref technicalPoint, out point))
        return (HexagonLandXMLSurveyGPSSetupGPSPosition) null;
#endif
      return new HexagonLandXMLSurveyGPSSetupGPSPosition()
      {
#if OTHER_DOMAIN_VERSION
        pointReference = point,
#endif
        GPSQuality = this.CreateHexagonLandXMLGPSQuality(gnssBaseline),
        SatelliteInfo = this.CreateHexagonLandXMLSatelliteInfo(gnssBaseline),
        RTKInfo = this.CreateHexagonLandXMLRTKInfo(gnssBaseline)
      };
    }

    /// <summary>
    /// Camera kinds with no mapping fall back to an empty string.
    /// </summary>
    private static string ToCameraType(CameraKind cameraKind)
    {
      switch (cameraKind)
      {
        case CameraKind.NonMetricFilm:
          return "film";
        case CameraKind.MetricDigital:
          return "digital";
        case CameraKind.NonMetricDigital:
          return "semiDigital";
        default:
          return string.Empty;
      }
    }

    private HexagonLandXMLSurveyTPSCalibrationCameraInfo CreateCameraCalibration(ICameraCalibration cameraCalibration)
    {
      HexagonLandXMLSurveyTPSCalibrationCameraInfo calibrationCameraInfo = new HexagonLandXMLSurveyTPSCalibrationCameraInfo()
      {
        Id = this.GetUniqueId()
      };
      // NaN marks a calibration value that was never measured. Such values are left at their
      // defaults instead of being written.
      if (!double.IsNaN(cameraCalibration.Skew))
        calibrationCameraInfo.Skew = cameraCalibration.Skew;
      if (!double.IsNaN(cameraCalibration.XPixelSize))
        calibrationCameraInfo.PixelSize = cameraCalibration.XPixelSize.ToDistanceInUnit(this.LinearUnit);
      // Chip dimensions are written with the invariant culture, so the decimal separator stays a
      // period whatever the machine's locale.
      if (!double.IsNaN(cameraCalibration.Height))
        calibrationCameraInfo.ChipDimensionHeight = cameraCalibration.Height.ToString((IFormatProvider) CultureInfo.InvariantCulture);
      if (!double.IsNaN(cameraCalibration.Width))
        calibrationCameraInfo.ChipDimensionWidth = cameraCalibration.Width.ToString((IFormatProvider) CultureInfo.InvariantCulture);
      // The distortion terms are written only as a pair. If either K1 or K2 is NaN, neither is
      // written.
      if (!double.IsNaN(cameraCalibration.K1) && !double.IsNaN(cameraCalibration.K2))
      {
        calibrationCameraInfo.DistortionK1 = cameraCalibration.K1;
        calibrationCameraInfo.DistortionK2 = cameraCalibration.K2;
      }
      // A missing data window is written as an empty chip window string. If the data window exists
      // but CreateChipWindow returns null, ChipWindow is left unset instead.
#if OTHER_DOMAIN_VERSION
      if (cameraCalibration.DataWindow != null)
      {
        HexagonLandXMLSurveyTPSCalibrationChipWindow chipWindow = this.CreateChipWindow((IChipWindow) cameraCalibration.DataWindow);
        if (chipWindow != null)
          calibrationCameraInfo.ChipWindow = chipWindow.ToString();
      }
      else
        calibrationCameraInfo.ChipWindow = string.Empty;
#endif
      // Without a camera, only the intrinsic values above are written, and the orientation angles
      // stay unset.
#if OTHER_DOMAIN_VERSION
      IExteriorOrientation exteriorOrientation = (IExteriorOrientation) cameraCalibration.Camera;
      if (exteriorOrientation == null)
        return calibrationCameraInfo;
      Vector3D principalPoint = exteriorOrientation.PrincipalPoint;
#endif
      // If any of the three components is NaN, the whole principal point is skipped, focal length
      // included, even when the other components are valid.
#if OTHER_DOMAIN_VERSION
      if (!principalPoint.IsPartialNaN)
      {
#if OTHER_DOMAIN_VERSION
        if (!double.IsNaN(exteriorOrientation.PrincipalPoint.X))
          calibrationCameraInfo.PrincipalPointX = exteriorOrientation.PrincipalPoint.X.ToDistanceInUnit(this.LinearUnit);
        if (!double.IsNaN(exteriorOrientation.PrincipalPoint.Y))
          calibrationCameraInfo.PrincipalPointY = exteriorOrientation.PrincipalPoint.Y.ToDistanceInUnit(this.LinearUnit);
#endif
        // The Z component of the principal point is exported as the focal length.
#if OTHER_DOMAIN_VERSION
        if (!double.IsNaN(exteriorOrientation.PrincipalPoint.Z))
          calibrationCameraInfo.FocalLength = exteriorOrientation.PrincipalPoint.Z.ToDistanceInUnit(this.LinearUnit);
#endif
      }
#endif
      // The angles are converted into the export's angular unit. The distances above use the
      // export's linear unit.
#if OTHER_DOMAIN_VERSION
      if (!double.IsNaN(exteriorOrientation.Phi))
        calibrationCameraInfo.Phi = exteriorOrientation.Phi.ToRawAngleInUnit(this.AngularUnit);
      if (!double.IsNaN(exteriorOrientation.Omega))
        calibrationCameraInfo.Omega = exteriorOrientation.Omega.ToRawAngleInUnit(this.AngularUnit);
      if (!double.IsNaN(exteriorOrientation.Kappa))
        calibrationCameraInfo.Kappa = exteriorOrientation.Kappa.ToRawAngleInUnit(this.AngularUnit);
#endif
      return calibrationCameraInfo;
    }
  }
}
