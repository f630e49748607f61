namespace Alrinor.Sprout.Reporting.Reports {
    using Alrinor.Sprout.Data.Template;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Extended.GNSS;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Reporting.Charts;
    using Alrinor.Sprout.Workspace.Project;
    using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
    using Alrinor.Sprout.Reporting.Properties;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionGNSSProcessingPositionsResidualsAnalysis : ReportTemplateBase<ReportTemplateModel> {
#line hidden

        public ReportSectionGNSSProcessingPositionsResidualsAnalysis() {
        }

        public override void Execute() {
WriteLiteral("\r\n");

            IGNSSKernelResult gnssKernelResult = Model.DynamicParameters.GnssKernelResult;
            IUnitSettings unitSettings = Model.DynamicParameters.UnitSettings;
            IGNSSKernelResult staticAsKinematic = gnssKernelResult.StaticAsKinematic;

            if (gnssKernelResult.Positions.Count == 1 && staticAsKinematic != null && staticAsKinematic.Positions != null && staticAsKinematic.Positions.Count > 0) {
                ExtendedGNSSKernelResult extGnssKernelResult = new ExtendedGNSSKernelResult(gnssKernelResult, Model.OrdinateProvider, Model.TransformationSetProvider, true);

WriteLiteral("<h2>");

                Write(Resources.GnssProcessingReport_AdvancedProcessing_PositionsResidualsAnalysis);

WriteLiteral(" ");

                Write(extGnssKernelResult.StaticGNSSPosition.TargetPointId());

WriteLiteral("</h2>\r\n<br /><br />\r\n<h3>");

                Write(Resources.GnssProcessingReport_AdvancedProcessing_ProcessingInfo);

WriteLiteral("</h3>\r\n<table>\r\n<tr><td>");

                Write(Resources.GnssProcessingReport_AdvancedProcessing_ProcessingMode);

WriteLiteral("</td><td>");

                Write(Resources.GnssProcessingReport_AdvancedProcessing_StaticAsKinematicStatic);

WriteLiteral("</td></tr>\r\n<tr><td>");

                Write(Resources.GnssProcessingReport_Reference);

WriteLiteral("</td><td>");

                Write(extGnssKernelResult.StaticGNSSPosition.SourcePointId());

WriteLiteral("</td></tr>\r\n<tr><td>");

                Write(Resources.GnssProcessingReport_Rover);

WriteLiteral("</td><td>");

                Write(extGnssKernelResult.StaticGNSSPosition.TargetPointId());

WriteLiteral("</td></tr>\r\n</table>\r\n<br /><br />\r\n");

                Write(Include("GNSSChart", Model.WithParameters(new {
                    GnssKernelResult = gnssKernelResult,
                    Statistics = extGnssKernelResult.StaticAsKinematicStaticSolutionStatistics,
                    ChartKind = GNSSChartKind.TimeSeriesReferenceStaticSolution,
                    UnitSettings = unitSettings
                })));

WriteLiteral("<br/><br/>");

                Write(Include("GNSSChart", Model.WithParameters(new {
                    GnssKernelResult = gnssKernelResult,
                    Statistics = extGnssKernelResult.StaticAsKinematicFirstSolutionStatistics,
                    ChartKind = GNSSChartKind.TimeSeriesReferenceFirstEpoch,
                    UnitSettings = unitSettings
                })));

WriteLiteral("<br/><br/>");

                Write(Include("GNSSChart", Model.WithParameters(new {
                    GnssKernelResult = gnssKernelResult,
                    Statistics = extGnssKernelResult.StaticAsKinematicPreviousSolutionStatistics,
                    ChartKind = GNSSChartKind.TimeSeriesReferencePreviousEpoch,
                    UnitSettings = unitSettings
                })));
            }
        }
    }
}
#pragma warning restore 1591
