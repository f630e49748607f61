/*
 * Renders a traverse report as text: it writes the title, then the outputs of shared style, header
 * and summary templates, then a body template, in that fixed order. The source application and
 * both adjustment results are taken from the model's dynamic parameters and passed only to the
 * body. Warning 1591, the missing XML documentation warning, is turned off for the class.
 */
#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports
{
    using System.Web;
    using NLog;
    using Alrinor.Sprout.Data.Template;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Operations.Contracts;
    using Alrinor.Sprout.Persistence.Contracts;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Reporting.Properties;
    using Alrinor.Sprout.Dom.Tps.Applications;
    using Alrinor.Sprout.Dom.Adjustment;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class TraverseReport : ReportTemplateBase<Alrinor.Sprout.Reporting.ReportTemplateModel>
    {
        public override void Execute()
        {
            WriteLiteral("\r\n");
            // These three values are read once here and used only in the body include below.
            TPSTraverseApplication tpsTraverse = Model.DynamicParameters.Source;
            AdjustmentResult adjustmentResult = Model.DynamicParameters.AdjustmentResult;
            AdjustmentKernelResult adjustmentKernelResult = Model.DynamicParameters.AdjustmentKernelResult;

            WriteLiteral("    ");
            Write(Resources.TraverseReport_Title);

            WriteLiteral("\r\n");
            Write(Include("ReportTableStyles.cshtml"));

            WriteLiteral("\r\n");
            // The header gets the same title resource written above, passed as its Title
            // parameter.
            Write(Include("ReportHeader.cshtml", Model.WithParameters(new { Title = Resources.TraverseReport_Title })));

            WriteLiteral("\r\n");
            Write(Include("ReportSummary.cshtml"));

            WriteLiteral("\r\n");
            // The body template reads the three values under these property names, so renaming
            // them breaks the lookup there.
            Write(Include("TraverseReportBody.cshtml", Model.WithParameters(new
            {
                TraverseApplication = tpsTraverse,
                AdjustmentResult = adjustmentResult,
                AdjustmentKernelResult = adjustmentKernelResult
            })));

            WriteLiteral("\r\n");
        }
        public TraverseReport()
        {
        }
    }
}
#pragma warning restore 1591
