using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Dom.Gnss
{
    // ReSharper disable once InconsistentNaming

    /// <summary>
    /// Defines a method that a type implements to compare two objects.
    /// </summary>
    [Serializable]
    public sealed class GNSSChainKindComparer : IEqualityComparer<IGNSSChain>, IComparer<IGNSSChain>
    {
        /// <summary>
        /// The static field is not part of instance state; marking it keeps the serialized form
        /// free of the shared instance.
        /// </summary>
        [NonSerialized]
        private static readonly Lazy<GNSSChainKindComparer> InstanceFactory
            = new Lazy<GNSSChainKindComparer>(() => new GNSSChainKindComparer());

        /// <summary>
        /// Instance
        /// </summary>
        public static GNSSChainKindComparer Instance
        {
            get { return InstanceFactory.Value; }
        }

        /// <summary>
        /// Sorts the elements of a sequence of IGNSSChains in ascending order by using the default comparer.
        /// </summary>
        /// <param name="gnssChains"></param>
        /// <returns></returns>
        public static IEnumerable<IGNSSChain> OrderByChainKind(IEnumerable<IGNSSChain> gnssChains)
        {
            if (gnssChains == null)
            {
                // ReSharper disable once ThrowExceptionInUnexpectedLocation
                throw new ArgumentNullException("gnssChains");
            }
            // OrderBy is deferred, so Compare runs only when the result is enumerated; an
            // unsupported kind or null element throws then, not here.
            return gnssChains.OrderBy(t => t, Instance);
        }

        /// <summary>Compares two objects and returns a value indicating whether one is less than, equal to, or greater than the other.</summary>
        /// <returns>A signed integer that indicates the relative values of <paramref name="x" /> and <paramref name="y" />, as shown in the following table.Value Meaning Less than zero<paramref name="x" /> is less than <paramref name="y" />.Zero<paramref name="x" /> equals <paramref name="y" />.Greater than zero<paramref name="x" /> is greater than <paramref name="y" />.</returns>
        /// <param name="x">The first object to compare.</param>
        /// <param name="y">The second object to compare.</param>
        /// <exception cref="T:System.ArgumentException">Neither <paramref name="x" /> nor <paramref name="y" /> implements the <see cref="T:System.IComparable`1" /> interface.-or-<paramref name="x" /> and <paramref name="y" /> are of different types and neither one can handle comparisons with the other.</exception>
        public int Compare(IGNSSChain x, IGNSSChain y)
        {
            // The same reference, or two nulls, compare as equal before the null checks, so
            // Compare(null, null) returns 0 while a single null throws.
            if (x == y)
            {
                return 0;
            }
            if (x == null)
            {
                throw new ArgumentNullException("x");
            }
            if (y == null)
            {
                throw new ArgumentNullException("y");
            }

            var xKindOrderValue = ChainKindOrderValue(x.ChainKind());
            var yKindOrderValue = ChainKindOrderValue(y.ChainKind());

            // Chains of the same kind compare as 0 regardless of any other data, which keeps
            // Compare consistent with Equals and GetHashCode.
            if (xKindOrderValue == yKindOrderValue)
            {
                return 0;
            }
            return xKindOrderValue < yKindOrderValue ? -1 : 1;
        }

        /// <summary>Determines whether the specified objects are equal.</summary>
        /// <returns>true if the specified objects are equal; otherwise, false.</returns>
        /// <param name="x">The first object to compare.</param>
        /// <param name="y">The second object to compare.</param>
        public bool Equals(IGNSSChain x, IGNSSChain y)
        {
            return AreEqual(x, y);
        }

        /// <summary>Returns a hash code for the specified object.</summary>
        /// <returns>A hash code for the specified object.</returns>
        /// <param name="obj">The <see cref="T:System.Object" /> for which a hash code is to be returned.</param>
        /// <exception cref="T:System.ArgumentNullException">The type of <paramref name="obj" /> is a reference type and <paramref name="obj" /> is null.</exception>
        public int GetHashCode(IGNSSChain obj)
        {
            // Hashes by kind only, matching AreEqual; a null chain hashes to 0 rather than
            // throwing.
            return obj?.ChainKind().GetHashCode() ?? 0;
        }

        internal static bool AreEqual(IGNSSChain x, IGNSSChain y)
        {
            if (x == y)
            {
                return true;
            }

            // A single null is never equal to a chain, and equality uses the kind alone, not the
            // rank.
            return x != null && y != null && x.ChainKind() == y.ChainKind();
        }

        /// <summary>
        /// Fixed rank per kind: Unknown 0, Navigated 1, RTK 2, PostProcessed 3, Averaged 4. RTK
        /// sorts before PostProcessed even though the case labels list them the other way round, so
        /// reorder by the returned numbers, not the case order.
        /// </summary>
        private static int ChainKindOrderValue(GNSSChainKind gnssChainKind)
        {
            // To make refactoring easier, define order applicable for more than two chains
            switch (gnssChainKind)
            {
                case GNSSChainKind.Unknown:
                    return 0;
                case GNSSChainKind.Navigated:
                    return 1;
                case GNSSChainKind.PostProcessed:
                    return 3;
                case GNSSChainKind.RTK:
                    return 2;
                case GNSSChainKind.Averaged:
                    return 4;
                // Any kind without a rank throws, so adding a GNSSChainKind value needs a case
                // here or Compare will fail for chains of that kind.
                default:
                    throw new NotSupportedException(
                        string.Format("Chain kind {0} is not supported", gnssChainKind));
            }
        }
    }
}
