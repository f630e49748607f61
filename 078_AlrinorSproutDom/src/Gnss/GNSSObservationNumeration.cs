/*
 * Records how many observations were available and how many were used, as an immutable
 * serializable pair that equality and hashing compare field by field.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Dom.Gnss
{
    [Serializable]
    public struct GNSSObservationNumeration : IEquatable<GNSSObservationNumeration>
    {
        /// <summary>
        /// A default instance has both counts at zero.
        /// </summary>
        [DataMember(Name = "ao")]
        public readonly int NumberOfAvailableObservations;
        
        [DataMember(Name = "uo")]
        public readonly int NumberOfUsedObservations;

        public bool Equals(GNSSObservationNumeration other)
        {
            return NumberOfAvailableObservations == other.NumberOfAvailableObservations && NumberOfUsedObservations == other.NumberOfUsedObservations;
        }

        public override bool Equals(object obj)
        {
            return obj is GNSSObservationNumeration && Equals((GNSSObservationNumeration)obj);
        }
        
        [SuppressMessage("ReSharper", "NonReadonlyMemberInGetHashCode", Justification = "I think ReSharper is wrong here")]
        [SuppressMessage("ReSharper", "Unity.PerformanceCriticalCodeInitializerInvocation", Justification = "This method is not intended to be used in performance-critical code")]
        public override int GetHashCode()
        {
            // For used 3 and available 5, this gives 3 + 17 * 5 = 88, since an int's hash is its
            // own value.
            return NumberOfUsedObservations.GetHashCode() + 17 * NumberOfAvailableObservations.GetHashCode();
        }

        /// <summary>
        /// The parameters come in the order used, then available, which is the reverse of the field
        /// declaration order, so positional callers must follow this signature.
        /// </summary>
        public GNSSObservationNumeration(int numberOfUsedObservations, int numberOfAvailableObservations)
        {
            NumberOfUsedObservations = numberOfUsedObservations;
            NumberOfAvailableObservations = numberOfAvailableObservations;
        }
    }
}
