namespace Alrinor.Sprout.Dom.Tps {
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// The instrument default correction comparer.
    /// </summary>
    [Serializable]
    public sealed class TPSCorrectionComparer : IEqualityComparer<ITPSCorrection> {
        /// <summary>
        /// The instance factory.
        /// </summary>
        [NonSerialized]
        private static readonly Lazy<TPSCorrectionComparer> InstanceFactory = new Lazy<TPSCorrectionComparer>(() => new TPSCorrectionComparer());

        /// <summary>
        /// Gets the instance.
        /// </summary>
        public static TPSCorrectionComparer Instance {
            get {
                // One shared comparer is created on first use; Lazy makes that creation
                // thread-safe by default.
                return InstanceFactory.Value;
            }
        }

        /// <summary>
        /// Determines whether the specified objects are equal.
        /// </summary>
        /// <param name="x">The first object to compare.</param>
        /// <param name="y">The second object to compare.</param>
        public bool Equals(ITPSCorrection x, ITPSCorrection y) {
            // The same reference, including two nulls, is equal before any field is read.
            if (ReferenceEquals(x, y)) {
                return true;
            }

            if (x == null || y == null) {
                return false;
            }

            // Each field matches when it agrees to 6 decimal places, and NaN matches NaN, so two
            // corrections with unset values compare equal. Every field must match for the whole to
            // be equal.
            return MathPrecision.AlmostEqualInDecimalPlacesNaNAware(x.ReferenceRadius, y.ReferenceRadius, 6)
                && MathPrecision.AlmostEqualInDecimalPlacesNaNAware(x.OffsetCentralMeridian, y.OffsetCentralMeridian, 6)
                && MathPrecision.AlmostEqualInDecimalPlacesNaNAware(x.ScaleFactorCentralMeridian, y.ScaleFactorCentralMeridian, 6)
                && MathPrecision.AlmostEqualInDecimalPlacesNaNAware(x.DryTemperature, y.DryTemperature, 6)
                && MathPrecision.AlmostEqualInDecimalPlacesNaNAware(x.WetTemperature, y.WetTemperature, 6)
                && MathPrecision.AlmostEqualInDecimalPlacesNaNAware(x.Pressure, y.Pressure, 6)
                && MathPrecision.AlmostEqualInDecimalPlacesNaNAware(x.RefractionCoefficient, y.RefractionCoefficient, 6)
                && MathPrecision.AlmostEqualInDecimalPlacesNaNAware(x.AtmosphericPPM, y.AtmosphericPPM, 6)
                && MathPrecision.AlmostEqualInDecimalPlacesNaNAware(x.GeometricPPM, y.GeometricPPM, 6);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <param name="obj">The instance.</param>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
        /// </returns>
        public int GetHashCode(ITPSCorrection obj) {
            // Equals accepts null, but hashing a null correction throws, so nulls cannot be used
            // as keys with this comparer.
            if (obj == null) {
                throw new ArgumentNullException("obj");
            }

            // Hashes round to 5 places while Equals compares at 6, so values equal at 6 places
            // also agree at the coarser 5-place rounding and land in the same bucket. Raising the
            // hash precision above the equality precision would break that rule.
            return
                MathPrecision.GetHashCodeInDecimalPlaces(obj.ReferenceRadius, 5)
                + (17 * MathPrecision.GetHashCodeInDecimalPlaces(obj.OffsetCentralMeridian, 5))
                + (19 * MathPrecision.GetHashCodeInDecimalPlaces(obj.ScaleFactorCentralMeridian, 5))
                + (23 * MathPrecision.GetHashCodeInDecimalPlaces(obj.DryTemperature, 5))
                + (29 * MathPrecision.GetHashCodeInDecimalPlaces(obj.WetTemperature, 5))
                + (31 * MathPrecision.GetHashCodeInDecimalPlaces(obj.Pressure, 5))
                + (37 * MathPrecision.GetHashCodeInDecimalPlaces(obj.RefractionCoefficient, 5))
                + (41 * MathPrecision.GetHashCodeInDecimalPlaces(obj.AtmosphericPPM, 5))
                + (43 * MathPrecision.GetHashCodeInDecimalPlaces(obj.GeometricPPM, 5));
        }
    }
}
