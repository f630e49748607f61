/*
 * Renders a report section that charts a histogram of the comparison map taken from the model's
 * dynamic parameters and embeds the chart image in centred HTML. A "ChartSettings" entry in
 * Model.Parameters sets the chart; otherwise 600 by 400 defaults with the project's unit settings
 * are used. When the provider returns no chart data, the section writes nothing.
 */
#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports
{
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Reporting.Charts;
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionComparisonMapHistogram : ReportTemplateBase<ReportTemplateModel>
    {

        public override void Execute()
        {
WriteLiteral("");

WriteLiteral("");

    dynamic dynamicParameters = Model.DynamicParameters;
    // The "as" cast gives null when the parameter is not an IComparisonMap, and that null still
    // goes to the chart definition.
    var comparisonMap = dynamicParameters.ComparisonMap as Dom.Features.IComparisonMap;

    ChartSettings chartSettings;
    if (((IDictionary<string, object>)Model.Parameters).ContainsKey("ChartSettings"))
    {
        chartSettings = (ChartSettings)((IDictionary<string, object>)Model.Parameters)["ChartSettings"];
    }
    else
    {
        chartSettings = new ChartSettings(600, 400, Model.ProjectSettings.UnitSettings, null);
    }
    var chartDefinition = new ComparisonMapHistogramChartDefinition(comparisonMap);
    ChartData chartData = Model.ChartProvider.Create(chartSettings, chartDefinition);

 if (chartData != null)
{
    string base64Data = Convert.ToBase64String(chartData.ImageData);

    // The image bytes become base64 text after the resource prefix, forming the img src value.
    string pictureData = HistogramResources.HistogramDataPNGTag + base64Data;

WriteLiteral("    <div style=\"width:100%\">\r\n        <div style=\"display:table; margin-left:auto;" +
" margin-right:auto;\">\r\n                <img src=\"");

                    Write(pictureData);

WriteLiteral(" \" />\r\n        </div>\r\n    </div>\r\n");

}

        }
    }
}
#pragma warning restore 1591
