using System;
using System.Web;
namespace Alrinor.Sprout.Reporting.Reports
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionProjectionCassiniSoldner : ReportTemplateBase<ReportTemplateModel>
    {
        public override void Execute()
        {
WriteLiteral("\r\n");

WriteLiteral("\r\n");

            Alrinor.Sprout.Dom.CoordinateSystems.ITransformationSet transformationSet = Model.DynamicParameters.TransformationSet;

            Alrinor.Sprout.Dom.Persistence.Settings.IUnitSettings unitSettings = Model.DynamicParameters.UnitSettings;

            Alrinor.Sprout.Dom.CoordinateSystems.Projections.IProjection projection = transformationSet.Projection;

            Alrinor.Sprout.Dom.CoordinateSystems.Projections.CassiniSoldner info = projection.ProjectionParam as Alrinor.Sprout.Dom.CoordinateSystems.Projections.CassiniSoldner;

            String.Format("({0})", Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Section_Projection, projection.Name);

WriteLiteral("\r\n<table style=\"margin-left: 20px;\">\r\n    <tr>\r\n        <td>\r\n            <table style=\"margin-left: 20px;\">\r\n" +
"                <tbody>\r\n                    <tr>\r\n                        <td>");

           Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Projection_Type);

WriteLiteral("</td>\r\n                        <td>");

           Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Projection_Type_CassiniSoldner);

WriteLiteral("</td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td>");

           Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Projection_FalseEasting);

WriteLiteral("</td>\r\n                        <td>");

            Write(Format.AsDistance(info.FalseE, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true));

WriteLiteral("</td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td>");

           Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Projection_FalseNorthing);

WriteLiteral("</td>\r\n                        <td>");

            Write(Format.AsDistance(info.FalseN, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true));

WriteLiteral("</td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td>");

           Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Projection_LatitudeOfOrigin);

WriteLiteral("</td>\r\n                        <td>");

            Write(Format.AsLatitude(info.Phi0, unitSettings.LatLongUnit, unitSettings.LatLongUnitPrecision, true, true));

WriteLiteral("</td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td>");

           Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Projection_CentralMeridian);

WriteLiteral("</td>\r\n                        <td>");

            Write(Format.AsLongitude(info.Lambda0, unitSettings.LatLongUnit, unitSettings.LatLongUnitPrecision, true, true));

WriteLiteral("</td>\r\n                    </tr>\r\n                </tbody>\r\n            </tab" +
"le>\r\n        </td>\r\n    </tr>\r\n</table>\r\n\r\n");

        }
    }
}
