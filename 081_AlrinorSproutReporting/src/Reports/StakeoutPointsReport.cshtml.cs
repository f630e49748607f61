#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports
{
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Reporting.Properties;

    /// <summary>
    /// Basic Stakeout Points report template
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
	#line default
	#line hidden
    public class StakeoutPointsReport : ReportTemplateBase<Alrinor.Sprout.Reporting.ReportTemplateModel>
    {
#line hidden
        #pragma warning disable 0649
        internal static StakeoutPointsReport __razor_template;
        #pragma warning restore 0649
        public override void Execute()
        {
WriteLiteral("\r\n");

            
            #line 3 "StakeoutPointsReport.cshtml"
 
                var stakeoutPoints = Model.DynamicParameters.StakeoutPoints as IEnumerable<ITechnicalPoint>;
                if (stakeoutPoints == null || stakeoutPoints.Any(tp => tp.IsStaked()) == false)
                {
                    stakeoutPoints = ((Alrinor.Sprout.Dom.Cache.IQueryCache)Model.Content).LibraryTechnicalPoints.Where(tp => tp.IsStaked());
                }

            
            #line default
            #line hidden

            
            #line 10 "StakeoutPointsReport.cshtml"
             
                var units = Model.DynamicParameters.Units as Alrinor.Sprout.Dom.Persistence.Settings.IUnitSettings;

            
            #line default
            #line hidden

            
            #line 13 "StakeoutPointsReport.cshtml"
             
                var settings = Model.DynamicParameters.Settings as Alrinor.Sprout.Dom.Persistence.Settings.IStakeoutSettings;

            
            #line default
            #line hidden

WriteLiteral("\r\n<html>\r\n<head>\r\n    <title>");

            #line 18 "StakeoutPointsReport.cshtml"
          Write(Resources.StakeoutPointsReport_Title);

            
            #line default
            #line hidden
WriteLiteral("</title>\r\n");

            
            #line 19 "StakeoutPointsReport.cshtml"
Write(Include("../Templates/Style.cshtml"));

            
            #line default
            #line hidden
WriteLiteral("\r\n</head>\r\n<body>\r\n");

            
            #line 22 "StakeoutPointsReport.cshtml"
Write(Include("../Templates/ReportTitle.cshtml", Model.WithParameters(new { Title = Resources.StakeoutPointsReport_Title })));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 23 "StakeoutPointsReport.cshtml"
Write(Include("../Templates/ReportInfo.cshtml"));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 24 "StakeoutPointsReport.cshtml"
Write(Include("../Templates/BasicTable.cshtml", Model.WithParameters(new { StakeoutPoints = stakeoutPoints, Units = units, Settings = settings })));

            
            #line default
            #line hidden
WriteLiteral("\r\n</body>\r\n</html>");

        }
    }
}
#pragma warning restore 1591
