using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.Template;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Reporting.Reports
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionGNSSIntervalMixed : ReportTemplateBase<ReportTemplateModel>
    {
        public override void Execute()
        {
            WriteLiteral("\r\n");

            var track = Model.DynamicParameters.track as IGNSSTrack;
            var intervals = Model.DynamicParameters.intervals as IEnumerable<IGNSSInterval>;
            IUnitSettings unitSettings = Model.ProjectSettings.UnitSettings;

            if (track == null)
            {
                return;
            }

            if (intervals == null)
            {
                return;
            }

            var staticCount = 0;
            var cpCount = 0;
            var eventCount = 0;

            var cache = (IQueryCache)Model.Content;
            var contents = cache.GNSSTrackToGNSSIntervals[track];
            var occipationModes = new HashSet<OccupationKind>();

            foreach (var content in contents)
            {
                foreach (var setup in cache.GNSSIntervalToGNSSInstrumentSetups[content])
                {
                    if (setup.IsEvent())
                    {
                        eventCount++;
                    }

                    if (setup.IsAutomatic())
                    {
                        cpCount++;
                    }
                }

                if (content.OccupationKind == OccupationKind.Static)
                {
                    staticCount++;
                }

                occipationModes.Add(content.OccupationKind);
            }

            var occupationKinds = String.Join(", ", occipationModes.OrderBy(o => o).Select(getOcuppationKind));

            var dateTimeFormat = Model.GNSSSettings?.DateTimeFormat ?? DateTimeFormat.Default;
            var timespanFormat = Model.GNSSSettings?.TimeSpanFormat ?? TimeSpanFormat.Default;

            var start = track.StartOfOccupation.ToDateTime(DateTimeKind.Local);
            var duration = track.OccupationTime;
            var end = DateTimeFormatter.Default.RoundInterval(ref start, ref duration, dateTimeFormat);

            var title = track.Representation()?.Label
                        ?? Properties.Resources.GnssProcessingReport_MixedTrack + " " + Format.AsDateTime(start, dateTimeFormat) + " - " + Format.AsDateTime(end, dateTimeFormat) + ": ";

            WriteLiteral("\r\n");
            Write(title);
            WriteLiteral(":");
            WriteLiteral("\r\n");

            Write(Properties.Resources.ReportSection_GNSSTrack_AntennaIGSName);
            WriteLiteral(":");
            if (track.AntennaInfo != null)
            {
                WriteLiteral(" ");
                Write(track.AntennaInfo.IGSName);
                WriteLiteral(" ");
            }
            else
            {
                WriteLiteral(" ");
                Write(" - ");
                WriteLiteral(" ");
            }
            WriteLiteral("| ");
            Write(Properties.Resources.ReportSection_GNSSTrack_OccupationMode);
            WriteLiteral(": ");
            Write(occupationKinds);
            WriteLiteral("\r\n");

            Write(Properties.Resources.ReportSection_GNSSTrack_ReceiverName);
            WriteLiteral(":");
            if (track.InstrumentInfo != null)
            {
                WriteLiteral(" ");
                Write(track.InstrumentInfo.IGSName);
                WriteLiteral(" ");
            }
            else
            {
                WriteLiteral(" ");
                Write(" - ");
                WriteLiteral(" ");
            }
            WriteLiteral("| ");
            Write(Properties.Resources.ReportSection_GNSSTrack_StartTime);
            WriteLiteral(": ");
            Write(Format.AsDateTime(start, dateTimeFormat));
            WriteLiteral("\r\n");

            Write(Properties.Resources.ReportSection_GNSSTrack_SatelliteSystems);
            WriteLiteral(" ");
            if (track.Observations != null)
            {
                WriteLiteral(" ");
                Write(Format.AsEnum(track.Observations.System));
                WriteLiteral(" ");
            }
            else
            {
                WriteLiteral(" ");
                Write(" - ");
                WriteLiteral(" ");
            }
            WriteLiteral("\r\n");

            Write(Properties.Resources.ReportSection_GNSSTrack_ReceiverSerialNumber);
            WriteLiteral(" ");
            if (track.InstrumentInfo != null)
            {
                WriteLiteral(" ");
                Write(track.InstrumentInfo.SerialNumber);
                WriteLiteral(" ");
            }
            else
            {
                WriteLiteral(" ");
                Write(" - ");
                WriteLiteral(" ");
            }
            WriteLiteral("| ");
            Write(Properties.Resources.ReportSection_GNSSTrack_EndTime);
            WriteLiteral(": ");
            Write(Format.AsDateTime(end, dateTimeFormat));
            WriteLiteral("\r\n");

            Write(Properties.Resources.ReportSection_GNSSTrack_Duration);
            WriteLiteral(": ");
            Write(Format.AsTimeSpan(duration, timespanFormat));
            WriteLiteral("\r\n");

            Write(Properties.Resources.GnssIntervalReport_StaticPoints);
            WriteLiteral(":");
            if (staticCount != 0)
            {
                WriteLiteral(" ");
                Write(Format.AsNumberNoDecimalPlaces(staticCount));
                WriteLiteral(" ");
            }
            else
            {
                WriteLiteral(" ");
                Write(" - ");
                WriteLiteral(" ");
            }
            WriteLiteral("| ");
            Write(Properties.Resources.GnssProcessingReport_AutoPoints);
            WriteLiteral(":");
            if (cpCount != 0)
            {
                WriteLiteral(" ");
                Write(Format.AsNumberNoDecimalPlaces(cpCount));
                WriteLiteral(" ");
            }
            else
            {
                WriteLiteral(" ");
                Write(" - ");
                WriteLiteral(" ");
            }
            WriteLiteral("| ");
            Write(Properties.Resources.GnssProcessingReport_Events);
            WriteLiteral(":");
            if (eventCount != 0)
            {
                WriteLiteral(" ");
                Write(Format.AsNumberNoDecimalPlaces(eventCount));
                WriteLiteral(" ");
            }
            else
            {
                WriteLiteral(" ");
                Write(" - ");
                WriteLiteral(" ");
            }
            WriteLiteral("\r\n");

            foreach (var interval in intervals)
            {
                var kind = interval.OccupationKind;

                switch (kind)
                {
                    case OccupationKind.Static:
                        Write(Include("ReportSectionGNSSIntervalStatic.cshtml", Model.WithParameters(new { interval = interval, unitSettings = unitSettings, editable = true })));
                        break;

                    case OccupationKind.Kinematic:
                        Write(Include("ReportSectionGNSSIntervalSegment.cshtml", Model.WithParameters(new { interval = interval, unitSettings = unitSettings, editable = true })));
                        break;
                }
            }
        }

        private System.String getOcuppationKind(Alrinor.Sprout.Dom.Gnss.OccupationKind o)
        {
            return this.Format.AsEnum(o);
        }
    }
}
