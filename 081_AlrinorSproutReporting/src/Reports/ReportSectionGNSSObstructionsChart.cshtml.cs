#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports
{
    #line hidden
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using System.Xml.Xsl;
    using Alrinor.Sprout.Data.Template;
    using Alrinor.Sprout.Reporting;
    using RazorEngine.Templating;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionGNSSObstructionsChart : ReportTemplateBase<ReportTemplateModel>
    {
public override void Execute()
{

WriteLiteral("\r\n");

WriteLiteral("\r\n");

var planningSite = ((dynamic)Model.DynamicParameters).GNSSPlanningSite as Alrinor.Sprout.Dom.Gnss.IGNSSPlanningSite;

var site = ((dynamic)Model.DynamicParameters).Site as Alrinor.Sprout.Dom.Features.ISite;

Alrinor.Sprout.Reporting.Charts.ChartSettings settings;
if (Model.Parameters.ContainsKey("ChartSettings"))
{
settings = (Alrinor.Sprout.Reporting.Charts.ChartSettings)Model.Parameters["ChartSettings"];
}
else
{
settings = new Alrinor.Sprout.Reporting.Charts.ChartSettings(300, 300, Model.ProjectSettings.UnitSettings);
}

if (site != null && planningSite != null && planningSite.Obstructions != null && planningSite.Obstructions.Count > 0)
{
var obstructions = planningSite.Obstructions.OrderBy(o => o.Name, Alrinor.Sprout.Utility.Comparer.NaturalStringComparer.DefaultInstance).ToList();

WriteLiteral("<table style=\" page-break-inside: avoid;\" id=\"");

            Write(site.FeatureId);

WriteLiteral("\">");

for(int index = 0; index < obstructions.Count; index += 3)
{
WriteLiteral("<tr><td>");

            Write(Include("ReportSectionGNSSObstructionChart", Model.WithParameters(new { GNSSObstruction = obstructions[index] })));

WriteLiteral("</td>");

              if (obstructions.Count > index + 1)
              {

WriteLiteral("<td>");

            Write(Include("ReportSectionGNSSObstructionChart", Model.WithParameters(new { GNSSObstruction = obstructions[index + 1] })));

WriteLiteral("</td>");

              }
              else
              {

WriteLiteral("<td></td>");

              }

WriteLiteral("\r\n");

              if (obstructions.Count > index + 2)
              {

WriteLiteral("<td>");

            Write(Include("ReportSectionGNSSObstructionChart", Model.WithParameters(new { GNSSObstruction = obstructions[index + 2] })));

WriteLiteral("</td>");

              }
              else
              {

WriteLiteral("<td></td>");

              }

WriteLiteral("</tr>");

}

WriteLiteral("</table>");

}
}
    }
}
#pragma warning restore 1591
