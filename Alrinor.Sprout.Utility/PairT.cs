/*
 * Narrows Pair<TFirst, TSecond> to two values of one type and routes Equals and GetHashCode
 * through a single IEqualityComparer<T>. The comparer defaults to EqualityComparer<T>.Default when
 * none is given.
 */
namespace Alrinor.Sprout.Utility
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Two values of one type, compared member by member with the given comparer.
    /// </summary>
    [Serializable]
    public sealed class Pair<T> : Pair<T, T>
    {
        private readonly IEqualityComparer<T> comparer;

        public Pair(T first, T second)
            : this(first, second, null)
        {
        }

        public Pair(T first, T second, IEqualityComparer<T> comparer)
            : base(first, second)
        {
            // Falling back to the default comparer means comparer is never null in Equals and
            // GetHashCode.
            this.comparer = comparer ?? EqualityComparer<T>.Default;
        }

        /// <summary>
        /// Overrides the base's virtual Equals, so Equals(object) inherited from the base also uses
        /// this comparer. The other pair may be a plain Pair&lt;T, T&gt;.
        /// </summary>
        public override bool Equals(Pair<T, T> other)
        {
            return !ReferenceEquals(other, null)
                && this.comparer.Equals(this.First, other.First)
                && this.comparer.Equals(this.Second, other.Second);
        }

        public override int GetHashCode()
        {
            // Same mixing as the base, but with the comparer's hashes: hashes 1 and 2 give (1 *
            // 397) ^ 2 = 399.
            return (this.comparer.GetHashCode(this.First) * 397) ^ this.comparer.GetHashCode(this.Second);
        }
    }
}
