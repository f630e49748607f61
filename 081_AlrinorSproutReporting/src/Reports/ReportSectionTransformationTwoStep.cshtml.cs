namespace Alrinor.Sprout.Reporting.Reports
{
    // Class for ReportSectionTransformationTwoStep.cshtml

    public partial class ReportSectionTransformationTwoStep : ReportTemplateBase<ReportTemplateModel>
    {
        #line hidden

        private static ReportSectionTransformationTwoStep instance;
#pragma warning restore 1591
    }
}
#pragma warning restore 1591
