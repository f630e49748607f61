namespace Alrinor.Sprout.Reporting.Reports
{
    #line 1 "Reports\SetsOfAnglesReport.cshtml"
     
	using System;	using System.Collections.Generic;	using System.Dynamic;	using System.IO;	using System.Linq;	using System.Net;	using System.Text;	using Alrinor.Sprout.Data.Template;	using Alrinor.Sprout.Dom;	using Alrinor.Sprout.Dom.Tps.Applications;	using Alrinor.Sprout.Reporting.Properties;	using RazorEngine.Templating;
    
    #line default
    #line hidden
    using System.Runtime.CompilerServices;
    using System.Collections.Generic;
    using System.Linq;
    using System.Dynamic;
    using System;
    using RazorEngine.Templating;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class SetsOfAnglesReport : ReportTemplateBase<ReportTemplateModel>
    {
#line hidden
        public override void Execute()
        {
WriteLiteral(@"
");


            
            #line 6 "Reports\SetsOfAnglesReport.cshtml"
  
    var appList = Model.DynamicParameters.Source as IEnumerable<ITPSSetsOfAnglesApplication>;
    if (appList == null)
    {
        return;
    }

            
            #line default
            #line hidden
WriteLiteral(@"
<div class=""fh-header header-font-data"">
    ");


            
            #line 14 "Reports\SetsOfAnglesReport.cshtml"
    Write(Resources.SetsOfAnglesReport_Title);

            
            #line default
            #line hidden
WriteLiteral("\r\n</div>\r\n");


            
            #line 16 "Reports\SetsOfAnglesReport.cshtml"
Write(Include("Content/SetsOfAngles.cshtml"));

            
            #line default
            #line hidden
WriteLiteral("\r\n");


            
            #line 17 "Reports\SetsOfAnglesReport.cshtml"
Write(Include("Parts/Header.cshtml", Model.WithParameters(new { title = Resources.SetsOfAnglesReport_Title })));

            
            #line default
            #line hidden
WriteLiteral("\r\n");


            
            #line 18 "Reports\SetsOfAnglesReport.cshtml"
Write(Include("Parts/TableHeader.cshtml"));

            
            #line default
            #line hidden
WriteLiteral("\r\n");


            
            #line 20 "Reports\SetsOfAnglesReport.cshtml"
 foreach (var application in appList.OrderBy(a => a.DateTime))
{
    var setup = application.Setup();
    if (setup != null)
    {

            
            #line default
            #line hidden
WriteLiteral(@"    <section id=""fh-table-container"">
        <div id=""fh-data"">
            <table id=""fh-data"" class=""table-spaces data-font"">
				<tr>
                    <td class=""cell-3col"">
                       ");


            
            #line 29 "Reports\SetsOfAnglesReport.cshtml"
                  Write(Resources.SetsOfAnglesReport_StationId);

            
            #line default
            #line hidden
WriteLiteral("</td><td class=\"cell-5col\">");


            
            #line 29 "Reports\SetsOfAnglesReport.cshtml"
                                                                                    Write(Format.AsText(setup.PointId()));

            
            #line default
            #line hidden
WriteLiteral("</td><td class=\"cell-3col\">");


            
            #line 29 "Reports\SetsOfAnglesReport.cshtml"
                                                                                                                                        Write(Format.AsDateTime(application.DateTime));

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n\t\t\t\t</tr>\r\n            </table>\r\n        </div>\r\n    </section>\r\n        ");


            
            #line 34 "Reports\SetsOfAnglesReport.cshtml"
   Write(Include("Parts/CollectedPoint.cshtml", Model.WithParameters(new { application, setup })));

            
            #line default
            #line hidden

            
            #line 35 "Reports\SetsOfAnglesReport.cshtml"
    }
}

            
            #line default
            #line hidden
WriteLiteral(@"
<br style=""page-break-before: always;"" />");


        }
    }
}
#pragma warning restore 1591
