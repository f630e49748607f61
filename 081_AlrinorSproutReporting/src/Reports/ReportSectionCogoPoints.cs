namespace Alrinor.Sprout.Reporting.Reports
{
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Reporting.Properties;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionCogoPoints : ReportTemplateBase<ReportTemplateModel>
    {
        public override void Execute()
        {
            WriteLiteral("\r\n");

            dynamic dynamicParameters = Model.DynamicParameters;
            IEnumerable<ITechnicalPoint> points = dynamicParameters.CooperationPoints as IEnumerable<ITechnicalPoint>;
            IUnitSettings unitSettings = dynamicParameters.UnitSettings as IUnitSettings;

            WriteLiteral("\r\n");
            Write(Resources.PointsReport_CogoForwardIntersectionPointsSummary);
            WriteLiteral("\r\n");
            Write(Resources.Cogo_ResidualAzimuth);
            WriteLiteral(" : ");
            Write(Format.AsAngle(Model.CogoSettings.ResidualsAzimuth, unitSettings.AngularUnit, unitSettings.AngularUnitPrecision, true));
            WriteLiteral("\r\n");
            Write(Resources.Cogo_ResidualHeight);
            WriteLiteral(" : ");
            Write(Format.AsDistance(Model.CogoSettings.ResidualsHeight, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true));
            WriteLiteral("\r\n");

            // Index for Table Columns
            var index = 1;
            foreach (var point in points)
            {
                var cogoApplication = Model.Content.TechnicalPointToCogoApplication[point].FirstOrDefault();
                Write(Include("ReportSectionCogoTable", Model.WithParameters(new { Point = point, UnitSettings = unitSettings, CogoSettings = Model.CogoSettings, Index = index, CogoParameters = cogoApplication.Parameter, CogoResults = cogoApplication.Results.FirstOrDefault() })));
                index++;
            }
        }

        public ReportSectionCogoPoints()
        {
        }
    }
}
