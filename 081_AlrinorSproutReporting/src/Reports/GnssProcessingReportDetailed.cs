using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.Template;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Reporting.Charts;
using Alrinor.Sprout.Reporting.Properties;

namespace Alrinor.Sprout.Reporting.Reports
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class GnssProcessingReportDetailed : ReportTemplateBase<ReportTemplateModel>
    {
        public override void Execute()
        {
WriteLiteral("\r\n");

    var processingResults = Model.DynamicParameters.ProcessingResult as IDictionary<IGNSSProcessingResult, IDictionary<IGNSSKernelResult, IEnumerable<IGNSSPosition>>>;
    var unitSettings = Model.DynamicParameters.UnitSettings as IUnitSettings;
    var isOdotSigned = (bool)Model.DynamicParameters.SignOdot;

WriteLiteral("<h1>");

      Write(Resources.GNSSProcessingDetailReport_Title);

WriteLiteral("</h1>\r\n");

      Write(Include("GnssProcessingReportOptions.cshtml"));

WriteLiteral("\r\n");

      Write(Include("GnssSessionGeneralInfoSection.cshtml", Model.WithParameters(new
        {
            Title = Resources.GNSSProcessingDetailReport_Title
        })));

WriteLiteral("\r\n");

     if (Model.TransformationSetProvider != null)
    {
      Write(Include("GnssProcessingSettingsReport.cshtml"));
    }

WriteLiteral("\r\n");

     foreach (var processingResult in processingResults)
    {
     foreach (var result in processingResult.Value)
    {
        var pointOnly = new List<IGNSSPosition>();
        var autoPoints = new List<IGNSSPosition>();
        var events = new List<IGNSSPosition>();
        var movingOnly = new List<IGNSSPosition>();
        var baselines = new List<IGNSSPosition>();

        foreach (var gpsResult in result.Value.OrderBy(x => x.StartOfOccupation))
        {
            if (gpsResult.IsStaticSPP()) pointOnly.Add(gpsResult);
            else if (gpsResult.IsAutoPoint()) autoPoints.Add(gpsResult);
            else if (gpsResult.IsEvent()) events.Add(gpsResult);
            else if (gpsResult.IsMoving()) movingOnly.Add(gpsResult);
            else if (gpsResult.IsBaseline()) baselines.Add(gpsResult);
        }

        var isStatic = autoPoints.Count == 0 && events.Count == 0 && movingOnly.Count == 0;
        var first = result.Value.FirstOrDefault();

     if (baselines.Count > 0)
    {
        if (isStatic)
        {
WriteLiteral("    <h3>");

      Write(Resources.GnssProcessingReport_Baseline);

WriteLiteral(": ");

      Write(first.SourcePointId());

WriteLiteral(" - ");

      Write(first.TargetPointId());

WriteLiteral("</h3>\r\n");
        }
        else
        {
WriteLiteral("    <h3>");

      Write(Resources.GnssProcessingReport_MixedTrack);

WriteLiteral(" - ");

      Write(first.TrackName());

WriteLiteral("</h3>\r\n");
        }
    }
     else if (pointOnly.Count > 0)
    {
        if (isStatic)
        {
            if (pointOnly.Count == 1)
            {
WriteLiteral("\r\n    <h3>");

      Write(Resources.GnssProcessingReport_SPPPoint);

WriteLiteral(" - ");

      Write(first.SourcePointId());

WriteLiteral("</h3>\r\n");
            }
            else
            {
WriteLiteral("\r\n    <h3>");

      Write(Resources.GnssProcessingReport_SPPPoint);

WriteLiteral("</h3>\r\n");
            }
        }
        else
        {
WriteLiteral("    <h3>");

      Write(Resources.GnssProcessingReport_SPPMixedTrack);

WriteLiteral(" - ");

      Write(first.TrackName());

WriteLiteral("</h3>\r\n");
        }
    }
     else if (movingOnly.Count > 0)
    {
        if (movingOnly.First().IsSPP())
        {
WriteLiteral("    <h3>");

      Write(Resources.GnssProcessingReport_SPPMovingTrack);

WriteLiteral(" - ");

      Write(first.TrackName());

WriteLiteral("</h3>\r\n");
        }
        else
        {
WriteLiteral("    <h3>");

      Write(Resources.GnssProcessingReport_MovingTrack);

WriteLiteral(" - ");

      Write(first.TrackName());

WriteLiteral("</h3>\r\n");
        }
    }

   Write(Include("GnssResultsHeader.cshtml", Model.WithParameters(new
        {
            processingResult = processingResult.Key,
            kernelResult = result.Key,
            positions = result.Value,
            unitSettings = unitSettings,
            isStatic = isStatic,
            isExpanded = true
        })));

     foreach (var gpsResult in pointOnly)
    {

WriteLiteral("        ");

   Write(Include("GnssPositionDetail.cshtml", Model.WithParameters(new
        {
            gnssPosition = gpsResult,
            unitSettings = unitSettings,
            withCenter = true,
            gnssKernelResult = result.Key
        })));

    }

     foreach (var gpsResult in baselines)
    {

WriteLiteral("        ");

   Write(Include("GnssBaselineDetail.cshtml", Model.WithParameters(new
       {
           gnssPosition = gpsResult,
           unitSettings = unitSettings,
           withCenter = true,
           gnssKernelResult = result.Key
       })));

    }

     if (autoPoints.Count > 0)
    {

WriteLiteral("        ");

   Write(Include("GnssPositionsTable.cshtml", Model.WithParameters(new
        {
            posList = autoPoints,
            unitSettings = unitSettings,
            tableTitle = Resources.GnssProcessingReport_Results_AutoPoints,
            checkable = true,
            kernelResult = result.Key
        })));

    }

     if (events.Count > 0)
    {

WriteLiteral("        ");

   Write(Include("GnssPositionsTable.cshtml", Model.WithParameters(new
        {
            posList = events,
            unitSettings = unitSettings,
            tableTitle = Resources.GnssProcessingReport_Results_Events,
            checkable = true,
            kernelResult = result.Key
        })));

    }

     if (movingOnly.Count > 0)
    {

WriteLiteral("        ");

   Write(Include("GnssSelectableDataChart.cshtml", Model.WithParameters(new
        {
            posList = movingOnly,
            unitSettings = unitSettings,
            tableTitle = movingOnly.First().IsSPP()
                ? Resources.GnssProcessingReport_Results_SPP_MovingEpochs
                : Resources.GnssProcessingReport_Results_MovingEpochs,
            checkable = true,
            kernelResult = result.Key
        })));

    }

WriteLiteral("\r\n");

   Write(Include("GnssResultAggregateResultTable.cshtml", Model.WithParameters(new
        {
            processingResult = processingResult.Key,
            kernelResult = result.Key,
            positions = result.Value,
            unitSettings = unitSettings,
            isStatic = isStatic,
            isExpanded = true
        })));

WriteLiteral("\r\n");

   Write(Include("GnssKernelResultReport.cshtml", Model.WithParameters(new
        {
            kernelResult = result.Key,
            isExpanded = true
        })));

     if (result.Key.ObservationStatistic != null)
    {

WriteLiteral("        ");

   Write(Include("GnssObservationStatisticSummary.cshtml", Model.WithParameters(new
        {
            kernelResult = result.Key,
            isExpanded = true
        })));

    }

     if (result.Key.AmbiguityStatistic != null)
    {

WriteLiteral("        ");

   Write(Include("GnssAmbiguityStatusTypeSummary.cshtml", Model.WithParameters(new
        {
            kernelResult = result.Key,
            isExpanded = true
        })));

    }

     if (result.Key.CompoutedIonoModels != null)
     {

WriteLiteral("        ");

   Write(Include("GnssIonoModel.cshtml", Model.WithParameters(new
        {
            kernelResult = result.Key,
            unitSettings = unitSettings,
            isExpanded = true
        })));

     }

     if (pointOnly.Any())
    {

WriteLiteral("        ");

WriteLiteral("        <h4>");

      Write(Resources.TransformationReport_Section_Residuals);

WriteLiteral("</h4>\r\n");

   Write(Include("GnssResultsChart.cshtml", Model.WithParameters(new
        {
            KernelResult = result.Key,
            ChartKind = GNSSChartKind.ResidualsSPPL1
        })));

    }
     else if (result.Value.Any())
    {

WriteLiteral("        ");

WriteLiteral("        <h4>");

      Write(Resources.TransformationReport_Section_Residuals);

WriteLiteral("</h4>\r\n");

   Write(Include("GnssResultsChart.cshtml", Model.WithParameters(new
        {
            KernelResult = result.Key,
            ChartKind = GNSSChartKind.ResidualsL1Code
        })));

WriteLiteral("\r\n        ");

   Write(Include("GnssResultsChart.cshtml", Model.WithParameters(new
        {
            KernelResult = result.Key,
            ChartKind = GNSSChartKind.ResidualsL1Phase
        })));

    }

     if (result.Key.TrackingStatus != null)
    {

WriteLiteral("        ");

   Write(Include("GnssTrackingStatusSummary.cshtml", Model.WithParameters(new
        {
            kernelResult = result.Key,
            isExpanded = true
        })));

    }

     if (result.Key.CycleSlips != null || result.Key.AmbiguityStatistic != null)
    {

WriteLiteral("        ");

   Write(Include("GnssCycleSlips.cshtml", Model.WithParameters(new
        {
            kernelResult = result.Key,
            isExpanded = true
        })));

    }

     if (result.Key.Errors != null)
    {

WriteLiteral("        ");

   Write(Include("GnssProcessingResultError.cshtml", Model.WithParameters(new
        {
            kernelResult = result.Key,
            isExpanded = true
        })));

    }

     if (isOdotSigned)
    {

WriteLiteral("        ");

   Write(Include("GnssExportPanel.cshtml", Model.WithParameters(new
        {
            kernelResult = result.Key,
            unitSettings = unitSettings
        })));

    }
    }
    }

WriteLiteral("\r\n");

        }
    }
}
