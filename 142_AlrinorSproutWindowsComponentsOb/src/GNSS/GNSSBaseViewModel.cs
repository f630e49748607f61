/*
 * Holds what an inspector row shows for a GNSS interval: antenna, receiver, time span, duration
 * and occupation text, plus expand, select, fade and chart-toggle state. Derived classes fill the
 * data through the abstract SetIntervalData and can use the static helpers, which take antenna
 * height kind, carrier offset and height reading from the interval itself or, for moving
 * occupations, from its single moving instrument setup. State changes go out two ways:
 * Caliburn.Micro property notifications, and three events. ExpanderChanged and ColorViewChanged
 * are handed to Execute.DeferOnUIThread, while ShowChanged is raised inline by the toggle setters.
 */
namespace Alrinor.Sprout.Windows.Components.ObjectInspector.GNSS
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Caliburn.Micro;
	using Alrinor.Sprout.ComponentModel.ViewModels;
	using Alrinor.Sprout.Dom.Gnss;
	using Alrinor.Sprout.Math;
	using Alrinor.Sprout.Math.Units;
	using Alrinor.Sprout.Windows.Components.Gnss.TimeLine;
	using Alrinor.Sprout.Windows.Components.ViewModels;
	using GnssOccupationKind = Alrinor.Sprout.Dom.Gnss.OccupationKind;
	public abstract partial class GNSSBaseViewModel : DomainItemViewModel, INodeAttachable
	{
		/// <summary>
		/// Both this flag and isExpanded drive ExpanderChanged, so a listener is told when either
		/// the ability to expand or the expanded state itself changes.
		/// </summary>
		private bool canExpand;

		/// <summary>
		/// Null and a number count as different values, so going from null to 0 still raises a
		/// property notification.
		/// </summary>
		private int? extraItemCount;

		private bool isExpanded;

		private bool isFadedOut;

		private bool isSelected;

		private bool showCNo;

		private bool showCycleSlips;

		private bool showElevation;

		/// <summary>
		/// Backing delegates for the three events; they are replaced through compare-and-swap in
		/// the accessors below rather than guarded by a lock.
		/// </summary>
		private EventHandler colorViewChanged;

		private EventHandler expanderChanged;

		private EventHandler showChanged;

		private string antennaSerialNumber;

		private string antennaType;

		private double antennaCarrierOffset;

		private string dataSourceName;

		private TimeSpan duration;

		private DateTime endTime;

		private string gnssKind;

		private double heightReading;

		private string loggingRate;

		private string movingAntennaHeightKind;

		private string occupationKind;

		private string pointRole;

		private string receiverName;

		private string recieverSerial;

		private ISatelliteInfoViewModel[] satInfo;

		private DateTime startTime;

		public event EventHandler ColorViewChanged
		{
			add
			{
				// Lock-free subscribe: read the current delegate, build the combined one, and swap
				// it in only if no other thread replaced it meanwhile; otherwise retry with the
				// value the swap reported.
				EventHandler previousHandler;
				EventHandler currentHandler = this.colorViewChanged;

				do
				{
					previousHandler = currentHandler;
					EventHandler newHandler = (EventHandler)Delegate.Combine(previousHandler, value);
					currentHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.colorViewChanged, newHandler, previousHandler);
				}
				while (currentHandler != previousHandler);
			}

			remove
			{
				// Same retry loop as add, using Delegate.Remove; removing a handler that is not
				// subscribed leaves the delegate as it was.
				EventHandler previousHandler;
				EventHandler currentHandler = this.colorViewChanged;

				do
				{
					previousHandler = currentHandler;
					EventHandler newHandler = (EventHandler)Delegate.Remove(previousHandler, value);
					currentHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.colorViewChanged, newHandler, previousHandler);
				}
				while (currentHandler != previousHandler);
			}
		}

		public event EventHandler ExpanderChanged
		{
			add
			{
				// Identical compare-and-swap pattern to ColorViewChanged, here for the expander
				// event.
				EventHandler previousHandler;
				EventHandler currentHandler = this.expanderChanged;

				do
				{
					previousHandler = currentHandler;
					EventHandler newHandler = (EventHandler)Delegate.Combine(previousHandler, value);
					currentHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.expanderChanged, newHandler, previousHandler);
				}
				while (currentHandler != previousHandler);
			}

			remove
			{
				EventHandler previousHandler;
				EventHandler currentHandler = this.expanderChanged;

				do
				{
					previousHandler = currentHandler;
					EventHandler newHandler = (EventHandler)Delegate.Remove(previousHandler, value);
					currentHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.expanderChanged, newHandler, previousHandler);
				}
				while (currentHandler != previousHandler);
			}
		}

		public event EventHandler ShowChanged
		{
			add
			{
				// Identical compare-and-swap pattern, for the event raised by the ShowCNo,
				// ShowCycleSlips and ShowElevation setters.
				EventHandler previousHandler;
				EventHandler currentHandler = this.showChanged;

				do
				{
					previousHandler = currentHandler;
					EventHandler newHandler = (EventHandler)Delegate.Combine(previousHandler, value);
					currentHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.showChanged, newHandler, previousHandler);
				}
				while (currentHandler != previousHandler);
			}

			remove
			{
				EventHandler previousHandler;
				EventHandler currentHandler = this.showChanged;

				do
				{
					previousHandler = currentHandler;
					EventHandler newHandler = (EventHandler)Delegate.Remove(previousHandler, value);
					currentHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.showChanged, newHandler, previousHandler);
				}
				while (currentHandler != previousHandler);
			}
		}

		public virtual double AntennaHeight
		{
			// Sums reading and offset only when both are numbers, otherwise reports 0. For
			// example, 1.500 plus 0.055 gives 1.555, but a NaN reading gives 0. A NaN reading
			// occurs when GetHeightReading finds no moving setup.
			get { return !double.IsNaN(this.HeightReading) && !double.IsNaN(this.CarrierOffset) ? this.HeightReading + this.CarrierOffset : 0; }
		}

		public string AntennaSerialNumber
		{
			get
			{
				return this.antennaSerialNumber;
			}

			// These protected setters, like the others for the descriptive text and times, raise
			// no change notification, so a binding picks up new values only if something else
			// notifies.
			protected set
			{
				this.antennaSerialNumber = value;
			}
		}

		public string AntennaType
		{
			get
			{
				return this.antennaType;
			}

			protected set
			{
				this.antennaType = value;
			}
		}

		public bool CanExpand
		{
			get { return this.canExpand; }

			// Only a real change notifies; it then schedules ExpanderChanged, so repeated
			// assignments of the same value produce no events.
			set
			{
				if (this.canExpand != value)
				{
					this.canExpand = value;
					this.NotifyOfPropertyChange(() => this.CanExpand);
					this.RaiseExpanderChanged();
				}
			}
		}

		public double CarrierOffset
		{
			get
			{
				return this.antennaCarrierOffset;
			}

			// Public and unnotified, unlike the other descriptive setters; AntennaHeight reads it
			// on each access, so it has no cached sum to go stale.
			set
			{
				this.antennaCarrierOffset = value;
			}
		}

		public string DataSourceName
		{
			get
			{
				return this.dataSourceName;
			}

			protected set
			{
				this.dataSourceName = value;
			}
		}

		public TimeSpan Duration
		{
			get
			{
				return this.duration;
			}

			protected set
			{
				this.duration = value;
			}
		}

		public string DurationString
		{
			// Formatting is in ToDurationString, so DurationString follows Duration with no stored
			// copy.
			get { return ToDurationString(this.Duration); }
		}

		public DateTime EndTime
		{
			get
			{
				return this.endTime;
			}

			protected set
			{
				this.endTime = value;
			}
		}

		public int? ExtraItemCount
		{
			get
			{
				return this.extraItemCount;
			}

			set
			{
				// The lifted nullable comparison treats two nulls as equal and null versus any
				// number as unequal.
				var value1 = this.extraItemCount;
				var value2 = value;
				if (value1 == value2)
				{
					return;
				}

				this.extraItemCount = value;
				this.NotifyOfPropertyChange(() => this.ExtraItemCount);
			}
		}

		public string GNSSKind
		{
			get
			{
				return this.gnssKind;
			}

			protected set
			{
				this.gnssKind = value;
			}
		}

		public double HeightReading
		{
			get
			{
				return this.heightReading;
			}

			protected set
			{
				this.heightReading = value;
			}
		}

		public bool IsExpanded
		{
			get { return this.isExpanded; }

			// Shares the change-guard and deferred ExpanderChanged raise with CanExpand.
			set
			{
				if (this.isExpanded != value)
				{
					this.isExpanded = value;
					this.NotifyOfPropertyChange(() => this.IsExpanded);
					this.RaiseExpanderChanged();
				}
			}
		}

		public bool IsFadedOut
		{
			get { return this.isFadedOut; }

			// Fading and selection only notify bindings and raise none of this class's events.
			set
			{
				if (this.isFadedOut != value)
				{
					this.isFadedOut = value;
					this.NotifyOfPropertyChange(() => this.IsFadedOut);
				}
			}
		}

		public bool IsSelected
		{
			get { return this.isSelected; }

			set
			{
				if (this.isSelected != value)
				{
					this.isSelected = value;
					this.NotifyOfPropertyChange(() => this.IsSelected);
				}
			}
		}

		public string LoggingRate
		{
			get
			{
				return this.loggingRate;
			}

			protected set
			{
				this.loggingRate = value;
			}
		}

		public string MovingAntennaHeightKind
		{
			get
			{
				return this.movingAntennaHeightKind;
			}

			protected set
			{
				this.movingAntennaHeightKind = value;
			}
		}

		public string OccupationKind
		{
			get
			{
				return this.occupationKind;
			}

			protected set
			{
				this.occupationKind = value;
			}
		}

		public string PointRole
		{
			get
			{
				return this.pointRole;
			}

			protected set
			{
				this.pointRole = value;
			}
		}

		public string ReceiverName
		{
			get
			{
				return this.receiverName;
			}

			protected set
			{
				this.receiverName = value;
			}
		}

		public string RecieverSerial
		{
			get
			{
				return this.recieverSerial;
			}

			protected set
			{
				this.recieverSerial = value;
			}
		}

		public ISatelliteInfoViewModel[] SatelliteInfo
		{
			get
			{
				return this.satInfo;
			}

			// Internal setter: only code in this assembly can replace the satellite array, and the
			// array is handed out as-is.
			internal set
			{
				this.satInfo = value;
			}
		}

		public bool ShowCNo
		{
			get
			{
				return this.showCNo;
			}

			// The three toggle setters notify and then call ShowChanged synchronously on the
			// calling thread, each from a local copy of the delegate so that a concurrent
			// unsubscribe cannot leave it null between the check and the call.
			set
			{
				if (this.showCNo != value)
				{
					this.showCNo = value;
					this.NotifyOfPropertyChange(() => this.ShowCNo);
					var changeHandler = this.showChanged;
					if (changeHandler != null)
					{
						changeHandler(this, EventArgs.Empty);
					}
				}
			}
		}

		public bool ShowCycleSlips
		{
			get
			{
				return this.showCycleSlips;
			}

			set
			{
				if (this.showCycleSlips != value)
				{
					this.showCycleSlips = value;
					this.NotifyOfPropertyChange(() => this.ShowCycleSlips);
					var changeHandler = this.showChanged;
					if (changeHandler != null)
					{
						changeHandler(this, EventArgs.Empty);
					}
				}
			}
		}

		public bool ShowElevation
		{
			get
			{
				return this.showElevation;
			}

			set
			{
				if (this.showElevation != value)
				{
					this.showElevation = value;
					this.NotifyOfPropertyChange(() => this.ShowElevation);
					var changeHandler = this.showChanged;
					if (changeHandler != null)
					{
						changeHandler(this, EventArgs.Empty);
					}
				}
			}
		}

		public DateTime StartTime
		{
			get
			{
				return this.startTime;
			}

			protected set
			{
				this.startTime = value;
			}
		}

		void INodeAttachable.SetIsSelected(bool value)
		{
			// Routes through the property so the interface call gets the same change check and
			// notification as a direct assignment.
			this.IsSelected = value;
		}

		/// <summary>
		/// Each derived view model maps the interval data onto the protected setters.
		/// </summary>
		public abstract void SetIntervalData(GNSSIntervalData data);

		internal static string ToDurationString(TimeSpan duration)
		{
			// Rounding step depends on size: at least one hour rounds to whole minutes, at least
			// one minute to whole seconds, anything shorter to tenths of a second. For example, 2h
			// 14m 37s uses the one-minute step and 45.37s uses the 100 ms step.
			var roundedDuration = TimeSpanFormatter.Round(
				duration,
				duration >= TimeSpan.FromHours(1)
					? TimeSpan.FromMinutes(1)
					: duration >= TimeSpan.FromMinutes(1)
						? TimeSpan.FromSeconds(1)
						: TimeSpan.FromMilliseconds(100));

			// A span that is zero or negative after rounding is shown as "0s" and is not passed to
			// the formatter.
			if (roundedDuration.Ticks <= 0)
			{
				return "0s";
			}

			// Hours, minutes and seconds are marked with 'h', a single quote and a double quote.
			return FastConvert.ToString(roundedDuration, 1, 'h', '\'', '"');
		}

		protected internal void RaiseColorViewChanged()
		{
			// The raise is queued through Execute.DeferOnUIThread rather than run inline; the
			// handler is read inside the deferred action, so it is whatever is subscribed when the
			// action runs.
			Execute.DeferOnUIThread(
				() =>
					{
						var changeHandler = this.colorViewChanged;
						if (changeHandler != null)
						{
							changeHandler(this, EventArgs.Empty);
						}
					});
		}

		/// <summary>
		///   Returns the antenna height kind for the given <paramref name="interval" />.
		/// </summary>
		/// <param name="interval">
		///   The interval.
		/// </param>
		/// <param name="intervalToGNSSInstrumentSetups">
		///   The mapper from intervals to GNSS instrument setups.
		/// </param>
		/// <returns>
		///   The antenna height kind for the given <paramref name="interval" />.
		/// </returns>
		/// <exception cref="ArgumentNullException">
		///   If <paramref name="interval" /> or <paramref name="intervalToGNSSInstrumentSetups" /> are <c>null</c>.
		/// </exception>
		protected static AntennaHeightKind GetAntennaHeightKind(IGNSSInterval interval,
			IDictionary<IGNSSInterval, ISet<GNSSInstrumentSetupEntity>> intervalToGNSSInstrumentSetups)
		{
			// Unlike the other two helpers, this one rejects a null dictionary even for intervals
			// that are not moving.
			if (interval == null)
			{
				throw new ArgumentNullException("interval");
			}

			if (intervalToGNSSInstrumentSetups == null)
			{
				throw new ArgumentNullException("intervalToGNSSInstrumentSetups");
			}

			// For moving intervals the interval's own value is ignored and the kind comes from its
			// instrument setups. The indexer requires the interval to be a key, and
			// SingleOrDefault throws if more than one setup is moving. With no moving setup the
			// enum default is returned.
			if (interval.OccupationKind == GnssOccupationKind.Moving)
			{
				var gnssInstrumentSetup = intervalToGNSSInstrumentSetups[interval]
					.SingleOrDefault(gnssInstrumentSetup1 => gnssInstrumentSetup1.OccupationKind == GnssOccupationKind.Moving);
				return gnssInstrumentSetup != null ? gnssInstrumentSetup.AntennaHeightKind : default(AntennaHeightKind);
			}

			return interval.AntennaHeightKind;
		}

		/// <summary>
		///   Returns the carrier offset for the given <paramref name="interval" />.
		/// </summary>
		/// <param name="interval">
		///   The interval.
		/// </param>
		/// <param name="intervalToGNSSInstrumentSetups">
		///   The mapper from intervals to GNSS instrument setups.
		/// </param>
		/// <returns>
		///   The carrier offset for the given <paramref name="interval" />.
		/// </returns>
		/// <exception cref="ArgumentNullException">
		///   If <paramref name="interval" /> or <paramref name="intervalToGNSSInstrumentSetups" /> are <c>null</c>.
		/// </exception>
		protected static double GetCarrierOffset(IGNSSInterval interval, IDictionary<IGNSSInterval, ISet<GNSSInstrumentSetupEntity>> intervalToGNSSInstrumentSetups)
		{
			// The dictionary is checked and used only on the moving branch, so callers with a
			// non-moving interval may pass null.
			if (interval == null)
			{
				throw new ArgumentNullException("interval");
			}

			if (interval.OccupationKind == GnssOccupationKind.Moving)
			{
				if (intervalToGNSSInstrumentSetups == null)
				{
					throw new ArgumentNullException("intervalToGNSSInstrumentSetups");
				}

				var gnssInstrumentSetup = intervalToGNSSInstrumentSetups[interval]
					.SingleOrDefault(gnssInstrumentSetup1 => gnssInstrumentSetup1.OccupationKind == GnssOccupationKind.Moving);
				// A missing moving setup yields 0, so AntennaHeight is then the height reading
				// alone.
				return gnssInstrumentSetup != null ? gnssInstrumentSetup.AntennaCarrierOffset : 0f;
			}

			// For non-moving intervals a NaN offset is replaced by 0. A NaN offset in the
			// AntennaHeight check can therefore only come from a moving setup's own value.
			return !double.IsNaN(interval.AntennaCarrierOffset) ? interval.AntennaCarrierOffset : 0f;
		}

		/// <summary>
		///   Returns the height reading for the given <paramref name="interval" />.
		/// </summary>
		/// <param name="interval">
		///   The interval.
		/// </param>
		/// <param name="intervalToGNSSInstrumentSetups">
		///   The mapper from intervals to GNSS instrument setups.
		/// </param>
		/// <returns>
		///   The height reading for the given <paramref name="interval" />.
		/// </returns>
		/// <exception cref="ArgumentNullException">
		///   If <paramref name="interval" /> or <paramref name="intervalToGNSSInstrumentSetups" /> are <c>null</c>.
		/// </exception>
		protected static double GetHeightReading(IGNSSInterval interval, IDictionary<IGNSSInterval, ISet<GNSSInstrumentSetupEntity>> intervalToGNSSInstrumentSetups)
		{
			if (interval == null)
			{
				throw new ArgumentNullException("interval");
			}

			// Unlike the offset helper, a missing moving setup gives NaN rather than 0.
			// AntennaHeight then collapses to 0 instead of showing a bare offset.
			if (interval.OccupationKind == GnssOccupationKind.Moving)
			{
				if (intervalToGNSSInstrumentSetups == null)
				{
					throw new ArgumentNullException("intervalToGNSSInstrumentSetups");
				}

				var gnssInstrumentSetup = intervalToGNSSInstrumentSetups[interval]
					.SingleOrDefault(gnssInstrumentSetup1 => gnssInstrumentSetup1.OccupationKind == GnssOccupationKind.Moving);
				return gnssInstrumentSetup != null ? gnssInstrumentSetup.AntennaHeight : double.NaN;
			}

			// Non-moving intervals return their own height unchanged, NaN included.
			return interval.AntennaHeight;
		}

		private void RaiseExpanderChanged()
		{
			// Deferred like RaiseColorViewChanged; it is private because only the CanExpand and
			// IsExpanded setters trigger it.
			Execute.DeferOnUIThread(
				() =>
					{
						var changeHandler = this.expanderChanged;
						if (changeHandler != null)
						{
							changeHandler(this, EventArgs.Empty);
						}
					});
		}
	}
}
