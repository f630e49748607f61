/*
 * Reduces a corrected slope distance and a vertical angle, in radians, to horizontal and vertical
 * components. Both are corrected for Earth curvature and refraction using a refraction coefficient
 * and a reference radius. The horizontal result is also adjusted by height and map-projection PPM
 * values, each converted to a scale factor. Small static wrappers send trigonometry, absolute
 * value, PPM conversion and NaN checks to System.Math and the shared geomatics numerics.
 */
#region Using Directives

using System;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Math;

#endregion

namespace Alrinor.Sprout.Geomatics.Tps
{
    /// <summary>
    /// The <see cref="TPSMeasurementNumerics"/> class provides methods for TPS measurement 
    /// calculations.
    /// </summary>
    public abstract class TPSMeasurementNumerics
    {
#pragma warning disable

		// Methods
		internal static double ComputeHorizontalDistance(double correctedSlopeDistance, double verticalAngle, double height, double scaleAtCentralMeridian, double offsetToCentralMeridian, double refractionCoefficient, double referenceRadius)
		{
			double a = default(double), b = default(double), c = default(double);
			double d;
            double e;
            c = (1.0 - refractionCoefficient / 2.0) / (referenceRadius);
            a = correctedSlopeDistance * Sine(System.Math.Abs((verticalAngle)));
            b = correctedSlopeDistance * Cosine(verticalAngle);
            // Subtracts the curvature-refraction term c·a·b from the horizontal part; with k =
            // 0.13, c = 0.935 / R.
            double num3 = a - c * (a * b);
            d = num3 * ScaleFromPPM(HeightPPM(height, (referenceRadius)));
            e = num3 * ScaleFromPPM(Geomatics.Math.Numerics.ComputeMapProjectionPPM(scaleAtCentralMeridian, offsetToCentralMeridian, (referenceRadius)));
            // The height-scaled product is subtracted and the projection-scaled product is added,
            // both taken from the reduced distance num3.
            return num3 - d + e;
		}

		internal static double ComputeVerticalDistance(double correctedSlopeDistance, double verticalAngle, double refractionCoefficient, double referenceRadius)
		{
			double a = default(double);
            // Taking the absolute angle keeps the horizontal part non-negative for negative angles
            // between -π and π.
            a = correctedSlopeDistance * Sine((Absolute((verticalAngle))));
            double num1 = correctedSlopeDistance * System.Math.Cos(verticalAngle);
            // The factor is (1 - k) / (2R) and a is the horizontal part, so the net term is
            // D²(1 - k) / (2R).
            double num2 = RefractionAndCurvatureCorrection(verticalAngle,refractionCoefficient,referenceRadius) * (a * a);
            return num1 + num2;
		}

		private static double ComputeRefractionAndCurvatureCorrection(double verticalAngle, double refractionCoefficient, double referenceRadius)
		{
			// The angle is only checked for NaN; it plays no other part in the returned factor.
			if (double.IsNaN((verticalAngle)))
			{
			    return double.NaN;
			}

            if (!IsInvalid((refractionCoefficient)) && !IsInvalid((referenceRadius)))
            {
                //value must be a valid number
			    return (1.0 - refractionCoefficient) / (2.0 * (referenceRadius));
			}
			else
			{
			    return double.NaN;
			}
		}

		internal static double Sine(double a)
		{
            return System.Math.Sin(a);
		}

		internal static double Cosine(double a)
		{
            return System.Math.Cos(a);
		}

		internal static double HeightPPM(double a, double b)
		{
            return Geomatics.Math.Numerics.ComputeHeightPPM(a, b);
		}

		internal static double ScaleFromPPM(double a)
		{
            return PPM.PPMToScale(a);
		}

		internal static double Absolute(double a)
		{
            return System.Math.Abs(a);
		}

		internal static double RefractionAndCurvatureCorrection(double verticalAngle, double refractionCoefficient, double referenceRadius)
		{
            return ComputeRefractionAndCurvatureCorrection(verticalAngle,refractionCoefficient,referenceRadius);
		}

		/// <summary>
		/// Only NaN counts as invalid, so infinities and zero still reach the arithmetic.
		/// </summary>
		internal static bool IsInvalid(double a)
		{
            return double.IsNaN(a);
		}
#pragma warning restore
    }
}
