namespace Alrinor.Sprout.Data.LandXml.Export
{
  using System;
  using Alrinor.Sprout.Data.LandXml.HeXml.V19;
  using Alrinor.Sprout.Dom.Gnss;
  using Alrinor.Sprout.Math.Units;

  internal sealed partial class HeXml19FileExport : LandXml12FileExport
  {
    /// <summary>
    /// CreateHexagonLandXMLGPSQuality
    /// </summary>
    private HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality CreateHexagonLandXMLGPSQuality(GNSSBaseline gnssBaseline)
    {
      if (gnssBaseline == null)
        return null;

      var dop = gnssBaseline.DOP;
      // Without DOP data no quality element is written, not even an empty one.
      if (dop == null)
        return null;

      var gpsQuality = new HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality();

      // NaN marks a missing value. Each DOP is written with its Specified flag only when present,
      // so a missing value is left out of the XML rather than written as NaN.
      if (!double.IsNaN(dop.GDOP))
      {
        gpsQuality.GDOP = dop.GDOP;
        gpsQuality.GDOPSpecified = true;
      }

      if (!double.IsNaN(dop.HDOP))
      {
        gpsQuality.HDOP = dop.HDOP;
        gpsQuality.HDOPSpecified = true;
      }

      if (!double.IsNaN(dop.PDOP))
      {
        gpsQuality.PDOP = dop.PDOP;
        gpsQuality.PDOPSpecified = true;
      }

      if (!double.IsNaN(dop.TDOP))
      {
        gpsQuality.TDOP = dop.TDOP;
        gpsQuality.TDOPSpecified = true;
      }

      if (!double.IsNaN(dop.VDOP))
      {
        gpsQuality.VDOP = dop.VDOP;
        gpsQuality.VDOPSpecified = true;
      }

      return gpsQuality;
    }

    /// <summary>
    /// CreateHexagonLandXMLLeverArm
    /// </summary>
    private HexagonLandXMLSurveyGPSSetupGPSPositionTiltInfoLeverArm CreateHexagonLandXMLLeverArm(
      double leverArmNorthing,
      double leverArmEasting,
      double leverArmUp)
    {
      // A lever arm needs all three components; a single NaN drops the whole element rather than
      // writing a partial one.
      if (double.IsNaN(leverArmNorthing) ||
          double.IsNaN(leverArmEasting) ||
          double.IsNaN(leverArmUp))
        return null;

      var leverArm = new HexagonLandXMLSurveyGPSSetupGPSPositionTiltInfoLeverArm();
      // Components are converted to the export's linear unit, so the values follow the unit chosen
      // for the file.
      leverArm.deltaNorth = leverArmNorthing.ToDistanceInUnit(this.LinearUnit);
      leverArm.deltaEast = leverArmEasting.ToDistanceInUnit(this.LinearUnit);
      leverArm.up = leverArmUp.ToDistanceInUnit(this.LinearUnit);
      return leverArm;
    }

    /// <summary>
    /// CreateHexagonLandXMLQuaternionType
    /// </summary>
    private QuaternionType CreateHexagonLandXMLQuaternionType(Alrinor.Sprout.Math.Quaternion4D quaternion, Dom.IQuality quality)
    {
      // Any NaN component invalidates the rotation, so neither the quaternion nor its quality is
      // written.
      if (double.IsNaN(quaternion.W) ||
          double.IsNaN(quaternion.X) ||
          double.IsNaN(quaternion.Y) ||
          double.IsNaN(quaternion.Z))
        return null;

      var result = new QuaternionType();
      result.a = quaternion.W; // Real component
      result.b = quaternion.X;
      result.y = quaternion.Y;
      result.z = quaternion.Z;

      if (quality != null)
      {
        var hexagonQuality = new QualityType();
        // The identity selector passes quality values through unchanged.
        this.ProcessQuality(hexagonQuality, quality, q => q);
        result.quality = hexagonQuality;
      }

      return result;
    }

    /// <summary>
    /// CreateHexagonLandXMLRTKInfo
    /// </summary>
    private HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo CreateHexagonLandXMLRTKInfo(GNSSBaseline gnssBaseline)
    {
      // Setup must be non-null past this point; a null setup means no RTK info.
#if OTHER_DOMAIN_VERSION // GNSSBaseline.GNSSSetup
      var setup = (IGNSSInstrumentSetup)gnssBaseline.GNSSSetup;
#endif
#if OTHER_DOMAIN_VERSION // setup guarded above
      if (setup == null)
        return null;
#endif

#if OTHER_DOMAIN_VERSION // IGNSSInstrumentSetup.AntennaOffsetTechnicalPt
      var antennaOffsetPoint = setup.AntennaOffsetTechnicalPt;
#endif
#if OTHER_DOMAIN_VERSION // antennaOffsetPoint guarded above
      if (antennaOffsetPoint == null)
        return null;
#endif

      string cgPointId;
      // The reference is passed by ref, so antennaOffsetPoint may be replaced; returning null here
      // drops the whole RTK block even when rover info exists.
#if OTHER_DOMAIN_VERSION // antennaOffsetPoint guarded above
      if (!TryGetCgPointReference(ref antennaOffsetPoint, out cgPointId))
        return null;
#endif

      var rtkInfo = new HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo();
#if OTHER_DOMAIN_VERSION // cgPointId assigned in a guarded statement
      rtkInfo.antennaPosition = cgPointId;
#endif

#if OTHER_DOMAIN_VERSION // IGNSSInstrumentSetup.CGSMFuncRoverInfo
      var rawGnssDataInfo = (IGNSSRtkRoverInfo)setup.CGSMFuncRoverInfo;
#endif
      // The antenna position alone is still returned when no rover info is available.
#if OTHER_DOMAIN_VERSION // rawGnssDataInfo guarded above
      if (rawGnssDataInfo == null)
        return rtkInfo;
#endif

      // A zero or negative count is treated as absent.
#if OTHER_DOMAIN_VERSION // rawGnssDataInfo guarded above
      if (rawGnssDataInfo.PositionCount > 0)
      {
        rtkInfo.numRTKPositionUsed = rawGnssDataInfo.PositionCount;
        rtkInfo.numRTKPositionUsedSpecified = true;
      }
#endif

      // Undefined enums are left out; defined values are written using their enum member names.
#if OTHER_DOMAIN_VERSION // rawGnssDataInfo guarded above
      if (rawGnssDataInfo.MessageFormat != CorrectionMessageFormat.Undefined)
      {
        rtkInfo.dataFormat = rawGnssDataInfo.MessageFormat.ToString();
        rtkInfo.dataFormatSpecified = true;
      }
#endif

#if OTHER_DOMAIN_VERSION // IGNSSRtkRoverInfo.NetworkInfo
      var networkConnection = (IGNSSNetworkConnection)rawGnssDataInfo.NetworkInfo;
#endif
#if OTHER_DOMAIN_VERSION // networkConnection guarded above
      if (networkConnection != null)
      {
#if OTHER_DOMAIN_VERSION // IGNSSNetworkConnection.CorrectionLink
        if (networkConnection.CorrectionLink != NetworkCorrectionKind.Undefined)
        {
          rtkInfo.networkType = networkConnection.CorrectionLink.ToString();
          rtkInfo.networkTypeSpecified = true;
        }
#endif

        if (!string.IsNullOrEmpty(networkConnection.IPAddress))
        {
          rtkInfo.networkAddress = networkConnection.IPAddress;
        }

        // Whitespace-only mount points are skipped, while the address and GPUID are only checked
        // for null or empty.
        if (!string.IsNullOrWhiteSpace(networkConnection.MountPoint))
        {
          rtkInfo.mountpoint = networkConnection.MountPoint;
        }

        if (!string.IsNullOrEmpty(networkConnection.GPUID))
        {
          rtkInfo.GPUID = networkConnection.GPUID;
        }
      }
#endif

      // Tests a single bit of the flags, so other flags set alongside RTKLink do not affect the
      // result. For example, with RTKLink as 1 and flags 5, the masked value is 1 and the link is
      // marked as established.
#if OTHER_DOMAIN_VERSION // BaselineFlags missing
      if (((int)gnssBaseline.BaselineFlags & (int)BaselineFlags.RTKLink) > 0)
      {
        rtkInfo.rTKLinkEstablished = true;
        rtkInfo.rTKLinkEstablishedSpecified = true;
      }
#endif

      // Only the Inside value is ever written; when the bit is clear the element is left out, not
      // written as outside.
#if OTHER_DOMAIN_VERSION // BaselineFlags missing
      if (((int)gnssBaseline.BaselineFlags & (int)BaselineFlags.RTKNetwork) > 0)
      {
        rtkInfo.insideRTKNetworkSpecified = true;
        rtkInfo.insideRTKNetwork = GNSSInsideNetwork.Inside;
      }
#endif

      return rtkInfo;
    }

    /// <summary>
    /// CreateHexagonLandXMLSatelliteInfo
    /// </summary>
    private HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo CreateHexagonLandXMLSatelliteInfo(GNSSBaseline gnssBaseline)
    {
      // An element is always returned, even for a null baseline, with only the counts that are
      // present filled in.
      var satelliteInfo = new HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo();

      var gpsSvInfo = gnssBaseline != null ? gnssBaseline.GpsSvInfo : null;
      if (gpsSvInfo != null)
      {
        // GPS counts take the detected count and never set a Specified flag; the other
        // constellations set their flags explicitly.
#if OTHER_DOMAIN_VERSION // IGNSSSvInfo.SvDetectedCount
        satelliteInfo.GPSSatTracked = (ulong)gpsSvInfo.SvDetectedCount;
#endif
        satelliteInfo.GPSSatUsed = (ulong)gpsSvInfo.SvUsedCount;
      }

      var gnssSvInfo = gnssBaseline != null ? gnssBaseline.GlonassSvInfo : null;
      if (gnssSvInfo != null)
      {
        // Unlike GPS, BeiDou and Galileo, the GLONASS tracked count comes from SvAvailableCount
        // rather than SvDetectedCount.
        satelliteInfo.GNSSSatTracked = (ulong)gnssSvInfo.SvAvailableCount;
        satelliteInfo.GNSSSatUsed = (ulong)gnssSvInfo.SvUsedCount;
        satelliteInfo.GNSSSatTrackedSpecified = true;
        satelliteInfo.GNSSSatUsedSpecified = true;
      }

      var bdsSvInfo = gnssBaseline != null ? gnssBaseline.BeidouSvInfo : null;
      if (bdsSvInfo != null)
      {
#if OTHER_DOMAIN_VERSION // IGNSSSvInfo.SvDetectedCount
        satelliteInfo.BEIDOUSatTracked = (ulong)bdsSvInfo.SvDetectedCount;
#endif
        satelliteInfo.BEIDOUSatUsed = (ulong)bdsSvInfo.SvUsedCount;
        satelliteInfo.BEIDOUSatTrackedSpecified = true;
        satelliteInfo.BEIDOUSatUsedSpecified = true;
      }

      var galileoSvInfo = gnssBaseline != null ? gnssBaseline.GalileoSvInfo : null;
      if (galileoSvInfo != null)
      {
#if OTHER_DOMAIN_VERSION // IGNSSSvInfo.SvDetectedCount
        satelliteInfo.GALILEOSatTracked = (ulong)galileoSvInfo.SvDetectedCount;
#endif
        satelliteInfo.GALILEOSatUsed = (ulong)galileoSvInfo.SvUsedCount;
        satelliteInfo.GALILEOSatTrackedSpecified = true;
        satelliteInfo.GALILEOSatUsedSpecified = true;
      }

      return satelliteInfo;
    }

    /// <summary>
    /// CreateHexagonLandXMLSurveyGPSSetupGPSPosition
    /// </summary>
    private HexagonLandXMLSurveyGPSSetupGPSPosition CreateHexagonLandXMLSurveyGPSSetupGPSPosition(GNSSBaseline gnssBaseline)
    {
      // The baseline is dereferenced without a null check, so callers must pass a non-null
      // baseline.
#if OTHER_DOMAIN_VERSION // GNSSBaseline.GNSSSetup
      var setup = (IGNSSInstrumentSetup)gnssBaseline.GNSSSetup;
#endif
#if OTHER_DOMAIN_VERSION // setup guarded above
      if (setup == null)
        return null;
#endif

#if OTHER_DOMAIN_VERSION // IGNSSInstrumentSetup.AntennaOffsetTechnicalPt
      var antennaOffsetPoint = setup.AntennaOffsetTechnicalPt;
#endif
      string cgPointId;
      // Unlike the RTK block, no null check precedes this call, so a null antenna offset point
      // reaches TryGetCgPointReference directly.
#if OTHER_DOMAIN_VERSION // antennaOffsetPoint guarded above
      if (!TryGetCgPointReference(ref antennaOffsetPoint, out cgPointId))
        return null;
#endif

      var gpsPosition = new HexagonLandXMLSurveyGPSSetupGPSPosition();
#if OTHER_DOMAIN_VERSION // cgPointId assigned in a guarded statement
      gpsPosition.antennaPosition = cgPointId;
#endif

      gpsPosition.GPSQuality = this.CreateHexagonLandXMLGPSQuality(gnssBaseline);
      gpsPosition.SatelliteInfo = this.CreateHexagonLandXMLSatelliteInfo(gnssBaseline);

      // GNSS CG RTCM rover info
      gpsPosition.RTKInfo = this.CreateHexagonLandXMLRTKInfo(gnssBaseline);

      // Velocity
      gpsPosition.GPSPositionVelocity = this.CreateHexagonLandXMLGPSPositionVelocity(gnssBaseline);

      // Gps tilt info
      gpsPosition.TiltInfo = this.CreateHexagonLandXMLTiltInfo(gnssBaseline);

      // Antenna height has to be among last elements
#if OTHER_DOMAIN_VERSION // setup guarded above
      if (!double.IsNaN(setup.AntennaHeightOffset))
      {
        gpsPosition.antennaHeightSpecified = true;
        gpsPosition.antennaHeight = setup.AntennaHeightOffset.ToDistanceInUnit(this.LinearUnit);
      }
#endif

      return gpsPosition;
    }
  }
}
