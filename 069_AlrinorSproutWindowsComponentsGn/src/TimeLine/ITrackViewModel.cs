/*
 * Track-level view-model contract that combines the shared interval and track members with time
 * windows. It summarizes antenna, occupation and interval count, and keeps processing tools in a
 * HashSet, so each tool appears once. Exclusion windows are also managed per satellite, keyed by
 * GNSSSatelliteId together with start and duration.
 */
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence.Settings;
using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Windows.Components.Gnss.TimeLine
{
    public interface ITrackViewModel : IIntervalOrTrackViewModel, ITimelineItem, ITimelineWindowItem
    {
        string AntennaSerialNumber { get; }

        string AntennaType { get; }

        String DurationString { get; }

        String GNSSKind { get; }

        double HeightReading { get; }

        Int32 IntervalCount { get; }

        String MovingAntennaHeightKind { get; }

        String OccupationKind { get; }

        string PointRole { get; }

        HashSet<ProcessingTool> ProcessingTool { get; }

        /// <summary>
        /// Lists the satellites that have at least one satellite-specific exclusion window, for use
        /// with GetSatelliteExclusions.
        /// </summary>
        IEnumerable<Alrinor.Sprout.Dom.Gnss.GNSSSatelliteId> SatellitesWithExclusions { get; }

        IGNSSInterval SingleGNSSInterval { get; }

        void AddSatelliteExclusionWindow(GNSSSatelliteId satellite, DateTime startTime, TimeSpan duration);

        Alrinor.Sprout.Windows.Components.Gnss.TimeLine.TimeWindowCollection GetSatelliteExclusions(GNSSSatelliteId satellite);

        Alrinor.Sprout.Windows.Components.Gnss.TimeLine.TimeWindowCollection GetSatelliteInclusions(GNSSSatelliteId satellite);

        /// <summary>
        /// Unlike the track-wide RemoveExclusionWindow, this returns a bool that reports the
        /// outcome of the removal.
        /// </summary>
        bool RemoveSatelliteExclusionWindow(GNSSSatelliteId satellite, DateTime startTime, TimeSpan duration);
    }
}
