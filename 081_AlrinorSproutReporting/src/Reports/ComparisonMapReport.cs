namespace Alrinor.Sprout.Reporting.Reports {
using System.Collections.Generic;
using System.Linq;
using RazorEngine.Templating;
using System.Web;



[System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
public class ComparisonMapReport : ReportTemplateBase<ReportTemplateModel> {

#line hidden

public override void Execute() {






WriteLiteral("\r\n");


IEnumerable<Alrinor.Sprout.Dom.Features.IComparisonMap> reports = ((Alrinor.Sprout.Data.Template.TemplateModel)Model).DynamicParameters.ImageGroup ?? Model.Content.ComparisonMaps;
var sortedReports = reports.OrderBy(s => s.FeatureId).ToList();

WriteLiteral("    <h1>");


Write(Properties.Resources.ComparisonMapReport_Title);

WriteLiteral("</h1>\r\n");

Write(Include(SiteConstants.TemplateStyles));

WriteLiteral("\r\n\r\n");

Write(Include(SiteConstants.TemplateHeader, Model.WithParameters(new { Title = Properties.Resources.ComparisonMapReport_Title })));

WriteLiteral("\r\n    ");

Write(Include(SiteConstants.TemplateScripts));

WriteLiteral("\r\n");


foreach (var report in sortedReports)
{

Write(Include(SiteConstants.ComparisonMapReportTemplate, Model.WithParameters(new { ComparisonMap = report })));

}

WriteLiteral("\r\n\r\n\r\n");


}
}
}
