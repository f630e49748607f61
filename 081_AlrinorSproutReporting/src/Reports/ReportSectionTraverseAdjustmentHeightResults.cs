using System;
using System.Linq;
using Alrinor.Sprout.Data.Template;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Reporting.Properties;
using RazorEngine.Templating;

namespace Alrinor.Sprout.Reporting.Reports
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionTraverseAdjustmentHeightResults : ReportTemplateBase<ReportTemplateModel>
    {
        public override void Execute()
        {
WriteLiteral("\r\n");



WriteLiteral("  <h1 class=\"section-title-header\">Traverse Adjustment Height Results</h1>\r\n");



            var traverseApplication = (TPSTraverseApplication)((dynamic)Model.DynamicParameters).TraverseApplication;
            var traverseSetups = traverseApplication.TraverseSetups.OfType<TPSTraverseSetup>().ToList();
            var settings = ((ProjectSettings)Model.ProjectSettings).UnitSettings;
WriteLiteral("  <div class=\"section-table-wrapper\">\r\n    <table class=\"data-grid\">\r\n      <tr>\r\n        <th class=\"text-center\">");



Write(Resources.TraverseReport_Point);

WriteLiteral("</th>\r\n        <th>");



Write(Model.OrdinateProvider.ThirdHeader);

WriteLiteral("</th>\r\n        <th>");



Write(Abbreviation.ForDistance);

WriteLiteral("&nbsp;");



Write(Resources.TraverseReport_DeltaHeight);

WriteLiteral("</th>\r\n        <th>");



Write(Abbreviation.ForDistance);

WriteLiteral("&nbsp;");



Write(Resources.TraverseReport_NewHeight);

WriteLiteral("</th>\r\n        <th>");



Write(Abbreviation.ForDistance);

WriteLiteral("&nbsp;");



Write(Resources.TraverseReport_PointRole);

WriteLiteral("</th>\r\n      </tr>\r\n");



            foreach (var traverseSetup in traverseSetups)
            {
WriteLiteral("        <tr>\r\n          <th>\r\n");



            if (traverseSetup.InstrumentSetup == null)
            {
WriteLiteral("            ");




Write(Traverse.UnknownTraverseSetup);

WriteLiteral("\r\n");

            }
            else
            {
WriteLiteral("            ");




Write(Alrinor.Sprout.Dom.TechnicalPointExtensions.PointId(traverseSetup.StationSource));

WriteLiteral("\r\n");

            }


            if (traverseSetup.Result == null)
            {
WriteLiteral("          </th>\r\n          <td>\r\n            ");



Write("-");

WriteLiteral("\r\n");



WriteLiteral("          </td>\r\n          <td>\r\n            ");



Write("-");

WriteLiteral("\r\n");



WriteLiteral("          </td>\r\n          <td>\r\n            ");



Write("-");

WriteLiteral("\r\n");



WriteLiteral("          </td>\r\n          <td>\r\n            ");



Write("-");

WriteLiteral("\r\n");

            }
            else
            {
            var deltaOrdinate3rd = Traverse.CalculateRelativeDifferenceDeltaOrdinateThird(traverseSetup, traverseApplication);

            var heightResidual = traverseApplication.Parameter.HeightResidual;

            var deltaCssClass = "text-right";
            if (!double.IsNaN(deltaOrdinate3rd) && !double.IsNaN(heightResidual) && System.Math.Abs(deltaOrdinate3rd) > System.Math.Abs(heightResidual))
            {
                deltaCssClass = "text-right text-danger";
            }

WriteLiteral("          </th>\r\n          <td>\r\n            ");




            Write(Format.AsDistance(Model.OrdinateProvider.GetThirdValue(traverseSetup.Result.AdjustedPoint.DataSource, traverseSetup.Result.PreliminaryPosition), settings.DistanceUnit, settings.DistanceUnitPrecision));

WriteLiteral("\r\n");



WriteLiteral("          </td>\r\n          <td class=\"");



WriteLiteral(deltaCssClass);

WriteLiteral("\">\r\n            ");



Write(Format.AsDistance(deltaOrdinate3rd, settings.DistanceUnit, settings.DistanceUnitPrecision));

WriteLiteral("\r\n");



WriteLiteral("          </td>\r\n          <td>\r\n            ");



            Write(Format.AsDistance(Model.OrdinateProvider.GetThirdValue(traverseSetup.Result.AdjustedPoint), settings.DistanceUnit, settings.DistanceUnitPrecision));

WriteLiteral("\r\n");



WriteLiteral("          </td>\r\n          <td>\r\n            ");




            Write(Format.AsEnum(traverseSetup.Result.AdjustedPoint.PointRole));



WriteLiteral("\r\n");

            }

WriteLiteral("          </td>\r\n        </tr>\r\n");

            }

WriteLiteral("    </table>\r\n  </div>\r\n");

        }
    }
}
