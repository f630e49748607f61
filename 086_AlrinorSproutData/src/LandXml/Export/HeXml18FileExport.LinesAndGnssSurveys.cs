#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;

using AutoMapper;

using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended.Features;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility;

using GPSTime = Alrinor.Sprout.Math.Units.GPSTime;
using ItemsChoiceType1 = Alrinor.Sprout.Data.LandXml.HeXml.V18.ItemsChoiceType1;

#endregion

namespace Alrinor.Sprout.Data.LandXml.Export
{
  internal sealed partial class HeXml18FileExport : LandXml12FileExport
  {
    private HexagonLandXMLPlanFeatureCoordGeomCurve CreateHexagonLandXMLPlanFeatureCurve(Arc arc)
    {
      // A curve needs all three points; if any is missing the arc is dropped by returning null.
      if (arc.Start == null || arc.Mid == null || arc.End == null)
        return null;

      HexagonLandXMLPlanFeatureCoordGeomCurve curve = new HexagonLandXMLPlanFeatureCoordGeomCurve();
      curve.Items = new[] { CreatePointType(arc.Start), CreatePointType(arc.Mid), CreatePointType(arc.End) };
      // The element names must match Items position by position: start, mid, end.
      curve.ItemsElementName = new[] { ItemsChoiceType1.Start, ItemsChoiceType1.Mid, ItemsChoiceType1.End };

      return curve;
    }

    private HexagonLandXMLPlanFeatureCoordGeomSpline CreateHexagonLandXMLPlanFeatureSpline(Spline spline)
    {
      // Only fit points that are technical points are kept; a spline with none of them yields null
      // and is not exported.
      var fitPoints = spline.FitPoints.OfType<ITechnicalPoint>().ToList();

      if (!fitPoints.Any())
        return null;

      HexagonLandXMLPlanFeatureCoordGeomSpline hexagonXmlSpline = new HexagonLandXMLPlanFeatureCoordGeomSpline();
      hexagonXmlSpline.Items = CreateChain(fitPoints);

      return hexagonXmlSpline;
    }

    private IEnumerable<PlanFeature> CreateLines()
    {
      List<PlanFeature> planFeatureList = new List<PlanFeature>();

      var lines = DataContext.GetFiltered(QueryCache.LibraryLines);
      foreach (var line in lines)
      {
        var extendedLine = new ExtendedLine(line, DataContext.TransformationSetProvider);
        // A line is exported as a line feature unless it is closed; closed lines are also exported
        // here when closed geometry is exported as areas, so with that setting every line goes
        // out.
        if (!extendedLine.IsClosed || Options.ClosedGeometryExportKind == ShapeKind.Area)
        {
          // Each exported line is written twice, once as a standard plan feature and once as an
          // extended feature, so both lists stay in step.
          planFeatureList.Add(CreatePlanFeature(line, extendedLine.LocalGridShape.Value, false, string.Empty));
          hexagonXmlPlanFeatures.Add(CreateHexagonLandXMLPlanFeature(line, extendedLine.LocalGridShape.Value));
        }
      }

      // Library areas are exported only when closed geometry is exported as areas; otherwise they
      // are left out of the plan features.
      if (Options.ClosedGeometryExportKind == ShapeKind.Area)
      {
        var areas = DataContext.GetFiltered(QueryCache.LibraryAreas);

        const string closedAreaSubtype = "closedArea";

        foreach (var area in areas)
        {
          var extendedArea = new ExtendedArea(area, DataContext.TransformationSetProvider);

          // Areas are tagged with the "closedArea" subtype so readers can tell them from closed
          // lines exported through the same plan feature list.
          planFeatureList.Add(CreatePlanFeature(area, extendedArea.LocalGridShape.Value, false, closedAreaSubtype));
          hexagonXmlPlanFeatures.Add(CreateHexagonLandXMLPlanFeature(area, extendedArea.LocalGridShape.Value));
        }
      }

      return planFeatureList;
    }

    private HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality CreateHexagonLandXMLGPSQuality(GNSSBaseline gnssBaseline)
    {
      // With no baseline or no DOP figures there is no quality element at all.
      IGNSSDOP gnssDop = gnssBaseline == null ? null : gnssBaseline.DOP;

      if (gnssDop == null)
        return null;

      var quality = new HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality();

      // Each DOP value is written only when it is a number; NaN leaves its Specified flag false so
      // the attribute is omitted.
      if (!double.IsNaN(gnssDop.GDOP))
      {
        quality.GDOP = gnssDop.GDOP;
        quality.GDOPSpecified = true;
      }

      if (!double.IsNaN(gnssDop.HDOP))
      {
        quality.HDOP = gnssDop.HDOP;
        quality.HDOPSpecified = true;
      }

      if (!double.IsNaN(gnssDop.PDOP))
      {
        quality.PDOP = gnssDop.PDOP;
        quality.PDOPSpecified = true;
      }

      if (!double.IsNaN(gnssDop.TDOP))
      {
        quality.TDOP = gnssDop.TDOP;
        quality.TDOPSpecified = true;
      }

      if (!double.IsNaN(gnssDop.VDOP))
      {
        quality.VDOP = gnssDop.VDOP;
        quality.VDOPSpecified = true;
      }

      return quality;
    }

    private static GNSSNetworkType ToGNSSNetworkType(NetworkCorrectionKind networkCorrectionKind)
    {
      switch (networkCorrectionKind)
      {
        // Unknown kinds fall through to None, so a new network correction kind is exported as None
        // until it gets its own case.
        default:
        case NetworkCorrectionKind.None:
          return GNSSNetworkType.None;

        case NetworkCorrectionKind.FKP:
          return GNSSNetworkType.FKP;

        case NetworkCorrectionKind.iMAX:
          return GNSSNetworkType.iMAX;

        case NetworkCorrectionKind.MAC:
          return GNSSNetworkType.MAC;

        case NetworkCorrectionKind.Vrs:
          return GNSSNetworkType.VRS;
      }
    }

    private static GNSSRTKFormat ToGNSSRTKFormat(CorrectionMessageFormat correctionMessageFormat)
    {
      switch (correctionMessageFormat)
      {
        // Unknown formats fall through to None rather than failing the export.
        default:
        case CorrectionMessageFormat.None:
          return GNSSRTKFormat.None;

        case CorrectionMessageFormat.ALRINOR4G:
          return GNSSRTKFormat.Alrinor4G;

        case CorrectionMessageFormat.ALRINOR:
          return GNSSRTKFormat.Alrinor;

        case CorrectionMessageFormat.RTCM_V3:
          return GNSSRTKFormat.RTCMv3;

        case CorrectionMessageFormat.CMR_CMRPlus:
          return GNSSRTKFormat.CMRCMR;

        case CorrectionMessageFormat.RTCM_V2_1_2:
          return GNSSRTKFormat.RTCMv212;

        case CorrectionMessageFormat.RTCM_V2_9_2:
          return GNSSRTKFormat.RTCMv292;

        case CorrectionMessageFormat.RTCM_V2_18_19:
          return GNSSRTKFormat.RTCMv21819;

        case CorrectionMessageFormat.RTCM_V2_20_21:
          return GNSSRTKFormat.RTCMv22021;

        case CorrectionMessageFormat.SBAS:
          return GNSSRTKFormat.SBAS;
      }
    }

    private void CreateGNSSHexagonLandXMLSurveys()
    {
      // Setups are processed by creation time, so surveys are added in the order they were
      // recorded.
#if OTHER_DOMAIN_VERSION
      var gnssInstrumentSetups = DataContext.GetFiltered(QueryCache.GNSSInstrumentSetups)
                                            .OrderBy(s => s.CreationDateTime)
                                            .ToList();
#endif

      var setupToGnssBaseline = DataContext.QueryCache.SetupToGNSSBaseline;

#if OTHER_DOMAIN_VERSION
      foreach (GNSSInstrumentSetupEntity gnssInstrumentSetup in gnssInstrumentSetups)
      {
        string surveyName;
        // A setup without an assigned survey name, without baselines, or without any transfer
        // baseline produces no survey.
        if (!GnssSurveyNames.TryGetValue(gnssInstrumentSetup.Id, out surveyName))
          continue;

        ISet<GNSSBaseline> setupGnssBaselines;
        if (!setupToGnssBaseline.TryGetValue(gnssInstrumentSetup, out setupGnssBaselines))
          continue;

#if OTHER_DOMAIN_VERSION
        var transferBaselines = setupGnssBaselines.Where(gnssBaseline => gnssBaseline.BaselineKind == BaselineKind.Transfer).ToList();
#endif
        if (transferBaselines.Count == 0)
          continue;

        List<HexagonLandXMLSurveyGPSSetup> hexagonXmlGPSSetups = new List<HexagonLandXMLSurveyGPSSetup>();
        // Baselines are ordered by creation time so GPS setups appear in recording order within
        // the survey.
#if OTHER_DOMAIN_VERSION
        foreach (var gnssBaseline in transferBaselines.OrderBy(baseline => baseline.CreationDateTime))
        {
          IGNSSInstrumentSetup instrumentSetup = gnssBaseline.TargetGNSSInstrumentSetup();
          if (instrumentSetup == null)
            continue;

          string tag;
          // The setup is looked up by its project id, or by its point's tag when it has none;
          // setups whose key is not registered are skipped.
          if (!GnssSetupIds.TryGetValue((string)instrumentSetup.Properties[ProjectIdName] ?? (string)instrumentSetup.TechnicalPoint.Properties[TagName], out tag))
            continue;

          hexagonXmlGPSSetups.Add(new HexagonLandXMLSurveyGPSSetup
          {
            uniqueID = tag,
            GPSPosition = CreateHexagonLandXMLSurveyGPSSetupGPSPosition(gnssBaseline)
          });
        }
#endif

        HexagonLandXMLSurvey hexagonXmlSurvey = new HexagonLandXMLSurvey
        {
          name = surveyName,
          GPSSetup = hexagonXmlGPSSetups.ToArray()
        };

        string creator, softwareVersion, project;
        // Creator, version and project are written only when all of them can be taken from the
        // data source.
        if (TryGetSurveyHeaderComponents(gnssInstrumentSetup.DataSource, out creator, out softwareVersion, out project))
        {
          hexagonXmlSurvey.Creator = creator;
          hexagonXmlSurvey.version = softwareVersion;
          hexagonXmlSurvey.Project = project;
        }

        hexagonXmlSurveys.Add(hexagonXmlSurvey);
      }
#endif
    }
  }
}
