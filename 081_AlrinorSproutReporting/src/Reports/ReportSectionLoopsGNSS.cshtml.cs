using System;
using System.CodeDom.Compiler;
using System.Linq;
using System.Web.WebPages;
using Alrinor.Sprout.Data.Template;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Reporting.Properties;

namespace Alrinor.Sprout.Reporting.Reports
{
    [GeneratedCode("RazorGenerator", "2.0.0.0")]
    public class ReportSectionLoopsGNSS : ReportTemplateBase<ReportTemplateModel>
    {
        public ReportSectionLoopsGNSS()
        {
        }

        public HelperResult WriteGNSSMeasurementComponents(IGNSSMeasurement gnssMeasurement, IUnitSettings unitSettings, DateTimeFormat dateTimeFormat)
        {
            return new HelperResult(writer =>
            {
                WriteLiteral("<td>");
                Write(Format.AsDistance(gnssMeasurement != null ? gnssMeasurement.DX : double.NaN, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                WriteLiteral("</td>");
                WriteLiteral("<td>");
                Write(Format.AsDistance(gnssMeasurement != null ? gnssMeasurement.DY : double.NaN, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                WriteLiteral("</td>");
                WriteLiteral("<td>");
                Write(Format.AsDistance(gnssMeasurement != null ? gnssMeasurement.DZ : double.NaN, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                WriteLiteral("</td>");
                WriteLiteral("<td>");
                Write(Format.AsDateTime((gnssMeasurement != null && gnssMeasurement.StartOfOccupation != null) ? gnssMeasurement.StartOfOccupation.ToDateTime(DateTimeKind.Local) : DateTime.MinValue, dateTimeFormat));
                WriteLiteral("</td>");
            });
        }

        public override void Execute()
        {
            WriteLiteral("\r\n");
            WriteLiteral("\r\n");
            WriteLiteral("\r\n");

            var loop = Model.DynamicParameters.Loop as ILoopResult;
            var unitSettings = (Model.DynamicParameters.UnitSettings as IUnitSettings) ?? Model.ProjectSettings.UnitSettings;
            var coordSettings = (Model.DynamicParameters.CoordinateSystemSettings as ICoordinateSystemSettings) ?? Model.ProjectSettings.CoordinateSystemSettings;
            var dateFormat = (Model.GNSSSettings != null && Model.GNSSSettings.DateTimeFormat != null) ? Model.GNSSSettings.DateTimeFormat : DateTimeFormat.Default;

            Action<bool> writeToleranceClass = inTolerance =>
            {
                if (inTolerance)
                {
                    WriteLiteral(" class=\"inTolerance\"");
                }
                else
                {
                    WriteLiteral(" class=\"outOfTolerance\"");
                }
            };

            WriteLiteral("<!--SECTION NewPage-->\r\n<table>\r\n    <tr>\r\n        <th>");
            Write(Resources.AdjustmentReport_From);
            WriteLiteral("</th>\r\n        <th>");
            Write(Resources.AdjustmentReport_To);
            WriteLiteral("</th>\r\n        <th>");
            Write(Resources.AdjustmentReport_DX);
            WriteLiteral(" [");
            Write(Abbreviation.ForDistance);
            WriteLiteral("]</th>\r\n        <th>");
            Write(Resources.AdjustmentReport_DY);
            WriteLiteral(" [");
            Write(Abbreviation.ForDistance);
            WriteLiteral("]</th>\r\n        <th>");
            Write(Resources.AdjustmentReport_DZ);
            WriteLiteral(" [");
            Write(Abbreviation.ForDistance);
            WriteLiteral("]</th>\r\n        <th>");
            Write(Resources.LoopsReport_Epoch);
            WriteLiteral("</th>\r\n    </tr>\r\n");

            for (var i = 0; i < loop.Measurements.Count; i++)
            {
                var measurement = loop.Measurements[i];
                var gnssMeasurement = measurement as IGNSSMeasurement;
                if (gnssMeasurement != null)
                {
                    WriteLiteral("    <tr>\r\n        <td>");
                    Write(FormatTechnicalPoint.GetLabel(gnssMeasurement.SourceTechnicalPoint()));
                    WriteLiteral("</td>\r\n        <td>");
                    Write(FormatTechnicalPoint.GetLabel(gnssMeasurement.TargetTechnicalPoint()));
                    WriteLiteral("</td>\r\n        ");
                    Write(WriteGNSSMeasurementComponents(gnssMeasurement, unitSettings, dateFormat));
                    WriteLiteral("\r\n    </tr>\r\n");
                }

                var compositeMeasurement = measurement as ICompositeMeasurement;
                if (compositeMeasurement != null)
                {
                    if (i != 0)
                    {
                        WriteLiteral("    <tr>\r\n        <td colspan=\"6\"></td>\r\n    </tr>\r\n");
                    }

                    foreach (var gmInComposite in compositeMeasurement.Measurements.OfType<IGNSSMeasurement>())
                    {
                        WriteLiteral("        <tr>\r\n            <td>");
                        Write(FormatTechnicalPoint.GetLabel(gmInComposite.SourceTechnicalPoint()));
                        WriteLiteral("</td>\r\n            <td>");
                        Write(FormatTechnicalPoint.GetLabel(gmInComposite.TargetTechnicalPoint()));
                        WriteLiteral("</td>\r\n            ");
                        Write(WriteGNSSMeasurementComponents(gmInComposite, unitSettings, dateFormat));
                        WriteLiteral("\r\n        </tr>\r\n");
                    }

                    WriteLiteral("    <!--SECTION Average-->\r\n    <tr>\r\n        <td colspan=\"2\">");
                    Write(Resources.LoopsReport_Average);
                    WriteLiteral("</td>\r\n        ");
                    Write(WriteGNSSMeasurementComponents((IGNSSMeasurement)Adjustment.CalculateCompositeGNSSMeasurement(compositeMeasurement), unitSettings, dateFormat));
                    WriteLiteral("\r\n    </tr>\r\n");
                }
            }

            WriteLiteral("</table>\r\n");

            if (loop.Misclosures == null || loop.WTests == null)
            {
                return;
            }

            double misclosureDX, misclosureDY, misclosureDZ, misclosureNorthing, misclosureEasting, misclosureHeight;
            loop.Misclosures.TryGetValue(ObservationKind.DX, out misclosureDX);
            loop.Misclosures.TryGetValue(ObservationKind.DY, out misclosureDY);
            loop.Misclosures.TryGetValue(ObservationKind.DZ, out misclosureDZ);
            loop.Misclosures.TryGetValue(ObservationKind.Northing, out misclosureNorthing);
            loop.Misclosures.TryGetValue(ObservationKind.Easting, out misclosureEasting);
            loop.Misclosures.TryGetValue(ObservationKind.Height, out misclosureHeight);

            double wTestDX, wTestDY, wTestDZ, wTestNorthing, wTestEasting, wTestHeight;
            loop.WTests.TryGetValue(ObservationKind.DX, out wTestDX);
            loop.WTests.TryGetValue(ObservationKind.DY, out wTestDY);
            loop.WTests.TryGetValue(ObservationKind.DZ, out wTestDZ);
            loop.WTests.TryGetValue(ObservationKind.Northing, out wTestNorthing);
            loop.WTests.TryGetValue(ObservationKind.Easting, out wTestEasting);
            loop.WTests.TryGetValue(ObservationKind.Height, out wTestHeight);

            bool inToleranceDX = double.IsNaN(wTestDX) || double.IsInfinity(wTestDX) || System.Math.Abs(wTestDX) <= loop.WTestLimit;
            bool inToleranceDY = double.IsNaN(wTestDY) || double.IsInfinity(wTestDY) || System.Math.Abs(wTestDY) <= loop.WTestLimit;
            bool inToleranceDZ = double.IsNaN(wTestDZ) || double.IsInfinity(wTestDZ) || System.Math.Abs(wTestDZ) <= loop.WTestLimit;
            bool inToleranceNorthing = double.IsNaN(wTestNorthing) || double.IsInfinity(wTestNorthing) || System.Math.Abs(wTestNorthing) <= loop.WTestLimit;
            bool inToleranceEasting = double.IsNaN(wTestEasting) || double.IsInfinity(wTestEasting) || System.Math.Abs(wTestEasting) <= loop.WTestLimit;
            bool inToleranceHeight = double.IsNaN(wTestHeight) || double.IsInfinity(wTestHeight) || System.Math.Abs(wTestHeight) <= loop.WTestLimit;

            var misclosureLength = System.Math.Sqrt(misclosureDX * misclosureDX + misclosureDY * misclosureDY + misclosureDZ * misclosureDZ);
            var ratio = misclosureLength / loop.Length;

            WriteLiteral("<table>\r\n");
            WriteLiteral("    <tr>\r\n        <td>");
            Write(Resources.WGS84Cartesian);
            WriteLiteral("</td>\r\n        <td>");
            Write(Resources.OrdinateName_X);
            WriteLiteral("</td>\r\n        <td>");
            Write(Resources.OrdinateName_Y);
            WriteLiteral("</td>\r\n        <td>");
            Write(Resources.OrdinateName_Z);
            WriteLiteral("</td>\r\n    </tr>\r\n    <tr>\r\n        <td>");
            Write(Resources.LoopsReport_Misclosure);
            WriteLiteral("</td>\r\n        <td>");
            Write(Format.AsDistance(misclosureDX, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
            WriteLiteral("</td>\r\n        <td>");
            Write(Format.AsDistance(misclosureDY, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
            WriteLiteral("</td>\r\n        <td>");
            Write(Format.AsDistance(misclosureDZ, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
            WriteLiteral("</td>\r\n    </tr>\r\n    <tr>\r\n        <td>");
            Write(Resources.AdjustmentReport_WTest);
            WriteLiteral("</td>\r\n        <td");
            writeToleranceClass(inToleranceDX);
            WriteLiteral(">");
            Write(Format.AsNumberWith2DecimalPlaces(wTestDX));
            WriteLiteral("</td>\r\n        <td");
            writeToleranceClass(inToleranceDY);
            WriteLiteral(">");
            Write(Format.AsNumberWith2DecimalPlaces(wTestDY));
            WriteLiteral("</td>\r\n        <td");
            writeToleranceClass(inToleranceDZ);
            WriteLiteral(">");
            Write(Format.AsNumberWith2DecimalPlaces(wTestDZ));
            WriteLiteral("</td>\r\n    </tr>\r\n</table>\r\n");

            WriteLiteral("<table>\r\n");
            WriteLiteral("    <tr>\r\n        <td>");
            Write(Resources.LocalGrid);
            WriteLiteral("</td>\r\n");
            if (coordSettings.CoordinateOrder == CoordinateOrder.NorthingEasting)
            {
                WriteLiteral("        <td>");
                Write(Resources.OrdinateName_Northing);
                WriteLiteral("</td>\r\n");
                WriteLiteral("        <td>");
                Write(Resources.OrdinateName_Easting);
                WriteLiteral("</td>\r\n");
            }
            else
            {
                WriteLiteral("        <td>");
                Write(Resources.OrdinateName_Easting);
                WriteLiteral("</td>\r\n");
                WriteLiteral("        <td>");
                Write(Resources.OrdinateName_Northing);
                WriteLiteral("</td>\r\n");
            }
            WriteLiteral("        <td>");
            Write(Resources.AdjustmentReport_Height);
            WriteLiteral("</td>\r\n    </tr>\r\n    <tr>\r\n        <td>");
            Write(Resources.LoopsReport_Misclosure);
            WriteLiteral("</td>\r\n");
            if (coordSettings.CoordinateOrder == CoordinateOrder.NorthingEasting)
            {
                WriteLiteral("        <td>");
                Write(Format.AsDistance(misclosureNorthing, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                WriteLiteral("</td>\r\n");
                WriteLiteral("        <td>");
                Write(Format.AsDistance(misclosureEasting, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                WriteLiteral("</td>\r\n");
            }
            else
            {
                WriteLiteral("        <td>");
                Write(Format.AsDistance(misclosureEasting, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                WriteLiteral("</td>\r\n");
                WriteLiteral("        <td>");
                Write(Format.AsDistance(misclosureNorthing, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                WriteLiteral("</td>\r\n");
            }
            WriteLiteral("        <td>");
            Write(Format.AsDistance(misclosureHeight, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
            WriteLiteral("</td>\r\n    </tr>\r\n    <tr>\r\n        <td>");
            Write(Resources.AdjustmentReport_WTest);
            WriteLiteral("</td>\r\n");
            if (coordSettings.CoordinateOrder == CoordinateOrder.NorthingEasting)
            {
                WriteLiteral("        <td");
                writeToleranceClass(inToleranceNorthing);
                WriteLiteral(">");
                Write(Format.AsNumberWith2DecimalPlaces(wTestNorthing));
                WriteLiteral("</td>\r\n");
                WriteLiteral("        <td");
                writeToleranceClass(inToleranceEasting);
                WriteLiteral(">");
                Write(Format.AsNumberWith2DecimalPlaces(wTestEasting));
                WriteLiteral("</td>\r\n");
            }
            else
            {
                WriteLiteral("        <td");
                writeToleranceClass(inToleranceEasting);
                WriteLiteral(">");
                Write(Format.AsNumberWith2DecimalPlaces(wTestEasting));
                WriteLiteral("</td>\r\n");
                WriteLiteral("        <td");
                writeToleranceClass(inToleranceNorthing);
                WriteLiteral(">");
                Write(Format.AsNumberWith2DecimalPlaces(wTestNorthing));
                WriteLiteral("</td>\r\n");
            }
            WriteLiteral("        <td");
            writeToleranceClass(inToleranceHeight);
            WriteLiteral(">");
            Write(Format.AsNumberWith2DecimalPlaces(wTestHeight));
            WriteLiteral("</td>\r\n    </tr>\r\n</table>\r\n");

            WriteLiteral("<table>\r\n");
            WriteLiteral("    <tr>\r\n        <td>");
            Write(Resources.LoopsReport_Misclosure);
            WriteLiteral("</td>\r\n        <td>");
            Write(Resources.LoopsReport_Length);
            WriteLiteral("</td>\r\n        <td>");
            Write(Resources.AdjustmentReport_PPM);
            WriteLiteral("</td>\r\n        <td>");
            Write(Resources.LoopsReport_Ratio);
            WriteLiteral("</td>\r\n    </tr>\r\n    <tr>\r\n        <td>");
            Write(Format.AsDistance(misclosureLength, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
            WriteLiteral("</td>\r\n        <td>");
            Write(Format.AsDistance(loop.Length, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
            WriteLiteral("</td>\r\n        <td>");
            Write(Format.AsNumberWith1DecimalPlace(ratio * 1000000));
            WriteLiteral("</td>\r\n        <td>");
            Write(Format.AsAccuracy(ratio));
            WriteLiteral("</td>\r\n    </tr>\r\n</table>\r\n");
        }
    }
}
