using System.CodeDom.Compiler;
using System.Web;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Data.Template;

#line 1 "MvsProcessingReportDSMAndOrthophoto.cshtml"

#line default
#line hidden
#line 2 "MvsProcessingReportDSMAndOrthophoto.cshtml"
using Alrinor.Sprout.Extensions;

#line default
#line hidden
#line 3 "MvsProcessingReportDSMAndOrthophoto.cshtml"

#line default
#line hidden
#line 4 "MvsProcessingReportDSMAndOrthophoto.cshtml"

#line default
#line hidden
#line 5 "MvsProcessingReportDSMAndOrthophoto.cshtml"

#line default
#line hidden
#line 33 "MvsProcessingReportDSMAndOrthophoto.cshtml"

#line default
#line hidden
#line 512 "MvsProcessingReportDSMAndOrthophoto.cshtml"

#line default
#line hidden
#line 32 "MvsProcessingReportDSMAndOrthophoto.cshtml"

#line default
#line hidden
namespace Alrinor.Sprout.Reporting.Reports
{
#line hidden
    [GeneratedCode("RazorGenerator", "2.0.0.0")]
    public class MvsProcessingReportDSMAndOrthophoto : ReportTemplateBase<ReportTemplateModel>
    {
        public override void Execute()
        {
WriteLiteral("\r\n\r\n");

WriteLiteral("\r\n");

            #line 512 "MvsProcessingReportDSMAndOrthophoto.cshtml"
   
	dynamic figureGuid = this.Model.DynamicParameters.figureGuid;
	dynamic figureFilePath = this.Model.DynamicParameters.figureFilePath;
	dynamic figureText = this.Model.DynamicParameters.figureText;

#line default
#line hidden
WriteLiteral("\r\n");

WriteLiteral("<h2>");

Write(Alrinor.Sprout.Reporting.Properties.Resources.MvsProcessingDSMAndOrthophotoReport_Title);

WriteLiteral("</h2>\r\n");

Write(this.Include("ReportTemplate/Separator.cshtml"));

WriteLiteral("\r\n  ");

Write(this.Include("ReportTemplate/Section.cshtml", this.Model.WithParameters(new {title = Alrinor.Sprout.Reporting.Properties.Resources.MvsProcessingDSMAndOrthophotoReport_Title})));

WriteLiteral("\r\n  <p>\r\n");

Write(this.Include("ReportTemplate/SectionContent.cshtml"));

WriteLiteral("\r\n    ");

Write(this.Include("ReportTemplate/DSMAndOrthophotoFigure.cshtml", this.Model.WithParameters(new {figureGuid = figureGuid, figureFilePath = figureFilePath, figureText = figureText})));

WriteLiteral("  </p>\r\n");

        }
    }
}
#pragma warning restore 1591
