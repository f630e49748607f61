namespace Alrinor.Sprout.Reporting.Reports
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Data.Template;
    using Dom;
    using Dom.Cache;
    using Dom.Gnss;
    using Dom.Imaging;
    using Extensions;
    using Properties;
    using RazorEngine.Templating;
    using Workspace;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionFlightContent : ReportTemplateBase<ReportTemplateModel>
    {
        private int GetNumberOfEvents(IEnumerable<IGNSSInterval> gnssIntervals)
        {
            var numberOfEvents = 0;
            foreach (var gnssInterval in gnssIntervals)
            {
                foreach (var gnssInstrumentSetup in this.Model.Content.GNSSIntervalToGNSSInstrumentSetups[gnssInterval])
                {
                    if (gnssInstrumentSetup.IsEvent())
                    {
                        numberOfEvents++;
                    }
                }
            }

            return numberOfEvents;
        }

        private IEnumerable<IGNSSInterval> FindGNSSChainRelatedIntervals(IGNSSChain gnssChain)
        {
            var relatedIntervals = new List<IGNSSInterval>();
            if (gnssChain is null)
            {
                return relatedIntervals;
            }

            if (gnssChain.Reference is null
                || gnssChain.ChainKind != GNSSChainKind.RTK)
            {
                return relatedIntervals;
            }

            var pointId = string.Empty;
            var referenceTechPoint = gnssChain.Reference.TechnicalPoint;
            if (referenceTechPoint != null)
            {
                pointId = referenceTechPoint.PointId();
            }

            if (string.IsNullOrEmpty(pointId))
            {
                return relatedIntervals;
            }

            foreach (var gnssInterval in this.Model.Content.GNSSIntervals)
            {
                foreach (var gnssInstrumentSetup in this.Model.Content.GNSSIntervalToGNSSInstrumentSetups[gnssInterval])
                {
                    if (gnssInstrumentSetup != null && gnssInstrumentSetup.TechnicalPoint != null && string.Equals(gnssInstrumentSetup.TechnicalPoint.PointId(), pointId))
                    {
                        relatedIntervals.Add(gnssInterval);
                    }
                }
            }

            return relatedIntervals;
        }

        public override void Execute()
        {
WriteLiteral("\r\n");

            var imageGroup = Model.DynamicParameters.ImageGroup as IImageGroup;
            var settings = Model.DynamicParameters.Settings;

            var trajectories = this.Model.Content.ImageGroupToMvsTrajectories[imageGroup].OfType<MvsAerialTrajectory>().ToList();

            var eventsIntervals = new List<IGNSSInterval>();

            var chains = new List<IGNSSChain>();

            foreach (var trajectory in trajectories)
            {
                foreach (var track in trajectory.Tracks)
                {
                    eventsIntervals.AddRange(this.Model.Content.GNSSTrackToGNSSIntervals[track].WhereNotNull().OrderBy(i => i.StartOfOccupation).ToList());

                    chains.AddIfNotNull(this.Model.Content.GNSSTrackToGNSSChains[track].WhereNotNull()
                        .OrderByDescending(t => t, GNSSChainKindComparer.Instance).FirstOrDefault());
                }
            }

            var numberOfEvents = GetNumberOfEvents(eventsIntervals);

            eventsIntervals.AddRange(FindGNSSChainRelatedIntervals(chains.FirstOrDefault()));

            IImage image = null;
            if (imageGroup.ImageStations != null && imageGroup.ImageStations.SelectMany(s => s.Images).Any())
            {
                var images = imageGroup.ImageStations.SelectMany(s => s.Images).ToList();
                if (images.Count > 0)
                {
                    var firstImage = images.FirstOrDefault(img => img.InteriorOrientation != null) as Image;
                    if (firstImage is null)
                    {
                        firstImage = images[0] as Image;
                    }

                    image = firstImage;
                }
            }

WriteLiteral("\r\n\r\n");

WriteLiteral("<div class=\"break-before break-after grid card-margin\">\r\n\r\n    <div class=\"fields-label size-3 line-2 bold content-end\">\r\n        <span class=\"line-2\">");

Write(EntityRepresentationProvider.GetImageGroupLabel(imageGroup));

WriteLiteral(":</span>\r\n    </div>\r\n</div>\r\n\r\n");

Write(Include("AerialTrajectory.cshtml", this.Model.WithParameters(new { Trajectories = trajectories, ImageGroupDescription = imageGroup.Description, NumberOfEvents = numberOfEvents, NumberOfIntervals = eventsIntervals.Count })));

WriteLiteral("\r\n\r\n");

Write(Include("GNSSChainsTable.cshtml", this.Model.WithParameters(new { Chains = chains, Settings = settings })));

WriteLiteral("\r\n");

            if (eventsIntervals.Any())
            {
WriteLiteral("<div class=\"break-before break-after\">\r\n    <span class=\"line-2\">");

Write(Resources.GNSSIntervalsReport_Title);

WriteLiteral(":</span>\r\n</div>\r\n");

Write(Include("GNSSIntervalsTable.cshtml", this.Model.WithParameters(new { Intervals = eventsIntervals, ShowTimeIntervalSummary = true })));

                foreach (var group in eventsIntervals.OrderBy(i => i.StartOfOccupation).GroupBy(gnssInterval => gnssInterval.Track))
                {
                    var gnssTrack = group.Key;
                    if (gnssTrack == null)
                    {
                        continue;
                    }

                    var trackIntervals = this.Model.Content.GNSSTrackToGNSSIntervals[gnssTrack].ToList();
                    var trackKind = gnssTrack.TrackKind(trackIntervals);

                    switch (trackKind)
                    {
                        case GNSSTrackKind.Static:
Write(Include("GNSSStaticTrackKind.cshtml", this.Model.WithParameters(new { Interval = group.FirstOrDefault(), Settings = settings, IsGroup = true })));
                            break;
                        case GNSSTrackKind.Kinematic:
Write(Include("GNSSKinematicTrackKind.cshtml", this.Model.WithParameters(new { Interval = group.FirstOrDefault(), Settings = settings, IsGroup = true })));
                            break;
                        case GNSSTrackKind.Dynamic:
Write(Include("GNSSDynamicTrackKind.cshtml", this.Model.WithParameters(new { Track = gnssTrack, IntervalGroup = group, Settings = settings })));
                            break;
                    }
                }
            }

Write(Include("ImageGroup.cshtml", this.Model.WithParameters(new { ImageGroup = imageGroup, IsAerial = true })));

WriteLiteral("\r\n\r\n");

Write(Include("CameraInformation.cshtml", this.Model.WithParameters(new { Image = image })));

        }
    }
}
