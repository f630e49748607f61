namespace Alrinor.Sprout.Reporting.Reports {
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using Alrinor.Sprout.Data.Template;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Reporting.Properties;
    using Alrinor.Sprout.Workspace.Project;
    using Microsoft.CSharp.RuntimeBinder;
    using RazorEngine.Templating;
    using WorkspaceResources = Alrinor.Sprout.Workspace.Properties.Resources;

    /// <summary>
    /// A report section, showing the GNSS Base(s)
    /// </summary>
    [GeneratedCode("RazorGenerator", "2.0.0.0")]
    public class ReportSectionGNSSInstrumentSetup : ReportTemplateBase<ReportTemplateModel> {
        /// <inheritdoc />
        public override void Execute() {
            WriteLiteral("\r\n");

            IGNSSInstrumentSetup @base = null;
            if (((IDictionary<string, object>)Model.Parameters).ContainsKey("Base")) {
                @base = Model.DynamicParameters.Base;
            }

            IUnitSettings unitSettings = Model.ProjectSettings.UnitSettings;
            bool inverted = (bool)Model.DynamicParameters.Inverted;
            DateTimeFormat datetime = Model.GNSSSettings?.DateTimeFormat ?? DateTimeFormat.Default;

            if (@base == null) {
                return;
            }

            ITechnicalPoint technicalPoint = @base.TechnicalPoint;
            ExtendedPosition antennaPosition = new ExtendedPosition(technicalPoint, Model.OrdinateProvider, Model.TransformationSetProvider);

            string reportSectionGNSSBaseline_StationId = Resources.ReportSection_GNSSBaseline_StationId;
            reportSectionGNSSBaseline_StationId += " ";
            reportSectionGNSSBaseline_StationId += (@base.TechnicalPoint == null ? "N/A" : technicalPoint.PointId());

            if (inverted) {
                WriteLiteral("<table class=\"inverted\">\r\n  <tr>\r\n    <th>");

                Write(reportSectionGNSSBaseline_StationId);

                WriteLiteral("</th>\r\n  </tr>\r\n</table>\r\n");
            } else {
                WriteLiteral("<h3>");

                Write(reportSectionGNSSBaseline_StationId);

                WriteLiteral("</h3>\r\n");
            }

            WriteLiteral("<table class=\"condensed\">\r\n  <tr>\r\n    <td class=\"condensedHeader\">");

            Write(Resources.ReportSection_GNSSBaseline_TimeAndDate);

            WriteLiteral("</td>\r\n    <td>");

            Write(Format.AsDateTime(@base.DateTime, datetime));

            WriteLiteral("</td>\r\n    <td>");

            Write(WorkspaceResources.OrdinateProvider_WGS84_Latitude);

            WriteLiteral("</td>\r\n    <td class=\"condensedData\">");

            Write(Format.AsLatitude(antennaPosition.WGS84Latitude, unitSettings.LatLongUnit, unitSettings.LatLongUnitPrecision, true, true));

            WriteLiteral("</td>\r\n    <td>");

            Write(Model.OrdinateProvider.FirstHeader);

            WriteLiteral("</td>\r\n    <td class=\"condensedData\">");

            Write(Format.AsDistance(Model.OrdinateProvider.GetFirstValue(technicalPoint), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true));

            WriteLiteral("</td>\r\n  </tr>\r\n  <tr>\r\n    <td class=\"condensedHeader\">");

            Write(Resources.ReportSection_GNSSBaseline_PointRole);

            WriteLiteral("</td>\r\n");

            if (technicalPoint != null) {
                WriteLiteral("    <td class=\"condensedData\">");

                Write(Format.AsEnum(technicalPoint.PointRole));

                WriteLiteral("</td>\r\n");
            } else {
                WriteLiteral("    <td class=\"condensedData\">");

                Write("N/A");

                WriteLiteral("</td>\r\n");
            }

            WriteLiteral("    <td>");

            Write(WorkspaceResources.OrdinateProvider_WGS84_Longitude);

            WriteLiteral("</td>\r\n    <td class=\"condensedData\">");

            Write(Format.AsLongitude(antennaPosition.WGS84Longitude, unitSettings.LatLongUnit, unitSettings.LatLongUnitPrecision, true, true));

            WriteLiteral("</td>\r\n    <td>");

            Write(Model.OrdinateProvider.SecondHeader);

            WriteLiteral("</td>\r\n    <td class=\"condensedData\">");

            Write(Format.AsDistance(Model.OrdinateProvider.GetSecondValue(technicalPoint), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true));

            WriteLiteral("</td>\r\n  </tr>\r\n  <tr>\r\n    <td class=\"condensedHeader\">");

            Write(Resources.ReportSection_GNSSBaseline_Station_Antenna_Height_Abbreviated);

            WriteLiteral("</td>\r\n    <td>");

            Write(Format.AsDistance(@base.TrueVerticalAntennaHeight(double.NaN), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true));

            WriteLiteral("</td>\r\n    <td>");

            Write(Resources.ReportSection_GNSSBaselines_EllipHgt_Abbreviated);

            WriteLiteral("</td>\r\n    <td>");

            Write(Format.AsDistance(antennaPosition.WGS84EllipsoidalHeight, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true));

            WriteLiteral("</td>\r\n    <td>");

            Write(Model.OrdinateProvider.ThirdHeader);

            WriteLiteral("</td>\r\n    <td class=\"condensedData\">");

            Write(Format.AsDistance(Model.OrdinateProvider.GetThirdValue(technicalPoint), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true));

            WriteLiteral("</td>\r\n  </tr>\r\n</table>\r\n");

            Write(Include("ReportPartDetectedPoints", Model.WithParameters(new { DateTime = @base.DateTime })));
        }
    }
}
