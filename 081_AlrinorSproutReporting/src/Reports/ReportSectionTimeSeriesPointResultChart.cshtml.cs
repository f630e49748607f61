namespace Alrinor.Sprout.Reporting.Reports {
    using Alrinor.Sprout.Dom.Analysis;
    using Alrinor.Sprout.Reporting.Charts;
    using R = Alrinor.Sprout.Reporting.Properties.Resources;
    using System;
    using System.Linq;
    using System.Web;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionTimeSeriesPointResultChart : ReportTemplateBase<ReportTemplateModel> {
        public ReportSectionTimeSeriesPointResultChart() {
        }

        public override void Execute() {
WriteLiteral("\r\n");

WriteLiteral("\r\n");

	var section = ((dynamic)Model.DynamicParameters).Result as ITimeSeriesPointKernelResult;
	
	var chartType = (TimeSeriesPointChartKind)((dynamic)Model.DynamicParameters).ChartType;
	ChartSettings chartSettings;
	
	if (Model.Parameters.ContainsKey("ChartSettings"))
	{
		chartSettings = (ChartSettings)Model.Parameters["ChartSettings"];
	}
	else
	{
		chartSettings = new ChartSettings(800, 600, Model.ProjectSettings.UnitSettings, null);
	}
	
	var chartDefinition = new TimeSeriesPointChartDefinition(section, chartType);
	
	var chart = Model.ChartProvider.Create(chartSettings, chartDefinition);

	if (chart == null)
	{
		return;
	}

WriteLiteral("<figure>\r\n\t<figcaption> ");

            Write(chart.Title);

WriteLiteral(" </figcaption>\r\n\r\n");

     string imageAsBase64 = Convert.ToBase64String(chart.ImageData);
     string imageData = @"data:" + @"image/png;base64," + imageAsBase64;

WriteLiteral("\t<img src=\"");

            Write(imageData);

WriteLiteral("\" />\r\n");

	if (!Model.Parameters.ContainsKey("HideLegend") || !(bool)Model.Parameters["HideLegend"])
	{
        for (int i = 0; i < chart.LegendData.Count; )
		{
			int end = Math.Min(i + 26, chart.LegendData.Count);

WriteLiteral("    <table class = \"tablelegend\">\r\n\t<tr>\r\n");

			for (int j = i; j < end; j++)
			{
				var lineLeft = chart.LegendData[j];

WriteLiteral("\t<td class = \"row3\">");

				Write(lineLeft.Description);

WriteLiteral("</td>\r\n");

			}

WriteLiteral("\t</tr>\r\n\t<tr>\r\n");

			for (; i < end; i++)
			{
				var lineRight = chart.LegendData[i];
				string color = string.Format("rgb({0}, {1},{2})", lineRight.Color.R, lineRight.Color.G, lineRight.Color.B);

WriteLiteral("\t<td class = \"row1\"><div style=\"background-color: ");

				Write(color);

WriteLiteral(";\" class=\"timeseriespoint-data-symbol\"></div></td>\r\n");

			}

WriteLiteral("\t</tr>\r\n    </table>\r\n");

WriteLiteral("\r\n");

WriteLiteral("\r\n");

		}
	}

WriteLiteral("\r\n</figure>  ");

        }
    }
}
