using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Data.Template;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Reporting.Charts;
using Alrinor.Sprout.Reporting.Properties;
using NLog;
using RazorEngine;
using RazorEngine.Configuration;
using RazorEngine.Text;
using RazorEngine.Templating;
using Alrinor.Sprout.Dom.Gnss;

namespace Alrinor.Sprout.Reporting.Reports
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionGNSSProcessingSatelliteInfo : ReportTemplateBase<ReportTemplateModel>
    {
public System.Web.WebPages.HelperResult SatelliteInfo(SatelliteSystem satelliteSystem, IDictionary<SatelliteSystem, ISet<GNSSSatelliteId>> usedSatelliteSystemIds, IDictionary<SatelliteSystem, ISet<GNSSSatelliteId>> disabledSatelliteSystemIds)
{
    return new System.Web.WebPages.HelperResult(__razor_helper_writer => {

                if (usedSatelliteSystemIds == null && disabledSatelliteSystemIds == null)
                {
                    return;
                }

                ISet<GNSSSatelliteId> used = null;
                ISet<GNSSSatelliteId> disabled = null;

                if (usedSatelliteSystemIds != null)
                {
                    usedSatelliteSystemIds.TryGetValue(satelliteSystem, out used);
                }

                if (disabledSatelliteSystemIds != null)
                {
                    disabledSatelliteSystemIds.TryGetValue(satelliteSystem, out disabled);
                }

                bool hasUsed = used != null && used.Count > 0;
                bool hasDisabled = disabled != null && disabled.Count > 0;

                if (!hasUsed && !hasDisabled)
                {
                    return;
                }

WriteLiteral("        <p>\r\n");

WriteLiteral("          ");

Write(Format.AsEnum(satelliteSystem));

WriteLiteral("\r\n");

WriteLiteral("          ");

                if (hasUsed)
                {
                    Write(String.Join(", ", used.OrderBy(i => i, GNSSSatelliteIdComparer.Instance)));
                }
                else
                {
                    Write("-");
                }

WriteLiteral("\r\n");

WriteLiteral("          ");

                if (hasDisabled)
                {
                    Write(String.Join(", ", disabled.OrderBy(i => i, GNSSSatelliteIdComparer.Instance)));
                }
                else
                {
                    Write("-");
                }

WriteLiteral("          ");

WriteLiteral("\r\n        </p>\r\n");

        });
}

        public override void Execute()
        {
            WriteLiteral("\r\n");

  dynamic param = Model.DynamicParameters;
  IGNSSKernelResult kernelResult = param.GnssKernelResult;

                List<SatelliteSystem> lst = new List<SatelliteSystem>
                {
                    SatelliteSystem.GPS, 
                    SatelliteSystem.Glonass,
                    SatelliteSystem.Beidou,
                    SatelliteSystem.Galileo,
                    SatelliteSystem.QZSS
                };
          
                IDictionary<SatelliteSystem, ISet<GNSSSatelliteId>> usedSatelliteSystemIds = kernelResult.GetUsedGNSSSatelliteIds();
                IDictionary<SatelliteSystem, ISet<GNSSSatelliteId>> disabledSatelliteSystemIds = kernelResult.GetDisabledGNSSSatelliteIds();

            WriteLiteral("\r\n");

            WriteLiteral("\r\n");

            if (usedSatelliteSystemIds != null)
            {
            WriteLiteral(@"<section id=""_4a1e96d7_c7b8_4f94_8de4_3bea21250ea2"" class=""gnss"">
  <div class=""chapter gnss theme-4"">
    <h1>");

            Write(Resources.GnssProcessingReport_Satellites);

            WriteLiteral("</h1>\r\n");

            WriteLiteral("      <div>\r\n        <p>\r\n          <b>");

            Write(Resources.GnssProcessingReport_SatelliteSystem);

            WriteLiteral("</b>\r\n          <b>");

            Write(Resources.GnssProcessingReport_Used);

            WriteLiteral("</b>\r\n          <b>");

            Write(Resources.GnssProcessingReport_ManuallyDisabled);

            WriteLiteral("</b>\r\n        </p>\r\n");

   foreach (SatelliteSystem satellite in lst)
   {
Write(SatelliteInfo(satellite, usedSatelliteSystemIds, disabledSatelliteSystemIds).ToString());
   }

            WriteLiteral("      </div>\r\n\r\n      <div class=\"numbers\">\r\n        ");

         Write(Include("NET/Reporting/RazorTemplates/Reports/HtmlSnippets/AzimuthChart.cshtml", Model.WithParameters(new { GnssKernelResult = kernelResult, Kind = GNSSChartKind.SVsTracked })));

            WriteLiteral("\r\n        ");

                 int maxSatHeightInPixel = System.Math.Max(kernelResult.TrackingStatus.Values.Sum(g => g.Keys.Count)*16 + 50, 300); 

                 var settings = new ChartSettings(800, maxSatHeightInPixel, Model.ProjectSettings.UnitSettings, Model.GNSSSettings.DateTimeFormat);

     Write(Include("NET/Reporting/RazorTemplates/Reports/HtmlSnippets/AzimuthChart.cshtml", Model.WithParameters(new { GnssKernelResult = kernelResult, Kind = GNSSChartKind.SignalsTracked, Settings = settings, BarChart = true })));

            WriteLiteral("\r\n      </div>\r\n    </div>\r\n  </div>\r\n</section>\r\n");
            }

            WriteLiteral("\r\n");

                 var chartSettings = new ChartSettings(800, 500, Model.ProjectSettings.UnitSettings, Model.GNSSSettings.DateTimeFormat);

     Write(Include("NET/Reporting/RazorTemplates/Reports/HtmlSnippets/AzimuthChart.cshtml", Model.WithParameters(new { GnssKernelResult = kernelResult, Kind = GNSSChartKind.Azimuth, Settings = chartSettings })));

     Write(Include("NET/Reporting/RazorTemplates/Reports/HtmlSnippets/AzimuthChart.cshtml", Model.WithParameters(new { GnssKernelResult = kernelResult, Kind = GNSSChartKind.Elevation, Settings = chartSettings })));

    Write(Include("NET/Reporting/RazorTemplates/Reports/HtmlSnippets/AzimuthChart.cshtml", Model.WithParameters(new { GnssKernelResult = kernelResult, Kind = GNSSChartKind.DilutionOfPrecision })));
        }
    }
}
