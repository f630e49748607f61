namespace Alrinor.Sprout.Reporting.Reports {
    #pragma warning disable 1591
    
    #line hidden
    using System;
    using System.Collections.Generic;
    using System.Linq;
    
    #line 3 "..\..\Views\ReportSectionStakeout.cshtml"
    using Alrinor.Sprout.Dom;
    
    #line default
    #line hidden
    #line 2 "..\..\Views\ReportSectionStakeout.cshtml"
    using RazorEngine.Templating;
    
    #line default
    #line hidden
    #line 5 "..\..\Views\ReportSectionStakeout.cshtml"
    using Alrinor.Sprout.Dom.Cache;
    
    #line default
    #line hidden
    
    #line 14 "..\..\Views\ReportSectionStakeout.cshtml"
    using Alrinor.Sprout.Dom.Stakeout.Applications;
    
    #line default
    #line hidden
    
    #line 19 "..\..\Views\ReportSectionStakeout.cshtml"
    using Alrinor.Sprout.Dom.Persistence.Settings;
    
    #line default
    #line hidden
    
    #line 20 "..\..\Views\ReportSectionStakeout.cshtml"
    using Alrinor.Sprout.Data.Template;
    
    #line default
    #line hidden
    
    #line 22 "..\..\Views\ReportSectionStakeout.cshtml"
    using Alrinor.Sprout.Model;
    
    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCode("RazorGenerator", "2.0.0.0")]
    public class ReportSectionStakeout : ReportTemplateBase<ReportTemplateModel>
    {
#line hidden

        #line 36 "..\..\Views\ReportSectionStakeout.cshtml"
  
    #region Private Methods

    private static void GetStakedPointVisibilityInfo(object stakeoutParameter, out bool hasPositionDifferenceInfo, 
                                               out bool hasChainageAndOffsetInfo, out bool hasSlopeInfo)
    {
        hasPositionDifferenceInfo = true;
        hasChainageAndOffsetInfo = false;
        hasSlopeInfo = false;
        if (stakeoutParameter == null)
        {
            return;
        }

        if (stakeoutParameter is IStakeoutReferenceFeatureParameter)
        {
            hasChainageAndOffsetInfo = true;
            hasSlopeInfo = true;
            return;
        }

        var stakeoutLineSegmentParameter = stakeoutParameter as IStakeoutLineSegmentParameter;
        if (stakeoutLineSegmentParameter != null)
        {
            if (!string.IsNullOrEmpty(stakeoutLineSegmentParameter.StartPointId) && !string.IsNullOrEmpty(stakeoutLineSegmentParameter.EndPointId))
            {
                hasSlopeInfo = true;
            }

            hasChainageAndOffsetInfo = true;
            return;
        }

        if (stakeoutParameter is IStakeoutArcParameter)
        {
            hasChainageAndOffsetInfo = true;
            hasSlopeInfo = true;
            return;
        }

        var stakeoutPointParameter = stakeoutParameter as IStakeoutPointParameter;
        if (stakeoutPointParameter != null)
        {
            if (!string.IsNullOrEmpty(stakeoutPointParameter.DTMJobName))
            {
                hasPositionDifferenceInfo = false;
            }
        }
    }
 
    #endregion


    public override void Execute()
    {
                WriteLiteral("\r\n");

                
                #line 415 "..\..\Views\ReportSectionStakeout.cshtml"
var stakedPoints = Model.DynamicParameters.StakeoutExecutedPoints as IEnumerable<ITechnicalPoint>;
var unitSettings = Model.DynamicParameters.UnitSetting as IUnitSettings;
var stakeoutSetting = Model.DynamicParameters.ReportSetting as IStakeoutSettings;

#line default
#line hidden
                WriteLiteral("\r\n");

                WriteLiteral("\r\n\r\n");

Write(Include("ReportSectionStakeout/StakeoutSettings.cshtml", Model.WithParameters(new { stakeoutSetting, unitSettings })));

                WriteLiteral("\r\n");

var resultGroupedByStakeoutApplication = stakedPoints.GroupBy<ITechnicalPoint, IStakeoutApplication>(stakedPoint => Model.Content.TechnicalPointToStakeoutApplication[stakedPoint]
                                                                           .FirstOrDefault(), EntityIdComparer<IStakeoutApplication>.Instance)
                                                 .Where(g => g.Key != null)
                                                 .OrderBy(g => g.Key.DateTime)
                                                 .ToDictionary(g => g.Key, 
                                                               g => g.OrderBy(tp => tp.DateTime).ToList(), 
                                                               EntityIdComparer<IStakeoutApplication>.Instance);

bool hasPositionDifferenceInfo;
bool hasChainageAndOffsetInfo;
bool hasSlopeInfo;

#line default
#line hidden

        #line 443 "..\..\Views\ReportSectionStakeout.cshtml"
 foreach (var result in resultGroupedByStakeoutApplication)
{
    var stakeoutApplication = result.Key;
    if (stakeoutApplication == null)
    {
        continue;
    }

    var stakedPointsOfApplication = result.Value;
    if (stakedPointsOfApplication == null || stakedPointsOfApplication.Count == 0)
    {
        continue;
    }

    GetStakedPointVisibilityInfo(stakeoutApplication.Parameter, out hasPositionDifferenceInfo, 
                                 out hasChainageAndOffsetInfo, out hasSlopeInfo);

#line default
#line hidden

        #line 448 "..\..\Views\ReportSectionStakeout.cshtml"
Write(Include("ReportSectionStakeout/StakeoutApplicationSummary.cshtml", Model.WithParameters(new 
{
             stakeoutApplication, unitSettings
})));

#line default
#line hidden

        #line 449 "..\..\Views\ReportSectionStakeout.cshtml"
     Write(Include("ReportSectionStakeout/ReportSectionStakeout.StakedPointTable.cshtml", Model.WithParameters(new 
{
             stakedPointsOfApplication, stakeoutApplication, stakeoutSetting, unitSettings, 
             hasPositionDifferenceInfo, hasChainageAndOffsetInfo, hasSlopeInfo
})));

#line default
#line hidden

        #line 450 "..\..\Views\ReportSectionStakeout.cshtml"
                                  
}

#line default
#line hidden
WriteLiteral("\r\n");

        }
    }
}
#pragma warning restore 1591
