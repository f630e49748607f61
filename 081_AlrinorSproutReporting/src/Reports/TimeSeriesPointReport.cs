#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports {
    
    #line 1 "C:\Users\builduser\.nuget\packages\alrinor.sprout.reporting\3.4.2.38204\Content\Reports\TimeSeriesPointReport.cshtml"
    
                using System.Collections.Generic;
                using System.Linq;
                using Alrinor.Sprout.Dom.Analysis;
                using Alrinor.Sprout.Dom.Persistence.Settings;
                using Alrinor.Sprout.Reporting.Properties;
    
    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class TimeSeriesPointReport : ReportTemplateBase<Alrinor.Sprout.Reporting.ReportTemplateModel> {
        #line hidden
        
        public override void Execute() {
WriteLiteral("\r\n");

            
            #line 3 "C:\Users\builduser\.nuget\packages\alrinor.sprout.reporting\3.4.2.38204\Content\Reports\TimeSeriesPointReport.cshtml"
  
    IEnumerable<ITimeSeriesPointResult> results = Model.DynamicParameters.TimeSeriesPointResults as IEnumerable<ITimeSeriesPointResult>;
    var kernelResults = Model.DynamicParameters.TimeSeriesPointKernelResults as IEnumerable<ITimeSeriesPointKernelResult>;
    var settings = Model.DynamicParameters.UnitSettings as IUnitSettings;

            
            #line default
            #line hidden
            
            #line 8 "C:\Users\builduser\.nuget\packages\alrinor.sprout.reporting\3.4.2.38204\Content\Reports\TimeSeriesPointReport.cshtml"
      
    if (results != null && kernelResults != null)
    {
    List<ITimeSeriesPointResult> resultsList = results.ToList();
    List<ITimeSeriesPointKernelResult> kernelResultsList = kernelResults.ToList();
    if (resultsList.Count != 0 && resultsList.Count == kernelResultsList.Count)
    {

            
            #line default
            #line hidden
WriteLiteral("<body>\r\n");
WriteLiteral("<page size=\"210mm 297mm\">\r\n");
WriteLiteral("<header center>\r\n<h1");

WriteLiteral(">");


            
            #line 20 "C:\Users\builduser\.nuget\packages\alrinor.sprout.reporting\3.4.2.38204\Content\Reports\TimeSeriesPointReport.cshtml"
Write(Resources.TimeSeriesPointReport_Title);

            
            #line default
            #line hidden
WriteLiteral("</h1>\r\n</header>\r\n");

            
            #line 22 "C:\Users\builduser\.nuget\packages\alrinor.sprout.reporting\3.4.2.38204\Content\Reports\TimeSeriesPointReport.cshtml"
Write(Include("Sprout.Reports.Style.cshtml"));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 23 "C:\Users\builduser\.nuget\packages\alrinor.sprout.reporting\3.4.2.38204\Content\Reports\TimeSeriesPointReport.cshtml"
Write(Include("Sprout.Reports.Title.cshtml", this.Model.WithParameters(new { Parameters = Resources.TimeSeriesPointReport_Title })));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 24 "C:\Users\builduser\.nuget\packages\alrinor.sprout.reporting\3.4.2.38204\Content\Reports\TimeSeriesPointReport.cshtml"
Write(Include("Sprout.Reports.Details.cshtml"));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 25 "C:\Users\builduser\.nuget\packages\alrinor.sprout.reporting\3.4.2.38204\Content\Reports\TimeSeriesPointReport.cshtml"
        for (int i=0; i < resultsList.Count; i++)
        {
 Write(Include("TimeSeriesPointResult.cshtml", this.Model.WithParameters(new {TimeSeriesPointResult = resultsList[i], TimeSeriesPointKernelResult = kernelResultsList[i],UnitSettings = settings})));
        }

            
            #line default
            #line hidden
WriteLiteral("</page>\r\n</body>\r\n");

            
            #line 30 "C:\Users\builduser\.nuget\packages\alrinor.sprout.reporting\3.4.2.38204\Content\Reports\TimeSeriesPointReport.cshtml"
    }
    }

            
            #line default
            #line hidden
        }
    }
}
#pragma warning restore 1591
