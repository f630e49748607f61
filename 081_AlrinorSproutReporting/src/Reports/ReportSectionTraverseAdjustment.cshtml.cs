namespace Alrinor.Sprout.Reporting.Reports
{
    public partial class ReportSectionTraverseAdjustment : ReportTemplateBase<ReportTemplateModel>
    {
    }
}
