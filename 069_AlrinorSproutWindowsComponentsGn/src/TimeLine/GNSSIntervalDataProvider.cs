/*
 * Builds and caches timeline data for GNSS intervals: DOP values, visible elevation/azimuth
 * samples, signal-strength indicator runs and cycle slips for each satellite. GetSatelliteInfo
 * looks the interval up in a cache and otherwise calls CreateGNSSIntervalData. That method walks
 * the track's observations once in epoch order and fills one GNSSIntervalData for each
 * not-yet-cached interval of the track. Each finished interval is stored in the cache until the
 * requested one is complete. Satellite availability is computed by
 * CreateSatelliteAvailabilityResult once per track and kept in a second cache. Both caches are
 * emptied only by Clear.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NLog;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Geomatics.Gnss;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Windows.Components.Gnss.TimeLine
{
    /// <summary>
    /// This class provides interval data.
    /// </summary>
    public sealed class GNSSIntervalDataProvider : IGNSSIntervalDataProvider
    {
        #region Fields

        private static readonly Logger Logger;

        private readonly IDocumentContext context;
        /// <summary>
        /// Results keyed by interval; filled by GetSatelliteInfo and, as a side effect, by
        /// CreateGNSSIntervalData for earlier intervals of the same track.
        /// </summary>
        private readonly EntityDictionary<IGNSSInterval, GNSSIntervalData> intervalDataCache;
        /// <summary>
        /// Availability results keyed by track, so all intervals of one track share a single
        /// availability calculation.
        /// </summary>
        private readonly EntityDictionary<IGNSSTrack, IGNSSSatelliteAvailabilityResult> satelliteAvailabilityResultCache;

        #endregion
        #region Constructors

        static GNSSIntervalDataProvider()
        {
            Logger = LogManager.GetCurrentClassLogger();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSIntervalDataProvider"/> class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <exception cref="ArgumentNullException">context</exception>
        public GNSSIntervalDataProvider(IDocumentContext context)
        {
            this.intervalDataCache = new EntityDictionary<IGNSSInterval, GNSSIntervalData>();
            this.satelliteAvailabilityResultCache = new EntityDictionary<IGNSSTrack, IGNSSSatelliteAvailabilityResult>();

            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            this.context = context;
        }

        #endregion
        #region Properties

        /// <summary>
        /// Gets the settings.
        /// </summary>
        /// <value>The settings.</value>
        public GNSSSettings Settings
        {
            get
            {
                // Returns null when the context has no GNSS settings object.
                var settingsProperty = this.context?.GNSSSettings;
                return settingsProperty == null ? null : settingsProperty.Current;
            }
        }

        #endregion
        #region Member functions

        /// <summary>
        /// Clears this instance.
        /// </summary>
        public void Clear()
        {
            // After clearing, the next GetSatelliteInfo call reads the observations again and
            // recomputes satellite availability for the track.
            this.intervalDataCache.Clear();
            
            this.satelliteAvailabilityResultCache.Clear();
        }

        /// <summary>
        /// Get satellite infos for a track.
        /// </summary>
        /// <param name="interval">The interval we are looking at.</param>
        /// <returns>satellite infos for a track</returns>
        public GNSSIntervalData GetSatelliteInfo(IGNSSInterval interval)
        {
            // On a cache miss the data is built from the observations; the result is null when the
            // interval has no track.
            return this.intervalDataCache.GetOrAdd(interval, i => this.CreateGNSSIntervalData(interval));
        }

        /// <summary>
        /// Copies the DOPs whose epoch lies within the interval's occupation, inclusive at both
        /// ends. The index is passed by ref so that successive intervals of one track continue the
        /// scan instead of restarting at the first DOP.
        /// </summary>
        private static void AddDops(
            object intervalData,
            List<IGNSSDOP> dops,
            ref int index)
        {
            if (dops != null)
            {
                var startOfOccupation = ((GNSSIntervalData)intervalData).Interval.StartOfOccupation;
                var endOfOccupation = ((GNSSIntervalData)intervalData).Interval.EndOfOccupation();

                // The early break at the first epoch after the end relies on the DOP list being in
                // ascending epoch order.
                while (index < dops.Count)
                {
                    var dop = dops[index++];
                    if (dop.Epoch >= startOfOccupation)
                    {
                        if (dop.Epoch > endOfOccupation)
                        {
                            break;
                        }

                        ((GNSSIntervalData)intervalData).DOPs.Add(dop);
                    }
                }
            }
        }

        /// <summary>
        /// Copies one satellite's elevation/azimuth samples within the interval into its satellite
        /// data. The scan position is kept per satellite in elevationAzimuthIndex, which lives for
        /// one CreateGNSSIntervalData run.
        /// </summary>
        private static void AddElevationAzimuth(
            object intervalData,
            object satelliteData,
            GNSSSatelliteId satelliteId,
            Dictionary<GNSSSatelliteId, List<GNSSElevationAzimuth>> elevationAzimuth,
            Dictionary<GNSSSatelliteId, int> elevationAzimuthIndex)
        {
            if (elevationAzimuth != null && elevationAzimuth.TryGetValue(satelliteId, out List<GNSSElevationAzimuth> ea))
            {
                var startOfOccupation = ((GNSSIntervalData)intervalData).Interval.StartOfOccupation;
                var endOfOccupation = ((GNSSIntervalData)intervalData).Interval.EndOfOccupation();

                // A satellite seen for the first time starts its scan at index 0.
                var index = elevationAzimuthIndex.GetOrAdd(satelliteId, a => 0);

                while (index < ea.Count)
                {
                    var e = ea[index++];
                    if (e.Epoch >= startOfOccupation)
                    {
                        if (e.Epoch > endOfOccupation)
                        {
                            break;
                        }

                        ((GNSSSatelliteData)satelliteData).ElevationAzimuth.Add(e);
                    }
                }

                // Saves the position so that the same satellite in a later interval resumes here.
                elevationAzimuthIndex.AddOrUpdate(satelliteId, index);
            }
        }

        /// <summary>
        /// Ends every open run of equal signal-strength values. It appends the run's last value at
        /// its recorded closing epoch, so the final run of each satellite has an end point.
        /// </summary>
        private static void CloseIntervalData(
            object intervalData,
            Dictionary<GNSSSatelliteId, GPSTime> closingEpochs)
        {
            foreach (var closingEpoch in closingEpochs)
            {
                if (((GNSSIntervalData)intervalData).SatelliteData.TryGetValue(closingEpoch.Key, out GNSSSatelliteData satelliteData) && satelliteData.SignalStrengthIndicator.Count > 0)
                {
                    var lastEpoch = satelliteData.SignalStrengthIndicator[satelliteData.SignalStrengthIndicator.Count - 1];
                    // Entries with a null key are skipped, so nothing is appended after them.
                    if (lastEpoch.Key != null)
                    {
                        // interval data for satellite are complete, close the interval data for a satellite by 
                        // adding signal strength indicator for a closing epoch with the same value as a last indicator
                        satelliteData.AddSignalStrengthIndicator(closingEpoch.Value, lastEpoch.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Creates the GNSS interval data.
        /// </summary>
        /// <param name="interval">The interval.</param>
        /// <returns>the gnss interval data</returns>
        private GNSSIntervalData CreateGNSSIntervalData(IGNSSInterval interval)
        {
            // Without a track there are no observations or intervals to read.
            if (interval.Track == null)
            {
                return null;
            }

            return Alrinor.Sprout.Utility.Diagnostics.ExecuteAndLogTime(
                () =>
                {
                    // Availability may be null, for example when no position is known. DOPs and
                    // elevation/azimuth then stay null, and the Add helpers do nothing.
                    IGNSSSatelliteAvailabilityResult satelliteAvailabilityResult = this.satelliteAvailabilityResultCache.GetOrAdd(interval.Track, z => this.CreateSatelliteAvailabilityResult(interval.Track));

                    List<IGNSSDOP> dops = satelliteAvailabilityResult?.DOPs;
                    Dictionary<GNSSSatelliteId, List<GNSSElevationAzimuth>> elevationAzimuth = satelliteAvailabilityResult?.ElevationAzimuth;
                    int indexDop = 0;
                    var elevationAzimuthIndex = new Dictionary<GNSSSatelliteId, int>();

                    // Only intervals not yet in the cache are filled, in start order, because the
                    // observation scan below moves forward through them one after another.
                    var intervals = this.context.QueryCache.GNSSTrackToGNSSIntervals[interval.Track].Where(i => !this.intervalDataCache.ContainsKey(i)).OrderBy(i => i.StartOfOccupation).ToArray();

                    var intervalIndex = 0;
                    var currentInterval = intervals[intervalIndex];
                    var endOfInterval = currentInterval.EndOfOccupation();
                    var lastIndicatorEpoch = new Dictionary<GNSSSatelliteId, GPSTime>();
                    var data = new GNSSIntervalData(currentInterval);

                    // Initial gap threshold is 1.5 times the logging rate: with a 30 s rate, a
                    // step of more than 45 s counts as a gap. A zero rate turns off gap detection
                    // until two observations have been seen.
                    var epochThreshold = TimeSpan.FromTicks(interval.LoggingRate.Ticks * 3 / 2);
                    GPSTime lastEpoch = null;

                    using (var obsEnumerator = GNSSObservationInfoIterator.Create(this.context.Catalog, interval.Track).GetEnumerator())
                    {
                        while (obsEnumerator.MoveNext())
                        {
                            var observationInfo = obsEnumerator.Current;

                            // Observations before the current interval are skipped, but they still
                            // update the threshold and the last epoch below.
                            if (observationInfo.Epoch >= currentInterval.StartOfOccupation)
                            {
                                if (observationInfo.Epoch > endOfInterval)
                                {
                                    // When the interval just passed is the requested one, the loop
                                    // stops. Its data is finished after the loop and returned, and
                                    // GetSatelliteInfo stores it in the cache.
                                    if (Alrinor.Sprout.Model.MetadataProviderExtensions.IsIdentical(currentInterval, interval))
                                    {
                                        break;
                                    }

                                    //Add DOPs and close intervals
                                    AddDops(data, dops, ref indexDop);
                                    //close all satellites which are not available anymore
                                    CloseIntervalData(data, lastIndicatorEpoch);
                                    //save interval data
                                    this.intervalDataCache.Add(currentInterval, data);

                                    // Any interval finished before the requested one has already
                                    // been cached above, so a later request for it is a cache hit.
                                    currentInterval = intervals[++intervalIndex];
                                    endOfInterval = currentInterval.EndOfOccupation();
                                    // Closing epochs belong to the finished interval, so a fresh
                                    // map is used for the next one.
                                    lastIndicatorEpoch = new Dictionary<GNSSSatelliteId, GPSTime>();
                                    data = new GNSSIntervalData(currentInterval);
                                }

                                var satelliteInfos = observationInfo.SatelliteInfos;

                                for (var s = 0; s < satelliteInfos.Length; ++s)
                                {
                                    var satelliteInfo = satelliteInfos[s];

                                    // Each satellite gets its own entry in the interval the first
                                    // time it appears there.
                                    var satelliteData = data.SatelliteData.GetOrAdd(satelliteInfo.Satellite, a => new GNSSSatelliteData());

                                    // Elevation/azimuth is fetched once per satellite and
                                    // interval. If no sample fell inside the interval, the count
                                    // stays 0 and the next observation tries again from the saved
                                    // index.
                                    if (satelliteData.ElevationAzimuth.Count == 0)
                                    {
                                        AddElevationAzimuth(data, satelliteData, satelliteInfo.Satellite, elevationAzimuth, elevationAzimuthIndex);
                                    }

                                    // Run and gap handling applies only once the satellite already
                                    // has an indicator with a non-null epoch; otherwise the value
                                    // is added directly below.
                                    if (satelliteData.SignalStrengthIndicator.Count > 0)
                                    {
                                        var lastValue = satelliteData.SignalStrengthIndicator[satelliteData.SignalStrengthIndicator.Count - 1];

                                        if (lastValue.Key != null)
                                        {
                                            GPSTime indicatorEpoch = null;
                                            // A gap means the step from the run's start and from
                                            // its closing epoch both exceed the threshold.
                                            // Example: value 40 stored at 10 s, closing epoch 12
                                            // s, threshold 1.5 s. An observation at 15 s closes
                                            // the run at 12 s with value 40, then inserts the
                                            // empty marker.
                                            if (epochThreshold > TimeSpan.Zero &&
                                                observationInfo.Epoch - lastValue.Key > epochThreshold &&
                                                (!lastIndicatorEpoch.TryGetValue(satelliteInfo.Satellite, out indicatorEpoch) ||
                                                 observationInfo.Epoch - indicatorEpoch > epochThreshold))
                                            {
                                                //gap in the observations: close the indicator and start a new one
                                                if (indicatorEpoch != null)
                                                {
                                                    // The run had repeats, so its end is recorded before
                                                    // the break. A run of a single value gets only the
                                                    // empty marker.
                                                    satelliteData.AddSignalStrengthIndicator(indicatorEpoch, lastValue.Value);
                                                }

                                                // After the marker the current observation falls
                                                // through and starts a new run if its strength is
                                                // above zero.
                                                satelliteData.SignalStrengthIndicator.Add(GNSSSatelliteData.EmptySignalStrengthIndicator);
                                                lastIndicatorEpoch.Remove(satelliteInfo.Satellite);
                                            }
                                            else if (satelliteInfo.MaxSignalStrength == lastValue.Value)
                                            {
                                                //same value: only remember the closing epoch
                                                lastIndicatorEpoch.AddOrUpdate(satelliteInfo.Satellite, observationInfo.Epoch);
                                                if (satelliteInfo.LoL)
                                                {
                                                    satelliteData.CycleSlips.Add(observationInfo.Epoch);
                                                }

                                                // Equal values are not stored again, so each run is
                                                // kept as its first epoch plus a closing epoch. A
                                                // loss of lock is still recorded for this epoch.
                                                continue;
                                            }
                                            else
                                            {
                                                // A changed value ends the previous run without a
                                                // closing entry; the new value is added at this
                                                // epoch below.
                                                lastIndicatorEpoch.Remove(satelliteInfo.Satellite);
                                            }
                                        }
                                    }

                                    // A maximum signal strength of zero or less adds no indicator,
                                    // but a loss of lock is still recorded.
                                    if (satelliteInfo.MaxSignalStrength > 0)
                                    {
                                        satelliteData.AddSignalStrengthIndicator(observationInfo.Epoch, satelliteInfo.MaxSignalStrength);
                                    }

                                    if (satelliteInfo.LoL)
                                    {
                                        satelliteData.CycleSlips.Add(observationInfo.Epoch);
                                    }
                                }
                            }

                            // The threshold follows the latest spacing between observations:
                            // epochs 100 s and 105 s give 7.5 s for the next step. The spacing is
                            // measured over all observations, including those outside any
                            // interval.
                            if (lastEpoch != null)
                            {
                                epochThreshold = TimeSpan.FromTicks((observationInfo.Epoch - lastEpoch).Ticks * 3 / 2);
                            }

                            lastEpoch = observationInfo.Epoch;
                        }
                    }

                    //add new DOP values
                    AddDops(data, dops, ref indexDop);
                    //close all satellites which are not available anymore
                    CloseIntervalData(data, lastIndicatorEpoch);

                    // Before this return the last interval built, which is the requested one when
                    // the loop broke, gets its DOPs and its open runs closed.
                    return data;
                }, "Creation of GNSS interval data", Logger, LogLevel.Info);
        }

        /// <summary>
        /// Computes DOPs and visible elevation/azimuth for the whole track from one position. It
        /// returns null when no usable position exists.
        /// </summary>
        private IGNSSSatelliteAvailabilityResult CreateSatelliteAvailabilityResult(IGNSSTrack track)
        {
            if (track == null)
            {
                return null;
            }

            IPosition initialPosition = track.InitialPosition;

            // Without a track position, the first instrument setup of the track supplies the
            // station position, converted to WGS84 when it is in another system.
            if (initialPosition == null)
            {
                ////fallback for tracks without a initial position: station position
                var instrumentSetup = this.context.QueryCache.GNSSTrackToGNSSInstrumentSetups[track].FirstOrDefault();
                initialPosition = instrumentSetup?.Position();

                if (initialPosition == null)
                {
                    return null;
                }

                // The conversion needs XYZ values; a converted position without them gives no
                // result.
                if (!initialPosition.IsWGS84())
                {
                    var wgs84Position = new ExtendedPosition(initialPosition, track.DataSource, this.context.Perspective).WGS84CartesianPosition;
                    if (wgs84Position == null || !wgs84Position.HasXYZ())
                    {
                        return null;
                    }

                    initialPosition = wgs84Position;
                }
            }

            return Alrinor.Sprout.Utility.Diagnostics.ExecuteAndLogTime(() =>
            {
                using (var catalog = this.context.Catalog.BeginRead())
                using (var availability = new GNSSSatelliteAvailability(this.context.QueryCache, catalog, new Lazy<ITransformationSetProvider>(() => this.context.Perspective.TransformationSetProvider)))
                {
                    // Sampling step in whole seconds is the occupation time divided by 500,
                    // truncated, plus 1. For 3600 s this is 7 + 1 = 8 s, giving about 450 epochs;
                    // anything under 500 s uses 1 s.
                    TimeSpan duration = TimeSpan.FromSeconds((int)(track.OccupationTime.TotalSeconds / 500.0) + 1);

                    var endOfOccupation = track.EndOfOccupation();
                    var epochs = new List<GPSTime>();
                    GPSTime time = track.StartOfOccupation;

                    while (time < endOfOccupation)
                    {
                        epochs.Add(time);
                        time = time + duration;
                    }

                    // Interval start and end epochs are added so each interval boundary has its
                    // own sample.
                    foreach (var interval in this.context.QueryCache.GNSSTrackToGNSSIntervals[track])
                    {
                        epochs.Add(interval.StartOfOccupation);
                        epochs.Add(interval.EndOfOccupation());
                    }

                    // Sorting and the Distinct call below pass ascending, duplicate-free epochs,
                    // since interval bounds can repeat or hit grid epochs.
                    epochs.Sort();

                    // Uses IGU ephemerides and the cut-off angle from the processing parameters,
                    // or 0 when no processing parameters are set.
                    var result = availability.CalculateSatelliteAvailability(initialPosition, track.DataSource, EphemerisKind.IGU, this.context.GNSSSettings.Current.ProcessingParameters?.CutOffAngle ?? 0, epochs.Distinct());

                    // Only visible samples are kept, so the per-satellite lists read by
                    // AddElevationAzimuth contain visible epochs alone.
                    result?.ElevationAzimuth?.ForEach(kv => kv.Value.RemoveWhere(e => e.Status != GNSSElevationAzimuth.Visibility.Visible));

                    return result;
                }
            },
            "GNSS Creation of IGNSSSatelliteAvailabilityResult", Logger, LogLevel.Info);
        }

        #endregion
    }
}
