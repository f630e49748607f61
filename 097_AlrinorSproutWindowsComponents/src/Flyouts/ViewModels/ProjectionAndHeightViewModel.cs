/*
 * Lets the user edit a measurement's combined geometric ppm from three parts: a height part, a
 * projection part and a user-defined part. Inputs are copied from the measurement at construction,
 * each setter re-raises the derived properties that depend on it, and only the combined value is
 * written back by Apply.
 */
using System;
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Properties;

namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
	public class ProjectionAndHeightViewModel : Screen, IFlyoutItemViewModel
	{
		public string ImageKey { get; set; }

		#region Fields

		private readonly ITPSMeasurement measurement;
		/// <summary>
		/// Set only in the constructor and never edited or restored, yet both computed parts use
		/// it; it stays zero when the measurement has no correction.
		/// </summary>
		private readonly double referenceRadius;
		/// <summary>
		/// Holds the last value typed into GeometricPPM and serves only to skip repeated sets; the
		/// getter always recomputes from the parts.
		/// </summary>
		private double geometricPpm;
		private double offsetCentralMeridian;
		private double scaleFactorCentralMeridian;
		private double sourceHeight;
		private double userDefinedPpm;

		#endregion

		#region Constructors

		public ProjectionAndHeightViewModel(ITPSMeasurement measurement)
		{
			if (measurement == null)
			{
				throw new ArgumentNullException("measurement");
			}

			this.measurement = measurement;

			if (measurement.Source != null)
			{
				sourceHeight = measurement.Source.TechnicalPoint.Position.Z;
			}

			if (measurement.Correction != null)
			{
				scaleFactorCentralMeridian = measurement.Correction.ScaleFactorCentralMeridian;
				offsetCentralMeridian = measurement.Correction.OffsetCentralMeridian;
				referenceRadius = measurement.Correction.ReferenceRadius;
			}
		}

		#endregion

		#region Properties

		public double GeometricPPM
		{
			get
			{
				// Any part that evaluates to NaN is treated as zero so it does not turn the whole
				// total into NaN.
				return PPM.Combine(new[]
				                   {
					                   double.IsNaN(HeightPPM) ? 0 : HeightPPM,
					                   double.IsNaN(ProjectionPPM) ? 0 : ProjectionPPM,
					                   double.IsNaN(UserDefinedPPM) ? 0 : UserDefinedPPM
				                   });
			}

			set
			{
				if (!Equals(geometricPpm, value))
				{
					geometricPpm = value;

					// Back-solves the user-defined part: the entered total's scale divided by the
					// scale of the height and projection parts combined gives the remaining scale,
					// which is converted back to ppm.
					var d = PPM.PPMToScale(geometricPpm) / PPM.PPMToScale(PPM.Combine(new[]
					                                             {
						                                             double.IsNaN(HeightPPM) ? 0 : HeightPPM, 
						                                             double.IsNaN(ProjectionPPM) ? 0 : ProjectionPPM
					                                             }));

					userDefinedPpm = PPM.ScaleToPPM(d);

					NotifyOfPropertyChange("UserDefinedPPM");
					NotifyOfPropertyChange("GeometricPPM");
				}
			}
		}

		public double HeightPPM
		{
			get
			{
				return Numerics.ComputeHeightPPM(sourceHeight, referenceRadius);
			}
		}

		public string Name
		{
			get
			{
				return Properties.Resources.Flyout_EditGeometricPPM_ProjectionAndHeight;
			}
		}

		public double OffsetCentralMeridian
		{
			get
			{
				return offsetCentralMeridian;
			}

			set
			{
				offsetCentralMeridian = value;

				// The derived ppm values are notified too, since their getters compute from this
				// field and bindings would otherwise show stale numbers.
				NotifyOfPropertyChange("OffsetCentralMeridian");
				NotifyOfPropertyChange("ProjectionPPM");
				NotifyOfPropertyChange("GeometricPPM");
			}
		}

		public double ProjectionPPM
		{
			get
			{
				return Numerics.ComputeMapProjectionPPM(scaleFactorCentralMeridian, offsetCentralMeridian, referenceRadius);
			}
		}

		public double ScaleFactorCentralMeridian
		{
			get
			{
				return scaleFactorCentralMeridian;
			}

			set
			{
				scaleFactorCentralMeridian = value;

				NotifyOfPropertyChange("ScaleFactorCentralMeridian");
				NotifyOfPropertyChange("ProjectionPPM");
				NotifyOfPropertyChange("GeometricPPM");
			}
		}

		public double SourceHeight
		{
			get
			{
				return sourceHeight;
			}
			set
			{
				sourceHeight = value;

				NotifyOfPropertyChange("SourceHeight");
				NotifyOfPropertyChange("HeightPPM");
				NotifyOfPropertyChange("GeometricPPM");
			}
		}

		public double UserDefinedPPM
		{
			get
			{
				return userDefinedPpm;
			}

			set
			{
				userDefinedPpm = double.IsNaN(value) ? 0 : value;

				NotifyOfPropertyChange("UserDefinedPPM");
				NotifyOfPropertyChange("GeometricPPM");
			}
		}

		#endregion

		#region Implementation of IFlyoutItemViewModel

		public void Apply()
		{
			// Only the combined value is written; the individual inputs stay local to this view
			// model, and a NaN total or a missing correction leaves the measurement unchanged.
			if (measurement.Correction != null && !double.IsNaN(GeometricPPM))
			{
				measurement.Correction.GeometricPPM = GeometricPPM;
			}
		}

		public void OnCancel()
		{
			// Restore values used when we opened this flyout
			if (measurement.Source != null)
			{
				// Restores through the setters so bindings refresh; the user-defined part is not
				// touched here.
				SourceHeight = measurement.Source.TechnicalPoint.Position.Z;
			}

			if (measurement.Correction != null)
			{
				ScaleFactorCentralMeridian = measurement.Correction.ScaleFactorCentralMeridian;
				OffsetCentralMeridian = measurement.Correction.OffsetCentralMeridian;
			}
		}

		public void OnOk()
		{
		}

		#endregion
	}
}
