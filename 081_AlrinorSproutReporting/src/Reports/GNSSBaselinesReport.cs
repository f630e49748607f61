using System.Linq;
using Alrinor.Sprout.Dom;


// ReSharper disable All
#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class GNSSBaselinesReport : ReportTemplateBase<ReportTemplateModel>
    {
#line hidden
        
        public override void Execute()
        {
WriteLiteral("<div id=\"report-functions\">\r\n    <script>\r\n        function exportPdf() {\r\n            document.titl" +
"e = \'PDF-Export/Drucken\';\r\n            window.print();\r\n        }\r\n    </s" +
"cript>\r\n</div>\r\n\r\n");

            
            #line 10 "..\..\GNSSBaselinesReport.cshtml"
 System.Collections.Generic.IEnumerable<Alrinor.Sprout.Dom.Gnss.IGNSSBaseline> baselines = ((System.Collections.Generic.IDictionary<string, object>)Model.Parameters).ContainsKey("Source") ? Model.DynamicParameters.Source : Model.Content.GNSSBaselines;
    var baselinesSorted = baselines.Where(b => !b.IsHidden()).OrderBy(s => s.DateTime).ToList();

            
            #line default
            #line hidden
WriteLiteral("\r\n<div class=\"export-header\">\r\n    <h2>");

            
            #line 15 "..\..\GNSSBaselinesReport.cshtml"
   Write(Alrinor.Sprout.Reporting.Properties.Resources.GNSSBaselinesReport_Title);

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n    ");

            
            #line 16 "..\..\GNSSBaselinesReport.cshtml"
Write(Include("ReportHeader.cshtml"));

            
            #line default
            #line hidden
WriteLiteral("\r\n    ");

            
            #line 17 "..\..\GNSSBaselinesReport.cshtml"
Write(Include("ReportHeader.cshtml", Model.WithParameters(new  { ReportHeaderTitle = Alrinor.Sprout.Reporting.Properties.Resources.GNSSBaselinesReport_Title} )));

            
            #line default
            #line hidden
WriteLiteral("\r\n    ");

            
            #line 18 "..\..\GNSSBaselinesReport.cshtml"
Write(Include("PrintButton.cshtml"));

            
            #line default
            #line hidden
WriteLiteral("\r\n</div>\r\n\r\n<div class=\"export-area baseline-report\">\r\n");

            
            #line 25 "..\..\GNSSBaselinesReport.cshtml"
     foreach (var g in baselinesSorted.GroupBy(s => s.Source))
    {
        if (g.Any())
        {
            
            #line default
            #line hidden
            
            #line 28 "..\..\GNSSBaselinesReport.cshtml"
       Write(Include("SetupReport.cshtml", Model.WithParameters(new  { Setup = g.Key, IsDetailed = false})));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 29 "..\..\GNSSBaselinesReport.cshtml"
       Write(Include("GNSSBaselinesSetupReport.cshtml", Model.WithParameters(new  { Baselines = g})));

            
            #line default
            #line hidden
            
            #line 29 "..\..\GNSSBaselinesReport.cshtml"
                                                                                                            
        }
    }

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n");

        }
    }
}

#pragma warning restore 1591
