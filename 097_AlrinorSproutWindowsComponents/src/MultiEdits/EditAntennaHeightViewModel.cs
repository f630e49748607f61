/*
 * Holds the editable antenna height inputs for a multi-edit screen: a carrier offset, a height
 * reading and an optional extra offset, which are combined into a read-only total. It also holds
 * flags for whether the change also applies to the track, events and auto points. Each numeric
 * setter ignores values almost equal to the stored one. Otherwise it raises change notices for
 * itself and for the total. The static-interval flag also switches the wording of the track
 * option's label.
 */
using System;
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Windows.Components.Properties;

namespace Alrinor.Sprout.Windows.Components.MultiEdits
{
	sealed class EditAntennaHeightViewModel : ChangeScreen
	{
		#region Fields

		/// <summary>
		/// Starts as NaN, meaning no offset has been given yet; the total counts NaN as zero.
		/// </summary>
		private double antennaHeightOffset;
		private bool applyToAutoPoints;
		private bool applyToEvents;
		private bool applyToTrack;
		private string applyToTrackLabel;
		/// <summary>
		/// The carrier offset and height reading start at 0.0 by field default, unlike the offset.
		/// </summary>
		private double carrierOffset;
		private double heightReading;
		private bool isAntennaHeightOffsetVisible;
		private bool isStaticInterval;
		private bool showApplyToAutoPoints;
		private bool showApplyToEvents;
		private bool showApplyToTrack;

		#endregion

		#region Ctor

		public EditAntennaHeightViewModel()
		{
			// AntennaHeightOffset returns this NaN as is, while the other two numeric getters turn
			// NaN into zero.
			antennaHeightOffset = double.NaN;
			// Starts with the moving wording, which matches isStaticInterval's default of false.
			applyToTrackLabel = Properties.Resources.GNSSTrackAntennaHeightFlyout_ApplyToTrack_Moving;
			// All three apply-to options start shown, while each apply flag starts false.
			showApplyToAutoPoints = true;
			showApplyToEvents = true;
			showApplyToTrack = true;

			DisplayName = Properties.Resources.ContextMenuItem_EditAntennaHeight;
		}

		#endregion

		public double AntennaHeight
		{
			// Adds the three fields with any NaN counted as zero, e.g. carrier 0.05, reading 1.50
			// and an unset offset give 1.55.
			get { return (double.IsNaN(carrierOffset) ? 0.0 : carrierOffset) + (double.IsNaN(heightReading) ? 0.0 : heightReading) + (double.IsNaN(antennaHeightOffset) ? 0.0 : antennaHeightOffset); }
		}

		public double AntennaHeightOffset
		{
			get { return this.antennaHeightOffset; }
			set
			{
				// A value almost equal to the stored one is dropped, so no change notice fires.
				if (MathPrecision.AlmostEqual(this.antennaHeightOffset, value))
					return;

				this.antennaHeightOffset = value;
				NotifyOfPropertyChange("AntennaHeightOffset");
				// The total is computed from this field, so its binding must be refreshed as well.
				NotifyOfPropertyChange("AntennaHeight");
			}
		}

		public bool ApplyToAutoPoints
		{
			get { return this.applyToAutoPoints; }
			set
			{
				if (this.applyToAutoPoints == value)
					return;

				this.applyToAutoPoints = value;
				NotifyOfPropertyChange("ApplyToAutoPoints");
			}
		}

		public bool ApplyToEvents
		{
			get
			{
				return this.applyToEvents;
			}
			set
			{
				if (this.applyToEvents == value)
					return;

				this.applyToEvents = value;
				NotifyOfPropertyChange("ApplyToEvents");
			}
		}

		public bool ApplyToTrack
		{
			get { return this.applyToTrack; }
			set
			{
				if (this.applyToTrack == value)
					return;

				this.applyToTrack = value;
				NotifyOfPropertyChange("ApplyToTrack");
			}
		}

		public string ApplyToTrackLabel
		{
			get { return this.applyToTrackLabel; }
			set
			{
				if (string.Equals(this.applyToTrackLabel, value))
					return;

				this.applyToTrackLabel = value;
				NotifyOfPropertyChange("ApplyToTrackLabel");
			}
		}

		public double CarrierOffset
		{
			// Reads NaN as zero, so a bound view never shows NaN for this value.
			get { return (double.IsNaN(carrierOffset) ? 0.0 : carrierOffset); }
			set
			{
				if (MathPrecision.AlmostEqual(this.carrierOffset, value))
					return;

				this.carrierOffset = value;
				NotifyOfPropertyChange("CarrierOffset");
				NotifyOfPropertyChange("AntennaHeight");
			}
		}

		public double HeightReading
		{
			get { return (double.IsNaN(heightReading) ? 0.0 : heightReading); }
			set
			{
				if (MathPrecision.AlmostEqual(this.heightReading, value))
					return;

				this.heightReading = value;
				NotifyOfPropertyChange("HeightReading");
				NotifyOfPropertyChange("AntennaHeight");
			}
		}

		public bool IsAntennaHeightOffsetVisible
		{
			get { return this.isAntennaHeightOffsetVisible; }
			set { this.isAntennaHeightOffsetVisible = value; }
		}

		public bool IsStaticInterval
		{
			get { return this.isStaticInterval; }
			set
			{
				if (this.isStaticInterval == value)
					return;

				this.isStaticInterval = value;
				// Assigning through the property lets the label raise its own notice before the
				// IsStaticInterval notice is sent.
				ApplyToTrackLabel = isStaticInterval
										? Properties.Resources.GNSSTrackAntennaHeightFlyout_ApplyToTrack_Static
										: Properties.Resources.GNSSTrackAntennaHeightFlyout_ApplyToTrack_Moving;

				NotifyOfPropertyChange("IsStaticInterval");
			}
		}

		/// <summary>
		/// The Show flags and the Apply flags are separate fields; changing one never alters the
		/// other.
		/// </summary>
		public bool ShowApplyToAutoPoints
		{
			get { return showApplyToAutoPoints; }
			set
			{
				if (this.showApplyToAutoPoints == value)
					return;

				this.showApplyToAutoPoints = value;
				NotifyOfPropertyChange("ShowApplyToAutoPoints");
			}
		}

		public bool ShowApplyToEvents
		{
			get { return this.showApplyToEvents; }
			set
			{
				if (this.showApplyToEvents == value)
					return;

				this.showApplyToEvents = value;
				NotifyOfPropertyChange("ShowApplyToEvents");
			}
		}

		public bool ShowApplyToTrack
		{
			get { return this.showApplyToTrack; }
			set
			{
				if (this.showApplyToTrack == value)
					return;

				this.showApplyToTrack = value;
				NotifyOfPropertyChange("ShowApplyToTrack");
			}
		}
	}
}
