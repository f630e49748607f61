#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports
{
    using System;
    using System.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using System.Xml.Serialization;
    using RazorEngine;
    using RazorEngine.Templating;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Reporting.Properties;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionComparisonMapIfcObject : ReportTemplateBase<ReportTemplateModel>
    {
        #line hidden
        public override void Execute()
        {
WriteLiteral("\r\n");
            
            #line 12 "ReportSectionComparisonMapIfcObject.cshtml"
            var readOnlyComparisonMap = Model.DynamicParameters as IComparisonMap;
            
            #line default
            #line hidden
            
            #line 17 "ReportSectionComparisonMapIfcObject.cshtml"
    if (readOnlyComparisonMap?.References != null)
    {
        if (readOnlyComparisonMap.References.Count != 0)
        {
            
            #line default
            #line hidden
WriteLiteral("<table>\r\n    <tr>\r\n        <td>");
            
            #line 21 "ReportSectionComparisonMapIfcObject.cshtml"
        Write(Resources.ComparisonMapReport_ReferenceIfcObjects);
            
            #line default
            #line hidden
WriteLiteral("</td>\r\n        <td>");
            
            #line 22 "ReportSectionComparisonMapIfcObject.cshtml"
       Write(Resources.ComparisonMapReport_ReferenceCount);
            
            #line default
            #line hidden
WriteLiteral("</td>\r\n    </tr>\r\n    <tr>\r\n        <td>");
            
            #line 25 "ReportSectionComparisonMapIfcObject.cshtml"
               Write(readOnlyComparisonMap.References.Count);
            
            #line default
            #line hidden
WriteLiteral("</td>\r\n    </tr>\r\n</table>\r\n");
            
            #line 28 "ReportSectionComparisonMapIfcObject.cshtml"
        }
    }
            
            #line default
            #line hidden
        }
    }
}
#pragma warning restore 1591
