#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports
{
    using Alrinor.Sprout.Data.Template;
    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using RazorEngine.Templating;
    using Resources = Alrinor.Sprout.Reporting.Properties.Resources;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionCSCSModel : ReportTemplateBase<ReportTemplateModel>
    {
        public override void Execute()
        {
WriteLiteral("\r\n");

ITransformationSet transformationSetSettings = Model.DynamicParameters.TransformationSetSettings;

IUnitSettings settings = Model.DynamicParameters.UnitSettings;

string cscsModelInfoString;

var cscsModel = (ICscsModel)transformationSetSettings.CscsModel;

     if (cscsModel != null)
    {
        cscsModelInfoString = string.Format(
            "<tr><td>{0}:</td><td>{1}</td></tr>",
            Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Section_CSCSModel,
            cscsModel.Name);
    }
    else
    {
        cscsModelInfoString = string.Format(
            "<tr><td>{0}:</td><td>{1}</td></tr>",
            Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Section_CSCSModel,
            Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_None);
    }

WriteLiteral("<table>\r\n    ");

Write(cscsModelInfoString);

WriteLiteral("\r\n</table>\r\n\r\n");

     if (cscsModel != null
        && (cscsModel.ModelKind == CscsModelKind.Grid
            || cscsModel.ModelKind == CscsModelKind.Local))
    {
Write(Include("/Report/CoordinateSystems/SubSections/SubSection_CscsModel_Local.cshtml", Model.WithParameters(new { TransformationSetSettings = transformationSetSettings, UnitSettings = settings })));
    }

WriteLiteral("\r\n");

     if (cscsModel != null
        && (cscsModel.ModelKind == CscsModelKind.ProjectionBased
            || cscsModel.ModelKind == CscsModelKind.Geodetic
            || cscsModel.ModelKind == CscsModelKind.GeoCentric))
    {
Write(Include("/Report/CoordinateSystems/SubSections/SubSection_CscsModel_GeoDetic.cshtml", Model.WithParameters(new { TransformationSetSettings = transformationSetSettings, UnitSettings = settings })));
    }

WriteLiteral("\r\n\r\n\r\n");

        }
    }
}
#pragma warning restore 1591
