#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports
{
    using System.CodeDom.Compiler;
    using System.Diagnostics.CodeAnalysis;
    using System.Web;
    using System.Xml.Serialization;
    using RazorEngine.Templating;
    using System.Web.WebPages;
    
    [GeneratedCode("RazorGenerator", "2.0.0.0")]
    public partial class ReportSectionGNSSProcessingMiscellaneousPoints : ReportTemplateBase<ReportTemplateModel>
    {
        private static ReportSectionGNSSProcessingMiscellaneousPoints sharedInstance;
    }
}
#pragma warning restore 1591
