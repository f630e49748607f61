namespace Alrinor.Sprout.Reporting.Reports
{
    using Alrinor.Sprout.Data.Template;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Dom.Cache;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Reporting.Properties;
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.Linq;
    using System.Web;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Persistence;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Workspace;
    using RazorEngine.Templating;
    
    [GeneratedCode("RazorGenerator", "2.0.0.0")]
    public class ReportSectionGNSSIntervalSummary : ReportTemplateBase<ReportTemplateModel>
    {
        public override void Execute()
        {
            WriteLiteral("\r\n");

            dynamic pt = Model.DynamicParameters;

            var intervals = pt.Intervals as IEnumerable<IGNSSInterval>;
            
            if (intervals.Any() == false) {
                return;
            }

            bool isSubSection = (bool)pt.IsSubSection;
            
            Alrinor.Sprout.Dom.Persistence.Settings.ProjectSettings projectSettings = (Alrinor.Sprout.Dom.Persistence.Settings.ProjectSettings)Model.ProjectSettings;
            Alrinor.Sprout.Dom.Persistence.Settings.IUnitSettings unitSettings = projectSettings.UnitSettings;
            
            Dictionary<string, ProcessingTool> processingSelection = (Model.GNSSSettings as GNSSSettings)?.ProcessingConfiguration?.ProcessingSelection;
            DateTimeFormat dateTimeFormat = (Model.GNSSSettings as GNSSSettings)?.DateTimeFormat ?? DateTimeFormat.Default;
            TimeSpanFormat timeSpanFormat = (Model.GNSSSettings as GNSSSettings)?.TimeSpanFormat ?? TimeSpanFormat.Default;

            if (isSubSection)
            {
                WriteLiteral("<h3>");
                Write(Resources.PointsReport_Summary);
                WriteLiteral("</h3>\r\n");
            }
            else
            {
                WriteLiteral("<h4>");
                Write(Resources.PointsReport_Summary);
                WriteLiteral("</h4>\r\n");
            }

            WriteLiteral("<table class=\"table table-xs table-bordered\" style=\"width: 531.969080300 !important;\">\r\n    <thead>\r\n        <tr>\r\n            <th>");
            Write(Resources.GnssProcessingReport_PointId);
            WriteLiteral("</th>\r\n            <th>");
            Write(Resources.GnssIntervalReport_ProcessingMode);
            WriteLiteral("</th>\r\n            <th>");
            Write(Resources.ReportSection_GNSSTrack_OccupationMode);
            WriteLiteral("</th>\r\n            <th>");
            Write(Resources.ReportSection_GNSSTrack_StartTime);
            WriteLiteral("</th>\r\n            <th>");
            Write(Resources.ReportSection_GNSSTrack_EndTime);
            WriteLiteral("</th>\r\n            <th>");
            Write(Resources.ReportSection_GNSSTrack_Duration);
            WriteLiteral("</th>\r\n            <th>");
            Write(Resources.ReportSection_GNSSTrack_AntennaIGSName);
            WriteLiteral("</th>\r\n            <th>");
            Write(Resources.ReportSection_GNSSTrack_ReceiverName);
            WriteLiteral("</th>\r\n        </tr>\r\n    </thead>\r\n    <tbody>\r\n");
            
            var groupsByTrack = intervals.OrderBy(i => i.StartOfOccupation).GroupBy(i => i.Track);
            
            foreach (var i in groupsByTrack)
            {
                var track = i.Key;

                if (track == null)
                {
                    continue;
                }
                
                var tValue = Enumerable.ToList<GNSSInterval>(((IQueryCache) Model.Content).GNSSTrackToGNSSIntervals[track]);
            
                var occupationMode = track.TrackKind(tValue);
                
                DateTime trackStartTime;
                DateTime trackEndTime;
                TimeSpan trackDuration;

                ProcessingTool currentGnssProcessingTooo;
                
                switch (occupationMode)
                {
                    case GNSSTrackKind.Static:
                        var interval = i.FirstOrDefault();

                        var setups = Enumerable.ToList<GNSSInstrumentSetupEntity>(((IQueryCache) Model.Content).GNSSIntervalToGNSSInstrumentSetups[interval]);

                        if (setups.Count != 1)
                        {
                            continue;
                        }

                        var setup = setups.FirstOrDefault();

                        if (setup == null)
                        {
                            continue;
                        }

                        WriteLiteral("        <tr>\r\n");

                        ITechnicalPoint technicalPoint = (ITechnicalPoint)setup.TechnicalPoint;

                        WriteLiteral("            <td class=\"awrap\">");
                        if (technicalPoint != null)
                        {
                            Write(technicalPoint.PointId());
                        }
                        else
                        {
                            Write("-");
                        }
                        WriteLiteral("</td>\r\n");

                        WriteLiteral("            <td class=\"awrap\">");
                        if (processingSelection != null && processingSelection.TryGetValue(((IMetadataProvider)interval).Id(), out currentGnssProcessingTooo))
                        {
                            Write(Format.AsEnum((object)currentGnssProcessingTooo));
                        }
                        else
                        {
                            Write("-");
                        }
                        WriteLiteral("</td>\r\n");

                        WriteLiteral("            <td class=\"prevwrap\">");
                        Write(Format.AsEnum((object)interval.OccupationKind));
                        WriteLiteral("</td>\r\n");

                        trackStartTime = interval.StartOfOccupation.ToDateTime(DateTimeKind.Local);
                        trackDuration = interval.OccupationTime;
                        break;
                    case GNSSTrackKind.Kinematic:
                        interval = i.FirstOrDefault();

                        WriteLiteral("        <tr>\r\n");

                        WriteLiteral("            <td class=\"prevwrap\">");
                        Write(Resources.GnssProcessingReport_MovingTrack);
                        WriteLiteral("</td>\r\n");

                        WriteLiteral("            <td class=\"awrap\">");
                        if (processingSelection != null && processingSelection.TryGetValue(((IMetadataProvider)interval).Id(), out currentGnssProcessingTooo))
                        {
                            Write(Format.AsEnum((object)currentGnssProcessingTooo));
                        }
                        else
                        {
                            Write("-");
                        }
                        WriteLiteral("</td>\r\n");

                        WriteLiteral("            <td class=\"prevwrap\">");
                        Write(Format.AsEnum((object)interval.OccupationKind));
                        WriteLiteral("</td>\r\n");

                        trackStartTime = interval.StartOfOccupation.ToDateTime(DateTimeKind.Local);
                        trackDuration = interval.OccupationTime;
                        break;
                    case GNSSTrackKind.Mixed:
                        HashSet<ProcessingTool> usedProcessing = new HashSet<ProcessingTool>();
                        HashSet<OccupationKind> usedOccupationKind = new HashSet<OccupationKind>();

                        foreach (var gnssInterval in ((IQueryCache) Model.Content).GNSSTrackToGNSSIntervals[track])
                        {
                            usedOccupationKind.Add(gnssInterval.OccupationKind);

                            if (processingSelection != null && processingSelection.TryGetValue(gnssInterval.Id, out currentGnssProcessingTooo))
                            {
                                usedProcessing.Add(currentGnssProcessingTooo);
                            }
                        }

                        string usedOccupationKindString = string.Join(", ", usedOccupationKind.OrderBy(o => o)
                                .Select(o => Format.AsEnum((object)o))
                        );

                        WriteLiteral("        <tr>\r\n");

                        var representation = ((IMetadataProvider)track).Representation();

                        string trackLabel = representation == null || string.IsNullOrEmpty(representation.Label)
                            ? Resources.GnssProcessingReport_MixedTrack
                            : representation.Label;

                        WriteLiteral("            <td class=\"prevwrap\">");
                        Write(trackLabel);
                        WriteLiteral("</td>\r\n");

                        WriteLiteral("            <td class=\"awrap\">");
                        if (usedProcessing.Count == 1 && usedProcessing.First() != default(ProcessingTool))
                        {
                            Write(Format.AsEnum((object)usedProcessing.First()));
                        }
                        else
                        {
                            Write("-");
                        }
                        WriteLiteral("</td>\r\n");

                        WriteLiteral("            <td class=\"prevwrap\">");
                        Write(usedOccupationKindString);
                        WriteLiteral("</td>\r\n");

                        trackStartTime = track.StartOfOccupation.ToDateTime(DateTimeKind.Local);
                        trackDuration = track.OccupationTime;
                        break;
                    default:
                        continue;
                }

                trackEndTime = DateTimeFormatter.Default.RoundInterval(ref trackStartTime, ref trackDuration, dateTimeFormat);

                WriteLiteral("            <td class=\"prevwrap\">");
                Write(Format.AsDateTime(trackStartTime, dateTimeFormat));
                WriteLiteral("</td>\r\n");

                WriteLiteral("            <td class=\"prevwrap\">");
                Write(Format.AsDateTime(trackEndTime, dateTimeFormat));
                WriteLiteral("</td>\r\n");

                WriteLiteral("            <td class=\"prevwrap\">");
                Write(Format.AsTimeSpan(trackDuration, timeSpanFormat));
                WriteLiteral("</td>\r\n");

                WriteLiteral("            <td class=\"awrap\">");
                if (track.AntennaInfo != null)
                {
                    Write(track.AntennaInfo.IGSName);
                }
                else
                {
                    Write("-");
                }
                WriteLiteral("</td>\r\n");

                WriteLiteral("            <td class=\"awrap\">");
                if (track.InstrumentInfo != null)
                {
                    Write(track.InstrumentInfo.IGSName);
                }
                else
                {
                    Write("-");
                }
                WriteLiteral("</td>\r\n");

                WriteLiteral("        </tr>\r\n");
            }

            WriteLiteral("    </tbody>\r\n</table>\r\n");
        }
    }
}
