using System.CodeDom.Compiler;
using System.Web;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Data.Template;

#line 1 "MvsProcessingReportDensePointCloud.cshtml"

#line default
#line hidden
#line 2 "MvsProcessingReportDensePointCloud.cshtml"
using Alrinor.Sprout.Extensions;

#line default
#line hidden
#line 3 "MvsProcessingReportDensePointCloud.cshtml"

#line default
#line hidden
#line 4 "MvsProcessingReportDensePointCloud.cshtml"

#line default
#line hidden
#line 5 "MvsProcessingReportDensePointCloud.cshtml"

#line default
#line hidden
#line 33 "MvsProcessingReportDensePointCloud.cshtml"

#line default
#line hidden
#line 512 "MvsProcessingReportDensePointCloud.cshtml"

#line default
#line hidden
#line 32 "MvsProcessingReportDensePointCloud.cshtml"

#line default
#line hidden
namespace Alrinor.Sprout.Reporting.Reports
{
#line hidden
    [GeneratedCode("RazorGenerator", "2.0.0.0")]
    public class MvsProcessingReportDensePointCloud : ReportTemplateBase<ReportTemplateModel>
    {
        public override void Execute()
        {
WriteLiteral("\r\n\r\n");

WriteLiteral("\r\n");

            #line 512 "MvsProcessingReportDensePointCloud.cshtml"
   
	dynamic figureGuid = this.Model.DynamicParameters.figureGuid;
	dynamic figureFilePath = this.Model.DynamicParameters.figureFilePath;
	dynamic figureText = this.Model.DynamicParameters.figureText;

#line default
#line hidden
WriteLiteral("\r\n");

WriteLiteral("<h2>");

Write(Alrinor.Sprout.Reporting.Properties.Resources.MvsProcessingDensePointCloudReport_Title);

WriteLiteral("</h2>\r\n");

Write(this.Include("ReportTemplate/Separator.cshtml"));

WriteLiteral("\r\n  ");

Write(this.Include("ReportTemplate/Section.cshtml", this.Model.WithParameters(new {title = Alrinor.Sprout.Reporting.Properties.Resources.MvsProcessingDensePointCloudReport_Title})));

WriteLiteral("\r\n  <p>\r\n");

Write(this.Include("ReportTemplate/SectionContent.cshtml"));

WriteLiteral("\r\n    ");

Write(this.Include("ReportTemplate/DensePointCloudFigure.cshtml", this.Model.WithParameters(new {figureGuid = figureGuid, figureFilePath = figureFilePath, figureText = figureText})));

WriteLiteral("  </p>\r\n");

        }
    }
}
#pragma warning restore 1591
