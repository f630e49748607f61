/*
 * Holds four ambiguity counts of a GNSS solution as an immutable value whose equality compares all
 * four counts and whose hash combines them, so equal values match as dictionary keys or in
 * comparisons.
 */
using System;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Dom.Gnss
{
    [Serializable]
    public struct GNSSAmbiguityNumeration : IEquatable<GNSSAmbiguityNumeration>
    {
        [DataMember(Name = "fa")]
        public readonly int NumberOfFixedAmbiguities;

        [DataMember(Name = "ifa")]
        public readonly int NumberOfIndependentFixedAmbiguities;

        [DataMember(Name = "ua")]
        public readonly int NumberOfUnknownAmbiguities;

        [DataMember(Name = "pifa")]
        public readonly int PossibleNumberOfIndependentFixedAmbiguities;

        /// <summary>
        /// Arguments run unknown, fixed, possible independent, independent fixed, unlike the field
        /// order; all four are plain ints, so a swapped argument compiles silently.
        /// </summary>
        public GNSSAmbiguityNumeration(int numberOfUnknownAmbiguities, int numberOfFixedAmbiguities, int possibleNumberOfIndependentFixedAmbiguities, int numberOfIndependentFixedAmbiguities)
        {
            NumberOfUnknownAmbiguities = numberOfUnknownAmbiguities;
            NumberOfFixedAmbiguities = numberOfFixedAmbiguities;
            PossibleNumberOfIndependentFixedAmbiguities = possibleNumberOfIndependentFixedAmbiguities;
            NumberOfIndependentFixedAmbiguities = numberOfIndependentFixedAmbiguities;
        }

        public bool Equals(GNSSAmbiguityNumeration other)
        {
            return NumberOfUnknownAmbiguities == other.NumberOfUnknownAmbiguities
                && NumberOfFixedAmbiguities == other.NumberOfFixedAmbiguities
                && PossibleNumberOfIndependentFixedAmbiguities == other.PossibleNumberOfIndependentFixedAmbiguities
                && NumberOfIndependentFixedAmbiguities == other.NumberOfIndependentFixedAmbiguities;
        }

        public override bool Equals(object obj)
        {
            // Null or any other type yields false before the unboxing cast.
            if (!(obj is GNSSAmbiguityNumeration))
            {
                return false;
            }
            return Equals((GNSSAmbiguityNumeration)obj);
        }

        public override int GetHashCode()
        {
            // An int hashes to itself, so counts (1, 2, 3, 4) give 1 + 34 + 87 + 124 = 246; large
            // sums wrap in the default unchecked context.
            return NumberOfUnknownAmbiguities.GetHashCode()
                + 17 * NumberOfFixedAmbiguities.GetHashCode()
                + 29 * PossibleNumberOfIndependentFixedAmbiguities.GetHashCode()
                + 31 * NumberOfIndependentFixedAmbiguities.GetHashCode();
        }
    }
}
