namespace Alrinor.Sprout.Reporting.Reports
{
    using System.Collections.Generic;
    using RazorEngine.Templating;
    using Alrinor.Sprout.Extensions;
    using Dom.Features;
    using Alrinor.Sprout.Dom.Cache;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionSurfaces : ReportTemplateBase<ReportTemplateModel>
    {
        public override void Execute()
        {
WriteLiteral("\r\n");

  

foreach (var surface in (IEnumerable<ISurface>)(((IDictionary<string, object>)Model.Parameters).ContainsKey("Surfaces") ? Model.DynamicParameters.Surfaces : ((IQueryCache)Model.Content).Surfaces))
{

Write(Include("ReportSectionSurface", Model.WithParameters(new { Surface = surface })));

}

        }
    }
}
