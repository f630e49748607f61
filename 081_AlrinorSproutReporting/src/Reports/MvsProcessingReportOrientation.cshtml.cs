#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports
{
    #line hidden

    #line 1 "MvsProcessingReportOrientation.cshtml"
    using System.Linq
    
    #line default
    #line hidden
    ;
    using RazorEngine.Templating;

    #line 2 "MvsProcessingReportOrientation.cshtml"
    using Alrinor.Sprout.Dom.Imaging.Applications
    
    #line default
    #line hidden
    ;

    #line 3 "MvsProcessingReportOrientation.cshtml"
    using Alrinor.Sprout.Geometry
    
    #line default
    #line hidden
    ;




    
    #line 8 "MvsProcessingReportOrientation.cshtml"
    using Alrinor.Sprout.Reporting.Properties;
    
    #line default
    #line hidden
    
    #line 9 "MvsProcessingReportOrientation.cshtml"
    
    
    #line default
    #line hidden
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class MvsProcessingReportOrientation : ReportTemplateBase<ReportTemplateModel>
    {
        #line 1 "MvsProcessingReportOrientation.cshtml"        

        public override void Execute()
        {
            this.WriteLiteral("\r\n");

            this.WriteLiteral("\r\n");

            var userData = this.Model.DynamicParameters.UserData;
            var varList = userData.VarList;
            var simtra_typeOfMatch = userData.simtra_typeOfMatch;
            var mvsKernelResult = this.Model.DynamicParameters.KernelResult as IMvsKernelResult;
            var settings = this.Model.DynamicParameters.Settings;
            var statistics = this.Model.DynamicParameters.Statistics;
            this.WriteLiteral("\r\n");

            this.WriteLiteral("\r\n\r\n\r\n<style>\r\n    .imgg {\r\n        width: 150px;\r\n    }\r\n</style>\r\n\r\n\r\n<h2>");

            
            #line 23 "MvsProcessingReportOrientation.cshtml"
     Write(Resources.MvsProcessingOrientationReport_Title);

            
            #line default
            #line hidden
            this.WriteLiteral("</h2>\r\n");

            
            #line 24 "MvsProcessingReportOrientation.cshtml"
Write(this.Include("util.lqm-results"));

            
            #line default
            #line hidden
            this.WriteLiteral("\r\n\r\n");

            
            #line 26 "MvsProcessingReportOrientation.cshtml"
Write(this.Include("report.title", this.Model.WithParameters(new { Title = Resources.MvsProcessingOrientationReport_Title })));

            
            #line default
            #line hidden
            this.WriteLiteral("\r\n");

            
            #line 28 "MvsProcessingReportOrientation.cshtml"
Write(this.Include("report.parameters"));

            
            #line default
            #line hidden
            this.WriteLiteral("\r\n");

            
            #line 30 "MvsProcessingReportOrientation.cshtml"
Write(this.Include("mvs-information-table", this.Model.WithParameters(new { userData, mvsKernelResult, statistics, settings })));

            
            #line default
            #line hidden
            this.WriteLiteral("\r\n");
        }
        #pragma warning restore 1591
    }
}
#pragma warning restore 1591
