#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports
{
    #line hidden
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using RazorEngine.Templating;
    using Alrinor.Sprout.Reporting;
    using Alrinor.Sprout.Reporting.Reports;
    using RazorEngine;
    using Alrinor.Sprout.Data.Template;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Cache;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Level.Applications;
    using Alrinor.Sprout.Dom.Properties;
    using Alrinor.Sprout.Utility;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class LinesAreasReport : ReportTemplateBase<ReportTemplateModel>
    {
#line hidden

public override void Execute()
{
WriteLiteral("<html>\r\n");

WriteLiteral("\r\n");

List<ILine> lines = ((IEnumerable<ILine>)(((IDictionary<string, object>)Model.Parameters).ContainsKey("Lines") ? Model.DynamicParameters.Lines : Model.Content.Lines)).OrderBy(l => l.DateTime).ToList();

List<IArea> areas = ((IEnumerable<IArea>)(((IDictionary<string, object>)Model.Parameters).ContainsKey("Areas") ? Model.DynamicParameters.Areas : Model.Content.Areas)).OrderBy(a => a.DateTime).ToList();

WriteLiteral("<head>\r\n");

WriteLiteral("    <title>");

Write(Sprout.Reporting.Properties.Resources.LinesAreasReport_Title);

WriteLiteral("</title>\r\n");

WriteLiteral("    ");

Write(Include("Partials/Html"));

WriteLiteral("\r\n");

WriteLiteral("</head>\r\n");

WriteLiteral("<body");

WriteLiteral(">\r\n");

WriteLiteral("    <style>\r\n");

WriteLiteral("        table { table-layout: fixed; width: 100%; }\r\n");

WriteLiteral("        td { text-align: right; overflow: hidden; }\r\n");

WriteLiteral("    </style>\r\n");

WriteLiteral("    <div");

WriteLiteral(">\r\n");

WriteLiteral("        ");

Write(Include("Partials/Header", Model.WithParameters(new { Title = Sprout.Reporting.Properties.Resources.LinesAreasReport_Title })));

WriteLiteral("\r\n");

WriteLiteral("        ");

Write(Include("Partials/Info"));

WriteLiteral("\r\n");

WriteLiteral("        ");

Write(Include("Partials/Lines", Model.WithParameters(new { Lines = lines })));

WriteLiteral("\r\n");

WriteLiteral("        ");

Write(Include("Partials/Areas", Model.WithParameters(new { Areas = areas })));

WriteLiteral("\r\n");

WriteLiteral("        <br");

WriteLiteral(" />\r\n");

WriteLiteral("    </div>\r\n");

WriteLiteral("    <br");

WriteLiteral(" />\r\n");

WriteLiteral("</body>\r\n");

WriteLiteral("\r\n");

WriteLiteral("</html>\r\n");

WriteLiteral("\r\n");


        }
    }
}
#pragma warning restore 1591
