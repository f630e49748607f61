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
    /// Compares the strategy side of processing parameters. A caller pairs this with the data
    /// comparer when both aspects must match.
    /// </summary>
    [Serializable]
    public sealed class GNSSProcessingParametersStrategyComparer : IEqualityComparer<IGNSSProcessingParameters>
    {
        #region Static instance getter (singleton pattern)

        /// <summary>
        /// Lazy singleton backend.
        /// </summary>
        [NonSerialized]
        private static readonly Lazy<GNSSProcessingParametersStrategyComparer> InstanceFactory =
            new Lazy<GNSSProcessingParametersStrategyComparer>(() => new GNSSProcessingParametersStrategyComparer());

        /// <summary>
        /// Gets a singleton instance of the comparer.
        /// </summary>
        public static GNSSProcessingParametersStrategyComparer Instance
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
            // A null object hashes to 0. Two nulls are equal because ReferenceEquals returns true
            // first.
            if (obj != null)
            {
                // Same seed and prime-multiply chain as the data comparer, but over strategy
                // fields only. Every field read here must also be compared in AreEqual.
                var hash = 17 * 29;
                hash = (hash + obj.PositionKind.GetHashCode()) * 31;
                hash = (hash + obj.UseXRTK.GetHashCode()) * 37;
                hash = (hash + obj.SolutionKind.GetHashCode()) * 17;
                // The ambiguity limit is hashed at 5 decimal places, the same precision AreEqual
                // uses, so values equal within that tolerance share a hash. Changing one precision
                // without the other breaks hashed lookups.
                hash = (hash + obj.FixAmbiguitesUpTo.GetHashCodeInDecimalPlaces(5)) * 23;
                hash = (hash + obj.TroposphericModel.GetHashCode()) * 29;
                hash = hash + obj.IonosphericModel.GetHashCode();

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
            return x.PositionKind == y.PositionKind &&
                   x.UseXRTK == y.UseXRTK &&
                   x.SolutionKind == y.SolutionKind &&
                   x.FixAmbiguitesUpTo.AlmostEqualInDecimalPlacesNaNAware(y.FixAmbiguitesUpTo, 5) &&
                   x.TroposphericModel == y.TroposphericModel &&
                   x.IonosphericModel == y.IonosphericModel;
        }

        #endregion
    }
}
