namespace Alrinor.Sprout.Reporting.Reports
{
    using Extensions;
    using RazorEngine.Templating;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Data.Template;
    using Alrinor.Sprout.Dom.Level;
    using Alrinor.Sprout.Dom.Level.Applications;

#line 1 "ReportSectionLevelLines.cshtml"
    using Alrinor.Sprout.Dom;

#line default
#line hidden

    [GeneratedCode("RazorGenerator", "2.0.0.0")]
    public class ReportSectionLevelLines : ReportTemplateBase<ReportTemplateModel>
    {
#line hidden

        public override void Execute()
        {
            WriteLiteral("\r\n\r\n");

#line 5 "ReportSectionLevelLines.cshtml"
  
    var lineApps = Model.DynamicParameters.levelLineApps as IEnumerable<ILevelLineApplication>;
    if (lineApps == null)
    {
        lineApps = Model.Content.LevelLineApplications;
    }


#line default
#line hidden
            WriteLiteral("\r\n\r\n");


#line 12 "ReportSectionLevelLines.cshtml"
 foreach (ILevelLineApplication lineApp in lineApps)
{

#line default
#line hidden
            Write(
#line 13 "ReportSectionLevelLines.cshtml"
     Include("ReportSectionLevelLine", Model.WithParameters(new { levelLineApp = lineApp }))
    
#line default
#line hidden
            );


#line 14 "ReportSectionLevelLines.cshtml"
}

#line default
#line hidden
        }
    }
}
#pragma warning restore 1591
