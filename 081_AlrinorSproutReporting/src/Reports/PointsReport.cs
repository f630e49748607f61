namespace Alrinor.Sprout.Reporting.Reports {
    #line 1 "/code/smp/Reporting/Templates/PointsReport.cshtml"
    
    #line default
    #line hidden
    
    #line 2 "/code/smp/Reporting/Templates/PointsReport.cshtml"
    
    #line default
    #line hidden
    
    #line 3 "/code/smp/Reporting/Templates/PointsReport.cshtml"
    using System.Collections.Generic;
    
    #line default
    #line hidden
    
    #line 4 "/code/smp/Reporting/Templates/PointsReport.cshtml"
    
    #line default
    #line hidden
    
    #line 5 "/code/smp/Reporting/Templates/PointsReport.cshtml"
    using Alrinor.Sprout.Dom;
    
    #line default
    #line hidden
    
    #line 6 "/code/smp/Reporting/Templates/PointsReport.cshtml"
    
    #line default
    #line hidden
    
    #line 7 "/code/smp/Reporting/Templates/PointsReport.cshtml"
    using Alrinor.Sprout.Dom.Tps;
    
    #line default
    #line hidden
    
    #line 8 "/code/smp/Reporting/Templates/PointsReport.cshtml"
    
    #line default
    #line hidden
    using Alrinor.Sprout.Data.Template;
    using RazorEngine.Templating;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class PointsReport : ReportTemplateBase<ReportTemplateModel> {
        #line hidden
        
        public PointsReport() {
        }
        
        public override void Execute() {
WriteLiteral("\r\n");

            
            #line 18 "/code/smp/Reporting/Templates/PointsReport.cshtml"
IEnumerable<ITechnicalPoint> points;
if (Model.Parameters.ContainsKey("Source"))
{
    points = Model.DynamicParameters.Source;
}
else
{
    points = Model.Content.LibraryTechnicalPoints;
}

            
            #line default
            #line hidden
WriteLiteral("<h1>");

Write(Alrinor.Sprout.Reporting.Properties.Resources.PointsReport_Title);

WriteLiteral("</h1>\r\n");

Write(Include("Header"));

WriteLiteral("\r\n<br />\r\n");

Write(Include("ProjectInformation", Model.WithParameters(new { Title = Alrinor.Sprout.Reporting.Properties.Resources.PointsReport_Title })));

WriteLiteral("\r\n");

Write(Include("Footer"));

WriteLiteral("\r\n");

Write(Include("ReportSectionPoint3Table", Model.WithParameters(new { Points = points })));

WriteLiteral("\r\n<br />\r\n");
        }
        #pragma warning restore 1591
        
        #line default
        #line hidden
    }
}
#pragma warning restore 1591
