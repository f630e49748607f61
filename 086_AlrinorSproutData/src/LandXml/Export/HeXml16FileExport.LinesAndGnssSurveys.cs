namespace Alrinor.Sprout.Data.LandXml.Export
{
  using Alrinor.Sprout.Utility;
  using Alrinor.Sprout.Model.Cache;
  using NLog;
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Xml.Serialization;
  using Alrinor.Sprout.Data.LandXml.V12;
  using Alrinor.Sprout.Data.LandXml.HeXml.V16;
  using Features = Alrinor.Sprout.Dom.Features;
  using ExtendedFeatures = Alrinor.Sprout.Dom.Extended.Features;

  /// <summary>
  /// Class representing He-specific 1.6 LandXML file export.
  /// </summary>
  internal sealed partial class HeXml16FileExport : LandXml12FileExport
  {
    #region Private Methods
    /// <summary>
    /// Create equivalent instance of HexagonLandXMLPlanFeature.
    /// </summary>
    /// <param name="feature">Sprout feature object corresponding to PlanFeature.</param>
    /// <returns>Instance of HexagonLandXMLPlanFeature.</returns>
    private HexagonLandXMLPlanFeature CreateHexagonLandXMLPlanFeature(Dom.Features.IFeature feature)
    {
      // A null feature is rejected up front because its name and line code are read straight away.
      if (feature == null)
        throw new ArgumentNullException(nameof(feature));

      var result = new HexagonLandXMLPlanFeature();
#if OTHER_DOMAIN_VERSION
      SetCommonProperties(result, feature.Name);
#endif
      result.LineCode = CreateLineCode(feature);

      IList<Dom.Imaging.Image> imageList = null;
      // Images are attached only when an image map exists and holds this feature; otherwise the
      // vendor feature is written without a DocFileRef array.
      if (assignedImages != null && assignedImages.TryGetValue(feature, out imageList))
      {
        var docFileRefList = new List<DocFileRef>(imageList.Count);
        docFileRefList.AddRange(imageList.Select(ToDocFileRef));
        result.DocFileRef = docFileRefList.ToArray();
      }
      return result;
    }

    /// <summary>
    /// Create Hexagon specific lines
    /// </summary>
    /// <returns>List of Plan Feature</returns>
    private IEnumerable<PlanFeature> CreateLines()
    {
      var result = new List<PlanFeature>();

      foreach (var line in DataContext.GetFiltered(QueryCache.LibraryLines))
      {
        var extendedLine = new ExtendedFeatures.ExtendedLine(line, DataContext.TransformationSetProvider);
        // Open lines are always exported; a closed line is exported only when closed geometry is
        // exported as closed shapes, so closed lines are skipped under any other shape kind.
        if (!extendedLine.IsClosed || Options.ClosedGeometryExportKind == Geometry.Shapes.ShapeKind.Closed)
        {
          // Each exported line adds one standard plan feature to the result and one vendor plan
          // feature to the shared list, so both stay in the same feature order.
          result.Add(CreatePlanFeature(line, extendedLine.LocalGridShape.Value, false, string.Empty));
          hexagonXmlPlanFeatures.Add(CreateHexagonLandXMLPlanFeature(line));
        }
      }

      // Areas are exported only in closed-shape mode, matching the closed-line rule above, so
      // every area leaves as a closed plan feature.
      if (Options.ClosedGeometryExportKind == Geometry.Shapes.ShapeKind.Closed)
      {
        foreach (var area in DataContext.GetFiltered(QueryCache.LibraryAreas))
        {
          var extendedArea = new ExtendedFeatures.ExtendedArea(area, DataContext.TransformationSetProvider);
          // Unlike lines, areas pass a format string with three placeholders to the plan feature
          // builder.
          result.Add(CreatePlanFeature(area, extendedArea.LocalGridShape.Value, false, "{0} = {1} {2}"));
          hexagonXmlPlanFeatures.Add(CreateHexagonLandXMLPlanFeature(area));
        }
      }

      return result;
    }

    /// <summary>
    /// Create Hexagon specific instance of HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo.
    /// Used for GNSS Export
    /// </summary>
    /// <param name="gnssBaseline">The GNSS baseline.</param>
    /// <returns>Hexagon specific instance of HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo</returns>
    private static HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo CreateHexagonLandXMLSatelliteInfo(object gnssBaseline)
    {
      var result = new HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo();

      // A null baseline leaves every per-constellation value null, so no count below is marked
      // specified and the satellite info is written empty.
      Dom.Gnss.IGNSSSvInfo gpsSvInfo = gnssBaseline == null ? null : ((Dom.Gnss.GNSSBaseline)gnssBaseline).GpsSvInfo;
      Dom.Gnss.IGNSSSvInfo glonassSvInfo = gnssBaseline == null ? null : ((Dom.Gnss.GNSSBaseline)gnssBaseline).GlonassSvInfo;
      Dom.Gnss.IGNSSSvInfo beidouSvInfo = gnssBaseline == null ? null : ((Dom.Gnss.GNSSBaseline)gnssBaseline).BeidouSvInfo;
      Dom.Gnss.IGNSSSvInfo galileoSvInfo = gnssBaseline == null ? null : ((Dom.Gnss.GNSSBaseline)gnssBaseline).GalileoSvInfo;
#if OTHER_DOMAIN_VERSION
      Dom.Gnss.IGNSSSvInfo availableSvInfo = gnssBaseline == null ? null : ((Dom.Gnss.GNSSBaseline)gnssBaseline).AvailableSvInfo;
#endif

      // Each count is written only with its Specified flag set, so a missing constellation is left
      // out of the XML rather than written as zero.
#if OTHER_DOMAIN_VERSION
      if (availableSvInfo != null)
      {
        // Counts are cast to ulong for the schema fields; a negative count would wrap to a very
        // large number, not fail.
        result.Available = (ulong)availableSvInfo.SvAvailableCount;
        result.AvailableSpecified = true;
      }
#endif
#if OTHER_DOMAIN_VERSION
      if (gpsSvInfo != null)
      {
        result.GPSSatsUsed = (ulong)gpsSvInfo.SvUsedCount;
        result.GPSSatsUsedSpecified = true;
      }
#endif
#if OTHER_DOMAIN_VERSION
      if (glonassSvInfo != null)
      {
        result.GLOSatUsed = (ulong)glonassSvInfo.SvUsedCount;
        result.GLOSatUsedSpecified = true;
      }
#endif
      if (beidouSvInfo != null)
      {
        result.BEIDOUSatUsed = (ulong)beidouSvInfo.SvUsedCount;
        result.BEIDOUSatUsedSpecified = true;
      }
      if (galileoSvInfo != null)
      {
        result.GALILEOSatUsed = (ulong)galileoSvInfo.SvUsedCount;
        result.GALILEOSatUsedSpecified = true;
      }
      // Tracked counts follow the used counts and hinge on the same per-constellation info being
      // present.
#if OTHER_DOMAIN_VERSION
      if (gpsSvInfo != null)
      {
#if OTHER_DOMAIN_VERSION
        result.GPSSatTracked = (ulong)gpsSvInfo.SvTrackedCount;
#endif
        result.GPSSatTrackedSpecified = true;
      }
#endif
#if OTHER_DOMAIN_VERSION
      if (glonassSvInfo != null)
      {
#if OTHER_DOMAIN_VERSION
        result.GLOSatTracked = (ulong)glonassSvInfo.SvTrackedCount;
#endif
        result.GLOSatTrackedSpecified = true;
      }
#endif
      if (beidouSvInfo != null)
      {
#if OTHER_DOMAIN_VERSION
        result.BEIDOUSatTracked = (ulong)beidouSvInfo.SvTrackedCount;
#endif
        result.BEIDOUSatTrackedSpecified = true;
      }
      if (galileoSvInfo != null)
      {
#if OTHER_DOMAIN_VERSION
        result.GALILEOSatTracked = (ulong)galileoSvInfo.SvTrackedCount;
#endif
        result.GALILEOSatTrackedSpecified = true;
      }
      return result;
    }

    /// <summary>
    /// Convert to GNSS NetworkType
    /// Used for GNSS Export
    /// </summary>
    /// <param name="networkCorrectionKind">Input Network Correction Kind</param>
    /// <returns>GNSS NetworkType</returns>
    private static GNSSNetworkType ToGNSSNetworkType(Dom.Gnss.NetworkCorrectionKind networkCorrectionKind)
    {
      switch (networkCorrectionKind)
      {
        case Dom.Gnss.NetworkCorrectionKind.MAX:
          return GNSSNetworkType.iMAX;
        case Dom.Gnss.NetworkCorrectionKind.MAC:
          return GNSSNetworkType.MAC;
        case Dom.Gnss.NetworkCorrectionKind.Vrs:
          return GNSSNetworkType.VRS;
        case Dom.Gnss.NetworkCorrectionKind.FKP:
          return GNSSNetworkType.FKP;
        // Any correction kind without a listed match, including ones added later, is exported as
        // None instead of failing.
        default:
          return GNSSNetworkType.None;
      }
    }

    /// <summary>
    /// Convert to GNSS RTK Format
    /// Used for GNSS Export
    /// </summary>
    /// <param name="correctionMessageFormat">Input Correction Message Format</param>
    /// <returns>GNSSRTKFormat</returns>
    private static GNSSRTKFormat ToGNSSRTKFormat(Dom.Gnss.CorrectionMessageFormat correctionMessageFormat)
    {
      switch (correctionMessageFormat)
      {
        case Dom.Gnss.CorrectionMessageFormat.AlrinorCORSLegacyFormat:
          return GNSSRTKFormat.Alrinor;
        case Dom.Gnss.CorrectionMessageFormat.AlrinorCORS4G:
          return GNSSRTKFormat.Alrinor4G;
        case Dom.Gnss.CorrectionMessageFormat.RTCM_V3:
          return GNSSRTKFormat.RTCMv3;
        case Dom.Gnss.CorrectionMessageFormat.CMR_CMR:
          return GNSSRTKFormat.CMRCMR;
        case Dom.Gnss.CorrectionMessageFormat.RTCM2_1_2:
          return GNSSRTKFormat.RTCMv212;
        case Dom.Gnss.CorrectionMessageFormat.RTCM2_9_2:
          return GNSSRTKFormat.RTCMv292;
        case Dom.Gnss.CorrectionMessageFormat.RTCM2_18_19:
          return GNSSRTKFormat.RTCMv21819;
        case Dom.Gnss.CorrectionMessageFormat.RTCM2_20_21:
          return GNSSRTKFormat.RTCMv22021;
        case Dom.Gnss.CorrectionMessageFormat.SBAS:
          return GNSSRTKFormat.SBAS;
        // Unlisted message formats fall back to None, so a new format is silently dropped from the
        // export until it is mapped here.
        default:
          return GNSSRTKFormat.None;
      }
    }

    /// <summary>
    /// Create GNSS HexagonLandXMLSurvey entities
    /// Used for GNSS Export
    /// </summary>
    private void CreateGNSSHexagonLandXMLSurveys()
    {
      // Setups are visited in TimeId order, so surveys are appended to the list in that order.
#if OTHER_DOMAIN_VERSION
      foreach (var gnssInstrumentSetup in DataContext.GetFiltered(QueryCache.GNSSInstrumentSetups).OrderBy(ss => ss.TimeId))
      {
        string surveyMethod;
        // Only setups that already have a survey name are exported; the rest are skipped without a
        // header.
        if (!GnssSurveyNames.TryGetValue(gnssInstrumentSetup.SetupId, out surveyMethod))
          continue;

        HexagonLandXMLSurvey surveyHeader;

        string creator;
        string projectName;
        string dateTimeText;
        // When no header parts can be read from the parent data source, the setup is skipped and
        // no survey is written for it.
        if (LandXmlFileExport.TryGetSurveyHeaderComponents(gnssInstrumentSetup.ParentDataSource,
                                                           out creator,
                                                           out projectName,
                                                           out dateTimeText))
        {
          surveyHeader = new HexagonLandXMLSurvey();
          surveyHeader.Creator = creator;
          surveyHeader.name = projectName;
          surveyHeader.TimeStamp = dateTimeText;

          List<HexagonLandXMLSurveyGPSSetup> gpsSetupList = new List<HexagonLandXMLSurveyGPSSetup>();
          //Baseline List
          IMultiLookupCacheRule<Dom.ISetup, Dom.Gnss.GNSSBaseline> setupToGNSSBaselineCacheRule = ((Dom.Cache.IQueryCache)DataContext).SetupToGNSSBaseline;
          ISet<Dom.Gnss.GNSSBaseline> set;

          if (setupToGNSSBaselineCacheRule.TryGetValue(gnssInstrumentSetup, out set))
          {
            // Only baselines whose rover is this very setup and that carry a GPS time and
            // coordinate system info are kept, since these setups are looked up as the rover.
            List<Dom.Gnss.GNSSBaseline> baselineList = set
                                                      .Where(gb => gb.RoverSetup != null && gb.RoverSetup == gnssInstrumentSetup
                                                          && gb.GPSTime != null && gb.CoordSystemInfo != null)
                                                      .ToList();
            if (baselineList.Count != 0)
            {
              // Baselines are written in GPS time order within the survey.
              foreach (var gnssBaselineInstance in baselineList.OrderBy(gb => gb.GPSTime))
              {
                Dom.Gnss.IGNSSInstrumentSetup instrumentSetup = gnssBaselineInstance.RoverSetup as Dom.Gnss.IGNSSInstrumentSetup;
                if (instrumentSetup == null)
                  continue;
                string setupId;
                // The setup id is looked up by external id, falling back to the technical point
                // when the external id is null; baselines without a known id are dropped.
                if (!GnssSetupIds.TryGetValue(
                    instrumentSetup.ExternalId ??
                    instrumentSetup.TechnicalPoint, out setupId))
                  continue;

                gpsSetupList.Add(new HexagonLandXMLSurveyGPSSetup()
                {
                  SetupID = setupId,
                  GPSPosition = CreateHexagonLandXMLSurveyGPSSetupGPSPosition(gnssBaselineInstance)
                });
              }
            }
          }
          // GPSSetup is always set, to an empty array when no baseline qualifies, so each written
          // survey carries the element.
          surveyHeader.GPSSetup = gpsSetupList.ToArray();

          hexagonXmlSurveys.Add(surveyHeader);
        }
      }
#endif
    }
    #endregion
  }
}
