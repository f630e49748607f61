/*
 * Holds a user-typed geometric ppm for a TPS measurement and writes it into the measurement's
 * correction only when Apply is called. OnOk and OnCancel do nothing.
 */
namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
	using System;
	using Caliburn.Micro;
	using Dom.Tps;
	using Alrinor.Sprout.Windows.Components.Contracts;
	using Properties;

	public sealed class UserEnteredViewModel : Screen, IFlyoutItemViewModel
	{
		public string ImageKey { get; set; }

		private readonly ITPSMeasurement measurement;
		private double geometricPPM;

		/// <summary>
		/// Starts from the measurement's current geometric ppm.
		/// </summary>
		public UserEnteredViewModel(ITPSMeasurement measurement)
		{
			this.measurement = measurement ?? throw new ArgumentNullException(nameof(measurement));
			// NaN marks a measurement without a correction. Apply ignores NaN, so a NaN value
			// never overwrites a stored ppm.
			this.geometricPPM = measurement.Correction?.GeometricPPM ?? double.NaN;
		}

		public double GeometricPPM
		{
			get => geometricPPM;

			set
			{
				geometricPPM = value;
				// Each edit raises a change notification under the name Apply.
				NotifyOfPropertyChange(nameof(Apply));
			}
		}

		public string Name => Resources.Flyout_UserEntered;

		public void Apply()
		{
			if (measurement.Correction != null && !Double.IsNaN(GeometricPPM))
			{
				measurement.Correction.GeometricPPM = GeometricPPM;
			}
		}

		public void OnCancel()
		{
		}

		public void OnOk()
		{
		}
	}
}
