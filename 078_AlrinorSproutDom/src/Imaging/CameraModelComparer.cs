using System;
using System.Collections.Generic;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Dom.Imaging
{
    /// <summary>
    /// Provides equality comparison of camera models
    /// </summary>
    [Serializable]
    public sealed class CameraModelComparer : IEqualityComparer<IInteriorOrientation>
    {
        /// <summary>
        /// Lazy creates the shared comparer once, on first use, and is thread-safe by default.
        /// </summary>
        [NonSerialized]
        private static readonly Lazy<CameraModelComparer> InstanceFactory = new Lazy<CameraModelComparer>(() => new CameraModelComparer());

        /// <summary>
        /// Gets the shared instance of this comparer
        /// </summary>
        public static CameraModelComparer Instance
        {
            get
            {
                return InstanceFactory.Value;
            }
        }

        /// <summary>Determines whether the specified objects are equal.</summary>
        /// <returns>true if the specified objects are equal; otherwise, false.</returns>
        /// <param name="x">The first camera to compare.</param>
        /// <param name="y">The second camera to compare.</param>
        public bool Equals(IInteriorOrientation x, IInteriorOrientation y)
        {
            // Covers the same instance and two nulls; the next line rejects a single null.
            if (x == y) return true;
            if (x == null || y == null) return false;
            return MathPrecision.AlmostEqualInDecimalPlacesNaNAware(x.FocalLength, y.FocalLength, 12) && x.PrincipalPoint.AlmostEqualNaNAware(y.PrincipalPoint, 1e-09) &&
                   CameraDistortionModelComparer.Instance.Equals(x.CameraCalibration, y.CameraCalibration) &&
                   Equals(x.CameraCalibration?.ChipWindow, y.CameraCalibration?.ChipWindow);
        }

        /// <summary>Returns a hash code for the specified object associated with this comparer.</summary>
        /// <returns>A hash code for the specified object.</returns>
        /// <param name="obj">The <see cref="T:System.Object" /> for which a hash code is to be returned.</param>
        /// <exception cref="T:System.ArgumentNullException">The type of <paramref name="obj" /> is a reference type and <paramref name="obj" /> is <see langword="null" />.</exception>
        public int GetHashCode(IInteriorOrientation obj)
        {
            // A null camera throws here, though Equals accepts null arguments.
            if (obj == null) throw new ArgumentNullException(nameof(obj));
            var hash = 17;
            hash = hash * 29 + MathPrecision.GetHashCodeInDecimalPlaces(obj.FocalLength, 12);
            // The principal point is hashed at 8 decimal places, coarser than its 1e-09 equality
            // tolerance, so that points that compare equal are meant to land in the same bucket.
            hash = hash * 17 + obj.PrincipalPoint.GetHashCodeInDecimalPlaces(8);
            // A null calibration adds nothing to the hash, just as Equals treats two null
            // calibrations and their absent chip windows as equal.
            if (obj.CameraCalibration != null)
            {
                hash = hash * 13 + CameraDistortionModelComparer.Instance.GetHashCode(obj.CameraCalibration);
                var chipWindow = obj.CameraCalibration.ChipWindow;
                if (chipWindow != null)
                {
                    hash = hash * 17 + MathPrecision.GetHashCodeInDecimalPlaces(chipWindow.Width, 12);
                    hash = hash * 13 + MathPrecision.GetHashCodeInDecimalPlaces(chipWindow.Height, 12);
                    hash = hash * 29 + chipWindow.Position.GetHashCodeInDecimalPlaces(8);
                }
            }
            return hash;
        }

        /// <summary>
        /// Chip window equality: the same instance or both null counts as equal, one null does not,
        /// and otherwise width and height must agree to 12 decimal places and position within
        /// 1e-09.
        /// </summary>
        private static bool Equals(IChipWindow x, IChipWindow y)
        {
            if (x == y) return true;
            if (x == null || y == null) return false;
            if (!MathPrecision.AlmostEqualInDecimalPlacesNaNAware(x.Width, y.Width, 12)) return false;
            if (!MathPrecision.AlmostEqualInDecimalPlacesNaNAware(x.Height, y.Height, 12)) return false;
            return x.Position.AlmostEqualNaNAware(y.Position, 1e-09);
        }
    }
}
