#pragma warning disable 1591
namespace Alrinor.Sprout.Reporting.Reports
{
    using Alrinor.Sprout.Reporting;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Operations.Contracts;
    using Alrinor.Sprout.Persistence;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public partial class ReportSectionTransformationOneStep : ReportTemplateBase<ReportTemplateModel>
    {
        private static ReportSectionTransformationOneStep instance;
    }
}
#pragma warning restore 1591
