using RazorEngine.Templating;
using Alrinor.Sprout.Data.Template;
using Alrinor.Sprout.Reporting.Properties;
using Alrinor.Sprout.Dom.Persistence.Settings;
namespace Alrinor.Sprout.Reporting.Reports
{
#line 1 "ReportSectionProjectionCustomized.cshtml"
using Microsoft.CSharp.RuntimeBinder;

#line default
#line hidden
#line 1 "ReportSectionProjectionCustomized.cshtml"

#line default
#line hidden
#line 2 "ReportSectionProjectionCustomized.cshtml"

#line default
#line hidden
#line 3 "ReportSectionProjectionCustomized.cshtml"

#line default
#line hidden
#line 4 "ReportSectionProjectionCustomized.cshtml"

#line default
#line hidden

#line 5 "ReportSectionProjectionCustomized.cshtml"
using RazorEngine.Templating;

#line default
#line hidden

#line 6 "ReportSectionProjectionCustomized.cshtml"
using Alrinor.Sprout.Data.Template;

#line default
#line hidden

#line 7 "ReportSectionProjectionCustomized.cshtml"

#line default
#line hidden

#line 8 "ReportSectionProjectionCustomized.cshtml"
using Alrinor.Sprout.Reporting.Properties;

#line default
#line hidden

#line 9 "ReportSectionProjectionCustomized.cshtml"
using Alrinor.Sprout.Dom.Persistence.Settings;

#line default
#line hidden
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
    
    #line 10 "ReportSectionProjectionCustomized.cshtml"

#line default
#line hidden

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Generated RazorGenerator class", Scope = "type")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionProjectionCustomized : ReportTemplateBase<ReportTemplateModel>
    {
        public override void Execute()
        {
            this.WriteLiteral("");

            this.WriteLiteral("");

#line 13 "ReportSectionProjectionCustomized.cshtml"
  
    ITransformationSet transformationSet = Model.DynamicParameters.TransformationSet;
    IUnitSettings unitSettings = Model.DynamicParameters.UnitSettings;
    IProjection projection = transformationSet.Projection;
    var projectionParam = projection.ProjectionParam;
    var title = string.Format("", Reporting.Properties.Resources.CoordinateSystemsReport_Section_Projection, projection.Name);

#line default
#line hidden
            this.WriteLiteral("\r\n");

#line 18 "ReportSectionProjectionCustomized.cshtml"
Write(Reporting.Properties.Resources.CoordinateSystemsReport_Projection_Type);

#line default
#line hidden
            this.WriteLiteral(" : ");

#line 18 "ReportSectionProjectionCustomized.cshtml"
                                                                          Write(Reporting.Properties.Resources.CoordinateSystemsReport_Projection_Type_Customized);

#line default
#line hidden
            this.WriteLiteral("</h1>\r\n");

#line 31 "ReportSectionProjectionCustomized.cshtml"

#line default
#line hidden

        }
    }
}
#pragma warning restore 1591
