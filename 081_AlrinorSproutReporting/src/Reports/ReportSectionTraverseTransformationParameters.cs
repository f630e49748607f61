using System.CodeDom.Compiler;
using RazorEngine.Templating;
using Alrinor.Sprout.Reporting;

namespace Alrinor.Sprout.Reporting.Reports
{
    [GeneratedCode("RazorGenerator", "2.0.0.0")]
    public class ReportSectionTraverseTransformationParameters : ReportTemplateBase<ReportTemplateModel>
    {
#line hidden
        public override void Execute()
        {
            WriteLiteral("\r\n");
            WriteLiteral("\r\n");

            Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseApplication traverseApplication = Model.DynamicParameters.Result;
            if (traverseApplication == null || traverseApplication.Result == null)
                return;
            var helmert = traverseApplication.Result.Transformation as Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IHelmertXYH;
            Alrinor.Sprout.Dom.Persistence.Settings.IUnitSettings unitSettings = Model.ProjectSettings.UnitSettings;
            if (helmert == null)
                return;

            var firstOrdinate = Model.OrdinateProvider.CoordinateOrder == Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder.XY ? helmert.Shift.X : helmert.Shift.Y;
            var secondOrdinate = Model.OrdinateProvider.CoordinateOrder == Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder.XY ? helmert.Shift.Y : helmert.Shift.X;

            WriteLiteral("<div id=\"mt_traverse_transformationparameters\">\r\n    <h2>");
            Write(Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_TransformationParameters);
            WriteLiteral("</h2>\r\n    <table>\r\n    <tr>\r\n        <td class=\"cf_header\">");
            Write(Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_Delta);
            Write(Model.OrdinateProvider.FirstHeader);
            WriteLiteral("</td>\r\n        <td class=\"cf_cell_right\">");
            Write(Format.AsDistance(firstOrdinate, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true));
            WriteLiteral("</td>\r\n    </tr>\r\n    <tr>\r\n        <td class=\"cf_header\">");
            Write(Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_Delta);
            Write(Model.OrdinateProvider.SecondHeader);
            WriteLiteral("</td>\r\n        <td class=\"cf_cell_right\">");
            Write(Format.AsDistance(secondOrdinate, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true));
            WriteLiteral("</td>\r\n    </tr>\r\n    <tr>\r\n        <td class=\"cf_header\">");
            Write(Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_Delta);
            Write(Model.OrdinateProvider.ThirdHeader);
            WriteLiteral("</td>\r\n        <td class=\"cf_cell_right\">");
            Write(Format.AsDistance(helmert.HeightShift, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true));
            WriteLiteral("</td>\r\n    </tr>\r\n    <tr>\r\n        <td class=\"cf_header\">");
            Write(Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_Rotation);
            WriteLiteral("</td>\r\n        <td class=\"cf_cell_right\">");
            Write(Format.AsAngle(helmert.Rotation, unitSettings.AngularUnit, unitSettings.AngularUnitPrecision, true));
            WriteLiteral("</td>\r\n    </tr>\r\n    </table>\r\n\r\n</div>");
        }
    }
}
