#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports
{
    #line hidden
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    
    #line 1 "C:\GitSprout\Reporting\ReportTemplates\RoadSurvey\ReportSectionRoadSurvey.cshtml"
    using Alrinor.Sprout.Data;
    
    #line default
    #line hidden
    using Alrinor.Sprout.Data.Template;
    
    #line 2 "C:\GitSprout\Reporting\ReportTemplates\RoadSurvey\ReportSectionRoadSurvey.cshtml"
    using Alrinor.Sprout.Dom;
    
    #line default
    #line hidden
    using Alrinor.Sprout.Dom.Cache;
    
    #line 3 "C:\GitSprout\Reporting\ReportTemplates\RoadSurvey\ReportSectionRoadSurvey.cshtml"
    using Alrinor.Sprout.Dom.Common;
    
    #line 4 "C:\GitSprout\Reporting\ReportTemplates\RoadSurvey\ReportSectionRoadSurvey.cshtml"
    using Alrinor.Sprout.Dom.Persistence;
    
    #line default
    #line hidden
    using Alrinor.Sprout.Dom.Persistence.Settings;
    
    #line default
    #line hidden
    
    #line 5 "C:\GitSprout\Reporting\ReportTemplates\RoadSurvey\ReportSectionRoadSurvey.cshtml"
    using Alrinor.Sprout.Dom.Stakeout.Applications;
    
    #line default
    #line hidden
    
    #line 6 "C:\GitSprout\Reporting\ReportTemplates\RoadSurvey\ReportSectionRoadSurvey.cshtml"
    using Alrinor.Sprout.Geometry;
    
    #line default
    #line hidden
    
    #line 7 "C:\GitSprout\Reporting\ReportTemplates\RoadSurvey\ReportSectionRoadSurvey.cshtml"
    using Alrinor.Sprout.Geomatics.CoordinateSystems;
    
    #line default
    #line hidden
    
    #line 8 "C:\GitSprout\Reporting\ReportTemplates\RoadSurvey\ReportSectionRoadSurvey.cshtml"
    using Alrinor.Sprout.Geomatics.Math;
    
    #line default
    #line hidden
    
    #line 9 "C:\GitSprout\Reporting\ReportTemplates\RoadSurvey\ReportSectionRoadSurvey.cshtml"
    using Alrinor.Sprout.Modularity;
    
    #line default
    #line hidden
    
    #line 10 "C:\GitSprout\Reporting\ReportTemplates\RoadSurvey\ReportSectionRoadSurvey.cshtml"
    using Alrinor.Sprout.Reporting.Extensions;
    
    #line default
    #line hidden
    
    #line 11 "C:\GitSprout\Reporting\ReportTemplates\RoadSurvey\ReportSectionRoadSurvey.cshtml"
    using Alrinor.Sprout.Workspace.Messaging;
    
    #line default
    #line hidden
    
    #line 12 "C:\GitSprout\Reporting\ReportTemplates\RoadSurvey\ReportSectionRoadSurvey.cshtml"
    using RazorEngine.Templating;
    
    #line default
    #line hidden
    using RazorEngine;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionRoadSurvey : ReportTemplateBase<ReportTemplateModel>
    {
#line hidden

        public ReportSectionRoadSurvey()
        {
        }

        public override void Execute()
        {
WriteLiteral("\r\n");

    var technicalPoints = Model.DynamicParameters.TechnicalPoints as IEnumerable<ITechnicalPoint>;
    var unitSettings = Model.DynamicParameters.UnitSettings as IUnitSettings;
    var stakeoutSettings = Model.DynamicParameters.StakeoutSettings as IStakeoutSettings;
    var infrastructureSettings = Model.DynamicParameters.InfrastructureSettings as IInfrastructureSettings;

WriteLiteral("\r\n");

Write(Include("ReportSectionRoadSurvey_Header", Model.WithParameters(new
                                           {
                                               StakeoutSettings = stakeoutSettings,
                                               UnitSettings = unitSettings,
                                           })));

WriteLiteral("<br>\r\n");

    // Group PointSurveyResults by the type of representation that is used to generate them
    var pointSurveyResultsByRepresentation = new Dictionary<Type, IList<PointSurveyResult>>();
    foreach (var point in technicalPoints) {
        PointSurveyResult pointSurveyResult = ((IQueryCache)Model.Content).TechnicalPointToPointSurveyResult[point].FirstOrDefault();
        if (pointSurveyResult == null)
            continue;
        var representationType = pointSurveyResult.GetType();
        if (!pointSurveyResultsByRepresentation.ContainsKey(representationType))
            pointSurveyResultsByRepresentation.Add(representationType, new List<PointSurveyResult>());
        pointSurveyResultsByRepresentation[representationType].Add(pointSurveyResult);
    }

    if (pointSurveyResultsByRepresentation.ContainsKey(typeof(PointTracmiviLorResult)))
    {
Write(Include("ReportSectionRoadSurvey_PointTrace_SurveyResults", Model.WithParameters(new
                                                                      {
                                                                          SurveyResults = pointSurveyResultsByRepresentation[typeof(PointTracmiviLorResult)],
                                                                          StakeoutSettings = stakeoutSettings,
                                                                          UnitSettings = unitSettings,
                                                                          InfrastructureSettings = infrastructureSettings,
                                                                      })));
    }

    if (pointSurveyResultsByRepresentation.ContainsKey(typeof(TerrainSurveyResult)))
    {
Write(Include("ReportSectionRoadSurvey_Terrain_SurveyResults", Model.WithParameters(new
                                                                   {
                                                                       SurveyResults = pointSurveyResultsByRepresentation[typeof(TerrainSurveyResult)],
                                                                       StakeoutSettings = stakeoutSettings,
                                                                       UnitSettings = unitSettings,
                                                                       InfrastructureSettings = infrastructureSettings,
                                                                   })));
    }

    if (pointSurveyResultsByRepresentation.ContainsKey(typeof(RoadPointSurveyResult)))
    {
Write(Include("ReportSectionRoadSurvey_RoadPoint_SurveyResults", Model.WithParameters(new
                                                                     {
                                                                         SurveyResults = pointSurveyResultsByRepresentation[typeof(RoadPointSurveyResult)],
                                                                         StakeoutSettings = stakeoutSettings,
                                                                         UnitSettings = unitSettings,
                                                                         InfrastructureSettings = infrastructureSettings,
                                                                     })));
    }

    if (pointSurveyResultsByRepresentation.ContainsKey(typeof(PostProcessedPointResult)))
    {
Write(Include("ReportSectionRoadSurvey_PostProcessed_SurveyResults", Model.WithParameters(new
                                                                         {
                                                                             SurveyResults = pointSurveyResultsByRepresentation[typeof(PostProcessedPointResult)],
                                                                             StakeoutSettings = stakeoutSettings,
                                                                             UnitSettings = unitSettings,
                                                                             InfrastructureSettings = infrastructureSettings,
                                                                         })));
    }

    if (pointSurveyResultsByRepresentation.ContainsKey(typeof(CrossSectionSurveyResult)))
    {
Write(Include("ReportSectionRoadSurvey_CrossSection_SurveyResults", Model.WithParameters(new
                                                                        {
                                                                            SurveyResults = pointSurveyResultsByRepresentation[typeof(CrossSectionSurveyResult)],
                                                                            StakeoutSettings = stakeoutSettings,
                                                                            UnitSettings = unitSettings,
                                                                            InfrastructureSettings = infrastructureSettings,
                                                                        })));
    }

    if (pointSurveyResultsByRepresentation.ContainsKey(typeof(SlopmiviLorResult)))
    {
Write(Include("ReportSectionRoadSurvey_Slope_SurveyResults", Model.WithParameters(new
                                                                 {
                                                                     SurveyResults = pointSurveyResultsByRepresentation[typeof(SlopmiviLorResult)],
                                                                     StakeoutSettings = stakeoutSettings,
                                                                     UnitSettings = unitSettings,
                                                                     InfrastructureSettings = infrastructureSettings,
                                                                 })));
    }

#line default
#line hidden
WriteLiteral("\r\n");

        }
    }
}
#pragma warning restore 1591
