/*
 * Fills missing accuracy values on survey objects with defaults from an IAdjustmentSettings
 * source. NaN means "not set", and every other value is left as it is. Each ApplyDefaultErrors
 * overload handles one kind of object: GNSS setups and baselines, level lines and measurements,
 * TPS measurements and TPS setups. The ITPSMeasurement overload hands its argument to the
 * instrument or reduced variant. The GNSS baseline overload does more: when the baseline has no
 * Quality, it builds a 3×3 covariance from a length-dependent baseline error plus the centering
 * errors of both ends, using the two private rotation helpers to move between the Cartesian and
 * local frames.
 */
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Geometry.Shapes;
using System;

namespace Alrinor.Sprout.Dom.Persistence
{
	/// <summary>Service for default quality</summary>
	public sealed class QualityProvider
	{
		/// <summary>
		/// Settings are read on each call, so every default is the value the settings hold at that
		/// moment.
		/// </summary>
		private readonly IAdjustmentSettings adjustmentSettings;

		/// <summary>Creates the provider over the given adjustment settings.</summary>
		public QualityProvider(IAdjustmentSettings adjustmentSettings)
		{
			this.adjustmentSettings = adjustmentSettings;
		}

		#region Methods
		/// <summary>
		/// Apply default errors to IGNSSInstrumentSetup.
		/// </summary>
		/// <param name="gnssInstrumentSetup">gnssInstrumentSetup object.</param>
		/// <param name="isReference">true if reference; otherwise false</param>
		public void ApplyDefaultErrors(IGNSSInstrumentSetup gnssInstrumentSetup, bool isReference)
		{
			if (gnssInstrumentSetup == null)
			{
				throw new ArgumentNullException("gnssInstrumentSetup");
			}

			// Only NaN is replaced, so zero or any other number is kept. isReference picks the
			// reference-station or rover default for both height and position.
			if (double.IsNaN(gnssInstrumentSetup.CenteringHeightAccuracy))
			{
				gnssInstrumentSetup.CenteringHeightAccuracy = isReference ?
					adjustmentSettings.GNSSReferenceHeightError : adjustmentSettings.GNSSRoverHeightError;
			}

			if (double.IsNaN(gnssInstrumentSetup.CenteringPositionAccuracy))
			{
				gnssInstrumentSetup.CenteringPositionAccuracy = isReference ?
					adjustmentSettings.GNSSReferenceCentringError : adjustmentSettings.GNSSRoverCentringError;
			}
		}

		/// <summary>
		/// Apply default errors to GNSS baselines.
		/// </summary>
		/// <param name="gnssBaseline">Measurement whose covariance will be calculated.</param>
		public void ApplyDefaultErrors(IGNSSBaseline gnssBaseline)
		{
			if (gnssBaseline == null)
			{
				throw new ArgumentNullException("targetTpsInstrumentSetup");
			}

			// Source is cast with as, so a source that is not a GNSS setup becomes null and ends
			// the method. The target uses a direct cast, which throws for another type but lets
			// null through to the check below.
			IGNSSInstrumentSetup refInst = gnssBaseline.Source as IGNSSInstrumentSetup;
			IGNSSInstrumentSetup targetInst = (IGNSSInstrumentSetup)gnssBaseline.TargetGNSSInstrumentSetup();
			if (refInst == null || targetInst == null)
			{
				return;
			}

			// Both ends get centering defaults before the Quality check, so they are filled even
			// when the baseline already has a quality and the method stops there. The target is
			// given rover defaults and the source reference defaults.
			if (double.IsNaN(targetInst.CenteringPositionAccuracy))
			{
				targetInst.CenteringPositionAccuracy = adjustmentSettings.GNSSRoverCentringError;
			}
			if (double.IsNaN(targetInst.CenteringHeightAccuracy))
			{
				targetInst.CenteringHeightAccuracy = adjustmentSettings.GNSSRoverHeightError;
			}
			if (double.IsNaN(refInst.CenteringPositionAccuracy))
			{
				refInst.CenteringPositionAccuracy = adjustmentSettings.GNSSReferenceCentringError;
			}
			if (double.IsNaN(refInst.CenteringHeightAccuracy))
			{
				refInst.CenteringHeightAccuracy = adjustmentSettings.GNSSReferenceHeightError;
			}

			// An existing Quality is never replaced; a covariance is computed only when none is
			// set.
			if (gnssBaseline.Quality != null)
			{
				return;
			}

			IPosition targetPositionEcef = (IPosition)gnssBaseline.TargetPosition();
			// Without a WGS84 target position there is no latitude and longitude for the rotation,
			// so Quality stays null.
			if (targetPositionEcef == null || !targetPositionEcef.IsWGS84())
			{
				return;
			}

			// The work is done on a new Position built from the target. A Cartesian position is
			// converted to ellipsoidal coordinates, and a failed conversion leaves Quality null. A
			// position that is already ellipsoidal is used as it is.
			var ecef = new Position(targetPositionEcef);
			if (targetPositionEcef.IsWGS84Cartesian())
			{
				if (!ecef.ConvertWGS84CartesianToEllipsoidal())
					return;
			}

			double length = gnssBaseline.CalculateLength();
			if (double.IsNaN(length))
			{
				return;
			}

			// The standard deviation is the absolute part plus the relative part times 1e-6 per
			// unit of length, added before squaring. For example, absolute 0.003, relative 0.5 and
			// length 2000 give 0.003 + 0.5 × 1e-6 × 2000 = 0.004, so the variance is 1.6e-5.
			double interceptErr = adjustmentSettings.AbsoluteStandardDeviationGNSSBaseline +
				adjustmentSettings.RelativeStandardDeviationGNSSBaseline * 1e-6 * length;
			double baselineVarianceSq = interceptErr * interceptErr;

			// X and Y of the ellipsoidal position are used as latitude and longitude, and Math.Sin
			// and Math.Cos in the helpers take them as radians.
			double lat = ecef.X;
			double lon = ecef.Y;
			// The baseline error starts as the same variance on all three axes with no
			// correlation. Rotating such a matrix returns the same diagonal matrix up to rounding.
			// The local frame matters for the additions below.
			double covXx = baselineVarianceSq;
			double covXy = 0;
			double covYy = baselineVarianceSq;
			double covXz = 0;
			double covYz = 0;
			double covZz = baselineVarianceSq;
			CovXyzToEll(ref covXx, ref covXy, ref covYy, ref covXz, ref covYz, ref covZz, lat, lon);

			double refErrPos = refInst.CenteringPositionAccuracy;
			double refErrHeight = refInst.CenteringHeightAccuracy;
			double targetErrPos = targetInst.CenteringPositionAccuracy;
			double targetErrHeight = targetInst.CenteringHeightAccuracy;
			// In the local frame the first two axes are horizontal and the third is up. Position
			// centering variances of both ends therefore go to the first two axes, and height
			// variances go to the third. For example, position errors 0.002 and 0.003 add 4e-6 +
			// 9e-6 = 1.3e-5 to each horizontal variance.
			covXx += refErrPos * refErrPos + targetErrPos * targetErrPos;
			covYy += refErrPos * refErrPos + targetErrPos * targetErrPos;
			covZz += refErrHeight * refErrHeight + targetErrHeight * targetErrHeight;

			// After rotating back to Cartesian axes, the unequal horizontal and vertical terms
			// show up as nonzero off-diagonal entries.
			CovEllToXyz(ref covXx, ref covXy, ref covYy, ref covXz, ref covYz, ref covZz, lat, lon);

			// MeanError is set to 1. Q11 to Q33 take the upper triangle of the covariance, with
			// indices 1 to 3 in the X, Y, Z order the helpers use.
			gnssBaseline.Quality = new Quality
			{
				MeanError = 1,
				Q11 = covXx,
				Q12 = covXy,
				Q13 = covXz,
				Q22 = covYy,
				Q23 = covYz,
				Q33 = covZz
			};
		}

		/// <summary>
		/// Apply default errors to level line application.
		/// </summary>
		/// <param name="levelLineApplication">The level line application object.</param>
		public void ApplyDefaultErrors(ILevelLineApplication levelLineApplication)
		{
			if (levelLineApplication == null)
			{
				throw new ArgumentNullException("levelLineApplication");
			}

			// The absolute and relative parts are defaulted separately, so a line that has only
			// one of them set keeps it and takes the other from settings.
			if (double.IsNaN(levelLineApplication.AbsoluteStandardDeviation))
			{
				levelLineApplication.AbsoluteStandardDeviation =
					adjustmentSettings.AbsoluteStandardDeviationLevelledHeightDifference;
			}

			if (double.IsNaN(levelLineApplication.RelativeStandardDeviation))
			{
				levelLineApplication.RelativeStandardDeviation =
					adjustmentSettings.RelativeStandardDeviationLevelledHeightDifference;
			}
		}

		/// <summary>
		/// Apply default errors to measurement.
		/// </summary>
		/// <param name="levelMeasurement">The level measurement object.</param>
		public void ApplyDefaultErrors(ILevelMeasurement levelMeasurement)
		{
			if (levelMeasurement == null)
			{
				throw new ArgumentNullException("levelMeasurement");
			}

			// Only the standard deviation is defaulted; a value of zero counts as set.
			if (double.IsNaN(levelMeasurement.StandardDeviation))
			{
				levelMeasurement.StandardDeviation = adjustmentSettings.StandardDeviationLevelMeasurement;
			}
		}

		/// <summary>
		/// Apply default errors to ITPSInstrumentMeasurement.
		/// </summary>
		/// <param name="measurement">The ITPSInstrumentMeasurement object.</param>
		public void ApplyDefaultErrors(ITPSInstrumentMeasurement measurement)
		{
			// Distance accuracy has an absolute and a relative default, and target centering has
			// separate position and height defaults.
			if (double.IsNaN(measurement.AbsDistanceAccuracy))
			{
				measurement.AbsDistanceAccuracy = adjustmentSettings.AbsoluteStandardDeviationDistance;
			}

			if (double.IsNaN(measurement.RelDistanceAccuracy))
			{
				measurement.RelDistanceAccuracy = adjustmentSettings.RelativeStandardDeviationDistance;
			}

			if (double.IsNaN(measurement.TargetCenteringPositionAccuracy))
			{
				measurement.TargetCenteringPositionAccuracy = adjustmentSettings.TPSTargetCentringError;
			}

			if (double.IsNaN(measurement.TargetCenteringHeightAccuracy))
			{
				measurement.TargetCenteringHeightAccuracy = adjustmentSettings.TPSTargetHeightError;
			}
		}

		/// <summary>
		/// Apply default errors to ITPSReducedMeasurement.
		/// </summary>
		/// <param name="tpsReducedMeasurement">The ITPSReducedMeasurement object.</param>
		public void ApplyDefaultErrors(ITPSReducedMeasurement tpsReducedMeasurement)
		{
			// Slope distance and horizontal distance both take the absolute distance default. No
			// relative part is applied to a reduced measurement.
			if (double.IsNaN(tpsReducedMeasurement.SdSlopeDistance))
			{
				tpsReducedMeasurement.SdSlopeDistance = adjustmentSettings.AbsoluteStandardDeviationDistance;
			}

			if (double.IsNaN(tpsReducedMeasurement.SdHorizontalDistance))
			{
				tpsReducedMeasurement.SdHorizontalDistance = adjustmentSettings.AbsoluteStandardDeviationDistance;
			}

			// The horizontal angle uses the direction default and the vertical angle uses the
			// zenith angle default, the same settings the TPS setup overload uses for instrument
			// accuracies.
			if (double.IsNaN(tpsReducedMeasurement.SdHorizontalAngle))
			{
				tpsReducedMeasurement.SdHorizontalAngle = adjustmentSettings.AbsoluteStandardDeviationDirection;
			}

			if (double.IsNaN(tpsReducedMeasurement.SdVerticalAngle))
			{
				tpsReducedMeasurement.SdVerticalAngle = adjustmentSettings.AbsoluteStandardDeviationZenithAngle;
			}

			if (double.IsNaN(tpsReducedMeasurement.TargetCenteringPositionAccuracy))
			{
				tpsReducedMeasurement.TargetCenteringPositionAccuracy = adjustmentSettings.TPSTargetCentringError;
			}

			if (double.IsNaN(tpsReducedMeasurement.TargetCenteringHeightAccuracy))
			{
				tpsReducedMeasurement.TargetCenteringHeightAccuracy = adjustmentSettings.TPSTargetHeightError;
			}
		}

		/// <summary>
		/// Apply default errors to ITPSMeasurement.
		/// </summary>
		/// <param name="measurement">The ITPSMeasurement object.</param>
		public void ApplyDefaultErrors(ITPSMeasurement measurement)
		{
			// The instrument type is tested first, so an object that implements both interfaces is
			// handled only as an instrument measurement. A null measurement, or any other kind, is
			// left unchanged.
			var tpsInstrumentMeasurement = measurement as ITPSInstrumentMeasurement;
			if (tpsInstrumentMeasurement != null)
			{
				ApplyDefaultErrors(tpsInstrumentMeasurement);
				return;
			}

			var tpsReducedMeasurement = measurement as ITPSReducedMeasurement;
			if (tpsReducedMeasurement != null)
			{
				ApplyDefaultErrors(tpsReducedMeasurement);
			}
		}

		/// <summary>
		/// Apply default errors to ITPSInstrumentSetup.
		/// </summary>
		/// <param name="setup">ITPSInstrumentSetup object.</param>
		public void ApplyDefaultErrors(ITPSInstrumentSetup setup)
		{
			if (setup == null)
			{
				throw new ArgumentNullException("setup");
			}

			if (double.IsNaN(setup.CenteringPositionAccuracy))
			{
				setup.CenteringPositionAccuracy = adjustmentSettings.TPSInstrumentSetupCentringError;
			}

			if (double.IsNaN(setup.CenteringHeightAccuracy))
			{
				setup.CenteringHeightAccuracy = adjustmentSettings.TPSInstrumentSetupHeightError;
			}

			// Angle accuracies are stored on InstrumentInfo. When it is null, only the centering
			// values get defaults.
			if (setup.InstrumentInfo != null)
			{
				if (double.IsNaN(setup.InstrumentInfo.VerticalAngleAccuracy))
				{
					setup.InstrumentInfo.VerticalAngleAccuracy = adjustmentSettings.AbsoluteStandardDeviationZenithAngle;
				}

				if (double.IsNaN(setup.InstrumentInfo.HorizontalAngleAccuracy))
				{
					setup.InstrumentInfo.HorizontalAngleAccuracy = adjustmentSettings.AbsoluteStandardDeviationDirection;
				}
			}
		}
		#endregion Methods

		#region Utility Functions

		/// <summary>
		/// Applies the transpose of the rotation in CovXyzToEll and so undoes it: the columns of
		/// that matrix are the rows here. The input is treated as symmetric and read through its
		/// upper-triangle parameters. Only the upper triangle of the result is written back,
		/// because the result stays symmetric.
		/// </summary>
		private static void CovEllToXyz(
			ref double covXx, ref double covXy, ref double covYy, ref double covXz, ref double covYz, ref double covZz,
			double lat, double lon
		)
		{
			double sinLat = System.Math.Sin(lat);
			double cosLat = System.Math.Cos(lat);
			double sinLon = System.Math.Sin(lon);
			double cosLon = System.Math.Cos(lon);

			double m11 = -sinLat * cosLon;
			double m12 = -sinLon;
			double m13 = cosLat * cosLon;
			double m21 = -sinLat * sinLon;
			double m22 = cosLon;
			double m23 = cosLat * sinLon;
			double m31 = cosLat;
			double m32 = 0;
			double m33 = sinLat;

			// t holds M·C, with the lower entries of the symmetric input taken from the matching
			// upper parameters.
			double t11 = m11 * covXx + m12 * covXy + m13 * covXz;
			double t12 = m11 * covXy + m12 * covYy + m13 * covYz;
			double t13 = m11 * covXz + m12 * covYz + m13 * covZz;
			double t21 = m21 * covXx + m22 * covXy + m23 * covXz;
			double t22 = m21 * covXy + m22 * covYy + m23 * covYz;
			double t23 = m21 * covXz + m22 * covYz + m23 * covZz;
			double t31 = m31 * covXx + m32 * covXy + m33 * covXz;
			double t32 = m31 * covXy + m32 * covYy + m33 * covYz;
			double t33 = m31 * covXz + m32 * covYz + m33 * covZz;

			// Each output is a row of t dotted with a row of M, giving (M·C·Mᵀ)ij. All t values
			// are computed before any parameter is overwritten, so the order of these assignments
			// does not matter.
			covXx = m11 * t11 + m12 * t12 + m13 * t13;
			covXy = m21 * t11 + m22 * t12 + m23 * t13;
			covXz = m31 * t11 + m32 * t12 + m33 * t13;
			covYy = m21 * t21 + m22 * t22 + m23 * t23;
			covYz = m31 * t21 + m32 * t22 + m33 * t23;
			covZz = m31 * t31 + m32 * t32 + m33 * t33;
		}

		/// <summary>
		/// Rotates a Cartesian covariance into a local frame at the given latitude and longitude.
		/// The rows of M are the north, east and up unit vectors, and the result is M·C·Mᵀ. After
		/// this call, covXx, covYy and covZz hold the north, east and up variances despite their
		/// names.
		/// </summary>
		private static void CovXyzToEll(
			ref double covXx, ref double covXy, ref double covYy, ref double covXz, ref double covYz, ref double covZz,
			double lat, double lon
		)
		{
			double sinLat = System.Math.Sin(lat);
			double cosLat = System.Math.Cos(lat);
			double sinLon = System.Math.Sin(lon);
			double cosLon = System.Math.Cos(lon);

			// m23 is zero because the east axis has no Z component.
			double m11 = -sinLat * cosLon;
			double m12 = -sinLat * sinLon;
			double m13 = cosLat;
			double m21 = -sinLon;
			double m22 = cosLon;
			double m23 = 0;
			double m31 = cosLat * cosLon;
			double m32 = cosLat * sinLon;
			double m33 = sinLat;

			double t11 = m11 * covXx + m12 * covXy + m13 * covXz;
			double t12 = m11 * covXy + m12 * covYy + m13 * covYz;
			double t13 = m11 * covXz + m12 * covYz + m13 * covZz;
			double t21 = m21 * covXx + m22 * covXy + m23 * covXz;
			double t22 = m21 * covXy + m22 * covYy + m23 * covYz;
			double t23 = m21 * covXz + m22 * covYz + m23 * covZz;
			double t31 = m31 * covXx + m32 * covXy + m33 * covXz;
			double t32 = m31 * covXy + m32 * covYy + m33 * covYz;
			double t33 = m31 * covXz + m32 * covYz + m33 * covZz;

			covXx = m11 * t11 + m12 * t12 + m13 * t13;
			covXy = m21 * t11 + m22 * t12 + m23 * t13;
			covXz = m31 * t11 + m32 * t12 + m33 * t13;
			covYy = m21 * t21 + m22 * t22 + m23 * t23;
			covYz = m31 * t21 + m32 * t22 + m33 * t23;
			covZz = m31 * t31 + m32 * t32 + m33 * t33;
		}
		#endregion Utility Functions
	}
}
