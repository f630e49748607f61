#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.Data.Template.Html;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Cache;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Dom.Stakeout.Applications;

    #line 1 "..\..\Reports\RoadStakeoutReport.cshtml"
    using RazorEngine.Templating;
    
    #line default
    #line hidden
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class RoadStakeoutReport : ReportTemplateBase<ReportTemplateModel>
    {
        #line hidden
        public override void Execute()
        {


WriteLiteral("\r\n\r\n");

    var allResults = Model.DynamicParameters.TechnicalPoints as IEnumerable<ITechnicalPoint>;

    if (allResults == null || !allResults.Any(technicalPoint => technicalPoint.IsStaked()))
    {
        allResults = ((IQueryCache)Model.Content).LibraryTechnicalPoints.Where(technicalPoint => technicalPoint.IsStaked());
    }

    var unitSettings = Model.DynamicParameters.UnitSettings as IUnitSettings;
    var stakeoutSettings = Model.DynamicParameters.StakeoutSettings as IStakeoutSettings;
    var infrastructureSetting = Model.DynamicParameters.InfrastructureSettings as IInfrastructureSettings;

WriteLiteral("<!DOCTYPE html>\r\n<html>\r\n<head>\r\n    <title>");

Write(Alrinor.Sprout.Reporting.Properties.Resources.RoadStakeoutReport_Title);

WriteLiteral("</title>\r\n    ");

Write(Include("_Styles"));

WriteLiteral("\r\n</head>\r\n<body>\r\n    ");

Write(Include("_SectionHeader", Model.WithParameters(new { Title = Alrinor.Sprout.Reporting.Properties.Resources.RoadStakeoutReport_Title})));

WriteLiteral("\r\n    ");

Write(Include("_ProjectInformation"));

WriteLiteral("\r\n    ");

Write(Include("_StakeoutSettings", Model.WithParameters(new { StakeoutSettings = stakeoutSettings, UnitSettings = unitSettings })));

WriteLiteral("\r\n\r\n");

    var results = new Dictionary<Type, IList<PointSurveyResult>>();

    foreach (var technicalPoint in allResults)
    {
        var pointSurveyResult = ((IQueryCache)Model.Content).TechnicalPointToPointSurveyResult[technicalPoint].FirstOrDefault();

        if (pointSurveyResult == null)
        {
            continue;
        }

        var type = pointSurveyResult.GetType();

        if (!results.ContainsKey(type))
        {
            results.Add(type, new List<PointSurveyResult>());
        }

        results[type].Add(pointSurveyResult);
    }

    if (results.ContainsKey(typeof (BlastedResult)))
    {
Write(Include("_BlastedReport",  Model.WithParameters(new { Results = results[typeof(BlastedResult)], StakeoutSettings = stakeoutSettings, UnitSettings= unitSettings, InfrastructureSettings= infrastructureSetting})));
    }

    if (results.ContainsKey(typeof (StationEquationResult)))
    {
Write(Include("_StationEquationReport", Model.WithParameters(new { Results = results[typeof(StationEquationResult)], StakeoutSettings = stakeoutSettings, UnitSettings= unitSettings, InfrastructureSettings= infrastructureSetting})));
    }

    if (results.ContainsKey(typeof(RoadStakeResult)))
    {
Write(Include("_RoadStakeoutReport", Model.WithParameters(new { Results = results[typeof(RoadStakeResult)], StakeoutSettings = stakeoutSettings, UnitSettings= unitSettings, InfrastructureSettings= infrastructureSetting})));
    }

    if (results.ContainsKey(typeof(SlopeStakeResult)))
    {
Write(Include("_SlopeStakeReport", Model.WithParameters(new { Results = results[typeof(SlopeStakeResult)], StakeoutSettings = stakeoutSettings, UnitSettings= unitSettings, InfrastructureSettings= infrastructureSetting})));
    }

    if (results.ContainsKey(typeof(ReferenceLineResult)))
    {
Write(Include("_ReferenceLineReport", Model.WithParameters(new { Results = results[typeof(ReferenceLineResult)], StakeoutSettings = stakeoutSettings, UnitSettings= unitSettings, InfrastructureSettings= infrastructureSetting})));
    }

WriteLiteral("</body>\r\n</html>\r\n");

        }
    }
}
#pragma warning restore 1591
