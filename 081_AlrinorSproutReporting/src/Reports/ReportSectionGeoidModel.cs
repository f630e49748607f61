#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports
{
    using Alrinor.Sprout.Data.Template;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using RazorEngine.Templating;
    using Resources = Alrinor.Sprout.Reporting.Properties.Resources;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionGeoidModel : ReportTemplateBase<ReportTemplateModel>
    {
        public override void Execute()
        {
WriteLiteral("\r\n");

WriteLiteral("\r\n");

ITransformationSet transformationSetSettings = Model.DynamicParameters.TransformationSetSettings;

IUnitSettings settings = Model.DynamicParameters.UnitSettings;

string modelInfoString;

var geoidModel = transformationSetSettings.GeoidModel;

     if (geoidModel != null)
    {
        modelInfoString = string.Format(
            "<tr><td>{0}:</td><td>{1}</td></tr>",
            Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Section_GeoidModel,
            geoidModel.Name);
    }
    else
    {
        modelInfoString = string.Format(
            "<tr><td>{0}:</td><td>{1}</td></tr>",
            Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Section_GeoidModel,
            Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_None);
    }

WriteLiteral("<table>\r\n    ");

Write(modelInfoString);

WriteLiteral("\r\n</table>\r\n");

     if (geoidModel != null
        && (geoidModel.CoordinateSystem == CoordinateSystemKind.Ellipsoidal
            || geoidModel.CoordinateSystem == CoordinateSystemKind.Cartesian))
    {
Write(Include("/Report/CoordinateSystems/SubSections/SubSection_GeoidModel_Geodetic.cshtml", Model.WithParameters(new { TransformationSetSettings = transformationSetSettings, UnitSettings = settings })));
    }

WriteLiteral("\r\n");

     if (geoidModel != null && geoidModel.CoordinateSystem == CoordinateSystemKind.Local)
    {
Write(Include("/Report/CoordinateSystems/SubSections/SubSection_GeoidModel_Grid.cshtml", Model.WithParameters(new { TransformationSetSettings = transformationSetSettings, UnitSettings = settings })));
    }

WriteLiteral("\r\n\r\n\r\n");

        }
    }
}
#pragma warning restore 1591
