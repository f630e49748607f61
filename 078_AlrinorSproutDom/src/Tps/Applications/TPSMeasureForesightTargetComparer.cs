using System;
using System.Collections.Generic;
using System.Linq;

using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Tps.Applications
{
    /// <summary>Represents an <see cref="ITPSMeasureForesightTarget"/> equality comparer based on reduced values and observations.</summary>
    [Serializable]
    public sealed class TPSMeasureForesightTargetComparer 
        : IEqualityComparer<ITPSMeasureForesightTarget>
    {
        /// <summary>Represents a singleton instance of a shared comparer.</summary>
        [NonSerialized]
        private static readonly Lazy<TPSMeasureForesightTargetComparer>
            InstanceFactory =
            new Lazy<TPSMeasureForesightTargetComparer>(()=> new TPSMeasureForesightTargetComparer());

        //------------------------------------------------------------

        #region Public Properties

        /// <summary>Gets the current singleton instance.</summary>
        public static TPSMeasureForesightTargetComparer Instance { get { return InstanceFactory.Value; } }

        #endregion

        //------------------------------------------------------------

        #region IEqualityComparer<ITPSMeasureForesightTarget> Members

        /// <summary>Compares whether two targets are equal (reduced values and unordered observation match).</summary>
        /// <param name="x">Represents the first object.</param>
        /// <param name="y">Represents the second object.</param>
        /// <returns>true if both objects are considered equal; false otherwise.</returns>
        public bool Equals(ITPSMeasureForesightTarget x, ITPSMeasureForesightTarget y)
        {
            // Reference equality also covers both arguments being null, which counts as equal.
            if (x == y) return true;
            // Only one side is null here, so they cannot match.
            if (x == null || y == null) return false;

            // The static object.Equals is used so that a null Reduced on either side is compared
            // without throwing; Reduced is checked first, before the observation comparison.
            return Equals(x.Reduced, y.Reduced) &&
                 Sequence.ContainsEqualElements(x.Observations,y.Observations);
        }

        /// <summary>Gets the hash code for the specified instance.</summary>
        /// <param name="obj">Represents an Instance.</param>
        /// <returns>Hash Code.</returns>
        public int GetHashCode(ITPSMeasureForesightTarget obj)
        {
            // A null target hashes to 0, consistent with two nulls being equal.
            if (obj == null) return 0;

            var code = obj.Reduced == null ? 0 : obj.Reduced.GetHashCode();

            // XOR is order-independent, so targets whose observations differ only in order get the
            // same hash, as the comparison in Equals requires.
            return obj.Observations.Aggregate
            (
                code,
                (current, observation) => current ^ observation.GetHashCode()
            );
        }
        #endregion
    }
}
