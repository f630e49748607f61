namespace Alrinor.Sprout.Reporting.Reports
{
    using System;
    using System.Linq;
    using System.Windows.Media;
    
    #line 1049 "..\..\Content\ReportSectionGNSSChart.cshtml"

    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Reporting.Charts;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Extensions;
    using System.IO;
    using Units = Alrinor.Sprout.Math.Units;

    #line default
    #line hidden
    using RazorEngine;
    using RazorEngine.Compilation;
    using RazorEngine.Compilation.ReferenceResolver;
    using RazorEngine.Configuration;
    using RazorEngine.Templating;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionGNSSChart : ReportTemplateBase<ReportTemplateModel>
    {
        public override void Execute()
        {
WriteLiteral("\r\n");

WriteLiteral("\r\n");

            
            #line 1088 "..\..\Content\ReportSectionGNSSChart.cshtml"
  
    var result = (IGNSSKernelResult)(Model.DynamicParameters.KernelResult);
    var chartType = (GNSSChartKind)(Model.DynamicParameters.ChartType);

    ChartSettings chartSettings;
    if (Model.Parameters.ContainsKey("ChartSettings"))
    {
        chartSettings = (ChartSettings)Model.Parameters["ChartSettings"];
    }
    else
    {
    
        chartSettings = new ChartSettings(800, 600, Model.ProjectSettings.UnitSettings, Model.GNSSSettings.DateTimeFormat);
    }

    var def = new GNSSChartDefinition(result, chartType);
    var data = (ChartData)Model.ChartProvider.Create(chartSettings, def);

            
            #line default
            #line hidden

            
            #line 1105 "..\..\Content\ReportSectionGNSSChart.cshtml"
     if (data == null)
    {
        return;
    }

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n<div class=\"chart-container\">\r\n    <div class=\"description\">");

            
            #line 1110 "..\..\Content\ReportSectionGNSSChart.cshtml"
                        Write(data.Title);

            
            #line default
            #line hidden
WriteLiteral("</div> \r\n");

            
            #line 1111 "..\..\Content\ReportSectionGNSSChart.cshtml"
     
        var strChart = "data:image/png;base64," + Convert.ToBase64String(data.ImageData);

    
            
            #line default
            #line hidden
WriteLiteral("    <div class=\"chart-graph\">\r\n        <img class=\"chart-image\" src=\"");

            
            #line 1120 "..\..\Content\ReportSectionGNSSChart.cshtml"
   Write(strChart);

            
            #line default
            #line hidden
WriteLiteral("\" />\r\n    </div>\r\n");

            
            #line 1123 "..\..\Content\ReportSectionGNSSChart.cshtml"
     if (Model.Parameters.ContainsKey("HideChartLegend") && (bool)Model.Parameters["HideChartLegend"])
    {
        WriteLiteral("</div>");
        return;
    }

    int index = 0;
    while (index < data.LegendData.Count)
    {
        int end = System.Math.Min(index + 26, data.LegendData.Count);

            
            #line default
            #line hidden
WriteLiteral("    <div class=\"chart-legend\">\r\n        <div class=\"chart-legend-row\">\r\n");

            
            #line 1134 "..\..\Content\ReportSectionGNSSChart.cshtml"
         for (int i = index; i < end; i++)
        {
            var item = data.LegendData[i];

            
            #line default
            #line hidden
WriteLiteral("            <div class=\"chart-legend-description\">");

            
            #line 1138 "..\..\Content\ReportSectionGNSSChart.cshtml"
           Write(item.Description);

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n");

            
            #line 1139 "..\..\Content\ReportSectionGNSSChart.cshtml"
        }

            
            #line default
            #line hidden
WriteLiteral("        </div>\r\n        <div class=\"chart-legend-row\">\r\n");

            
            #line 1142 "..\..\Content\ReportSectionGNSSChart.cshtml"
         for (; index < end; index++)
        {
            var item = data.LegendData[index];
            string colorString = string.Format("rgb({0},{1},{2})", item.Color.R, item.Color.G, item.Color.B);

            
            #line default
            #line hidden
WriteLiteral("            <div class=\"fill-legend chart-legend-fill\" style=\"background-color:");

            
            #line 1147 "..\..\Content\ReportSectionGNSSChart.cshtml"
           Write(colorString);

            
            #line default
            #line hidden
WriteLiteral("\"></div>\r\n");

            
            #line 1148 "..\..\Content\ReportSectionGNSSChart.cshtml"
        }

            
            #line default
            #line hidden
WriteLiteral("        </div>\r\n    </div>\r\n");

WriteLiteral("\r\n");

WriteLiteral("\r\n");

            
            #line 1152 "..\..\Content\ReportSectionGNSSChart.cshtml"
    }

            
            #line default
            #line hidden
WriteLiteral("</div>");

        }
    }
}
#pragma warning restore 1591
