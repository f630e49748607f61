/*
 * Decides whether two camera calibrations describe the same lens distortion, comparing only the
 * coefficients that their shared distortion model uses, each to 12 decimal places. Equals first
 * requires the same model and then compares a fixed prefix of each coefficient array through
 * ArrayEquals. GetHashCode walks the same cases and array lengths through ArrayGetHashCode, so
 * values that differ only beyond the compared prefix affect neither result. The comparer keeps no
 * per-call state and is reached through one lazily created shared instance.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Dom.Imaging
{
    /// <summary>
    /// An equality comparer used to compare the distortion models of two camera calibrations.
    /// </summary>
    [Serializable]
    public sealed class CameraDistortionModelComparer : IEqualityComparer<ICameraCalibration>
    {
        /// <summary>
        /// Lazy with its default mode builds the instance once, even if several threads read
        /// Instance at the same time.
        /// </summary>
        [NonSerialized]
        private static readonly Lazy<CameraDistortionModelComparer>
            InstanceFactory = new Lazy<CameraDistortionModelComparer>(() => new CameraDistortionModelComparer());

        /// <summary>
        /// Gets a default instance of the <see cref="CameraDistortionModelComparer"/>.
        /// </summary>
        public static CameraDistortionModelComparer Instance => InstanceFactory.Value;

        /// <summary>
        /// Determines whether the specified objects are equal.
        /// </summary>
        /// <param name="x">The first object of type <see cref="ICameraCalibration"/>
        /// to compare.</param>
        /// <param name="y">The second object of type <see cref="ICameraCalibration"/>
        /// to compare.</param>
        /// <returns>
        /// True if the specified objects are equal; otherwise, false.
        /// </returns>
        public bool Equals(ICameraCalibration x, ICameraCalibration y)
        {
            // The same reference, or both null, counts as equal.
            if (x == y)
            {
                return true;
            }

            // Exactly one side is null here, since the both-null case has already returned.
            if (x == null || y == null)
            {
                return false;
            }

            var model = x.DistortionModel;
            // Calibrations that use different models are never equal, even if their coefficient
            // values match.
            if (model != y.DistortionModel)
            {
                return false;
            }

            // Each case sets how many leading entries of each array take part; for example,
            // OpenCV5 compares radial entries 0 to 2 and tangential entries 0 and 1.
            switch (model)
            {
                // A model with no distortion has no coefficients to compare.
                case CameraDistortionModel.None:
                {
                    return true;
                }
                case CameraDistortionModel.Agisoft:
                {
                    // TangentialDistortion and AffineShearing are cast with as, so a value that is
                    // not a double array becomes null and is handled like a missing array.
                    return ArrayEquals(x.RadialDistortion, y.RadialDistortion, 4) &&
                           ArrayEquals(x.TangentialDistortion as double[], y.TangentialDistortion, 2);
                }
                case CameraDistortionModel.Luhmann:
                {
                    return ArrayEquals(x.RadialDistortion, y.RadialDistortion, 2) &&
                           ArrayEquals(x.TangentialDistortion as double[], y.TangentialDistortion, 2) &&
                           ArrayEquals(x.AffineShearing as double[], y.AffineShearing as double[], 2);
                }
                case CameraDistortionModel.OpenCV4:
                {
                    return ArrayEquals(x.RadialDistortion, y.RadialDistortion, 2) &&
                           ArrayEquals(x.TangentialDistortion as double[], y.TangentialDistortion, 2);
                }
                case CameraDistortionModel.OpenCV5:
                {
                    return ArrayEquals(x.RadialDistortion, y.RadialDistortion, 3) &&
                           ArrayEquals(x.TangentialDistortion as double[], y.TangentialDistortion, 2);
                }
                case CameraDistortionModel.OpenCV8:
                {
                    return ArrayEquals(x.RadialDistortion, y.RadialDistortion, 3) &&
                           ArrayEquals(x.TangentialDistortion as double[], y.TangentialDistortion, 2) &&
                           ArrayEquals(x.RadialDistortionDenominator, y.RadialDistortionDenominator, 3);
                }
                case CameraDistortionModel.OpenCV17:
                {
                    // OpenCV17 is the only case that also compares the scalar Skew and Shear
                    // values.
                    return ArrayEquals(x.RadialDistortion, y.RadialDistortion, 6) &&
                           ArrayEquals(x.TangentialDistortion as double[], y.TangentialDistortion, 6) &&
                           ArrayEquals(x.RadialDistortionDenominator, y.RadialDistortionDenominator, 3) &&
                           MathPrecision.AlmostEqualInDecimalPlacesNaNAware(x.Skew, y.Skew, 12) &&
                           MathPrecision.AlmostEqualInDecimalPlacesNaNAware(x.Shear, y.Shear, 12);
                }
            }

            // Any model value not listed above falls back to comparing only K1 and K2.
            return MathPrecision.AlmostEqualInDecimalPlacesNaNAware(x.K1, y.K1, 12) &&
                   MathPrecision.AlmostEqualInDecimalPlacesNaNAware(x.K2, y.K2, 12);
        }

        /// <summary>
        /// Returns a hash code for the specified object.
        /// </summary>
        /// <param name="obj">The <see cref="ICameraCalibration"/> for which a hash code
        /// is to be returned.</param>
        /// <exception cref="ArgumentNullException">obj</exception>
        /// <returns>
        /// A hash code for the specified object.
        /// </returns>
        public int GetHashCode(ICameraCalibration obj)
        {
            // Throwing on null matches the declared ArgumentNullException, while Equals accepts
            // null.
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }

            // The running hash starts at 17, and each step multiplies by 29 before adding the next
            // part; in the default unchecked context the arithmetic wraps instead of throwing.
            var hashCode = 17;

            // The model is mixed in first, so calibrations with different models usually hash
            // differently even when their coefficients match.
            hashCode = hashCode * 29 + obj.DistortionModel.GetHashCode();

            switch (obj.DistortionModel)
            {
                case CameraDistortionModel.None:
                   // For None the result is 17 * 29 plus the model's hash, the same as Equals
                   // treating all None calibrations as equal.
                   return hashCode;
                case CameraDistortionModel.Agisoft:
                {
                    // The current hash is passed in and also added to the result; if the array is
                    // null, ArrayGetHashCode returns that same hash, so a hash of 10 becomes 10 *
                    // 29 + 10 = 300.
                    hashCode = hashCode * 29 + ArrayGetHashCode(hashCode, obj.RadialDistortion, 4);
                    hashCode = hashCode * 29 + ArrayGetHashCode(hashCode, obj.TangentialDistortion as double[], 2);
                    break;
                }
                case CameraDistortionModel.Luhmann:
                {
                    hashCode = hashCode * 29 + ArrayGetHashCode(hashCode, obj.RadialDistortion, 2);
                    hashCode = hashCode * 29 + ArrayGetHashCode(hashCode, obj.TangentialDistortion as double[], 2);
                    hashCode = hashCode * 29 + ArrayGetHashCode(hashCode, obj.AffineShearing as double[], 2);
                    break;
                }
                case CameraDistortionModel.OpenCV4:
                {
                    hashCode = hashCode * 29 + ArrayGetHashCode(hashCode, obj.RadialDistortion, 2);
                    hashCode = hashCode * 29 + ArrayGetHashCode(hashCode, obj.TangentialDistortion as double[], 2);
                    break;
                }
                case CameraDistortionModel.OpenCV5:
                {
                    hashCode = hashCode * 29 + ArrayGetHashCode(hashCode, obj.RadialDistortion, 3);
                    hashCode = hashCode * 29 + ArrayGetHashCode(hashCode, obj.TangentialDistortion as double[], 2);
                    break;
                }
                case CameraDistortionModel.OpenCV8:
                {
                    hashCode = hashCode * 29 + ArrayGetHashCode(hashCode, obj.RadialDistortion, 3);
                    hashCode = hashCode * 29 + ArrayGetHashCode(hashCode, obj.TangentialDistortion as double[], 2);
                    hashCode = hashCode * 29 + ArrayGetHashCode(hashCode, obj.RadialDistortionDenominator, 3);
                    break;
                }
                case CameraDistortionModel.OpenCV17:
                {
                    hashCode = hashCode * 29 + ArrayGetHashCode(hashCode, obj.RadialDistortion, 6);
                    hashCode = hashCode * 29 + ArrayGetHashCode(hashCode, obj.TangentialDistortion as double[], 6);
                    hashCode = hashCode * 29 + ArrayGetHashCode(hashCode, obj.RadialDistortionDenominator, 3);
                    // Skew and Shear are hashed with 12 as the decimal-place argument, the same
                    // precision Equals uses for them.
                    hashCode = hashCode * 29 + obj.Skew.GetHashCodeInDecimalPlaces(12);
                    hashCode = hashCode * 29 + obj.Shear.GetHashCodeInDecimalPlaces(12);
                    break;
                }
                // Matches the K1 and K2 fallback at the end of Equals.
                default:
                {
                    hashCode = hashCode * 29 + obj.K1.GetHashCodeInDecimalPlaces(12);
                    hashCode = hashCode * 29 + obj.K2.GetHashCodeInDecimalPlaces(12);
                    break;
                }
            }

            return hashCode;
        }

        /// <summary>
        /// Compares only the first length entries of two arrays, so longer arrays still match when
        /// their extra entries differ; for example, {0.1, 0.2, 9} and {0.1, 0.2} are equal for
        /// length 2.
        /// </summary>
        private static bool ArrayEquals(double[] x, double[] y, int length)
        {
            // Two missing arrays are equal.
            if (x == null && y == null)
            {
                return true;
            }

            if (x == null || y == null)
            {
                return false;
            }

            // An array shorter than the required prefix makes the pair unequal, even when both
            // arrays are equally short.
            if (x.Length < length || y.Length < length)
            {
                return false;
            }

            // Stops at the first entry that differs at 12 decimal places; the comparison is
            // NaN-aware.
            for (int i = 0; i < length; i++)
            {
                if (!MathPrecision.AlmostEqualInDecimalPlacesNaNAware(x[i], y[i], 12))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Folds the first length entries of values into hash, using the same multiply-by-29 step
        /// as GetHashCode.
        /// </summary>
        private static int ArrayGetHashCode(int hash, double[] values, int length)
        {
            // A null array, or one shorter than length, leaves the hash unchanged rather than
            // indexing past its end.
            if (values == null || length > values.Length)
            {
                return hash;
            }

            // Only the prefix is hashed, so entries beyond length never change the result.
            for (int i = 0; i < length; i++)
            {
                hash = hash * 29 + values[i].GetHashCodeInDecimalPlaces(12);
            }

            return hash;
        }
    }
}
