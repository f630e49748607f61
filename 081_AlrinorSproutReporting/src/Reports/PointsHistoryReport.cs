#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports {
    #line 1 "C:\Users\builduser\.nuget\packages\alrinor.sprout.reporting\3.4.2.38204\Content\Reports\PointsHistoryReport.cshtml"
    
                using System.Collections.Generic;
                using Alrinor.Sprout.Dom;
                using Alrinor.Sprout.Reporting.Properties;
    
    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class PointsHistoryReport : ReportTemplateBase<Alrinor.Sprout.Reporting.ReportTemplateModel> {
        #line hidden
        
        public override void Execute() {
WriteLiteral("\r\n");

            
            #line 5 "C:\Users\builduser\.nuget\packages\alrinor.sprout.reporting\3.4.2.38204\Content\Reports\PointsHistoryReport.cshtml"
  
    IEnumerable<ITechnicalPoint> points;
    if (Model.Parameters.ContainsKey("Points"))
    {
         points = Model.DynamicParameters.Points;
    }
    else
    {
        points = Model.Content.LibraryTechnicalPoints;
    }
    

            
            #line default
            #line hidden
WriteLiteral("<body>\r\n");
WriteLiteral("<page size=\"210mm 297mm\">\r\n");
WriteLiteral("<header center>\r\n<h1");

WriteLiteral(">");


            
            #line 21 "C:\Users\builduser\.nuget\packages\alrinor.sprout.reporting\3.4.2.38204\Content\Reports\PointsHistoryReport.cshtml"
Write(Resources.PointsHistoryReport_Title);

            
            #line default
            #line hidden
WriteLiteral("</h1>\r\n</header>\r\n");

            
            #line 23 "C:\Users\builduser\.nuget\packages\alrinor.sprout.reporting\3.4.2.38204\Content\Reports\PointsHistoryReport.cshtml"
Write(Include("Sprout.Reports.Style.cshtml"));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 24 "C:\Users\builduser\.nuget\packages\alrinor.sprout.reporting\3.4.2.38204\Content\Reports\PointsHistoryReport.cshtml"
Write(Include("Sprout.Reports.Title.cshtml", this.Model.WithParameters(new { Parameters = Resources.PointsHistoryReport_Title })));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 25 "C:\Users\builduser\.nuget\packages\alrinor.sprout.reporting\3.4.2.38204\Content\Reports\PointsHistoryReport.cshtml"
Write(Include("Sprout.Reports.Details.cshtml"));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 26 "C:\Users\builduser\.nuget\packages\alrinor.sprout.reporting\3.4.2.38204\Content\Reports\PointsHistoryReport.cshtml"
 Write(Include("Sprout.PointList.cshtml", this.Model.WithParameters(new { points = points, showValidity  = false })));

            
            #line default
            #line hidden
WriteLiteral("</page>\r\n</body>\r\n");

        }
    }
}
#pragma warning restore 1591
