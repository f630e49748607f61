#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Data.Template;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Geomatics.Tps;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Utility;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionGNSSProcessingComputedIonoModel : Alrinor.Sprout.Reporting.ReportTemplateBase<Alrinor.Sprout.Reporting.ReportTemplateModel>
    {
#line hidden
        
        public override void Execute()
        {
WriteLiteral("\r\n");

WriteLiteral("\r\n");

            IGNSSKernelResult GNSSKernelResult = this.Model.DynamicParameters.GNSSKernelResult;
            IUnitSettings unitSettings = this.Model.DynamicParameters.UnitSettings as IUnitSettings;
            List<IGNSSComputedIonoModel> ionoModels = GNSSKernelResult.CompoutedIonoModels;
            DateTimeFormat dateTimeFormat = this.Model.GNSSSettings != null && this.Model.GNSSSettings.DateTimeFormat != null
                ? this.Model.GNSSSettings.DateTimeFormat
                : DateTimeFormat.Default;

WriteLiteral("\r\n");

            if (ionoModels == null)
            {
                return;
            }

WriteLiteral("<h3>\r\n    ");

Write(Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_ComputedIonosphericModel);

WriteLiteral("\r\n</h3>\r\n");

WriteLiteral("<table class=\"details\">\r\n    <tr>\r\n        <th>\r\n            ");

Write(Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_Models);

WriteLiteral("\r\n        </th>\r\n        <td>\r\n            ");

Write(ionoModels.Count);

WriteLiteral("\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <th>\r\n            ");

Write(Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_SamplingRate);

WriteLiteral("\r\n        </th>\r\n        <td>\r\n");

             if (GNSSKernelResult.UsedProcessingParameters != null && GNSSKernelResult.UsedProcessingParameters.IonoSamplingRateMsec != 0)
            {

WriteLiteral("                ");

           Write(string.Format(Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_SamplingRateFormat, GNSSKernelResult.UsedProcessingParameters.IonoSamplingRateMsec / 1000f));

WriteLiteral("\r\n");

            }
            else
            {

WriteLiteral("                ");

           Write("-");

WriteLiteral("\r\n");

            }

WriteLiteral("        </td>\r\n    </tr>\r\n    <tr>\r\n        <th>\r\n            ");

Write(Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_HeightOfSingleLayer);

WriteLiteral("\r\n        </th>\r\n        <td>\r\n");

             if (GNSSKernelResult.UsedProcessingParameters != null && GNSSKernelResult.UsedProcessingParameters.HeightOfSingleLayer != 0d)
            {

WriteLiteral("                ");

           Write(this.Format.AsDistance(GNSSKernelResult.UsedProcessingParameters.HeightOfSingleLayer, unitSettings.DistanceUnit.ToBaseMultipleUnit(), unitSettings.DistanceUnitPrecision));

WriteLiteral("\r\n");

            }
            else
            {

WriteLiteral("                ");

           Write("-");

WriteLiteral("\r\n");

            }

WriteLiteral("        </td>\r\n    </tr>\r\n");

     for (int i = 0; i < ionoModels.Count; i++)
    {
        IGNSSComputedIonoModel ionoModel = ionoModels[i];

        DateTime origTime = ((GPSTime)ionoModel.UsedEpoch).ToDateTime(DateTimeKind.Local);
        TimeSpan validity = ionoModel.UsedValidity;
        DateTime to = DateTimeFormatter.Default.RoundInterval(ref origTime, ref validity, dateTimeFormat);

WriteLiteral("        <tr>\r\n            <th>\r\n                ");

           Write(Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_Model);

WriteLiteral(" ");

           Write(i + 1);

WriteLiteral("\r\n            </th>\r\n");

WriteLiteral("        <td>\r\n            <table  class=\"details\">\r\n                <tr>\r\n                    <th>\r\n                        ");

                   Write(Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_OriginLatitude);

WriteLiteral("\r\n                    </th>\r\n                    <td>\r\n                        ");

                   Write(this.Format.AsLatitude(ionoModel.OriginLatitude, unitSettings.LatLongUnit, unitSettings.LatLongUnitPrecision));

WriteLiteral("\r\n                    </td>\r\n                    <th>\r\n                        ");

                   Write(Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_ValidFromEpoch);

WriteLiteral("\r\n                    </th>\r\n                    <td>\r\n                        ");

                   Write(this.Format.AsDateTime(origTime, dateTimeFormat));

WriteLiteral("\r\n                    </td>\r\n                </tr>\r\n                <tr>\r\n                    <th>\r\n                        ");

                   Write(Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_OriginLongitude);

WriteLiteral("\r\n                    </th>\r\n                    <td>\r\n                        ");

                   Write(this.Format.AsLongitude(ionoModel.OriginLongitude, unitSettings.LatLongUnit, unitSettings.LatLongUnitPrecision));

WriteLiteral("\r\n                    </td>\r\n                    <th>\r\n                        ");

                   Write(Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_ValidUntilEpoch);

WriteLiteral("\r\n                    </th>\r\n                    <td>\r\n                        ");

                   Write(this.Format.AsDateTime(to, dateTimeFormat));

WriteLiteral("\r\n                    </td>\r\n                </tr>\r\n                <tr>\r\n                    <th>\r\n                        ");

                   Write(Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_OriginDateTime);

WriteLiteral("\r\n                    </th>\r\n                    <td>\r\n                        ");

                   Write(this.Format.AsDateTime(ionoModel.OriginTime.ToDateTime(DateTimeKind.Local), dateTimeFormat));

WriteLiteral("\r\n                    </td>\r\n                </tr>\r\n");

WriteLiteral("            </table>\r\n");

WriteLiteral("            <table  class=\"details\">\r\n                <tr>\r\n                    <th>\r\n                        ");

                   Write(Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_DegLatitude);

WriteLiteral("\r\n                    </th>\r\n                    <th>\r\n                        ");

                   Write(Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_DegTime);

WriteLiteral("\r\n                    </th>\r\n                    <th>\r\n                        ");

                   Write(Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_Value);

WriteLiteral("\r\n                    </th>\r\n                    <th>\r\n                        ");

                   Write(Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_RMS);

WriteLiteral("\r\n                    </th>\r\n                </tr>\r\n");

                     foreach (var coeff in ionoModel.Coefficients)
                    {

WriteLiteral("                <tr>\r\n                    <td>\r\n                        ");

                   Write(this.Format.AsNumberNoDecimalPlaces(coeff.Degree));

WriteLiteral("\r\n                    </td>\r\n                    <td>\r\n                        ");

                   Write(this.Format.AsNumberNoDecimalPlaces(coeff.Order));

WriteLiteral("\r\n                    </td>\r\n                    <td>\r\n                        ");

                   Write(this.Format.AsNumber(coeff.Coefficient, 10));

WriteLiteral("\r\n                    </td>\r\n                    <td>\r\n                        ");

                   Write(this.Format.AsNumber(coeff.CoefficientRms, 10));

WriteLiteral("\r\n                    </td>\r\n                </tr>\r\n");

                    }

WriteLiteral("            </table>\r\n        </td>\r\n    </tr>\r\n");

    }

        }
        
        public ReportSectionGNSSProcessingComputedIonoModel()
        {
        }
    }
}
#pragma warning restore 1591
