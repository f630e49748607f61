using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Properties;

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
	/// <summary>
	///     ViewModel for PPP technical point objects.
	/// </summary>
	public sealed class PPPTechnicalPointGridViewModel : PointGridViewModel, ISelectionExtensionProvider
	{
		private FastLazy<string> gdop;
		private FastLazy<string> gnssType;
		private FastLazy<string> hdop;
		private FastLazy<string> occupationKind;
		private FastLazy<string> pdop;
		private FastLazy<string> tdop;
		private FastLazy<string> vdop;
		private double antennaCarrierOffset;
		private double antennaHeight;
		private double antennaHeightOffset;
		private double antennaHeightReading;
		private string antennaType;
		private TimeSpan duration;
		private DateTime endTime;
		private string receiverName;
		private string receiverSerialNumber;
		private DateTime startTime;

		#region Constructor
		/// <summary>
		///     Constructor for <see cref="PPPTechnicalPointGridViewModel" />.
		/// </summary>
		/// <param name="context">Context of the ViewModel.</param>
		/// <param name="technicalPoint">
		///     GNSS technical point is to be used to create this
		///     <see cref="PPPTechnicalPointGridViewModel" />.
		/// </param>
		public PPPTechnicalPointGridViewModel(DomainItemViewModelContext context, ITechnicalPoint technicalPoint)
			: base(context, technicalPoint)
		{
		}
		#endregion

		#region Public Properties

		/// <summary>
		///     Gets antenna carrier offset.
		/// </summary>
		public double AntennaCarrierOffset
		{
			get { return antennaCarrierOffset; }
			private set { antennaCarrierOffset = value; }
		}

		/// <summary>
		///     Gets antenna height.
		/// </summary>
		public double AntennaHeight
		{
			get { return antennaHeight; }
			private set { antennaHeight = value; }
		}

		/// <summary>
		///     Gets antenna height offset.
		/// </summary>
		public double AntennaHeightOffset
		{
			get { return antennaHeightOffset; }
			private set { antennaHeightOffset = value; }
		}

		/// <summary>
		///     Gets antenna height reading.
		/// </summary>
		public double AntennaHeightReading
		{
			get { return antennaHeightReading; }
			private set { antennaHeightReading = value; }
		}

		/// <summary>
		///     Gets antenna type.
		/// </summary>
		public string AntennaType
		{
			get { return antennaType; }
			private set { antennaType = value; }
		}

		/// <summary>
		///     Gets occupation duration.
		/// </summary>
		public TimeSpan Duration
		{
			get { return duration; }
			private set { duration = value; }
		}

		/// <summary>
		///     Gets occupation end time.
		/// </summary>
		public DateTime EndTime
		{
			get { return endTime; }
			private set { endTime = value; }
		}

		/// <summary>
		///     Gets GDOP value.
		/// </summary>
		public string Gdop
		{
			get { return gdop.Value; }
		}

		/// <summary>
		///     Gets GNSS type.
		/// </summary>
		public string GNSSType
		{
			get { return gnssType.Value; }
		}

		/// <summary>
		///     Gets HDOP value.
		/// </summary>
		public string Hdop
		{
			get { return hdop.Value; }
		}

		/// <summary>
		///     Gets occupation kind.
		/// </summary>
		public string OccupationKind
		{
			get { return occupationKind.Value; }
		}

		/// <summary>
		///     Gets PDOP value.
		/// </summary>
		public string Pdop
		{
			get { return pdop.Value; }
		}

		/// <summary>
		///     Gets receiver name.
		/// </summary>
		public string ReceiverName
		{
			get { return receiverName; }
			private set { receiverName = value; }
		}

		/// <summary>
		///     Gets receiver serial number.
		/// </summary>
		public string ReceiverSerialNumber
		{
			get { return receiverSerialNumber; }
			private set { receiverSerialNumber = value; }
		}

		/// <summary>
		///     Gets occupation start time.
		/// </summary>
		public DateTime StartTime
		{
			get { return startTime; }
			private set { startTime = value; }
		}

		/// <summary>
		///     Gets TDOP value.
		/// </summary>
		public string Tdop
		{
			get { return tdop.Value; }
		}

		/// <summary>
		///     Gets VDOP value.
		/// </summary>
		public string Vdop
		{
			get { return vdop.Value; }
		}

		#endregion

		#region Public Methods

		/// <summary>
		///     Fills the element based on item with some specific data.
		/// </summary>
		/// <param name="newTechnicalPoint">The technical point.</param>
		protected override void SetPoint(ITechnicalPoint newTechnicalPoint)
		{
			// Reset runs first so that a point without PPP info, or with parts missing, shows the
			// placeholders rather than values left over from a previous point.
			Reset();
			base.SetPoint(newTechnicalPoint);

			// A null point and a point with no PPP measurement info both stop here, and the row
			// keeps the defaults from Reset.
			var ppp = (IGNSSPppMeasurementInfo)newTechnicalPoint?.GNSSPppMeasurementInfo;
			if (ppp == null)
			{
				return;
			}

			AntennaHeight = ppp.TrueVerticalAntennaHeight(double.NaN);
			AntennaCarrierOffset = ppp.AntennaCarrierOffset;
			AntennaHeightOffset = ppp.AntennaHeightOffset;
			// When the height is tilt compensated, or no offset is known (NaN), the stored height
			// is shown as read. Otherwise the offset is taken off, so a height of 1.800 with
			// offset 0.050 gives a reading of 1.750.
			AntennaHeightReading = ppp.IsTiltCompensated || double.IsNaN(AntennaHeightOffset)
				? ppp.AntennaHeight
				: ppp.AntennaHeight - ppp.AntennaHeightOffset;

			// Start, duration and end are only set when a start of occupation exists. Without it,
			// all three keep their MinValue defaults.
			if (ppp.StartOfOccupation != null)
			{
				StartTime = Conversion.GPSTimeToDateTime(ppp.StartOfOccupation, DateTimeKind.Local);
				Duration = ppp.OccupationTime;

				var startTime = StartTime;
				// The end is derived from start plus duration. For example, a start of 10:00:00
				// with a duration of 00:45:00 gives an end of 10:45:00.
				EndTime = startTime.Add(Duration);
			}

			// Occupation kind falls back to an empty value rather than a dash when there is no PPP
			// info.
			occupationKind = EnumTranslationProvider.GetLazyTranslation(ppp.OccupationKind);
			AntennaType = ppp.AntennaInfo?.IGSName;

			// Receiver name and serial number stay as dashes when there is no instrument info.
			var instrumentInfo = (IGNSSInstrumentInfo)ppp.InstrumentInfo;
			if (instrumentInfo != null)
			{
				ReceiverName = instrumentInfo.IGSName;
				ReceiverSerialNumber = instrumentInfo.SerialNumber;
			}

			// Each DOP is formatted lazily, to one decimal place, only when the grid reads it.
			gdop = GetDOPInfo(ppp.DOP, DOPKind.GDOP);
			hdop = GetDOPInfo(ppp.DOP, DOPKind.HDOP);
			pdop = GetDOPInfo(ppp.DOP, DOPKind.PDOP);
			vdop = GetDOPInfo(ppp.DOP, DOPKind.VDOP);
			tdop = GetDOPInfo(ppp.DOP, DOPKind.TDOP);

			// The satellite systems are translated lazily from the flags value, and an empty
			// translation is shown as a dash.
			gnssType = new FastLazy<string>(
				() =>
				{
					var satelliteSystem = EnumTranslationProvider.GetFlagsTranslation(ppp.SystemUsed);
					return string.IsNullOrEmpty(satelliteSystem) ? Properties.Resources.Dash : satelliteSystem;
				});
		}

		/// <summary>
		/// The DOP object is cast once and captured by the lazy. A null DOP set, or a NaN entry for
		/// the requested kind, gives a dash; otherwise 2.345 shows as the one-decimal string from
		/// FastConvert.
		/// </summary>
		private static FastLazy<string> GetDOPInfo(object gnssDOP, DOPKind dopKind)
		{
			var dop = (GNSSDOP)gnssDOP;
			return new FastLazy<string>(() => dop != null && !double.IsNaN(dop[dopKind]) ? FastConvert.ToString(dop[dopKind], 1) : Properties.Resources.Dash);
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// These are the placeholder values for every column, used when a field is missing. Doubles
		/// become NaN, DOPs and the receiver fields become dashes, times become MinValue, and the
		/// antenna type becomes empty.
		/// </summary>
		private void Reset()
		{
			AntennaHeight = double.NaN;
			AntennaHeightReading = double.NaN;
			AntennaHeightOffset = double.NaN;
			AntennaCarrierOffset = double.NaN;

			gdop = FastLazy.Dash;
			hdop = FastLazy.Dash;
			pdop = FastLazy.Dash;
			vdop = FastLazy.Dash;
			tdop = FastLazy.Dash;

			Duration = TimeSpan.MinValue;
			StartTime = DateTime.MinValue;
			EndTime = DateTime.MinValue;
			occupationKind = FastLazy.Empty;
			gnssType = FastLazy.Dash;
			ReceiverName = Properties.Resources.Dash;
			ReceiverSerialNumber = Properties.Resources.Dash;
			AntennaType = string.Empty;
		}
		#endregion

		#region Selection Extension

		/// <summary>
		/// Returns the PPP measurement info of the current domain object, or null when it is not a
		/// technical point or has no such info.
		/// </summary>
		public object GetSelectionExtension()
		{
			var rtkTechnicalPoint = DomainObject as ITechnicalPoint;
			return rtkTechnicalPoint?.GNSSPppMeasurementInfo;
		}
		#endregion
	}
}
