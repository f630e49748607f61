namespace Alrinor.Sprout.Reporting.Reports
{
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geomatics.Contracts;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Persistence;
    using Alrinor.Sprout.Persistence.Contracts;
    using NLog;
    using RazorEngine;
    
    [System.CodeDom.Compiler.GeneratedCode("RazorGenerator", "2.0.0.0")]
    public partial class ReportSectionGNSSProcessingBaseline : ReportTemplateBase<ReportTemplateModel>
    {
        internal static ReportSectionGNSSProcessingBaseline defaultInstance;
    }
}
