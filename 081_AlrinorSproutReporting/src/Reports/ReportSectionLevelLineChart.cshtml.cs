#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports
{
    using System;
    using System.Linq;
    using Alrinor.Sprout.Dom.Level.Applications;
    using RazorEngine;
    using RazorEngine.Templating;
    using Alrinor.Sprout.Reporting;
    using Alrinor.Sprout.Reporting.Charts;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionLevelLineChart : ReportTemplateBase<ReportTemplateModel>
    {
#line hidden

        /// <summary>Executes the compiled template.</summary>
        public override void Execute()
        {
            WriteLiteral("\n");
            WriteLiteral("\n");

            ILevelLineApplication iLevelLineApplication = ((dynamic)Model.DynamicParameters).Application as ILevelLineApplication;

            ChartSettings chartSettings;
            if (Model.Parameters.ContainsKey("ChartSettings"))
            {
                chartSettings = (ChartSettings)Model.Parameters["ChartSettings"];
            }
            else
            {
                chartSettings = new ChartSettings(900, 400, Model.ProjectSettings.UnitSettings, null);
            }

            LevelLineChartDefinition chartDefinition = new LevelLineChartDefinition(iLevelLineApplication);
            ChartData chartData = Model.ChartProvider.Create(chartSettings, chartDefinition);

            if (chartData == null)
            {
                return;
            }

            string imageData = Convert.ToBase64String(chartData.ImageData);
            string imageSource = string.Concat("data:image/png;base64,", imageData);

            WriteLiteral("<img src=\"");
            Write(imageSource);
            WriteLiteral("\" />");
        }

        public ReportSectionLevelLineChart()
        {
        }
    }
}
#pragma warning restore 1591
