#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports
{
    #line hidden
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Reporting.Charts;
    using Alrinor.Sprout.Reporting.Properties;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using RazorEngine.Templating;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class @ReportSectionGNSSProcessingTrackProcessingInfo : ReportTemplateBase<ReportTemplateModel>
    {
#line hidden
        public @ReportSectionGNSSProcessingTrackProcessingInfo()
        {
        }

        public override void Execute()
        {
WriteLiteral("\r\n");WriteLiteral("\r\n");
var dynParams = Model.DynamicParameters;IGNSSProcessingResult processingResult = dynParams.ProcessingResult;IGNSSKernelResult kernelResult = dynParams.Result;IEnumerable<IGNSSPosition> positions = dynParams.Positions;DateTimeFormat dateTimeFormat = Model.GNSSSettings?.DateTimeFormat ?? DateTimeFormat.Default;var position = positions?.FirstOrDefault();IGNSSTrack track = null;if(position != null){track = position.IsSPP() ? position.SourceTrack() : position.TargetTrack();}bool includeChart = (bool)dynParams.IncludeChart;
        WriteLiteral("\r\n");
if(processingResult != null && kernelResult != null && positions != null)
            {
                if(track != null)
                {
                    //collect and display process track info
                    var occStartTime = track.StartOfOccupation.ToDateTime(DateTimeKind.Local);
                    var occMeasurementInterval = track.OccupationTime;
                    var occEndTime = DateTimeFormatter.Default.RoundInterval(ref occStartTime, ref occMeasurementInterval, dateTimeFormat);
        WriteLiteral("<div class=\"panel_Large\">\r\n    <div class=\"rowHead_Large\">");Write(Resources.GnssProcessingReport_TrackProcessingInfo);WriteLiteral("</div>\r\n    <table class=\"table_Large\">\r\n        <tr>\r\n            <td>");Write(Format.AsDateTime(occStartTime, dateTimeFormat));WriteLiteral(" - ");Write(Format.AsDateTime(occEndTime, dateTimeFormat));WriteLiteral("</td>\r\n        </tr>");
                }
                else
                {
        WriteLiteral("<div class=\"panel_Large\">\r\n    <div class=\"rowHead_Large\">");Write(Resources.GnssProcessingReport_TrackProcessingInfo);WriteLiteral("</div>\r\n    <table class=\"table_Large\">");
                }
        WriteLiteral("\r\n        <tr>\r\n            <td>");Write(Resources.GnssProcessingReport_ProcessedDateTime);WriteLiteral(" ");Write(Format.AsDateTime(processingResult.Created));WriteLiteral("</td>\r\n        </tr>\r\n    </table>\r\n</div>\r\n");
                if(includeChart)
                {
        WriteLiteral("\r\n");Write(Include("chart_IGNSSKernelResultChartSection", Model.WithParameters(new { Result = kernelResult, ChartKind = GNSSChartKind.SVsTracked })));
        WriteLiteral("\r\n");Write(Include("chart_IGNSSKernelResultChartSection", Model.WithParameters(new { Result = kernelResult, ChartKind = GNSSChartKind.DilutionOfPrecision })));
                }
            }
        }
    }
}
#pragma warning restore 1591
