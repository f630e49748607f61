namespace Alrinor.Sprout.Reporting.Reports
{
    using System;
    using System.Linq;
    using System.Web;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Reporting.Properties;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionGNSSIntervalMoving : ReportTemplateBase<ReportTemplateModel>
    {
#line hidden

        public override void Execute()
        {
            
             WriteLiteral("\r\n");

             
            var interval = this.Model.DynamicParameters.Interval as IGNSSInterval;

            bool isCompact = (bool)this.Model.DynamicParameters.IsCompact;

            int autoPointCount = 0;

            int eventCount = 0;

            int totalEpochCount = 0;
            if (interval.Track.Observations != null)
            {
                totalEpochCount = interval.Track.Observations.EpochCount;
            }

            var epochSetups = this.Model.Content.GNSSIntervalToGNSSInstrumentSetups[interval].ToList();

            foreach (var setup in epochSetups)
            {
                if (setup.IsEvent())
                {
                    eventCount++;
                }

                if (setup.IsAutomatic())
                {
                    autoPointCount++;
                }
            }

            var dateTimeFormat = ((GNSSSettings)this.Model.GNSSSettings)?.DateTimeFormat ?? DateTimeFormat.Default;

            var timeSpanFormat = ((GNSSSettings)this.Model.GNSSSettings)?.TimeSpanFormat ?? TimeSpanFormat.Default;

             var dateTime = interval.StartOfOccupation.ToDateTime(DateTimeKind.Local);

             var timeSpan = interval.OccupationTime;

             var newEndTime  = DateTimeFormatter.Default.RoundInterval(ref dateTime, ref timeSpan, dateTimeFormat);

             var heading = string.Concat(Resources.GnssProcessingReport_MovingTrack, " (", this.Format.AsDateTime(dateTime, dateTimeFormat), " - ", this.Format.AsDateTime(newEndTime, dateTimeFormat), ")");

            

             if (isCompact)
             {
                 WriteLiteral("<p class=\"IESHeading header4\">");

                  Write(heading);

                 WriteLiteral("</p>\r\n\r\n");
             }
             else
             {
                 WriteLiteral("<p class=\"IESHeading header3\">");

                  Write(heading);

                 WriteLiteral("</p>\r\n\r\n");
             }

             WriteLiteral("<table class=\"IESTable x_100Pct\" summary=\"\" caption=\"\">\r\n    <col class=\"x_Wid25Pct\"/>\r" +
                    "\n    <col class=\"x_Wid25Pct\"/>\r\n    <col class=\"x_Wid25Pct\"/>\r\n    <col class" +
                    "=\"x_Wid25Pct\"/>\r\n    <tr>\r\n        <td class=\"IESColumnText\">");

             Write(Resources.ReportSection_GNSSTrack_AntennaIGSName);

             WriteLiteral("</td>\r\n");

             if (interval.Track != null && interval.Track.AntennaInfo != null)
             {
                 WriteLiteral("        <td class=\"IESColumnText\">");

                  Write(interval.Track.AntennaInfo.IGSName);

                 WriteLiteral("</td>\r\n");
             }
             else
             {
                 WriteLiteral("        <td class=\"IESColumnText\">");

                  Write(" - ");

                 WriteLiteral("</td>\r\n");
             }

             WriteLiteral("        <td class=\"IESColumnText\">");

              Write(Resources.ReportSection_GNSSTrack_OccupationMode);

             WriteLiteral("</td>\r\n        <td class=\"IESColumnText\">");

              Write(this.Format.AsEnum(interval.OccupationKind));

             WriteLiteral("</td>\r\n    </tr>\r\n    <tr>\r\n        <td class=\"IESColumnText\">");

             Write(Resources.ReportSection_GNSSTrack_ReceiverName);

             WriteLiteral("</td>\r\n");

             if (interval.Track != null && interval.Track.InstrumentInfo != null)
             {
                 WriteLiteral("        <td class=\"IESColumnText\">");

                  Write(interval.Track.InstrumentInfo.IGSName);

                 WriteLiteral("</td>\r\n");
             }
             else
             {
                 WriteLiteral("        <td class=\"IESColumnText\">");

                  Write(" - ");

                 WriteLiteral("</td>\r\n");
             }

             WriteLiteral("        <td class=\"IESColumnText\">");

              Write(Resources.ReportSection_GNSSTrack_StartTime);

             WriteLiteral("</td>\r\n        <td class=\"IESColumnText\">");

              Write(this.Format.AsDateTime(dateTime, dateTimeFormat));

             WriteLiteral("</td>\r\n    </tr>\r\n    <tr>\r\n        <td class=\"IESColumnText\">");

             Write(Resources.ReportSection_GNSSTrack_SatelliteSystems);

             WriteLiteral("</td>\r\n");

             if (interval.Track != null && interval.Track.Observations != null)
             {
                 WriteLiteral("        <td class=\"IESColumnText\">");

                  Write(this.Format.AsEnum(interval.Track.Observations.System));

                 WriteLiteral("</td>\r\n");
             }
             else
             {
                 WriteLiteral("        <td class=\"IESColumnText\">");

                  Write(" - ");

                 WriteLiteral("</td>\r\n");
             }

             WriteLiteral("        <td class=\"IESColumnText\">");

             Write(Resources.ReportSection_GNSSTrack_ReceiverSerialNumber);

             WriteLiteral("</td>\r\n");

             if (interval.Track != null && interval.Track.InstrumentInfo != null)
             {
                 WriteLiteral("        <td class=\"IESColumnText\">");

                  Write(interval.Track.InstrumentInfo.SerialNumber);

                 WriteLiteral("</td>\r\n");
             }
             else
             {
                 WriteLiteral("        <td class=\"IESColumnText\">");

                  Write(" - ");

                 WriteLiteral("</td>\r\n");
             }

             WriteLiteral("        <td class=\"IESColumnText\">");

              Write(Resources.ReportSection_GNSSTrack_EndTime);

             WriteLiteral("</td>\r\n        <td class=\"IESColumnText\">");

              Write(this.Format.AsDateTime(newEndTime, dateTimeFormat));

             WriteLiteral("</td>\r\n    </tr>\r\n    <tr>\r\n        <td class=\"IESColumnText\">");

              Write(Resources.SamplingRate);

             WriteLiteral("</td>\r\n        <td class=\"IESColumnText\">");

              Write(this.Format.AsNumberWith2DecimalPlaces(interval.LoggingRate.TotalSeconds));

             WriteLiteral(" ");

              Write(Resources.Abbreviation_Second);

             WriteLiteral("</td>\r\n        <td class=\"IESColumnText\">");

              Write(Resources.ReportSection_GNSSTrack_Duration);

             WriteLiteral("</td>\r\n        <td class=\"IESColumnText\">");

              Write(this.Format.AsTimeSpan(timeSpan, timeSpanFormat));

             WriteLiteral("</td>\r\n    </tr>\r\n");

             if (!isCompact)
             {
                 WriteLiteral("    <tr>\r\n        <td class=\"IESColumnText\">");

                  Write(Resources.GnssProcessingReport_AutoPoints);

                 WriteLiteral("</td>\r\n");

                 if (autoPointCount != 0)
                 {
                     WriteLiteral("        <td class=\"IESColumnText\">");

                      Write(this.Format.AsNumberNoDecimalPlaces(autoPointCount));

                     WriteLiteral("</td>\r\n");
                 }
                 else
                 {
                     WriteLiteral("        <td class=\"IESColumnText\">");

                      Write(" - ");

                     WriteLiteral("</td>\r\n");
                 }

                 WriteLiteral("        <td class=\"IESColumnText\">");

                  Write(Resources.GnssProcessingReport_MovingEpochs);

                 WriteLiteral("</td>\r\n");

                 if (totalEpochCount != 0)
                 {
                     WriteLiteral("        <td class=\"IESColumnText\">");

                      Write(this.Format.AsNumberNoDecimalPlaces(totalEpochCount));

                     WriteLiteral("</td>\r\n");
                 }
                 else
                 {
                     WriteLiteral("        <td class=\"IESColumnText\">");

                      Write(" - ");

                     WriteLiteral("</td>\r\n");
                 }

                 WriteLiteral("        <td class=\"IESColumnText\">");

                  Write(Resources.GnssProcessingReport_Events);

                 WriteLiteral("</td>\r\n");

                 if (eventCount != 0)
                 {
                     WriteLiteral("        <td class=\"IESColumnText\">");

                      Write(this.Format.AsNumberNoDecimalPlaces(eventCount));

                     WriteLiteral("</td>\r\n");
                 }
                 else
                 {
                     WriteLiteral("        <td class=\"IESColumnText\">");

                      Write(" - ");

                     WriteLiteral("</td>\r\n");
                 }

                 WriteLiteral("    </tr>\r\n");
             }

             WriteLiteral("</table>\r\n\r\n");
        }
    }
}
