/*
 * Defines the view-model contracts for timeline rows. IIntervalOrTrackViewModel holds what
 * intervals and tracks share: selection and fade-out state, the ShowCNo, ShowCycleSlips and
 * ShowElevation toggles, per-satellite rows and change events. IIntervalViewModel adds read-only
 * descriptive data for a single IGNSSInterval. Both extend ITimelineItem, so they also carry
 * start, end, duration and expansion state.
 */
using Alrinor.Sprout.Dom.Gnss;
using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Windows.Components.Gnss.TimeLine
{
    public interface IIntervalOrTrackViewModel : ITimelineItem
    {
        event EventHandler ExpanderChanged;

        event EventHandler ShowChanged;

        bool ContainsRawData { get; }

        /// <summary>
        /// Nullable, so an absent count can be told apart from a count of zero.
        /// </summary>
        int? ExtraItemCount { get; set; }

        string Id { get; }

        bool IsFadedOut { get; set; }

        bool IsSelected { get; set; }

        /// <summary>
        /// One entry per satellite row shown under this interval or track; each entry points back
        /// here through its Parent.
        /// </summary>
        ISatelliteInfoViewModel[] SatelliteInfo { get; }

        bool ShowCNo { get; set; }

        bool ShowCycleSlips { get; set; }

        bool ShowElevation { get; set; }
        IEnumerable<IIntervalOrTrackViewModel> GetRelatedIntervals();
        /// <summary>
        /// Takes the same GNSSIntervalData type that IGNSSIntervalDataProvider.GetSatelliteInfo
        /// returns.
        /// </summary>
        void SetIntervalData(Alrinor.Sprout.Windows.Components.Gnss.TimeLine.GNSSIntervalData data);
    }
    public interface IIntervalViewModel : IIntervalOrTrackViewModel, ITimelineItem
    {

        string AntennaSerialNumber { get; }

        string AntennaType { get; }

        string DurationString { get; }

        IGNSSInterval GNSSInterval { get; }

        string GNSSKind { get; }

        double HeightReading { get; }

        /// <summary>
        /// Non-generic IEnumerable, so consumers must cast the elements they read.
        /// </summary>
        System.Collections.IEnumerable Intervals { get; }

        string MovingAntennaHeightKind { get; }

        string OccupationKind { get; }

        string PointRole { get; }

        ProcessingTool ProcessingTool { get; }
  
    }
}
