using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom.Gnss
{
    /// <summary>
    /// Compares the data side of processing parameters: sampling rate, cut-off angle, band,
    /// satellite system, ephemeris and antenna calibration. Equals and GetHashCode read the same
    /// fields and must stay in step.
    /// </summary>
    [Serializable]
    public sealed class GNSSProcessingParametersDataComparer : IEqualityComparer<IGNSSProcessingParameters>
    {
        #region Static instance getter (singleton pattern)

        /// <summary>
        /// Lazy singleton backend.
        /// </summary>
        [NonSerialized]
        private static readonly Lazy<GNSSProcessingParametersDataComparer> InstanceFactory =
            new Lazy<GNSSProcessingParametersDataComparer>(() => new GNSSProcessingParametersDataComparer());

        /// <summary>
        /// Gets a singleton instance of the comparer.
        /// </summary>
        public static GNSSProcessingParametersDataComparer Instance
        {
            get { return InstanceFactory.Value; }
        }

        #endregion

        #region IEqualityComparer<IGNSSProcessingParameters> Members

        /// <summary>
        /// Determine whether the specified objects are equal.
        /// </summary>
        /// <param name="x">The first object to compare.</param>
        /// <param name="y">The second object to compare.</param>
        /// <returns>true if the specified objects are equal; otherwise, false.</returns>
        public bool Equals(IGNSSProcessingParameters x, IGNSSProcessingParameters y)
        {
            return AreEqual(x, y);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <param name="obj">The object for which to get a hash code.</param>
        /// <returns>A hash code for the specified object.</returns>
        public int GetHashCode(IGNSSProcessingParameters obj)
        {
            // A null object hashes to 0, consistent with AreEqual, which treats two nulls as equal
            // by reference.
            if (obj != null)
            {
                // The hash starts from 17 * 29 and, after each field is added, is multiplied by a
                // small prime, so field order changes the result. Overflow wraps silently under
                // the default unchecked context.
                var hash = 17 * 29;
                // The cut-off angle is hashed at the same 10 decimal places that AreEqual uses for
                // it, so two angles that compare equal also produce the same hash.
                hash = (hash + Alrinor.Sprout.Math.MathPrecision.GetHashCodeInDecimalPlaces(obj.CutOffAngle, 10)) * 31;
                hash = (hash + obj.FrequencyBand.GetHashCode()) * 37;
                hash = (hash + obj.ObservationSamplingRateMsec.GetHashCode()) * 17;
                hash = (hash + obj.SatelliteSystem.GetHashCode()) * 23;
                hash = (hash + obj.EphemerisKind.GetHashCode()) * 29;
                // A null agency adds 0, which fits string.Equals treating two null agencies as
                // equal.
                hash = (hash + (obj.AntennaCalibrationAgency?.GetHashCode() ?? 0)) * 29;
                hash = hash + obj.AntennaCalibrationCorrectionKind.GetHashCode();

                return hash;
            }

            return 0;
        }
        
        #endregion

        #region Internal and Private Static Methods

        /// <summary>
        /// Implementation of Equals, checks for value equality.
        /// </summary>
        /// <param name="x">Object to compare with y.</param>
        /// <param name="y">Object to compare with x.</param>
        /// <returns>True if equal, false otherwise.</returns>
        internal static bool AreEqual(IGNSSProcessingParameters x, IGNSSProcessingParameters y)
        {
            // Check whether the equality is of reference type.
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            // If one of the objects is null we return false.
            if (x == null || y == null)
            {
                return false;
            }

            // Compare data one by one
            return (x.ObservationSamplingRateMsec == y.ObservationSamplingRateMsec) && 
                (x.CutOffAngle.AlmostEqualInDecimalPlacesNaNAware(y.CutOffAngle, 10)) &&
                (x.FrequencyBand == y.FrequencyBand) && 
                (x.SatelliteSystem == y.SatelliteSystem) &&
                (x.EphemerisKind == y.EphemerisKind) &&
                (x.AntennaCalibrationCorrectionKind == y.AntennaCalibrationCorrectionKind) &&
                string.Equals(x.AntennaCalibrationAgency, y.AntennaCalibrationAgency);
        }
        #endregion
    }
}
