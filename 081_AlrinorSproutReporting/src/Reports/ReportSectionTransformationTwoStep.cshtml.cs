namespace Alrinor.Sprout.Reporting.Reports
{
    // Class for ReportSectionTransformationTwoStep.cshtml

    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public partial class ReportSectionTransformationTwoStep : ReportTemplateBase<ReportTemplateModel>
    {
        #line hidden

        private static ReportSectionTransformationTwoStep instance;
#pragma warning restore 1591
    }
}
#pragma warning restore 1591
