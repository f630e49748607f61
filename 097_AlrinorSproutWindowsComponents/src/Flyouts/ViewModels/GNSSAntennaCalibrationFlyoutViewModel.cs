/*
 * Backs a flyout for editing a GNSS antenna calibration view model. It edits the azimuth and
 * zenith grid intervals, shown in decimal degrees but stored as raw angles, and the correction
 * grid of the selected frequency. Update supplies the calibration and listens for
 * CurrentGNSSFrequency changes, which refresh every binding. When a changed interval alters the
 * grid size, the correction arrays of all frequencies are resized. Reading the current frequency
 * calibration creates an empty one if none exists. Cancelling drops frequencies that the
 * underlying domain calibration lacks and reverts the others.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Windows.Gnss;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Windows.Components.Contracts;

#endregion

namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
	public sealed class GNSSAntennaCalibrationFlyoutViewModel : Screen, IConditionalAcceptFlyoutViewModel, IDataErrorInfo
	{
		/// <summary>
		/// Candidate zenith step sizes in displayed degrees; DisplayedZenithInterval snaps to the
		/// entry nearest the entered value.
		/// </summary>
		private readonly List<double> zenithValues;
		private static readonly double DefaultAzimuthInterval;
		private static readonly double DefaultZenithInterval;
		private bool isReadOnly;
        /// <summary>
        /// Step chosen by the last DisplayedZenithInterval set, exposed as ZenithSmallChange; it is
        /// 0 until that setter runs.
        /// </summary>
        private double zenithSmallChange;
		private readonly ICommand acceptCommand;
		private readonly ICommand cancellationCommand;
		private GNSSAntennaCalibrationViewModel gnssAntennaCalibration;

        /// <summary>
        /// Defaults of 360° azimuth and 5° zenith in raw angle units, used when no calibration is
        /// loaded.
        /// </summary>
        static GNSSAntennaCalibrationFlyoutViewModel()
		{
			DefaultAzimuthInterval = 360.0.ToRawAngle(AngularUnit.DecimalDegrees);
			DefaultZenithInterval = 5.0.ToRawAngle(AngularUnit.DecimalDegrees);
		}

        public ICommand AcceptCommand {get{
            return acceptCommand;
        }
		}

        public double AzimuthInterval
		{
			get
			{
				if (this.GNSSAntennaCalibration == null)
				{
					return DefaultAzimuthInterval;
				}
				// A near-zero stored azimuth interval also reads as the 360° default, though the
				// setter compares against the stored value, not this substitute.
				if (MathPrecision.AlmostZero(this.GNSSAntennaCalibration.AzimuthInterval))
				{
					return DefaultAzimuthInterval;
				}
				return this.GNSSAntennaCalibration.AzimuthInterval;
			}
			set
			{
				// With no calibration, or an unchanged value, nothing is stored, notified or
				// resized.
				if (this.GNSSAntennaCalibration == null || object.Equals(this.GNSSAntennaCalibration.AzimuthInterval, value))
				{
					return;
				}
				this.GNSSAntennaCalibration.AzimuthInterval = value;
				this.NotifyOfPropertyChange(() => this.AzimuthInterval);
				this.NotifyOfPropertyChange(() => this.DisplayedAzimuthInterval);
                this.UpdateCorrections();
			}
		}

        public ICommand CancellationCommand {get{
            return this.cancellationCommand;
        }
		}

        public double[,] Corrections
		{
			get
			{
				// Reads through CurrentGNSSAntennaFrequencyCalibration, so a get can add an empty
				// calibration for the selected frequency.
				Alrinor.Sprout.Dom.Gnss.IGNSSAntennaFrequencyCalibration currentGNSSAntennaFrequencyCalibration = this.CurrentGNSSAntennaFrequencyCalibration;
				if (currentGNSSAntennaFrequencyCalibration == null)
				{
					return null;
				}
				return currentGNSSAntennaFrequencyCalibration.Corrections;
			}
			set
			{
				if (this.CurrentGNSSAntennaFrequencyCalibration == null)
				{
					return;
				}
				if (object.Equals(this.CurrentGNSSAntennaFrequencyCalibration.Corrections, value))
				{
					return;
				}
				this.CurrentGNSSAntennaFrequencyCalibration.Corrections = value;
				this.NotifyOfPropertyChange(() => this.Corrections);
			}
		}

        public Alrinor.Sprout.Dom.Gnss.IGNSSAntennaFrequencyCalibration CurrentGNSSAntennaFrequencyCalibration
		{
			get
			{
				// GNSSAntennaCalibration is dereferenced without a null check, so Update must have
				// supplied one.
				Alrinor.Sprout.Dom.Gnss.IGNSSAntennaFrequencyCalibration gNSSAntennaFrequencyCalibration = this.GNSSAntennaCalibration.CurrentGNSSAntennaFrequencyCalibration;
				if (gNSSAntennaFrequencyCalibration != null)
				{
					return gNSSAntennaFrequencyCalibration;
				}
				// Builds a zeroed grid. Its rows cover 2π of azimuth, plus a closing row unless
				// the interval converts to almost zero radians. Its columns cover π/2 of zenith,
				// both ends included. For intervals of π/36 this gives 72 + 1 = 73 rows by 18 + 1
				// = 19 columns.
				GNSSAntennaFrequencyCalibration gNSSAntennaFrequencyCalibration1 = new GNSSAntennaFrequencyCalibration()
				{
					Corrections = new double[(int)System.Math.Ceiling(((double)2 * System.Math.PI) / this.AzimuthInterval) + (MathPrecision.AlmostZero(this.AzimuthInterval.ToAngle(AngularUnit.Radians)) ? 0 : 1), (int)System.Math.Ceiling(System.Math.PI / ((double)2 * this.ZenithInterval)) + 1],
					East = 0,
					North = 0,
					Up = 0
				};
				// The new instance is wrapped by TryBoxAdditional and stored under the current
				// frequency. A failed add yields null; otherwise the stored object is read back,
				// not the unwrapped one.
				if (!this.GNSSAntennaCalibration.CalibrationValues.TryAdd<Alrinor.Sprout.Dom.Gnss.GNSSFrequency, Alrinor.Sprout.Dom.Gnss.IGNSSAntennaFrequencyCalibration>(this.GNSSAntennaCalibration.CurrentGNSSFrequency, this.GNSSAntennaCalibration.TryBoxAdditional<Alrinor.Sprout.Dom.Gnss.IGNSSAntennaFrequencyCalibration>(gNSSAntennaFrequencyCalibration1)))
				{
					return null;
				}
				return this.GNSSAntennaCalibration.CurrentGNSSAntennaFrequencyCalibration;
			}
		}

        public double DisplayedAzimuthInterval
		{
			get
			{
				return this.AzimuthInterval.ToRawAngleInUnit(AngularUnit.DecimalDegrees);
			}
			set
			{
				// Snaps to a multiple of 5 degrees with Math.Round's to-even rounding: 47 gives
				// 45, and 12.5 gives Round(2.5) = 2, so 10.
				double num = System.Math.Round(value / 5) * 5;
				this.AzimuthInterval = num.ToRawAngle(AngularUnit.DecimalDegrees);
			}
		}

        public double DisplayedZenithInterval
		{
			get
			{
				return this.ZenithInterval.ToRawAngleInUnit(AngularUnit.DecimalDegrees);
			}
			set
			{
                // With steps 1, 2.5 and 5, an entry of 7 picks 5, and Round(1.4) * 5 gives 5;
                // First throws on an empty list.
                this.zenithSmallChange = this.zenithValues.OrderBy(x => System.Math.Abs(x - value)).First();
				double num = System.Math.Round(value / this.zenithSmallChange) * this.zenithSmallChange;
				this.ZenithInterval = num.ToRawAngle(AngularUnit.DecimalDegrees);
				// Raised even if ZenithInterval returned early as unchanged, so the view shows the
				// snapped value rather than the typed one.
				this.NotifyOfPropertyChange(() => this.DisplayedZenithInterval);
			}
		}

        /// <summary>
        /// The IDataErrorInfo members report no errors for the object or any column.
        /// </summary>
        public string Error {get{
            return string.Empty;
        }
		}

        public GNSSAntennaCalibrationViewModel GNSSAntennaCalibration
		{
			get
			{
				return this.gnssAntennaCalibration;
			}
			private set
			{
				this.gnssAntennaCalibration = value;
			}
		}

        public bool HasErrors {get{
            return false;
        }
		}

        public bool IsReadOnly
		{
			get
			{
				return this.isReadOnly;
			}
			set
			{
				if (object.Equals(value, this.isReadOnly))
				{
					return;
				}
				this.isReadOnly = value;
				this.NotifyOfPropertyChange(() => this.IsReadOnly);
			}
		}

        public double ZenithInterval
		{
			get
			{
				if (this.GNSSAntennaCalibration == null)
				{
					return DefaultZenithInterval;
				}
				// Unlike AzimuthInterval, a near-zero stored zenith interval is returned as is.
				return this.GNSSAntennaCalibration.ZenithInterval;
			}
			set
			{
				if (this.GNSSAntennaCalibration == null || object.Equals(this.GNSSAntennaCalibration.ZenithInterval, value))
				{
					return;
				}
				this.GNSSAntennaCalibration.ZenithInterval = value;
				this.NotifyOfPropertyChange(() => this.ZenithInterval);
				this.NotifyOfPropertyChange(() => this.DisplayedZenithInterval);
				this.UpdateCorrections();
			}
		}

        public double ZenithSmallChange {get{
            return this.zenithSmallChange;
        }
		}

        public string this[string columnName] {get{
            return string.Empty;
        }
		}

        public void OnCancel(object o)
		{
            // The boxed domain object shows which frequencies existed before editing; without it
            // nothing is undone.
            GNSSAntennaCalibration gNSSAntennaCalibration = this.GNSSAntennaCalibration.BoxedObject as GNSSAntennaCalibration;

            if (gNSSAntennaCalibration == null)
            {
                return;
            }
			
			// Keys are copied first because entries are removed from the same dictionary inside
			// the loop.
			foreach (GNSSFrequency current in this.GNSSAntennaCalibration.CalibrationValues.Keys.ToList<GNSSFrequency>())
			{
				if (!gNSSAntennaCalibration.CalibrationValues.ContainsKey(current))
				{
					// This is the view-model property, so frequencies added while editing, such as
					// by the CurrentGNSSAntennaFrequencyCalibration getter, are dropped.
					GNSSAntennaCalibration.CalibrationValues.Remove(current);
				}
				else
				{
					GNSSAntennaFrequencyCalibrationViewModel calibrationViewModel = this.GNSSAntennaCalibration.CalibrationValues[current] as GNSSAntennaFrequencyCalibrationViewModel;
                    if (calibrationViewModel != null)
                    {
                        // Only frequency view models are reverted and refreshed; other
                        // implementations stay as they are.
                        calibrationViewModel.Revert();
                        calibrationViewModel.Refresh();
                    }
                }
			}
		}

        public void OnOk(object o)
		{
		}

        public void Update(GNSSAntennaCalibrationViewModel newGNSSAntennaCalibration)
		{
			this.GNSSAntennaCalibration = newGNSSAntennaCalibration;
			newGNSSAntennaCalibration.PropertyChanged += new PropertyChangedEventHandler(this.OnPropertyPropertyChanged);
			// Refresh re-notifies every bound property for the new calibration.
			this.Refresh();
		}

        protected override void OnActivate()
		{
			base.OnActivate();
			this.Refresh();
		}

        private void OnPropertyPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Corrections and the current calibration depend on the selected frequency, so only a
            // frequency switch triggers a refresh.
            if (!string.Equals(e.PropertyName, "CurrentGNSSFrequency"))
            {
                return;
            }
            this.Refresh();
        }

        /// <summary>
        /// Compares the current grid size with the size the stored intervals need. On any mismatch
        /// every frequency's Corrections is replaced by a zeroed array, discarding entered values.
        /// </summary>
        private void UpdateCorrections()
        {
            GNSSAntennaFrequencyCalibrationViewModel currentCalibrationViewModel = this.GNSSAntennaCalibration.CurrentGNSSAntennaFrequencyCalibration as GNSSAntennaFrequencyCalibrationViewModel;

            if (currentCalibrationViewModel == null)
            {
                return;
            }

            int currentAzimuthCount = 0;
            int currentZenithCount = 0;
            // Missing corrections count as 0 by 0, so they are always reallocated.
            if (currentCalibrationViewModel.Corrections != null)
            {
                currentAzimuthCount = currentCalibrationViewModel.Corrections.GetLength(0);
                currentZenithCount = currentCalibrationViewModel.Corrections.GetLength(1);
            }

            // Here a near-zero azimuth interval gives one row, whereas the
            // CurrentGNSSAntennaFrequencyCalibration getter then uses ceil(2π / interval) with no
            // extra row.
            int azimuthCount = MathPrecision.AlmostZero(this.GNSSAntennaCalibration.AzimuthInterval.ToAngle(AngularUnit.Radians))
                ? 1
                : (int)(System.Math.Ceiling(((double)2 * System.Math.PI) / this.GNSSAntennaCalibration.AzimuthInterval) + 1);
            int zenithCount = (int)System.Math.Ceiling(System.Math.PI / ((double)2 * this.GNSSAntennaCalibration.ZenithInterval)) + 1;

            if (currentZenithCount != zenithCount || currentAzimuthCount != azimuthCount)
            {
                foreach (Alrinor.Sprout.Dom.Gnss.IGNSSAntennaFrequencyCalibration calibration in this.GNSSAntennaCalibration.CalibrationValues.Values)
                {
                    calibration.Corrections = new double[azimuthCount, zenithCount];
                }
            }

            this.NotifyOfPropertyChange("Corrections");
        }

        /// <summary>
        /// Accepting is allowed only while the flyout is not read-only.
        /// </summary>
        private bool CanAccept(object obj)
        {
            return !this.IsReadOnly;
        }
	}
}
