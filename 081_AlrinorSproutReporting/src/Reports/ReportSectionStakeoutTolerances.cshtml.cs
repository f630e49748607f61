#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports
{
    using Alrinor.Sprout.Reporting.Properties;

    #line hidden
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionStakeoutTolerances : ReportTemplateBase<ReportTemplateModel>
    {
#line hidden

        public override void Execute()
        {
WriteLiteral("\r\n");

            Alrinor.Sprout.Dom.Persistence.Settings.IUnitSettings settings = this.Model.DynamicParameters.UnitSettings as Alrinor.Sprout.Dom.Persistence.Settings.IUnitSettings;

            var tolerance = this.Model.DynamicParameters.StakeoutSettings as Alrinor.Sprout.Dom.Persistence.Settings.IStakeoutSettings;

            var coordinateOrder = this.Model.OrdinateProvider?.CoordinateOrder ?? Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder.EastingNorthing;

            var isEastingNorthingOrder = coordinateOrder == Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder.EastingNorthing;

WriteLiteral("\r\n    <p>");

  Write(Resources.StakeoutPointsReport_TolerancesSettings);

WriteLiteral("</p>\r\n    <table class=\"report-table\" style=\"width:100%;\">\r\n        <tr class=\"vsmall-pre\">\r\n");

     if (isEastingNorthingOrder) {

WriteLiteral("            <td>");

  Write(Resources.StakeoutPointsReport_Delta);
  Write(Resources.StakeoutPointsReport_Easting);

WriteLiteral("</td>\r\n");
WriteLiteral("            <td>");

  Write(Format.AsDistance(tolerance.EastingTolerance, settings.DistanceUnit, settings.DistanceUnitPrecision));

WriteLiteral("</td>\r\n");

     } else {

WriteLiteral("            <td>");

  Write(Resources.StakeoutPointsReport_Delta);
  Write(Resources.StakeoutPointsReport_Northing);

WriteLiteral("</td>\r\n");
WriteLiteral("            <td>");

  Write(Format.AsDistance(tolerance.NorthingTolerance, settings.DistanceUnit, settings.DistanceUnitPrecision));

WriteLiteral("</td>\r\n");

     }

WriteLiteral("            <td><b>");

  Write(Resources.StakeoutPointsReport_Delta);
  Write(Resources.StakeoutPointsReport_2D);

WriteLiteral("</b></td>\r\n            <td>");

  Write(Format.AsDistance(tolerance.HorizontalDistanceTolerance, settings.DistanceUnit, settings.DistanceUnitPrecision));

WriteLiteral("</td>\r\n        </tr>\r\n        <tr class=\"vsmall-pre\">\r\n");

     if (isEastingNorthingOrder) {

WriteLiteral("            <td>");

  Write(Resources.StakeoutPointsReport_Delta);
  Write(Resources.StakeoutPointsReport_Northing);

WriteLiteral("</td>\r\n");
WriteLiteral("            <td>");

  Write(Format.AsDistance(tolerance.NorthingTolerance, settings.DistanceUnit, settings.DistanceUnitPrecision));

WriteLiteral("</td>\r\n");

     } else {

WriteLiteral("            <td>");

  Write(Resources.StakeoutPointsReport_Delta);
  Write(Resources.StakeoutPointsReport_Easting);

WriteLiteral("</td>\r\n");
WriteLiteral("            <td>");

  Write(Format.AsDistance(tolerance.EastingTolerance, settings.DistanceUnit, settings.DistanceUnitPrecision));

WriteLiteral("</td>\r\n");

     }

WriteLiteral("            <td><b>");

  Write(Resources.StakeoutPointsReport_Delta);
  Write(Resources.StakeoutPointsReport_3D);

WriteLiteral("</b></td>\r\n            <td>");

  Write(Format.AsDistance(tolerance.SlopeDistanceTolerance, settings.DistanceUnit, settings.DistanceUnitPrecision));

WriteLiteral("</td>\r\n        </tr>\r\n        <tr class=\"vsmall-pre\">\r\n            <td><b>");

  Write(Resources.StakeoutPointsReport_Delta);
  Write(Resources.StakeoutPointsReport_Height);

WriteLiteral("</b></td>\r\n            <td>");

  Write(Format.AsDistance(tolerance.HeightTolerance, settings.DistanceUnit, settings.DistanceUnitPrecision));

WriteLiteral("</td>\r\n            <td><b>");

  Write(Resources.StakeoutPointsReport_Delta);
  Write(Resources.StakeoutPointsReport_HorizontalDistance);

WriteLiteral("</b></td>\r\n            <td>");

  Write(Format.AsDistance(tolerance.HorizontalDistanceAlongTolerance, settings.DistanceUnit, settings.DistanceUnitPrecision));

WriteLiteral("</td>\r\n        </tr>\r\n        <tr class=\"vsmall-pre\">\r\n            <td><b>");

  Write(Resources.StakeoutPointsReport_Delta);
  Write(Resources.StakeoutPointsReport_Offset);

WriteLiteral("</b></td>\r\n            <td colspan=\"3\">");

  Write(Format.AsDistance(tolerance.OffsetTolerance, settings.DistanceUnit, settings.DistanceUnitPrecision));

WriteLiteral(@"</td>
        </tr>
    </table>

");
        }
    }
}
#pragma warning restore 1591
