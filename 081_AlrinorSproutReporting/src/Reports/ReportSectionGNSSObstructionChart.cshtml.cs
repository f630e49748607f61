#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports
{
    #line hidden
    using System;
    using System.IO;
    using System.Web;
    using System.Xml.Xsl;
    using Alrinor.Sprout.Data.Template;
    using Alrinor.Sprout.Reporting;
    using RazorEngine.Templating;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionGNSSObstructionChart : ReportTemplateBase<ReportTemplateModel>
    {
public override void Execute()
{

WriteLiteral("\r\n");

WriteLiteral("\r\n");

var obstruction = ((dynamic)Model.DynamicParameters).GNSSObstruction as Alrinor.Sprout.Dom.Gnss.IGNSSObstruction;

Alrinor.Sprout.Reporting.Charts.ChartSettings settings;
if (Model.Parameters.ContainsKey("ChartSettings"))
{
settings = (Alrinor.Sprout.Reporting.Charts.ChartSettings)Model.Parameters["ChartSettings"];
}
else
{
settings = new Alrinor.Sprout.Reporting.Charts.ChartSettings(300, 300, Model.ProjectSettings.UnitSettings);
}

var chartDefinition = new Alrinor.Sprout.Reporting.Charts.GNSSObstructionChartDefinition(obstruction);
var chartData = Model.ChartProvider.Create(settings, chartDefinition);
if (chartData != null)
{

WriteLiteral("<img alt=\"");

      Write(chartData.Title);

WriteLiteral("\" src=\"");

              Write("data:image/png;base64," + Convert.ToBase64String(chartData.ImageData));

WriteLiteral("\" />");

}
}
    }
}
#pragma warning restore 1591
