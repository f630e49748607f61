using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Stakeout;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Model.Cache;
namespace Alrinor.Sprout.Reporting.Reports
{
    [GeneratedCode("RazorGenerator", "2.0.0.0")]
    public class RoadSurveyReport : ReportTemplateBase<ReportTemplateModel>
    {
        #line hidden
        
        public override void Execute()
        {
WriteLiteral("\r\n");

            
            #line 146 "RoadSurveyReport.cshtml"

    IEnumerable<ITechnicalPoint> technicalPoints = Model.DynamicParameters.TechnicalPoints as IEnumerable<ITechnicalPoint>;
    if (technicalPoints == null || !technicalPoints.Any(tp => tp.IsStaked()))
    {
        technicalPoints = Model.Content.LibraryTechnicalPoints.Where(tp => tp.IsStaked());
    }
    var syscfg = Model.DynamicParameters.UnitSettings as Alrinor.Sprout.Dom.Persistence.Settings.IUnitSettings;
    var stkcfg = Model.DynamicParameters.StakeoutSettings as Alrinor.Sprout.Dom.Persistence.Settings.IStakeoutSettings;
    var infr = Model.DynamicParameters.InfrastructureSettings as Alrinor.Sprout.Dom.Persistence.Settings.IInfrastructureSettings;

#line default
#line hidden
WriteLiteral("<!DOCTYPE html>\r\n<html>\r\n    <head>\r\n        <meta charset=\"UTF-8\">\r\n        <title>");

#line 174 "RoadSurveyReport.cshtml"
          Write(Alrinor.Sprout.Reporting.Properties.Resources.RoadSurveyReport_Title);

#line default
#line hidden
WriteLiteral("</title>\r\n        ");

#line 175 "RoadSurveyReport.cshtml"
   Write(Include("RoadSurveyHead.cshtml"));

#line default
#line hidden
WriteLiteral("\r\n    </head>\r\n    <body>\r\n        <div id=\"content\">\r\n            ");

#line 179 "RoadSurveyReport.cshtml"
       Write(Include("ReportTitle.cshtml", Model.WithParameters(new { Title = Alrinor.Sprout.Reporting.Properties.Resources.RoadSurveyReport_Title })));

#line default
#line hidden
WriteLiteral("\r\n            <hr class=\"section\"/>\r\n            ");

#line 181 "RoadSurveyReport.cshtml"
       Write(Include("JobInfo.cshtml"));

#line default
#line hidden
WriteLiteral("\r\n            <hr class=\"section\"/>\r\n            ");

#line 183 "RoadSurveyReport.cshtml"
       Write(Include("RoadSurveySettings.cshtml", Model.WithParameters(new { StakeoutSettings = stkcfg, UnitSettings = syscfg })));

#line default
#line hidden
WriteLiteral("\r\n");

            
            #line 184 "RoadSurveyReport.cshtml"

    var pointSurveyResults = new Dictionary<Type, IList<PointSurveyResult>>();
    foreach(var point in technicalPoints)
    {
        var result = Model.Content.TechnicalPointToPointSurveyResult[point].FirstOrDefault();
        if (result == null)
        {
            continue;
        }
        Type type = result.GetType();
        if (pointSurveyResults.ContainsKey(type))
        {
            pointSurveyResults[type].Add(result);
        }
        else
        {
            pointSurveyResults.Add(type, new List<PointSurveyResult>() { result });
        }
    }

#line default
#line hidden
            
            #line 200 "RoadSurveyReport.cshtml"
 if(pointSurveyResults.ContainsKey(typeof(ConstructSurveyResult)))
{
   Write(Include("ConstructSurvey.cshtml", Model.WithParameters(new { PointSurveyResults = pointSurveyResults[typeof(ConstructSurveyResult)], StakeoutSettings = stkcfg, UnitSettings = syscfg, InfrastructureSettings = infr })));
}
 if(pointSurveyResults.ContainsKey(typeof(StakeoutSurveyResult)))
{
   Write(Include("StakeoutSurvey.cshtml", Model.WithParameters(new { PointSurveyResults = pointSurveyResults[typeof(StakeoutSurveyResult)], StakeoutSettings = stkcfg, UnitSettings = syscfg, InfrastructureSettings = infr })));
}
 if(pointSurveyResults.ContainsKey(typeof(DesignProfilmiviLorResult)))
{
   Write(Include("DesignProfilmiviLor.cshtml", Model.WithParameters(new { PointSurveyResults = pointSurveyResults[typeof(DesignProfilmiviLorResult)], StakeoutSettings = stkcfg, UnitSettings = syscfg, InfrastructureSettings = infr })));
}
 if(pointSurveyResults.ContainsKey(typeof(ValidationSurveyResult)))
{
   Write(Include("ValidationSurvey.cshtml", Model.WithParameters(new { PointSurveyResults = pointSurveyResults[typeof(ValidationSurveyResult)], StakeoutSettings = stkcfg, UnitSettings = syscfg, InfrastructureSettings = infr })));
}
 if(pointSurveyResults.ContainsKey(typeof(ProfilmiviLorResult)))
{
   Write(Include("ProfilmiviLor.cshtml", Model.WithParameters(new { PointSurveyResults = pointSurveyResults[typeof(ProfilmiviLorResult)], StakeoutSettings = stkcfg, UnitSettings = syscfg, InfrastructureSettings = infr })));
}
 if(pointSurveyResults.ContainsKey(typeof(GlobalSurveyResult)))
{
   Write(Include("GlobalSurvey.cshtml", Model.WithParameters(new { PointSurveyResults = pointSurveyResults[typeof(GlobalSurveyResult)], StakeoutSettings = stkcfg, UnitSettings = syscfg, InfrastructureSettings = infr })));
}

#line default
#line hidden
WriteLiteral("\r\n                                </div>\r\n                            </body>\r\n                        " +
"</html>");

        }
    }
}
#pragma warning restore 1591
