using System;
using System.Linq;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended.GNSS;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Windows.Gnss;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    /// <summary>
    /// Grid row view model for one GNSS chain. Simple columns are filled straight away from the
    /// chain's track and positions. Costlier values are wrapped in FastLazy instances and are
    /// rebuilt each time the domain object is replaced: the extended statistics, intervals,
    /// sampling rate, antenna height and satellite system.
    /// </summary>
    public sealed class GNSSChainGridViewModel : DomainItemViewModel<GNSSChain>
    {
        #region Fields

        /// <summary>
        /// This is null when the chain has no track, and AntennaHeight then reports NaN.
        /// </summary>
        private FastLazy<double> antennaHeight;

        /// <summary>
        /// This is built from the document perspective and is null only for a null chain, in which
        /// case Length, Length2D and FixedEpochsPercent report NaN.
        /// </summary>
        private FastLazy<ExtendedGNSSChain> extended;
        private IGNSSChain gnssChain;

        /// <summary>
        /// Holds the track's intervals in start-of-occupation order. The sampling-rate and
        /// antenna-height lazies read them through GNSSIntervals, so they see whatever this field
        /// holds when they are first evaluated.
        /// </summary>
        private FastLazy<IOrderedEnumerable<GNSSInterval>> gnssIntervals;
        private FastLazy<string> samplingRate;

        private FastLazy<string> satelliteSystem;
        /// <summary>
        /// This is the flag value that the satelliteSystem display text is built from.
        /// </summary>
        private FastLazy<SatelliteSystem> systemUsed;

        private FastLazy<string> type;
        private string antennaName;
        private int? countPositions;
        private TimeSpan duration;
        private DateTime endTime;
        private string fileSource;
        private string fromStation;
        private string fromStationImageKey;
        private string receiverName;
        private string receiverSerial;
        private DateTime startTime;

        private readonly bool isMainChain;
        #endregion

        #region Initialization

        /// <summary>
        /// SetGNSSChain runs before isMainChain is assigned, which is harmless because SetGNSSChain
        /// never reads it.
        /// </summary>
        public GNSSChainGridViewModel(DomainItemViewModelContext context, GNSSChain gnssChain, bool isMainChain)
            : base(context, gnssChain)
        {
            SetGNSSChain(gnssChain);
            this.isMainChain = isMainChain;
        }

        #endregion Initialization

        #region Properties

        public double AntennaHeight
        {
            get
            {
                // The field is copied to a local so the null check and the Value read use the same
                // instance.
                var antennaHeight = this.antennaHeight;
                return antennaHeight != null ? antennaHeight.Value : double.NaN;
            }
        }

        public string AntennaName
        {
            get => antennaName;
            private set => antennaName = value;
        }

        public int? CountPositions
        {
            get => countPositions;
            private set => countPositions = value;
        }

        public TimeSpan Duration
        {
            get => duration;
            private set => duration = value;
        }

        public DateTime EndTime
        {
            get => endTime;
            private set => endTime = value;
        }

        public string FileSource
        {
            get => fileSource;
            private set => fileSource = value;
        }

        public double FixedEpochsPercent
        {
            get
            {
                var extended = this.extended;
                return extended != null ? extended.Value.PositionsFixedPercentage : double.NaN;
            }
        }

        public string FromStation
        {
            get => fromStation;
            private set => fromStation = value;
        }

        public string FromStationImageKey
        {
            get => fromStationImageKey;
            private set => fromStationImageKey = value;
        }

        /// <summary>
        /// Returns null when the chain has no track.
        /// </summary>
        public IOrderedEnumerable<GNSSInterval> GNSSIntervals => gnssIntervals?.Value;

        public double Length
        {
            get
            {
                var extended = this.extended;
                return extended != null ? extended.Value.Length : double.NaN;
            }
        }

        public double Length2D
        {
            get
            {
                var extended = this.extended;
                return extended != null ? extended.Value.Length2D : double.NaN;
            }
        }

        public string ReceiverName
        {
            get => receiverName;
            private set => receiverName = value;
        }

        public string ReceiverSerial
        {
            get => receiverSerial;
            private set => receiverSerial = value;
        }

        /// <summary>
        /// No null check is needed because ResetGNSSChain always installs a placeholder before any
        /// chain-specific lazy can be set. The same holds for SatelliteSystems and Type.
        /// </summary>
        public string SamplingRate => samplingRate.Value;

        public string SatelliteSystems => satelliteSystem.Value;

        public DateTime StartTime
        {
            get => startTime;
            private set => startTime = value;
        }

        public SatelliteSystem SystemUsed
        {
            get
            {
                var systemUsed = this.systemUsed;
                // Without positions this returns the zero value of SatelliteSystem, which the
                // satellite-system text also treats as "show a dash".
                return systemUsed != null ? systemUsed.Value : default;
            }
        }

        public string Type => type.Value;

        public bool IsMainChain => isMainChain;

        #endregion Properties

        #region Methods

        public void UpdateGNSSChain(GNSSChain modifiedGNSSChain, EntityRepresentation entityRepresentation)
        {
            ReplaceDomainObject(modifiedGNSSChain, entityRepresentation);
        }

        /// <summary>
        /// The base class updates first, then every column is rebuilt from the new object. A
        /// non-null object that is not an IGNSSChain makes the cast throw, while null just leaves a
        /// reset row.
        /// </summary>
        protected override void OnReplaceDomainObject(IDomainObject oldObject, IDomainObject newObject)
        {
            base.OnReplaceDomainObject(oldObject, newObject);
            SetGNSSChain((IGNSSChain)newObject);
        }

        /// <summary>
        /// Returns every column to its empty state, so nothing from a previous chain survives a
        /// switch to a chain that lacks a track or positions. The text lazies get shared
        /// placeholders rather than null.
        /// </summary>
        private void ResetGNSSChain()
        {
            antennaHeight = null;
            AntennaName = string.Empty;
            CountPositions = null;
            // MinValue marks "no duration". When positions exist, Duration is recomputed from the
            // start and end times instead.
            Duration = TimeSpan.MinValue;
            EndTime = DateTime.MinValue;
            extended = null;
            FileSource = string.Empty;
            FromStation = string.Empty;
            FromStationImageKey = null;
            gnssIntervals = null;
            ReceiverName = string.Empty;
            ReceiverSerial = string.Empty;
            samplingRate = FastLazy.Empty;
            satelliteSystem = FastLazy.Dash;
            StartTime = DateTime.MinValue;
            systemUsed = null;
            type = FastLazy.Empty;
        }

        private void SetGNSSChain(IGNSSChain newGNSSChain)
        {
            // Resetting first matters: otherwise a chain with positions but no track would keep
            // the previous chain's antenna and receiver fields.
            ResetGNSSChain();
            gnssChain = newGNSSChain;
            if (gnssChain == null)
            {
                return;
            }

            // Extended chain
            extended = new FastLazy<ExtendedGNSSChain>(() => new ExtendedGNSSChain(gnssChain, Context.DocumentContext.Perspective, true));

            // A reference that is not an IMetadataProvider yields null, which leaves FromStation
            // empty and the image key null.
            EntityRepresentation fromStation = (gnssChain.Reference as IMetadataProvider)?.Representation();

            if (fromStation != null)
            {
                FromStation = fromStation.Label;
                FromStationImageKey = fromStation.ImageKey;
            }

            type = EnumTranslationProvider.GetLazyTranslation(gnssChain.ChainKind());

            // Use Track
            if (gnssChain.Track != null)
            {
                gnssIntervals = new FastLazy<IOrderedEnumerable<GNSSInterval>>(
                    () => Context.QueryCache.GNSSTrackToGNSSIntervals[gnssChain.Track]
                                 .OrderBy(i => i.StartOfOccupation));

                samplingRate = new FastLazy<string>(
                    () => GNSSIntervalViewModel.GetLoggingRateString(GNSSIntervals));

                FileSource = gnssChain.Track.DataSource?.Name;

                // Takes the first static occupation in start order. A track whose intervals are
                // all non-static gives NaN.
                antennaHeight = new FastLazy<double>(
                    () =>
                    {
                        var interval = GNSSIntervals.FirstOrDefault(i => i.OccupationKind == OccupationKind.Static);
                        return interval != null ? interval.AntennaHeight : double.NaN;
                    });

                // Missing antenna or instrument info becomes an empty string rather than null,
                // unlike FileSource, which can be null.
                AntennaName = gnssChain.Track.AntennaInfo?.IGSName ?? string.Empty;
                ReceiverName = gnssChain.Track.InstrumentInfo?.IGSName ?? string.Empty;
                ReceiverSerial = gnssChain.Track.InstrumentInfo?.SerialNumber ?? string.Empty;
            }

            // Use Positions
            if (gnssChain.Positions != null)
            {
                systemUsed = new FastLazy<SatelliteSystem>(() => gnssChain.SystemUsed());

                // Reading SystemUsed forces the systemUsed lazy. A zero value shows the dash
                // resource; otherwise the set flags are translated together.
                satelliteSystem = new FastLazy<string>(
                    () => SystemUsed == default
                                ? Properties.Resources.Dash
                                : EnumTranslationProvider.GetFlagsTranslation(SystemUsed));

                // Both times are start-of-occupation values, converted as local time. If Front or
                // Back yields null, the time stays at DateTime.MinValue.
                StartTime = gnssChain.Positions.Front()?.StartOfOccupation.ToDateTime(DateTimeKind.Local) ?? default;
                EndTime = gnssChain.Positions.Back()?.StartOfOccupation.ToDateTime(DateTimeKind.Local) ?? default;

                // For example, a first position at 10:00 and a last at 10:45 give 45 minutes. The
                // last position's own occupation time is not included.
                Duration = EndTime - StartTime;

                // This can be 0, which is distinct from null; null means the chain has no
                // positions collection.
                CountPositions = gnssChain.Positions.Count;
            }
        }

        #endregion Methods
    }
}
