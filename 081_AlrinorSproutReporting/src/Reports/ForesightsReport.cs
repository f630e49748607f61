namespace Alrinor.Sprout.Reporting.Reports {
    #line 1 "/code/smp/Reporting/Templates/ForesightsReport.cshtml"
    using System;
    
    #line default
    #line hidden
    
    #line 2 "/code/smp/Reporting/Templates/ForesightsReport.cshtml"
    using System.Linq;
    
    #line default
    #line hidden
    
    #line 3 "/code/smp/Reporting/Templates/ForesightsReport.cshtml"
    using System.Collections.Generic;
    
    #line default
    #line hidden
    
    #line 4 "/code/smp/Reporting/Templates/ForesightsReport.cshtml"
    
    #line default
    #line hidden
    
    #line 5 "/code/smp/Reporting/Templates/ForesightsReport.cshtml"
    using Alrinor.Sprout.Dom;
    
    #line default
    #line hidden
    
    #line 6 "/code/smp/Reporting/Templates/ForesightsReport.cshtml"
    
    #line default
    #line hidden
    
    #line 7 "/code/smp/Reporting/Templates/ForesightsReport.cshtml"
    using Alrinor.Sprout.Dom.Tps;
    
    #line default
    #line hidden
    
    #line 8 "/code/smp/Reporting/Templates/ForesightsReport.cshtml"
    
    #line default
    #line hidden
    using Alrinor.Sprout.Data.Template;
    using Alrinor.Sprout.Dom.Tps.Applications;
    using RazorEngine.Templating;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ForesightsReport : ReportTemplateBase<ReportTemplateModel> {
        #line hidden
        
        public ForesightsReport() {
        }
        
        public override void Execute() {
WriteLiteral("\r\n\r\n");

            
            #line 10 "/code/smp/Reporting/Templates/ForesightsReport.cshtml"
   

    var parameters = Model.DynamicParameters.SelectedOnly as IEnumerable<ITPSMeasureForesightApplication>; 
    if (parameters == null) 
    {
        return; 
    }


            
            #line default
            #line hidden
WriteLiteral(" <h1>");

Write(Alrinor.Sprout.Reporting.Properties.Resources.ForesightsReport_Title);

WriteLiteral("</h1>\r\n\r\n");

Write(Include("Header"));

WriteLiteral("\r\n<br />\r\n");

Write(Include("ProjectInformationReport", Model.WithParameters(new { Title = Alrinor.Sprout.Reporting.Properties.Resources.ForesightsReport_Title })));

WriteLiteral("\r\n<br />\r\n");

Write(Include("Footer"));

WriteLiteral("\r\n");

            
            #line 14 "/code/smp/Reporting/Templates/ForesightsReport.cshtml"
 foreach (var element in parameters.OrderBy(p => p.DateTime))
            {
    var operation = element;
    var setup = operation.Setup() as ITPSInstrumentSetup;
    if (setup != null)
    {

            
            #line default
            #line hidden
WriteLiteral("    <br />\r\n    <span class=\"tableLegend\">");

Write(Alrinor.Sprout.Reporting.Properties.Resources.SetsOfAnglesReport_StationId);

WriteLiteral(":&nbsp;");

Write(Format.AsText(setup.PointId()));

WriteLiteral(",&nbsp;");

Write(Format.AsDateTime(operation.DateTime));

WriteLiteral("</span>\r\n    <br />\r\n");

Write(Include("ForesightsReportRows", Model.WithParameters(new { Application = operation, Setup = setup })));

WriteLiteral("\r\n");

    }
}

WriteLiteral("\r\n");

        }
        #pragma warning restore 1591
        
        #line default
        #line hidden
    }
}
#pragma warning restore 1591
