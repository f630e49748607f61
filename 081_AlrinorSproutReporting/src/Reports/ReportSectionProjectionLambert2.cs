using System.CodeDom.Compiler;
using RazorEngine.Templating;
using Alrinor.Sprout.Data.Template;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;

namespace Alrinor.Sprout.Reporting.Reports
{
    [GeneratedCode("RazorGenerator", "2.0.0.0")]
    public class ReportSectionProjectionLambert2 : ReportTemplateBase<ReportTemplateModel>
    {
        public override void Execute()
        {
            WriteLiteral("\r\n<tr>\r\n    <th colspan=\"2\">");
            ITransformationSet transformationSet = ((dynamic)Model.DynamicParameters).TransformationSet;
            Alrinor.Sprout.Dom.Persistence.Settings.IUnitSettings settings = ((dynamic)Model.DynamicParameters).UnitSettings;
            var projection = (IProjection)transformationSet.Projection;
            Lambert2 projectionParam = projection.ProjectionParam as Lambert2;
            Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Section_Projection);
            WriteLiteral(": ");
            Write(projection.Name);
            WriteLiteral("</th>\r\n</tr>\r\n<tr>\r\n    <td> ");
            Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Projection_Type);
            WriteLiteral(" </td>\r\n    <td> ");
            Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Projection_Type_Lambert2);
            WriteLiteral(" </td>\r\n</tr>\r\n<tr>\r\n    <td> ");
            Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Projection_FalseEasting);
            WriteLiteral(" </td>\r\n    <td> ");
            Write(Format.AsDistance(projectionParam.FalseE, settings.DistanceUnit, settings.DistanceUnitPrecision, true));
            WriteLiteral(" </td>\r\n</tr>\r\n<tr>\r\n    <td> ");
            Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Projection_FalseNorthing);
            WriteLiteral(" </td>\r\n    <td> ");
            Write(Format.AsDistance(projectionParam.FalseN, settings.DistanceUnit, settings.DistanceUnitPrecision, true));
            WriteLiteral(" </td>\r\n</tr>\r\n<tr>\r\n    <td> ");
            Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Projection_LatitudeOfOrigin);
            WriteLiteral(" </td>\r\n    <td> ");
            Write(Format.AsLatitude(projectionParam.Phi0, settings.LatLongUnit, settings.LatLongUnitPrecision, true, true));
            WriteLiteral(" </td>\r\n</tr>\r\n<tr>\r\n    <td> ");
            Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Projection_CentralMeridian);
            WriteLiteral(" </td>\r\n    <td> ");
            Write(Format.AsLongitude(projectionParam.Lambda0, settings.LatLongUnit, settings.LatLongUnitPrecision, true, true));
            WriteLiteral(" </td>\r\n</tr>\r\n<tr>\r\n    <td> ");
            Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Projection_FirstParallel);
            WriteLiteral(" </td>\r\n    <td> ");
            Write(Format.AsLatitude(projectionParam.Phi1, settings.LatLongUnit, settings.LatLongUnitPrecision, true, true));
            WriteLiteral(" </td>\r\n</tr>\r\n<tr>\r\n    <td> ");
            Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Projection_SecondParallel);
            WriteLiteral(" </td>\r\n    <td> ");
            Write(Format.AsLatitude(projectionParam.Phi2, settings.LatLongUnit, settings.LatLongUnitPrecision, true, true));
            WriteLiteral("</td>\r\n</tr>\r\n");
        }
    }
}
