namespace Alrinor.Sprout.Reporting.Reports
{
    using System;
    using Alrinor.Sprout.Dom.Features;
    #line 3 "..\..\ReportSectionCutFillMapHistogram.cshtml"
    using Alrinor.Sprout.Reporting.Charts;
    
    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionCutFillMapHistogram : ReportTemplateBase<ReportTemplateModel>
    {
        #line hidden
        public override void Execute()
        {
WriteLiteral("\r\n");

WriteLiteral("\r\n");

            
            #line 4 "..\..\ReportSectionCutFillMapHistogram.cshtml"
  
    ICutFillMap cutFillMap = this.Model.DynamicParameters.CutFillMap as ICutFillMap;

            
            #line default
            #line hidden
            
            #line 7 "..\..\ReportSectionCutFillMapHistogram.cshtml"
     
    ChartSettings chartSettings;

    if (this.Model.Parameters.ContainsKey("CutFillMapHistogram"))
    {
        chartSettings = (ChartSettings)this.Model.Parameters["CutFillMapHistogram"];
    }
    else
    {
        chartSettings = new ChartSettings(600, 400, this.Model.ProjectSettings.UnitSettings);
    }

    CutFillMapHistogramChartDefinition cutFillMapDefinition = new CutFillMapHistogramChartDefinition(cutFillMap);
    var chartData = this.Model.ChartProvider.Create(chartSettings, cutFillMapDefinition);

    if (chartData == null)
    {
        return;
    }

    string base64String = Convert.ToBase64String(chartData.ImageData);

    string image = "data:image/png;base64," + base64String;

            
            #line default
            #line hidden
WriteLiteral("<div style=\"width: 100%; overflow: hidden\">\r\n    <img src=\"");

            
            #line 32 "..\..\ReportSectionCutFillMapHistogram.cshtml"
Write(image);

            
            #line default
            #line hidden
WriteLiteral("\" />\r\n</div>");

        }
    }
}
