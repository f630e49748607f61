/*
 * Presents one GNSS track as a view model for the object inspector and the timeline. The
 * constructor and UpdateTrack both go through SetData, which copies display fields from the track
 * and summarizes its intervals, ordered by start of occupation, using the interval-to-setup map.
 * Track-wide and per-satellite exclusion windows live in two collections owned by this instance,
 * and inclusions are derived from them on demand. Adding an exclusion, removing one that existed,
 * or assigning a different ProcessingTool set raises a color-view change; ClearExclusion does not.
 * SetIntervalData rebuilds the satellite rows from interval data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Gnss.TimeLine;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.GNSS
{
    public sealed class GNSSTrackViewModel : GNSSBaseViewModel, ITrackViewModel
    {
        /// <summary>
        /// True whenever the track has more than one interval; it makes AntennaHeight report NaN
        /// instead of a single value.
        /// </summary>
        private bool isMixedTrack;
        private HashSet<ProcessingTool> processingTool;

        private bool containsRawData;
        private int intervalCount;
        /// <summary>
        /// Holds the interval only when the track has exactly one; otherwise null.
        /// </summary>
        private IGNSSInterval singleGNSSInterval;

        private GNSSTrack gnssTrack;

        /// <summary>
        /// Entries are created lazily through GetOrAdd by both adding and removing, so a satellite
        /// key can exist with an empty collection.
        /// </summary>
        private readonly Dictionary<GNSSSatelliteId, TimeWindowCollection> satelliteTimeWindows = new Dictionary<GNSSSatelliteId, TimeWindowCollection>();

        /// <summary>
        /// ExclusionWindows and GetAllDependentExclusionWindows hand out this same instance.
        /// </summary>
        private readonly TimeWindowCollection timeWindows = new TimeWindowCollection();

        public GNSSTrackViewModel(DomainItemViewModelContext context, GNSSTrack track, IDictionary<IGNSSInterval, ISet<GNSSInstrumentSetupEntity>> intervalToGNSSInstrumentSetups, IEnumerable<GNSSInterval> intervals) : base(context, track)
        {
            if (track == null)
            {
                throw new ArgumentNullException(nameof(track));
            }

            if (intervalToGNSSInstrumentSetups == null)
            {
                throw new ArgumentNullException(nameof(intervalToGNSSInstrumentSetups));
            }

            if (intervals == null)
            {
                throw new ArgumentNullException(nameof(intervals));
            }

            // GNSSTrack must be assigned before SetData, which reads every display value from it.
            GNSSTrack = track;
            SetData(intervalToGNSSInstrumentSetups, intervals);
        }

        public override double AntennaHeight => isMixedTrack ? double.NaN : base.AntennaHeight;

        public bool CanModifyExclusions => !IsFadedOut;

        public bool ContainsRawData
        {
            get => containsRawData;
            private set => containsRawData = value;
        }

        public TimeWindowCollection ExclusionWindows => TimeWindows;

        /// <summary>
        /// Inclusions are computed by inverting the exclusions over the track's StartTime to
        /// EndTime on each read.
        /// </summary>
        public TimeWindowCollection InclusionWindows => ExclusionWindows.Invert(StartTime, EndTime);

        public int IntervalCount
        {
            get => intervalCount;
            set => intervalCount = value;
        }

        public HashSet<ProcessingTool> ProcessingTool
        {
            get { return processingTool; }
            set
            {
                // The comparison is by reference, so assigning a different set with equal contents
                // still notifies and raises a color change.
                if (processingTool == value)
                {
                    return;
                }

                processingTool = value;
                NotifyOfPropertyChange(nameof(ProcessingTool));
                RaiseColorViewChanged();
            }
        }

        /// <summary>
        /// Because removal also creates entries, this can list satellites whose collection holds no
        /// windows.
        /// </summary>
        public IEnumerable<GNSSSatelliteId> SatellitesWithExclusions => SatelliteTimeWindows.Keys;

        public IGNSSInterval SingleGNSSInterval
        {
            get => singleGNSSInterval;
            private set => singleGNSSInterval = value;
        }

        public ITrackViewModel Track => this;

        internal GNSSTrack GNSSTrack
        {
            get => gnssTrack;
            private set => gnssTrack = value;
        }

        internal Dictionary<GNSSSatelliteId, TimeWindowCollection> SatelliteTimeWindows => satelliteTimeWindows;

        internal TimeWindowCollection TimeWindows => timeWindows;

        DomainItemViewModelContext ITimelineItem.Context => Context;

        /// <summary>
        /// A color change is raised on every add, with no check for whether the window was already
        /// present.
        /// </summary>
        public void AddExclusionWindow(DateTime startTime, TimeSpan duration)
        {
            TimeWindows.Add(startTime, duration);
            RaiseColorViewChanged();
        }

        /// <summary>
        /// A track has no dependents of its own, so this is just its own exclusion collection.
        /// </summary>
        public TimeWindowCollection GetAllDependentExclusionWindows()
        {
            return ExclusionWindows;
        }

        public void AddSatelliteExclusionWindow(GNSSSatelliteId satellite, DateTime startTime, TimeSpan duration)
        {
            SatelliteTimeWindows.GetOrAdd(satellite, _ => new TimeWindowCollection()).Add(startTime, duration);
            RaiseColorViewChanged();
        }

        /// <summary>
        /// Neither collection change raises a color-view or property notification; any redraw has
        /// to be triggered by the caller.
        /// </summary>
        public void ClearExclusion()
        {
            TimeWindows.Clear();
            SatelliteTimeWindows.Clear();
        }

        public IEnumerable<IIntervalOrTrackViewModel> GetRelatedIntervals()
        {
            return new GNSSTrackViewModel[] { this };
        }

        public TimeWindowCollection GetSatelliteExclusions(GNSSSatelliteId satellite)
        {
            // Null means the satellite has never had an entry, which differs from an empty
            // collection.
            return SatelliteTimeWindows.TryGetValue(satellite, out TimeWindowCollection result) ? result : null;
        }

        public TimeWindowCollection GetSatelliteInclusions(GNSSSatelliteId satellite)
        {
            // SatelliteInfo comes from SetIntervalData; a satellite absent from that data yields
            // null here.
            var info = SatelliteInfo.Where(si => si.Id.Equals(satellite)).ToList().FirstOrDefault();

            if (info == null)
            {
                return null;
            }

            var excl = GetSatelliteExclusions(satellite);

            // A satellite without an exclusion entry gets null rather than its full observed
            // range.
            if (excl == null)
            {
                return null;
            }

            return excl.Invert(info.StartTime, info.EndTime);
        }

        public void RemoveExclusionWindow(DateTime startTime, TimeSpan duration)
        {
            // Only an actual removal triggers a repaint.
            if (!TimeWindows.Remove(startTime, duration))
            {
                return;
            }

            RaiseColorViewChanged();
        }

        public bool RemoveSatelliteExclusionWindow(GNSSSatelliteId satellite, DateTime startTime, TimeSpan duration)
        {
            // Removing for an unknown satellite inserts an empty collection before the removal
            // returns false.
            var result = SatelliteTimeWindows.GetOrAdd(satellite, _ => new TimeWindowCollection()).Remove(startTime, duration);

            if (!result)
            {
                return false;
            }

            RaiseColorViewChanged();

            return true;
        }

        public override void SetIntervalData(GNSSIntervalData data)
        {
            // Record satellite data

            var si = new List<ISatelliteInfoViewModel>();

            // Ordering by GNSSSatelliteIdComparer keeps the satellite rows in a stable sequence;
            // this view model is passed as both owner arguments of each row.
            foreach (var kvp in data.SatelliteData.OrderBy(x => x.Key, GNSSSatelliteIdComparer.Instance))
            {
                si.Add(new GNSSSatelliteInfoViewModel(this, this, kvp.Key, kvp.Value));
            }

            SatelliteInfo = si.ToArray();
        }

        public void UpdateTrack(GNSSTrack track, IDictionary<IGNSSInterval, ISet<GNSSInstrumentSetupEntity>> intervalToGNSSInstrumentSetups, ISet<GNSSInterval> gnssIntervals)
        {
            if (track == null)
            {
                throw new ArgumentNullException(nameof(track));
            }

            if (intervalToGNSSInstrumentSetups == null)
            {
                throw new ArgumentNullException(nameof(intervalToGNSSInstrumentSetups));
            }

            // The domain object is replaced before the track field and derived data change, and
            // Refresh runs last so bindings re-read every property.
            ReplaceDomainObject(track, track.Representation());
            GNSSTrack = track;
            SetData(intervalToGNSSInstrumentSetups, gnssIntervals);
            Refresh();
        }

        private void SetData(IDictionary<IGNSSInterval, ISet<GNSSInstrumentSetupEntity>> intervalToGNSSInstrumentSetups, IEnumerable<GNSSInterval> gnssIntervals)
        {
            // Actual data

            StartTime = GNSSTrack.StartOfOccupation.ToDateTime(DateTimeKind.Local);
            // Start and end are both converted with DateTimeKind.Local, so the window bounds used
            // for inversion share one kind.
            EndTime = GNSSTrack.EndOfOccupation().ToDateTime(DateTimeKind.Local);
            Duration = GNSSTrack.OccupationTime;

            if (GNSSTrack.Observations != null)
            {
                GNSSKind = EnumTranslationProvider.GetFlagsTranslation(GNSSTrack.Observations.System);
            }

            AntennaType = GNSSTrack.AntennaInfo.GetDisplayIGSName();
            AntennaSerialNumber = GNSSTrack.AntennaInfo?.SerialNumber;

            ReceiverName = GNSSTrack.InstrumentInfo?.IGSName;
            RecieverSerial = GNSSTrack.InstrumentInfo?.SerialNumber;

            DataSourceName = GNSSTrack.DataSource?.Name;

            var antennaHeightKinds = new HashSet<AntennaHeightKind>();
            // The first interval's offset becomes the reference value that every later interval is
            // compared against.
            var carrierOffset = 0d;
            var isCarrierOffsetMixed = false;

            // Group

            var intervals = gnssIntervals.OrderBy(i => i.StartOfOccupation).ToList();

            for (var i = 0; i < intervals.Count; i++)
            {
                var interval = intervals[i];

                antennaHeightKinds.Add(GetAntennaHeightKind(interval, intervalToGNSSInstrumentSetups));

                if (i == 0)
                {
                    carrierOffset = GetCarrierOffset(interval, intervalToGNSSInstrumentSetups);
                }
                else
                {
                    // Example: offsets 0.1, 0.1, 0.2 leave the reference at 0.1; the third differs
                    // by 0.1, which exceeds double.Epsilon, so the flag latches true. A NaN offset
                    // never sets the flag, because any comparison with NaN is false.
                    isCarrierOffsetMixed = isCarrierOffsetMixed || System.Math.Abs(carrierOffset - GetCarrierOffset(interval, intervalToGNSSInstrumentSetups)) > double.Epsilon;
                }
            }

            // More than one interval counts as mixed even when every interval has the same values.
            isMixedTrack = intervals.Count > 1;

            // Zero intervals also yield NaN, since only exactly one interval provides a reading.
            HeightReading = intervals.Count == 1 ? GetHeightReading(intervals.Single(), intervalToGNSSInstrumentSetups) : double.NaN;

            // A mixed or NaN offset is shown as 0.
            CarrierOffset = isCarrierOffsetMixed ? 0d : double.IsNaN(carrierOffset) ? 0d : carrierOffset;

            OccupationKind = Alrinor.Sprout.Dom.Windows.Gnss.GNSSIntervalViewModel.GetOccupationModeString(intervals);

            LoggingRate = Alrinor.Sprout.Dom.Windows.Gnss.GNSSIntervalViewModel.GetLoggingRateString(intervals);

            // Distinct kinds are sorted by enum value and their translations joined with slashes,
            // so two different kinds become "First/Second".
            MovingAntennaHeightKind = string.Join("/", antennaHeightKinds.OrderBy(o => o).Select(k => EnumTranslationProvider.GetTranslation(k)));

            IntervalCount = intervals.Count;

            var representation = GNSSTrack.Representation();

            UpdateRepresentation(representation.Label, representation.ImageKey, false);

            // Only a single-interval track gets a point role or can expand; with several intervals
            // PointRole keeps its previous value.
            if (intervals.Count == 1)
            {
                var interval = intervals[0];

                if (interval.OccupationKind == Alrinor.Sprout.Dom.Gnss.OccupationKind.Static)
                {
                    // The indexer throws KeyNotFoundException if the interval is missing from the
                    // map, and SingleOrDefault throws if it maps to more than one setup.
                    var instrumentSetup = intervalToGNSSInstrumentSetups[interval].SingleOrDefault();

                    var technicalPoint = instrumentSetup?.TechnicalPoint;

                    PointRole = technicalPoint != null ? EnumTranslationProvider.GetTranslation(technicalPoint.PointRole) : string.Empty;
                }

                CanExpand = interval.ContainsRawData();
            }
            else
            {
                CanExpand = false;
            }

            IntervalCount = intervals.Count;
            // Unlike CanExpand, this is true when any interval holds raw data, including
            // multi-interval tracks.
            ContainsRawData = intervals.Any(i => i.ContainsRawData());
            SingleGNSSInterval = intervals.Count == 1 ? intervals[0] : null;
        }
    }
}
