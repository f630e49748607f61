#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports
{
    #line hidden
    using RazorEngine;
    using RazorEngine.Templating;
    using Alrinor.Sprout.Data.Template;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Dom.Stakeout.Applications;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Pcl;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Workspace.Project;
    using Alrinor.Sprout.Extensions;

    
    #line 1 "..\..\Reports\ReportSectionRoadStringlineStakeoutResult.cshtml"

#line default
#line hidden
    
    #line 2 "..\..\Reports\ReportSectionRoadStringlineStakeoutResult.cshtml"

#line default
#line hidden
    
    #line 3 "..\..\Reports\ReportSectionRoadStringlineStakeoutResult.cshtml"
using Alrinor.Sprout.Dom;

#line default
#line hidden
    
    #line 4 "..\..\Reports\ReportSectionRoadStringlineStakeoutResult.cshtml"
using Alrinor.Sprout.Dom.Extended;

#line default
#line hidden
    
    #line 5 "..\..\Reports\ReportSectionRoadStringlineStakeoutResult.cshtml"
using Alrinor.Sprout.Dom.Persistence.Settings;

#line default
#line hidden
    
    #line 6 "..\..\Reports\ReportSectionRoadStringlineStakeoutResult.cshtml"
using Alrinor.Sprout.Dom.Stakeout;

#line default
#line hidden
    
    #line 7 "..\..\Reports\ReportSectionRoadStringlineStakeoutResult.cshtml"
using Alrinor.Sprout.Dom.Stakeout.Applications;

#line default
#line hidden
    
    #line 8 "..\..\Reports\ReportSectionRoadStringlineStakeoutResult.cshtml"
using Alrinor.Sprout.Data.Template;

#line default
#line hidden
    
    #line 9 "..\..\Reports\ReportSectionRoadStringlineStakeoutResult.cshtml"
using Alrinor.Sprout.Extensions;

#line default
#line hidden
    
    #line 10 "..\..\Reports\ReportSectionRoadStringlineStakeoutResult.cshtml"
using Alrinor.Sprout.Math;

#line default
#line hidden
    
    #line 11 "..\..\Reports\ReportSectionRoadStringlineStakeoutResult.cshtml"
using Alrinor.Sprout.Math.Units;

#line default
#line hidden
    
    #line 12 "..\..\Reports\ReportSectionRoadStringlineStakeoutResult.cshtml"
using Alrinor.Sprout.Model;

#line default
#line hidden
    
    #line 13 "..\..\Reports\ReportSectionRoadStringlineStakeoutResult.cshtml"
using Alrinor.Sprout.Reporting.Properties;

#line default
#line hidden
    
    #line 14 "..\..\Reports\ReportSectionRoadStringlineStakeoutResult.cshtml"
using Alrinor.Sprout.Utility;

#line default
#line hidden
    
    #line 15 "..\..\Reports\ReportSectionRoadStringlineStakeoutResult.cshtml"
using Alrinor.Sprout.Workspace.Project;

#line default
#line hidden
    
    #line 16 "..\..\Reports\ReportSectionRoadStringlineStakeoutResult.cshtml"
using Alrinor.Sprout.Dom.Coding;

#line default
#line hidden
    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionRoadStringlineStakeoutResult : ReportTemplateBase<ReportTemplateModel>
    {
public ReportSectionRoadStringlineStakeoutResult()
{
}
    }
}
#pragma warning restore 1591
