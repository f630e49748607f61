namespace Alrinor.Sprout.Reporting.Reports
{
    #line 1 "Reports\SetupReport.cshtml"
     
	using System;	using System.Collections.Generic;	using System.Dynamic;	using System.IO;	using System.Linq;	using System.Net;	using System.Text;	using Alrinor.Sprout.Data.Template;	using Alrinor.Sprout.Dom;	using Alrinor.Sprout.Dom.Cache;	using Alrinor.Sprout.Dom.Tps;	using Alrinor.Sprout.Reporting.Properties;	using RazorEngine.Templating;
    
    #line default
    #line hidden
    using System.Runtime.CompilerServices;
    using System.Collections.Generic;
    using System.Linq;
    using System.Dynamic;
    using System;
    using RazorEngine.Templating;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class SetupReport : ReportTemplateBase<ReportTemplateModel>
    {
#line hidden
        public override void Execute()
        {
WriteLiteral(@"
");


            
            #line 7 "Reports\SetupReport.cshtml"
 IEnumerable<ITPSInstrumentSetup> src = ((IDictionary<string, object>)Model.Parameters).ContainsKey("Source")
     ? Model.DynamicParameters.Source
     : ((IQueryCache)Model.Content).TPSInstrumentSetups;  

            
            #line default
            #line hidden
WriteLiteral(@"
<div class=""fh-header header-font-data"">
    ");


            
            #line 11 "Reports\SetupReport.cshtml"
    Write(Resources.SetupReport_Title);

            
            #line default
            #line hidden
WriteLiteral("\r\n</div>\r\n");


            
            #line 13 "Reports\SetupReport.cshtml"
Write(Include("Content/Setup.cshtml"));

            
            #line default
            #line hidden
WriteLiteral("\r\n");


            
            #line 14 "Reports\SetupReport.cshtml"
Write(Include("Parts/Header.cshtml", Model.WithParameters(new { title = Resources.SetupReport_Title })));

            
            #line default
            #line hidden
WriteLiteral("\r\n");


            
            #line 15 "Reports\SetupReport.cshtml"
Write(Include("Parts/TableHeader.cshtml"));

            
            #line default
            #line hidden
WriteLiteral("\r\n");


            
            #line 17 "Reports\SetupReport.cshtml"
 if (src != null)
{
    var appList = src.OrderBy(s => s.DateTime).ToList();
    Write(this.Include("Parts/CollectedPoint.cshtml", Model.WithParameters(new { setups = appList })));
}

            
            #line default
            #line hidden
WriteLiteral(@"
<br style=""page-break-before: always;"" />");


        }
    }
}
#pragma warning restore 1591
