namespace Alrinor.Sprout.Windows.Components.ObjectInspector.GNSS
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Windows.Components.Gnss.TimeLine;
    using Alrinor.Sprout.Windows.Components.ViewModels;
    using Alrinor.Sprout.Workspace;

    /// <summary>
    /// View model for <see cref="GNSSInterval"/>.
    /// </summary>
    public sealed class GNSSIntervalViewModel : GNSSBaseViewModel, IIntervalViewModel, IIntervalOrTrackViewModel, ITimelineItem
    {
        /// <summary>
        /// Kept so the colour-change subscription made in the constructor stays tied to the same
        /// track for the life of this view model.
        /// </summary>
        private readonly GNSSTrackViewModel trackVm;

        private ProcessingTool processingTool;
        private bool containsRawData;
        private GNSSInterval interval;

        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSIntervalViewModel" /> class. 
        /// </summary>
        /// <param name="context"> The context of the domain item view model. </param>
        /// <param name="trackVm"> The track view model. </param>
        /// <param name="interval"> The GNSS interval. </param>
        /// <param name="queryCache"> The query cache. </param>
        public GNSSIntervalViewModel(DomainItemViewModelContext context, GNSSTrackViewModel trackVm, GNSSInterval interval, IDictionary<IGNSSInterval, ISet<GNSSInstrumentSetupEntity>> queryCache)
            : base(context, interval)
        {
            // All three arguments are checked before any state is set, so a failed call leaves no
            // handler attached to the track.
            if (trackVm == null)
            {
                throw new ArgumentNullException(nameof(trackVm));
            }

            if (interval == null)
            {
                throw new ArgumentNullException(nameof(interval));
            }

            if (queryCache == null)
            {
                throw new ArgumentNullException(nameof(queryCache));
            }

            this.trackVm = trackVm;
            // Subscribes before SetData runs, so the interval follows track colour changes from
            // the start; nothing shown here removes the handler.
            this.trackVm.ColorViewChanged += this.OnTrackColorViewChanged;
            this.Interval = interval;
            // SetData reads Interval, so Interval must be assigned first.
            this.SetData(queryCache);
        }

        /// <summary>
        /// Gets Track.
        /// </summary>
        public ITrackViewModel Track
        {
            get
            {
                return this.trackVm;
            }
        }

        /// <summary>
        /// Gets Intervals.
        /// </summary>
        IEnumerable IIntervalViewModel.Intervals
        {
            get
            {
                // An interval stands for itself, so the sequence always holds exactly one item.
                return new[] { this };
            }
        }

        /// <summary>
        /// Gets a value indicating whether CanModifyExclusions.
        /// </summary>
        public bool CanModifyExclusions
        {
            // Exclusions can only be changed while the interval is not faded out.
            get { return !this.IsFadedOut; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether ContainsRawData.
        /// </summary>
        public bool ContainsRawData
        {
            get
            {
                return this.containsRawData;
            }

            private set
            {
                this.containsRawData = value;
            }
        }                              

        /// <summary>
        /// Gets GNSSInterval.
        /// </summary>
        public IGNSSInterval GNSSInterval
        {
            get
            {
                return this.Interval;
            }
        }

        /// <summary>
        /// Gets the data of this view model.
        /// </summary>
        public GNSSInterval Interval
        {
            get
            {
                return this.interval;
            }

            private set
            {
                this.interval = value;
            }
        }

        /// <summary>
        /// Gets or sets ProcessingTool.
        /// </summary>
        public ProcessingTool ProcessingTool
        {
            get
            {
                return this.processingTool;
            }

            set
            {
                // Setting the same tool again raises nothing, so repeated assignments cause no
                // redraws.
                if (this.processingTool != value)
                {
                    this.processingTool = value;
                    // The processing result and the colour depend on the tool, so both are
                    // refreshed whenever it changes.
                    this.NotifyOfPropertyChange("ProcessingResult");
                    this.RaiseColorViewChanged();
                }
            }
        }

        /// <summary>
        /// The get <see cref="IntervalViewModel"/> that this <see cref="IGNSSIntervalViewModel"/> is represented by.
        /// </summary>
        /// <returns>
        /// The <see cref="IntervalViewModel"/>.
        /// </returns>
        public IEnumerable<IIntervalOrTrackViewModel> GetRelatedIntervals()
        {
            return new[] { this };
        }

        /// <summary>
        /// Sets the interval data.
        /// </summary>
        /// <param name="data">
        /// The data to set.
        /// </param>
        public override void SetIntervalData(GNSSIntervalData data)
        {
            List<ISatelliteInfoViewModel> satellites = new List<ISatelliteInfoViewModel>();

            // Ordered with the shared satellite-id comparer so the list order does not depend on
            // dictionary order; an empty set gives an empty array.
            foreach (KeyValuePair<GNSSSatelliteId, GNSSSatelliteData> satelliteData in data.SatelliteData.OrderBy(v => v.Key, GNSSSatelliteIdComparer.Instance))
            {
                satellites.Add(new GNSSSatelliteInfoViewModel(this.trackVm, this, satelliteData.Key, satelliteData.Value));
            }

            this.SatelliteInfo = satellites.ToArray();
        }

        /// <summary>
        /// The update interval method.
        /// </summary>
        /// <param name="modifedInterval">
        /// The modifed interval.
        /// </param>
        /// <param name="intervalToGNSSInstrumentSetups">
        /// The collection of all known intervals and their gnss instrument setups.
        /// </param>
        public void UpdateInterval(GNSSInterval modifedInterval, IDictionary<IGNSSInterval, ISet<GNSSInstrumentSetupEntity>> intervalToGNSSInstrumentSetups)
        {
            if (modifedInterval == null)
            {
                throw new ArgumentNullException(nameof(modifedInterval));
            }

            if (intervalToGNSSInstrumentSetups == null)
            {
                throw new ArgumentNullException(nameof(intervalToGNSSInstrumentSetups));
            }

            // The domain object is replaced before Interval and SetData, so the base and this view
            // model agree on the new interval before Refresh.
            this.ReplaceDomainObject(modifedInterval, EntityRepresentation.Undefined);
            this.Interval = modifedInterval;
            this.SetData(intervalToGNSSInstrumentSetups);
            // Refresh raises change notification for every property, since SetData assigns many of
            // them at once.
            this.Refresh();
        }

        /// <summary>
        /// Set the interval data for interval view model and base view model.
        /// </summary>
        /// <param name="intervalToGNSSInstrumentSetups">
        /// The collection of all known intervals and their gnss instrument setups.
        /// </param>
        private void SetData(IDictionary<IGNSSInterval, ISet<GNSSInstrumentSetupEntity>> intervalToGNSSInstrumentSetups)
        {
            // Label and image are taken from the interval's own representation every time the data
            // is set.
            EntityRepresentation rep = this.Interval.Representation();
            this.UpdateRepresentation(rep.Label, rep.ImageKey, false);

            // Only stop occupations get a point role; otherwise PointRole keeps whatever it held
            // before.
            if (this.Interval.OccupationKind == Alrinor.Sprout.Dom.Gnss.OccupationKind.Stop)
            {
                // The indexer throws if the interval is missing from the dictionary, and
                // SingleOrDefault throws if it maps to more than one setup; an empty set gives
                // null.
                GNSSInstrumentSetupEntity setup = intervalToGNSSInstrumentSetups[this.Interval].SingleOrDefault();
                // A missing setup or technical point shows as an empty role, not null.
                this.PointRole = setup?.TechnicalPoint != null ? EnumTranslationProvider.GetTranslation(setup.TechnicalPoint.PointRole) : string.Empty;
            }

            // Start and end are shown in local time.
            this.StartTime = this.Interval.StartOfOccupation.ToDateTime(DateTimeKind.Local);
            this.EndTime = this.Interval.EndOfOccupation().ToDateTime(DateTimeKind.Local);
            this.Duration = this.Interval.OccupationTime;
            // GNSSKind is only set when the track has observations, so it otherwise keeps its
            // earlier value.
            if (this.Interval.Track.Observations != null)
            {
                this.GNSSKind = EnumTranslationProvider.GetFlagsTranslation(this.Interval.Track.Observations.System);
            }

            this.OccupationKind = EnumTranslationProvider.GetTranslation(this.Interval.OccupationKind);
            this.LoggingRate = Alrinor.Sprout.Dom.Windows.Gnss.GNSSIntervalViewModel.GetLoggingRateString(this.Interval);
            this.HeightReading = GetHeightReading(this.Interval, intervalToGNSSInstrumentSetups);
            this.CarrierOffset = GetCarrierOffset(this.Interval, intervalToGNSSInstrumentSetups);
            this.MovingAntennaHeightKind = EnumTranslationProvider.GetTranslation(GetAntennaHeightKind(this.Interval, intervalToGNSSInstrumentSetups));
            this.AntennaType = this.Interval.Track.AntennaInfo.GetDisplayIGSName();
            this.AntennaSerialNumber = this.Interval.Track.AntennaInfo?.SerialNumber;
            this.ReceiverName = this.Interval.Track.InstrumentInfo?.IGSName;
            this.RecieverSerial = this.Interval.Track.InstrumentInfo?.SerialNumber;
            this.DataSourceName = this.Interval.Track?.DataSource()?.Name;

            this.ContainsRawData = this.Interval.ContainsRawData();
            // Only intervals with raw data can be expanded.
            this.CanExpand = this.ContainsRawData;
        }

        /// <summary>
        /// Gets Context.
        /// </summary>
        DomainItemViewModelContext ITimelineItem.Context
        {
            get
            {
                return this.Context;
            }
        }

        private void OnTrackColorViewChanged(object sender, EventArgs e)
        {
            // A colour change on the track is passed on as a colour change of this interval.
            this.RaiseColorViewChanged();
        }
    }
}
