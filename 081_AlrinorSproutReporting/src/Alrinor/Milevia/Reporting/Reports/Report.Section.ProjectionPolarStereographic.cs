namespace Alrinor.Milevia.Reporting.Reports
{
    using System.CodeDom.Compiler;
    using RazorEngine.Templating;
    using Alrinor.Sprout.Reporting;
    [GeneratedCode("RazorGenerator", "2.0.0.0")]
    public class ReportSectionProjectionPolarStereographic : ReportTemplateBase<ReportTemplateModel>
    {
        #line hidden
        public ReportSectionProjectionPolarStereographic()
        {
        }

public override void Execute()
{

Alrinor.Milevia.Dom.CoordinateSystems.ITransformationSet _transformationSet;

Alrinor.Milevia.Dom.Persistence.Settings.IUnitSettings _settings;

Alrinor.Milevia.Dom.CoordinateSystems.Projections.IProjection _projection;

Alrinor.Milevia.Dom.CoordinateSystems.Projections.PolarStereographic _projectionTyped;

            WriteLiteral("<usr-section class=\"section-set");

            WriteLiteral("ting\">");

                              _transformationSet = this.Model.DynamicParameters.TransformationSet;
                              _settings = this.Model.DynamicParameters.Settings;
                              _projection = _transformationSet.Projection;
                              _projectionTyped = _projection.ProjectionParam as Alrinor.Milevia.Dom.CoordinateSystems.Projections.PolarStereographic;
                              string _caption = string.Format(Alrinor.Milevia.Reporting.Properties.Resources.CoordinateSystemsReport_LabelWithColon, Alrinor.Milevia.Reporting.Properties.Resources.CoordinateSystemsReport_Section_Projection, _projection.Name);

                                WriteLiteral("\r\n<table class=\"report-");

                                WriteLiteral("section\">\r\n    <caption>");

                                Write(_caption);

                                WriteLiteral("</caption> \r\n    <colgroup>\r\n        <col class=\"col-header\" />\r\n        <col cl" +
"ass=\"col-value\" />\r\n        <col class=\"col-conflict-badge\" />\r\n        <col class=" +
"\"col-rerun-icon\" />\r\n    </colgroup>\r\n    <tbody>\r\n    <tr class=\"seperator\">" +
"<td colspan=\"4\"></td></tr>\r\n");

WriteLiteral(@"        <tr>
            <th><div>");

                  Write(Alrinor.Milevia.Reporting.Properties.Resources.CoordinateSystemsReport_Projection_Type);

WriteLiteral(":</div></th> \r\n            <td>");

           Write(Alrinor.Milevia.Reporting.Properties.Resources.CoordinateSystemsReport_Projection_Type_PolarStereographic);

                                WriteLiteral("</td>\r\n        </tr>\r\n        <tr>\r\n            <th><div>");

                  Write(Alrinor.Milevia.Reporting.Properties.Resources.CoordinateSystemsReport_Projection_FalseEasting);

WriteLiteral(":</div></th> \r\n            <td>");

           Write(Format.AsDistance(_projectionTyped.FalseE, _settings.DistanceUnit, _settings.DistanceUnitPrecision, true, null));

                                WriteLiteral("</td>\r\n        </tr>\r\n        <tr>\r\n            <th><div>");

                  Write(Alrinor.Milevia.Reporting.Properties.Resources.CoordinateSystemsReport_Projection_FalseNorthing);

WriteLiteral(":</div></th> \r\n            <td>");

           Write(Format.AsDistance(_projectionTyped.FalseN, _settings.DistanceUnit, _settings.DistanceUnitPrecision, true, null));

                                WriteLiteral("</td>\r\n        </tr>\r\n        <tr>\r\n            <th><div>");

                  Write(Alrinor.Milevia.Reporting.Properties.Resources.CoordinateSystemsReport_Projection_LatitudeOfOrigin);

WriteLiteral(":</div></th> \r\n            <td>");

           Write(Format.AsLatitude(_projectionTyped.Phi0, _settings.LatLongUnit, _settings.LatLongUnitPrecision, true, true, null));

                                WriteLiteral("</td>\r\n        </tr>\r\n        <tr>\r\n            <th><div>");

                  Write(Alrinor.Milevia.Reporting.Properties.Resources.CoordinateSystemsReport_Projection_CentralMeridian);

WriteLiteral(":</div></th> \r\n            <td>");

           Write(Format.AsLongitude(_projectionTyped.Lambda0, _settings.LatLongUnit, _settings.LatLongUnitPrecision, true, true, null));

                                WriteLiteral("</td>\r\n        </tr>\r\n        <tr>\r\n            <th><div>");

                  Write(Alrinor.Milevia.Reporting.Properties.Resources.CoordinateSystemsReport_Projection_ScaleAtOrigin);

WriteLiteral(":</div></th> \r\n            <td>");

           Write(Format.AsScaleFactor(_projectionTyped.Scale));

WriteLiteral("</td>\r\n        </tr>\r\n");

WriteLiteral(@"    </tbody>
</table>

");

            WriteLiteral("</usr-section>");

    }
}
}
