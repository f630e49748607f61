/*
 * View model for a flyout where the user enters a GNSS antenna height as a height reading plus a
 * carrier offset, and picks whether it applies to the track, events or auto points. The two
 * numeric setters refresh every binding, so the derived AntennaHeight updates with them. The other
 * setters notify only their own property. Toggling IsStaticInterval swaps both labels between
 * static and moving wording. Unit settings are read through the document context, so UnitSettings
 * needs the constructor that takes one.
 */
#region Using Directives

using System;
using System.Diagnostics.CodeAnalysis;

using Caliburn.Micro;

using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Workspace;

#endregion

namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels {
    /// <summary>
    ///     Logic for the Antenna Height Flyout.
    /// </summary>
    public class GNSSAntennaHeightFlyoutViewModel : Screen, IFlyoutViewModel {
        #region Fields

        private readonly IDocumentContext documentContext;
        private string antennaHeightLabel;
        private bool applyToAutoPoints;
        private bool applyToEvents;
        private bool applyToTrack;
        private string applyToTrackLabel;
        /// <summary>
        /// A NaN value marks a missing carrier offset. HasCarrierOffset reads the field raw, while
        /// CarrierOffset reports NaN as 0. The field starts at 0, so HasCarrierOffset stays true
        /// until NaN is assigned.
        /// </summary>
        private double carrierOffset;
        private double heightReading;
        private bool isStaticInterval;
        private bool showApplyToAutoPoints;
        private bool showApplyToEvents;
        private bool showApplyToTrack;

        #endregion

        public GNSSAntennaHeightFlyoutViewModel() {
        }

        /// <summary>Flyout whose unit settings are read from <paramref name="documentContext"/>.</summary>
        public GNSSAntennaHeightFlyoutViewModel(IDocumentContext documentContext) {
            this.documentContext = documentContext;
        }

        /// <summary>
        /// The sum is computed on each read and has no notification of its own; it updates through
        /// the Refresh calls below. For example, a reading of 1.5 with offset 0.2 gives 1.7, and
        /// with a NaN offset it gives 1.5.
        /// </summary>
        public double AntennaHeight {
            get { return this.HeightReading + this.CarrierOffset; }
        }

        /// <summary>
        /// This auto property raises no change notification and is not part of the AntennaHeight
        /// sum.
        /// </summary>
        public double AntennaHeightOffset { get; set; }

        public double CarrierOffset {
            get {
                if (double.IsNaN(this.carrierOffset)) {
                    return 0;
                }

                return this.carrierOffset;
            }

            set {
                // Values that AlmostEqual treats as equal are ignored, so tiny edits trigger no
                // refresh.
                if (this.carrierOffset.AlmostEqual(value)) {
                    return;
                }

                this.carrierOffset = value;
                // Caliburn's Refresh notifies every property, which is what updates AntennaHeight
                // and HasCarrierOffset.
                this.Refresh();
            }
        }

        public double HeightReading {
            get {
                if (double.IsNaN(this.heightReading)) {
                    return 0;
                }

                return this.heightReading;
            }

            set {
                // Follows the same near-equality guard and full refresh as CarrierOffset.
                if (this.heightReading.AlmostEqual(value)) {
                    return;
                }

                this.heightReading = value;
                this.Refresh();
            }
        }

        public bool IsStaticInterval {
            get { return this.isStaticInterval; }

            set {
                if (this.isStaticInterval == value) {
                    return;
                }

                // The labels change before IsStaticInterval is notified, and their own setters
                // raise their notifications. The field starts false, so assigning false first
                // returns early and leaves both labels null until a real change occurs.
                this.isStaticInterval = value;
                this.AntennaHeightLabel = this.isStaticInterval
                                              ? Properties.Resources.GNSSTrackAntennaHeightFlyout_AntennaHeightStatic
                                              : Properties.Resources.GNSSTrackAntennaHeightFlyout_AntennaHeightMoving;

                this.ApplyToTrackLabel = this.isStaticInterval
                                             ? Properties.Resources.GNSSTrackAntennaHeightFlyout_ApplyToTrack_Static
                                             : Properties.Resources.GNSSTrackAntennaHeightFlyout_ApplyToTrack_Moving;

                this.NotifyOfPropertyChange(() => this.IsStaticInterval);
            }
        }

        public bool HasCarrierOffset {
            get { return !double.IsNaN(this.carrierOffset); }
        }

        public string AntennaHeightLabel {
            get { return this.antennaHeightLabel; }

            set {
                // string.Equals is null-safe and ordinal, so assigning the same text twice raises
                // nothing.
                if (string.Equals(this.antennaHeightLabel, value)) {
                    return;
                }

                this.antennaHeightLabel = value;
                this.NotifyOfPropertyChange();
            }
        }

        public string ApplyToTrackLabel {
            get { return this.applyToTrackLabel; }

            set {
                if (string.Equals(this.applyToTrackLabel, value)) {
                    return;
                }

                this.applyToTrackLabel = value;
                this.NotifyOfPropertyChange();
            }
        }


        /// <summary>
        /// The Show flags only control which options are offered. Hiding an option does not clear
        /// its matching Apply flag below.
        /// </summary>
        public bool ShowApplyToEvents {
            get { return this.showApplyToEvents; }

            set {
                if (this.showApplyToEvents == value) {
                    return;
                }

                this.showApplyToEvents = value;
                this.NotifyOfPropertyChange(() => this.ShowApplyToEvents);
            }
        }

        public bool ShowApplyToAutoPoints {
            get { return this.showApplyToAutoPoints; }

            set {
                if (this.showApplyToAutoPoints == value) {
                    return;
                }

                this.showApplyToAutoPoints = value;
                this.NotifyOfPropertyChange(() => this.ShowApplyToAutoPoints);
            }
        }

        public bool ShowApplyToTrack {
            get { return this.showApplyToTrack; }

            set {
                if (this.showApplyToTrack == value) {
                    return;
                }

                this.showApplyToTrack = value;
                this.NotifyOfPropertyChange(() => this.ShowApplyToTrack);
            }
        }

        /// <summary>
        /// Holds the user's choice. These Apply flags are independent, so any combination can be
        /// true at once.
        /// </summary>
        public bool ApplyToEvents {
            get { return this.applyToEvents; }

            set {
                if (this.applyToEvents == value) {
                    return;
                }

                this.applyToEvents = value;
                this.NotifyOfPropertyChange(() => this.ApplyToEvents);
            }
        }

        public bool ApplyToAutoPoints {
            get { return this.applyToAutoPoints; }

            set {
                if (this.applyToAutoPoints == value) {
                    return;
                }

                this.applyToAutoPoints = value;
                this.NotifyOfPropertyChange(() => this.ApplyToAutoPoints);
            }
        }

        public bool ApplyToTrack {
            get { return this.applyToTrack; }

            set {
                if (this.applyToTrack == value) {
                    return;
                }

                this.applyToTrack = value;
                this.NotifyOfPropertyChange(() => this.ApplyToTrack);
            }
        }

        /// <summary>
        /// Returns null when the context has no unit settings; otherwise it returns their Current
        /// value.
        /// </summary>
        public UnitSettings UnitSettings {
            get {
                if (this.documentContext.UnitSettings == null) {
                    return null;
                }

                return this.documentContext.UnitSettings.Current;
            }
        }

        /// <summary>
        /// Like AntennaHeightOffset, this property raises no change notification, unlike the flags
        /// above.
        /// </summary>
        public bool IsAntennaHeightOffsetVisible { get; set; }

        #region Methods-IFlyoutViewModel

        public void OnCancel() { }

        public void OnOk() { }

        #endregion
    }
}
