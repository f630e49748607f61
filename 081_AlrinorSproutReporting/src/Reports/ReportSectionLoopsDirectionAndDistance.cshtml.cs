namespace Alrinor.Sprout.Reporting.Reports
{
    using System;
    using System.CodeDom.Compiler;
    using System.Dynamic;
    using System.Linq;
    using System.Web;
    using System.Web.WebPages;
    using RazorEngine.Templating;
    using Alrinor.Sprout.Data.Template;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Adjustment;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Reporting.Properties;
    
    [GeneratedCode("RazorGenerator", "2.0.0.0")]
    public class ReportSectionLoopsDirectionAndDistance : ReportTemplateBase<ReportTemplateModel>
    {
        public HelperResult WriteTPSMeasurementComponents(ITPSMeasurement tpsMeasurement, double azimuth, IUnitSettings unitSettings)
            => new HelperResult(__razor_helper_writer =>
            {
                WriteLiteral("<td>");
            
            
                Write(Format.AsAngle(azimuth, unitSettings.AngularUnit, unitSettings.AngularUnitPrecision, false));
                
                WriteLiteral("</td>\r\n<td>");
                Write(Format.AsAngle(tpsMeasurement?.VerticalAngle ?? double.NaN, unitSettings.AngularUnit, unitSettings.AngularUnitPrecision, false));
                
                WriteLiteral("</td>\r\n<td>");
            
                Write(Format.AsDistance(tpsMeasurement?.SlopeDistance ?? double.NaN, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                
                WriteLiteral("</td>\r\n");
            });

        public override void Execute()
        {
            WriteLiteral("<table>\r\n");

            var adjustment = Model.DynamicParameters.LoopResult as ILoopResult;
            IUnitSettings unitSettings = Model.DynamicParameters.UnitSettings as IUnitSettings ?? (Model.ProjectSettings as ProjectSettings)?.UnitSettings;

            WriteLiteral("    <thead>\r\n");
            WriteLiteral("        <tr>\r\n            <th>");
            Write(Resources.AdjustmentReport_From);

            WriteLiteral("</th>\r\n            <th>");
            Write(Resources.AdjustmentReport_To);

            WriteLiteral("</th>\r\n            <th>");
            Write(Resources.AdjustmentReport_AzimuthAngle);
            WriteLiteral(" [");
            Write(Abbreviation.ForAngle);
            
            WriteLiteral("]</th>\r\n            <th>");
            Write(Resources.AdjustmentReport_VerticalAngle_Abbreviated);
            WriteLiteral(" [");
            Write(Abbreviation.ForAngle);
            
            WriteLiteral("]</th>\r\n            <th>");
            Write(Resources.AdjustmentReport_SlopeDistance_Abbreviated);
            WriteLiteral(" [");
            Write(Abbreviation.ForDistance);
            
            WriteLiteral("]</th>\r\n        </tr>\r\n    </thead>\r\n    <tbody>\r\n");

            for (var i = 0; i < adjustment.Measurements.Count; i++)
            {
                var measurement = adjustment.Measurements[i];

                if (measurement is ITPSMeasurement tpsMeasurement)
                {
                    WriteLiteral("        <tr>\r\n            <td>");
                    Write(FormatTechnicalPoint.GetLabel(tpsMeasurement.SourceTechnicalPoint()));
                    WriteLiteral("</td>\r\n            <td>");
                    Write(FormatTechnicalPoint.GetLabel(tpsMeasurement.TargetTechnicalPoint()));
                    WriteLiteral("</td>\r\n            ");
                    Write(WriteTPSMeasurementComponents(tpsMeasurement, tpsMeasurement.Azimuth(), unitSettings));
                    WriteLiteral("        </tr>\r\n");
                }
                else if (measurement is ICompositeMeasurement compositeMeasurement)
                {
                    if (i != 0)
                    {
                        WriteLiteral("        <tr>\r\n            <td colspan=\"5\"></td>\r\n        </tr>\r\n");
                    }

                    foreach (var m in compositeMeasurement.Measurements.OfType<ITPSMeasurement>())
                    {
                        WriteLiteral("                <tr>\r\n                    <td>");
                        Write(FormatTechnicalPoint.GetLabel(m.SourceTechnicalPoint()));
                        WriteLiteral("</td>\r\n                    <td>");
                        Write(FormatTechnicalPoint.GetLabel(m.TargetTechnicalPoint()));
                        WriteLiteral("</td>\r\n                    ");
                        Write(WriteTPSMeasurementComponents(m, m.Azimuth(), unitSettings));
                        WriteLiteral("                </tr>\r\n");
                    }

                    WriteLiteral("        <tr>\r\n            <td>");
                    Write(Resources.LoopsReport_Average);
                    WriteLiteral("</td>\r\n            <td></td>\r\n            ");
                    Write(WriteTPSMeasurementComponents(Adjustment.CalculateAverageTPSMeasurement(compositeMeasurement), Adjustment.CalculateAverageAzimuth(compositeMeasurement), unitSettings));
                    WriteLiteral("        </tr>\r\n");
                }
            }

            WriteLiteral("    </tbody>\r\n</table>\r\n");

            if (adjustment.Misclosures == null || adjustment.WTests == null)
            {
                return;
            }

            adjustment.Misclosures.TryGetValue(ObservationKind.ContinuityX, out var misclosureX);
            adjustment.Misclosures.TryGetValue(ObservationKind.ContinuityY, out var misclosureY);
            adjustment.Misclosures.TryGetValue(ObservationKind.Azimuth, out var misclosureAzimuth);
            adjustment.WTests.TryGetValue(ObservationKind.ContinuityX, out var xW);
            adjustment.WTests.TryGetValue(ObservationKind.ContinuityY, out var yW);
            adjustment.WTests.TryGetValue(ObservationKind.Azimuth, out var azimuthW);

            var xInTolerance = double.IsNaN(xW) || double.IsInfinity(xW) || System.Math.Abs(xW) <= adjustment.WTestLimit;
            var yInTolerance = double.IsNaN(yW) || double.IsInfinity(yW) || System.Math.Abs(yW) <= adjustment.WTestLimit;
            var azimuthInTolerance = double.IsNaN(azimuthW) || double.IsInfinity(azimuthW) || System.Math.Abs(azimuthW) <= adjustment.WTestLimit;

            var local = System.Math.Sqrt(misclosureX * misclosureX + misclosureY * misclosureY);
            var localPpm = local / adjustment.Length;

            WriteLiteral("<br />\r\n<table>\r\n    <thead>\r\n");
            WriteLiteral("        <tr>\r\n            <th>");
            Write(Resources.LoopsReport_Local);
            
            WriteLiteral("</th>\r\n            <th>");
            Write(Resources.OrdinateName_X);
            
            WriteLiteral("</th>\r\n            <th>");
            Write(Resources.OrdinateName_Y);
            
            WriteLiteral("</th>\r\n            <th>");
            Write(Resources.LoopsReport_Angular);
            
            WriteLiteral("</th>\r\n        </tr>\r\n    </thead>\r\n    <tbody>\r\n        <tr>\r\n            <td>");
            Write(Resources.LoopsReport_Misclosure);
            WriteLiteral("</td>\r\n            <td>");
            Write(Format.AsDistance(misclosureX, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
            WriteLiteral("</td>\r\n            <td>");
            Write(Format.AsDistance(misclosureY, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
            WriteLiteral("</td>\r\n            <td>");
            Write(Format.AsRawAngle(misclosureAzimuth, unitSettings.AngularUnit, unitSettings.AngularUnitPrecision, true));
            WriteLiteral("</td>\r\n        </tr>\r\n        <tr>\r\n            <td>");
            Write(Resources.AdjustmentReport_WTest);
            WriteLiteral("</td>\r\n            <td>");
            InTolerance(xInTolerance);
            WriteLiteral(" ");
            Write(Format.AsNumberWith2DecimalPlaces(xW));
            WriteLiteral("</td>\r\n            <td>");
            InTolerance(yInTolerance);
            WriteLiteral(" ");
            Write(Format.AsNumberWith2DecimalPlaces(yW));
            WriteLiteral("</td>\r\n            <td>");
            InTolerance(azimuthInTolerance);
            WriteLiteral(" ");
            Write(Format.AsNumberWith2DecimalPlaces(azimuthW));
            WriteLiteral("</td>\r\n        </tr>\r\n    </tbody>\r\n</table>\r\n");

            WriteLiteral("<br />\r\n<table>\r\n    <thead>\r\n");
            WriteLiteral("        <tr>\r\n            <th>");
            Write(Resources.LoopsReport_Misclosure);
            
            WriteLiteral("</th>\r\n            <th>");
            Write(Resources.LoopsReport_Length);
            
            WriteLiteral("</th>\r\n            <th>");
            Write(Resources.AdjustmentReport_PPM);
            
            WriteLiteral("</th>\r\n            <th>");
            Write(Resources.LoopsReport_Ratio);
            
            WriteLiteral("</th>\r\n        </tr>\r\n    </thead>\r\n    <tbody>\r\n        <tr>\r\n            <td>");
            Write(Format.AsDistance(local, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
            WriteLiteral("</td>\r\n            <td>");
            Write(Format.AsDistance(adjustment.Length, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
            WriteLiteral("</td>\r\n            <td>");
            Write(Format.AsNumberWith1DecimalPlace(localPpm * 1e+6));
            WriteLiteral("</td>\r\n            <td>");
            Write(Format.AsAccuracy(localPpm));
            WriteLiteral("</td>\r\n        </tr>\r\n    </tbody>\r\n</table>\r\n");
        }

        private void InTolerance(Boolean inTolerance)
        {
            if (!inTolerance)
            {
                WriteLiteral("        <i> (not converged)</i>");
                return;
            }

            WriteLiteral("    <span>  (ok)</span>");
        }
    }
}
