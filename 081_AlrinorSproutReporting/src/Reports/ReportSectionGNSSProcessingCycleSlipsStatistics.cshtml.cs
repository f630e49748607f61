#pragma warning disable 1591

using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.WebPages;
using Alrinor.Sprout.Data.Template;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Reporting.Properties;
using RazorEngine.Templating;

namespace Alrinor.Sprout.Reporting.Reports
{
    using Alrinor.Sprout.Data.Template;
    using Alrinor.Sprout.Dom.Gnss;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionGNSSProcessingCycleSlipsStatistics : ReportTemplateBase<ReportTemplateModel>
    {
        private static CycleSlipFlag GetCycleSlipFlag(CycleSlipFlag cycleSlipFlag)
        {
            if (cycleSlipFlag.HasFlag(CycleSlipFlag.UnreliableCycleSlipCompensation))
                return CycleSlipFlag.UnreliableCycleSlipCompensation;

            if (cycleSlipFlag.HasFlag(CycleSlipFlag.CycleSlipUndetectable))
                return CycleSlipFlag.CycleSlipUndetectable;

            return CycleSlipFlag.Unknown;
        }

        public override void Execute()
        {
            this.WriteLiteral("\r\n\r\n");
            this.WriteLiteral("\r\n");

            IGNSSKernelResult gnssKernelResult = Model.DynamicParameters.GNSSKernelResult;
            var cycleSlips = gnssKernelResult.CycleSlips;
            var ambiguityStatistic = gnssKernelResult.AmbiguityStatistic;
            var dateTimeFormat = Model.GNSSSettings?.DateTimeFormat ?? DateTimeFormat.Default;

            this.WriteLiteral("\r\n");
            this.WriteLiteral("\r\n\r\n");

            if (ambiguityStatistic != null || cycleSlips != null)
            {
                var count = cycleSlips?.Values.Sum(sv => sv.Sum(f => f.Value.Count)) ?? 0;

                this.WriteLiteral("<h1>");
                Write(Resources.GnssProcessingReport_CycleSlips);
                this.WriteLiteral("</h1>\r\n");
                this.WriteLiteral("<p>");
                Write(Resources.GnssProcessingReport_SlipCount);
                this.WriteLiteral(": ");
                Write(count);
                this.WriteLiteral("</p>\r\n");
            }

            this.WriteLiteral("\r\n");

            if (cycleSlips == null)
                return;

            this.WriteLiteral("<table>\r\n");
            this.WriteLiteral("\t<tr>\r\n\t\t<td>");
            Write(Resources.GnssProcessingReport_SV);
            this.WriteLiteral("</td>\r\n\t\t<td>");
            Write(Resources.GnssProcessingReport_Frequency);
            this.WriteLiteral("</td>\r\n\t\t<td>");
            Write(Resources.GnssProcessingReport_Epoch);
            this.WriteLiteral("</td>\r\n\t\t<td>");
            Write(Resources.GnssProcessingReport_SlipValue);
            this.WriteLiteral("</td>\r\n\t\t<td>");
            Write(Resources.GnssProcessingReport_Flag);
            this.WriteLiteral("</td>\r\n\t</tr>\r\n");

            foreach (var sv in cycleSlips)
            {
                var satelliteSlipCount = sv.Value.Sum(f => f.Value.Count);
                var satelliteRow = 0;

                foreach (var freq in sv.Value)
                {
                    var frequencyRow = 0;

                    foreach (var cycleSlip in freq.Value)
                    {
                        this.WriteLiteral("\t<tr>\r\n");

                        if (satelliteRow == 0)
                        {
                            this.WriteLiteral("\t\t<td rowspan=\"");
                            Write(satelliteSlipCount);
                            this.WriteLiteral("\">");
                            Write(sv.Key);
                            this.WriteLiteral("</td>\r\n");
                        }

                        this.WriteLiteral("\r\n");

                        if (frequencyRow == 0)
                        {
                            this.WriteLiteral("\t\t<td rowspan=\"");
                            Write(freq.Value.Count);
                            this.WriteLiteral("\">");
                            Write(freq.Key.ToString(sv.Key.System));
                            this.WriteLiteral("</td>\r\n");
                        }

                        this.WriteLiteral("\t\t<td>");
                        Write(Format.AsDateTime(cycleSlip.Epoch.ToDateTime(DateTimeKind.Local), dateTimeFormat));
                        this.WriteLiteral("</td>\r\n");

                        if (cycleSlip.CycleSlipValue != 0d)
                        {
                            this.WriteLiteral("\t\t\t<td>");
                            Write(Format.AsNumber(cycleSlip.CycleSlipValue, 10));
                            this.WriteLiteral("</td>\r\n");
                        }
                        else
                        {
                            this.WriteLiteral("\t\t\t<td>");
                            Write("-");
                            this.WriteLiteral("</td>\r\n");
                        }

                        this.WriteLiteral("\t\t<td class=\"flag\">");
                        Write(Format.AsEnum(GetCycleSlipFlag(cycleSlip.CycleSlipFlag)));
                        this.WriteLiteral("</td>\r\n\t</tr>\r\n");

                        frequencyRow++;
                        satelliteRow++;
                    }
                }
            }

            this.WriteLiteral("</table>\r\n");

            this.WriteLiteral("\r\n");
            Write(Resources.GnssProcessingReport_CycleSlips_UCS);
            this.WriteLiteral("<br/>");
            Write(Resources.GnssProcessingReport_CycleSlips_UCS_Description);
            this.WriteLiteral("<br/>&nbsp;\r\n");

            this.WriteLiteral("\r\n");
            Write(Resources.GnssProcessingReport_CycleSlips_RIA);
            this.WriteLiteral("<br/>");
            Write(Resources.GnssProcessingReport_CycleSlips_RIA_Description);
            this.WriteLiteral("<br/>&nbsp;\r\n");

            this.WriteLiteral("\r\n");
            Write(Resources.GnssProcessingReport_CycleSlips_Flagged);
            this.WriteLiteral("<br/>");
            Write(Resources.GnssProcessingReport_CycleSlips_Flagged_Description);
            this.WriteLiteral("<br/>&nbsp;\r\n");
        }
    }
}
#pragma warning restore 1591
