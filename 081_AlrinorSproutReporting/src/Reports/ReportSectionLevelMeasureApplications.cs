#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports
{
    #line hidden
    using System.Collections.Generic;
    using RazorEngine.Templating;
    using Alrinor.Sprout.Utility.Culture;
    using Alrinor.Sprout.Utility.EnumLocalizeExtension;
    using Alrinor.Sprout.Data.String;
    using Alrinor.Sprout.Persistence;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Cache;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Geomatics.Contracts;
    using Alrinor.Sprout.Dom.Windows;
    using Alrinor.Sprout.Data.Unit.Contracts;
    
    #line 1 "..\..\Reports\ReportSectionLevelMeasureApplications.cshtml"
using Alrinor.Sprout.Dom.Level.Applications;
    
    #line default
    #line hidden
    using Alrinor.Sprout.Data.Collection.Contracts;
    using Alrinor.Sprout.Data.Materials.Contracts;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionLevelMeasureApplications : ReportTemplateBase<ReportTemplateModel>
    {
public override void Execute()
{


WriteLiteral("\r\n\r\n");

var measureApplications = Model.DynamicParameters.LevelMeasureApplications as IEnumerable<ILevelMeasureApplication>;
if (measureApplications == null)
{
    measureApplications = ((IQueryCache)Model.Content).LevelMeasureApplications;
}

WriteLiteral("\r\n");

foreach (var levelMeasureApplication in measureApplications)
{
    Write(Include(ReportDomTmpl, Model.WithParameters(new { Content = levelMeasureApplication })));
}


}
}
}
