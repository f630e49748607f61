using RazorEngine.Templating;
using Alrinor.Sprout.Data.Template;
using System.Web;

namespace Alrinor.Sprout.Reporting.Reports
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionRoadLayerSurveyResult : ReportTemplateBase<ReportTemplateModel>
    {
        public ReportSectionRoadLayerSurveyResult() { }
    }
}
