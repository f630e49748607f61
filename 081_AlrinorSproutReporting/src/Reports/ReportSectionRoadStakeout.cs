namespace Alrinor.Sprout.Reporting.Reports
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Cache;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Dom.Stakeout.Applications;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionRoadStakeout : ReportTemplateBase<ReportTemplateModel>
    {
#line hidden
        public override void Execute()
        {
WriteLiteral("\r\n");
  
    IEnumerable<ITechnicalPoint> points = Model.DynamicParameters.TechnicalPoints as IEnumerable<ITechnicalPoint>;

    IUnitSettings unitSettings = Model.DynamicParameters.UnitSettings as IUnitSettings;

    IStakeoutSettings stakeoutSettings = Model.DynamicParameters.StakeoutSettings as IStakeoutSettings;

    IInfrastructureSettings infrastructureSettings = Model.DynamicParameters.InfrastructureSettings as IInfrastructureSettings;

WriteLiteral("\r\n");

Write(Include("StakeoutSettingsLayout", Model.WithParameters(new { StakeoutSettings = stakeoutSettings, UnitSettings = unitSettings })));

WriteLiteral("\r\n\r\n");

    Dictionary<Type, IList<PointSurveyResult>> pointSurveyResultsByType = new Dictionary<Type, IList<PointSurveyResult>>();

    foreach (ITechnicalPoint point in points)
    {
        PointSurveyResult pointSurveyResult = ((IQueryCache)Model.Content).TechnicalPointToPointSurveyResult[point].FirstOrDefault();
        if (pointSurveyResult == null)
        {
            continue;
        }

        Type key = pointSurveyResult.GetType();
        if (!pointSurveyResultsByType.ContainsKey(key))
        {
            pointSurveyResultsByType.Add(key, new List<PointSurveyResult>());
        }

        pointSurveyResultsByType[key].Add(pointSurveyResult);
    }

if (pointSurveyResultsByType.ContainsKey(typeof(RoadPointSurveyResult)))
{
    
Write(Include("RoadPointSurveyResultLayout", Model.WithParameters(new { PointSurveyResults = pointSurveyResultsByType[typeof(RoadPointSurveyResult)], StakeoutSettings = stakeoutSettings, UnitSettings = unitSettings, InfrastructureSettings = infrastructureSettings })));

}

if (pointSurveyResultsByType.ContainsKey(typeof(ProfileViewPointSurveyResult)))
{
    
Write(Include("ProfilePointSurveyResultLayout", Model.WithParameters(new { PointSurveyResults = pointSurveyResultsByType[typeof(ProfileViewPointSurveyResult)], StakeoutSettings = stakeoutSettings, UnitSettings = unitSettings, InfrastructureSettings = infrastructureSettings })));

}

if (pointSurveyResultsByType.ContainsKey(typeof(PointSurveyResult)))
{
    
Write(Include("DefaultPointSurveyResultLayout", Model.WithParameters(new { PointSurveyResults = pointSurveyResultsByType[typeof(PointSurveyResult)], StakeoutSettings = stakeoutSettings, UnitSettings = unitSettings, InfrastructureSettings = infrastructureSettings })));

}

if (pointSurveyResultsByType.ContainsKey(typeof(SlopePointSurveyResult)))
{
    
Write(Include("SlopePointSurveyResultLayout", Model.WithParameters(new { PointSurveyResults = pointSurveyResultsByType[typeof(SlopePointSurveyResult)], StakeoutSettings = stakeoutSettings, UnitSettings = unitSettings, InfrastructureSettings = infrastructureSettings })));

}

if (pointSurveyResultsByType.ContainsKey(typeof(LinePointSurveyResult)))
{
    
Write(Include("LinePointSurveyResultLayout", Model.WithParameters(new { PointSurveyResults = pointSurveyResultsByType[typeof(LinePointSurveyResult)], StakeoutSettings = stakeoutSettings, UnitSettings = unitSettings, InfrastructureSettings = infrastructureSettings })));

}

}
    }
}
