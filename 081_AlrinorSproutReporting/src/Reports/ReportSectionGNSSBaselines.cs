using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Math.Units;
using System;
using System.Linq;

namespace Alrinor.Sprout.Reporting.Reports
{
    [System.CodeDom.Compiler.GeneratedCode("RazorGenerator", "2.0.0.0")]
    public class ReportSectionGNSSBaselines : ReportTemplateBase<ReportTemplateModel>
    {
        private static string GetDOPInfo(IGNSSDOP gnssDOP, IGNSSDOP minGNSSDOP, IGNSSDOP maxGNSSDOP, DOPKind dopKind)
        {
            if (gnssDOP != null)
            {
                var value = gnssDOP.Value(dopKind);
                return double.IsNaN(value) ? "-" : Alrinor.Sprout.Math.FastConvert.ToString(value, 1);
            }

            if (minGNSSDOP == null || maxGNSSDOP == null)
            {
                return "-";
            }

            var minValue = minGNSSDOP.Value(dopKind);
            var maxValue = maxGNSSDOP.Value(dopKind);
            if (Alrinor.Sprout.Math.MathPrecision.AlmostEqualInDecimalPlacesNaNAware(minValue, maxValue, 1))
            {
                return double.IsNaN(minValue) ? "-" : Alrinor.Sprout.Math.FastConvert.ToString(minValue, 1);
            }

            return Alrinor.Sprout.Math.FastConvert.ToString(minValue, 1) + " - " + Alrinor.Sprout.Math.FastConvert.ToString(maxValue, 1);
        }

        public override void Execute()
        {
this.WriteLiteral("<DIV class=SectionTitle pageBreakAfter></DIV>\r\n");

            System.Collections.Generic.IEnumerable<Dom.Gnss.IGNSSBaseline> gnssBaselines = this.Model.Parameters.ContainsKey("GNSSBaselines")
                ? this.Model.DynamicParameters.GNSSBaselines
                : this.Model.Content.GNSSBaselines;

            var dateTimeFormat = this.Model.GNSSSettings?.DateTimeFormat ?? DateTimeFormat.Default;
            var timeSpanFormat = this.Model.GNSSSettings?.TimeSpanFormat ?? TimeSpanFormat.Default;

this.WriteLiteral("\r\n");
this.WriteLiteral("\r\n");

if (gnssBaselines != null)
{
this.WriteLiteral("<TABLE>\r\n<THEAD>\r\n<TR>\r\n<TH>#</TH>\r\n");

            var baselines = (from i in gnssBaselines
                             orderby i.DateTime
                             select i).ToList();

            var unitSettings = this.Model.ProjectSettings.UnitSettings;

this.WriteLiteral("<TH>");

this.Write(Alrinor.Sprout.Reporting.Properties.Resources.ReportSection_GNSSBaselines_To);

this.WriteLiteral("</TH>\r\n<TH>");

this.Write(Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_AntennaHeight);

this.WriteLiteral(" [");

this.Write(this.Abbreviation.ForDistance);

this.WriteLiteral("]</TH>\r\n<TH>");

this.Write(Alrinor.Sprout.Reporting.Properties.Resources.ReportSection_GNSSBaselines_DeltaX_Abbreviated);

this.WriteLiteral(" [");

this.Write(this.Abbreviation.ForDistance);

this.WriteLiteral("]</TH>\r\n<TH>");

this.Write(Alrinor.Sprout.Reporting.Properties.Resources.ReportSection_GNSSBaselines_DeltaY_Abbreviated);

this.WriteLiteral(" [");

this.Write(this.Abbreviation.ForDistance);

this.WriteLiteral("]</TH>\r\n<TH>");

this.Write(Alrinor.Sprout.Reporting.Properties.Resources.ReportSection_GNSSBaselines_DeltaZ_Abbreviated);

this.WriteLiteral(" [");

this.Write(this.Abbreviation.ForDistance);

this.WriteLiteral("]</TH>\r\n<TH>");

this.Write(Alrinor.Sprout.Reporting.Properties.Resources.ReportSection_GNSSBaselines_SlopeDistance);

this.WriteLiteral(" [");

this.Write(this.Abbreviation.ForDistance);

this.WriteLiteral("]</TH>\r\n<TH>");

this.Write(Alrinor.Sprout.Reporting.Properties.Resources.ReportSection_GNSSBaselines_GDOP);

this.WriteLiteral("</TH>\r\n<TH>");

this.Write(Alrinor.Sprout.Reporting.Properties.Resources.ReportSection_GNSSBaselines_PDOP);

this.WriteLiteral("</TH>\r\n<TH>");

this.Write(Alrinor.Sprout.Reporting.Properties.Resources.ReportSection_GNSSBaselines_HDOP);

this.WriteLiteral("</TH>\r\n<TH>");

this.Write(Alrinor.Sprout.Reporting.Properties.Resources.ReportSection_GNSSBaselines_VDOP);

this.WriteLiteral("</TH>\r\n<TH>");

this.Write(Alrinor.Sprout.Reporting.Properties.Resources.ReportSection_GNSSBaselines_StartTime);

this.WriteLiteral("</TH>\r\n<TH nowrap>");

this.Write(Alrinor.Sprout.Reporting.Properties.Resources.ReportSection_GNSSBaselines_EndTime);

this.WriteLiteral("</TH>\r\n<TH nowrap>");

this.Write(Alrinor.Sprout.Reporting.Properties.Resources.ReportSection_GNSSBaselines_Duration);

this.WriteLiteral("</TH>\r\n</TR>\r\n</THEAD>\r\n<TBODY>\r\n");

            for (var i = 0; i < baselines.Count(); i++)
            {
                var baseline = baselines[i];

                var gnssInstrumentSetup = baseline.TargetGNSSInstrumentSetup();
                var baselineLength = System.Math.Sqrt(baseline.DX * baseline.DX + baseline.DY * baseline.DY + baseline.DZ * baseline.DZ);
                DateTime startDateTime = DateTime.MinValue;
                TimeSpan duration = TimeSpan.MinValue;
                DateTime endDateTime = DateTime.MinValue;
                if (gnssInstrumentSetup != null)
                {
                    startDateTime = gnssInstrumentSetup.DateTime;
                    duration = gnssInstrumentSetup.OccupationTime;
                    endDateTime = DateTimeFormatter.Default.RoundInterval(ref startDateTime, ref duration, dateTimeFormat);
                }

this.WriteLiteral("<TR>\r\n<TD>");

this.Write(i + 1);

this.WriteLiteral("</TD>\r\n");

if (gnssInstrumentSetup != null)
{
this.WriteLiteral("<TD>");
this.Write(gnssInstrumentSetup.TechnicalPoint.AbstractPoint.PointId);
this.WriteLiteral("</TD>\r\n");
this.WriteLiteral("<TD align=right>");
this.Write(this.Format.AsDistance(Alrinor.Sprout.Dom.GNSSInstrumentSetupExtensions.TrueVerticalAntennaHeight(gnssInstrumentSetup, double.NaN), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));
this.WriteLiteral("</TD>\r\n");
}
else
{
this.WriteLiteral("<TD>");
this.Write("-");
this.WriteLiteral("</TD>\r\n");
this.WriteLiteral("<TD>");
this.Write("-");
this.WriteLiteral("</TD>\r\n");
}

this.WriteLiteral("<TD align=right>");

this.Write(this.Format.AsDistance(baseline.DX, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));

this.WriteLiteral("</TD>\r\n<TD align=right>");

this.Write(this.Format.AsDistance(baseline.DY, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));

this.WriteLiteral("</TD>\r\n<TD align=right>");

this.Write(this.Format.AsDistance(baseline.DZ, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));

this.WriteLiteral("</TD>\r\n<TD align=right>");

this.Write(this.Format.AsDistance(baselineLength, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));

this.WriteLiteral("</TD>\r\n<TD align=right>");

this.Write(GetDOPInfo(baseline.DOP, baseline.MinDOP, baseline.MaxDOP, Dom.Gnss.DOPKind.GDOP));

this.WriteLiteral("</TD>\r\n<TD align=right>");

this.Write(GetDOPInfo(baseline.DOP, baseline.MinDOP, baseline.MaxDOP, Dom.Gnss.DOPKind.PDOP));

this.WriteLiteral("</TD>\r\n<TD align=right>");

this.Write(GetDOPInfo(baseline.DOP, baseline.MinDOP, baseline.MaxDOP, Dom.Gnss.DOPKind.HDOP));

this.WriteLiteral("</TD>\r\n<TD align=right>");

this.Write(GetDOPInfo(baseline.DOP, baseline.MinDOP, baseline.MaxDOP, Dom.Gnss.DOPKind.VDOP));

this.WriteLiteral("</TD>\r\n<TD>");

this.Write(this.Format.AsDateTime(startDateTime, dateTimeFormat));

this.WriteLiteral("</TD>\r\n<TD>");

this.Write(this.Format.AsDateTime(endDateTime, dateTimeFormat));

this.WriteLiteral("</TD>\r\n<TD>");

this.Write(this.Format.AsTimeSpan(duration, timeSpanFormat));

this.WriteLiteral("</TD>\r\n</TR>\r\n");
            }

this.WriteLiteral("</TBODY>\r\n</TABLE>\r\n");
}
        }
    }
}
