#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports
{
    #line hidden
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
    public class LevelReport : ReportTemplateBase<ReportTemplateModel>
    {
#line hidden

public override void Execute()
{
WriteLiteral("<html>\r\n");

WriteLiteral("\r\n");

List<ILevelLineApplication> levelLineApplications = new List<ILevelLineApplication>();
List<ILevelMeasureApplication> levelMeasureApplications = new List<ILevelMeasureApplication>();

var enumerable = Model.DynamicParameters.Source as IEnumerable<IApplication>;
if (enumerable != null)
{
	levelLineApplications.AddRange(enumerable.OfType<ILevelLineApplication>());
	levelMeasureApplications.AddRange(enumerable.OfType<ILevelMeasureApplication>());
}

if (levelLineApplications.Count == 0 && levelMeasureApplications.Count == 0)
{
	levelLineApplications.AddRange(Model.Content.LevelLineApplications);
	levelMeasureApplications.AddRange(Model.Content.LevelMeasureApplications);
}

WriteLiteral("<head>\r\n");

WriteLiteral("    <title>");

Write(Sprout.Reporting.Properties.Resources.LevelReport_Title);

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

Write(Include("Partials/Header", Model.WithParameters(new { Title = Sprout.Reporting.Properties.Resources.LevelReport_Title })));

WriteLiteral("\r\n");

WriteLiteral("        ");

Write(Include("Partials/Info"));

WriteLiteral("\r\n");

WriteLiteral("        <br");

WriteLiteral(" />\r\n");

WriteLiteral("    </div>\r\n");

if (levelLineApplications.Count > 0)
{
Write(Include("Partials/LevelLineApplication", Model.WithParameters(new { LevelLineApplications = levelLineApplications })));
}

WriteLiteral("\r\n");

if (levelMeasureApplications.Count > 0)
{
Write(Include("Partials/LevelMeasureApplication", Model.WithParameters(new { LevelMeasureApplications = levelMeasureApplications })));
}

WriteLiteral("\r\n");

WriteLiteral("</body>\r\n");

WriteLiteral("\r\n");

WriteLiteral("</html>\r\n");

WriteLiteral("\r\n");


        }
    }
}
#pragma warning restore 1591
