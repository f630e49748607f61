/*
 * An immutable pair of values with value equality over both members, in order, using the default
 * comparers. It also produces a hash consistent with that equality and a "(first, second)" text
 * form.
 */
namespace Alrinor.Sprout.Utility
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Two values taken together; pairs are equal when both members are equal.
    /// </summary>
    [Serializable]
    public class Pair<TFirst, TSecond> : IEquatable<Pair<TFirst, TSecond>>
    {
        public Pair(TFirst first, TSecond second)
        {
            this.First = first;
            this.Second = second;
        }

        /// <summary>
        /// Get-only: First and Second are set once, in the constructor.
        /// </summary>
        public TFirst First { get; }

        public TSecond Second { get; }

        public virtual bool Equals(Pair<TFirst, TSecond> other)
        {
            // A null other is false. Otherwise both members must be equal by
            // EqualityComparer.Default, so two pairs with null members in the same places are
            // equal.
            return !ReferenceEquals(other, null)
                && EqualityComparer<TFirst>.Default.Equals(this.First, other.First)
                && EqualityComparer<TSecond>.Default.Equals(this.Second, other.Second);
        }

        public override bool Equals(object obj)
        {
            // The as-cast turns a non-pair into null, which Equals then rejects; a Pair<T>
            // argument passes the cast.
            return this.Equals(obj as Pair<TFirst, TSecond>);
        }

        public override int GetHashCode()
        {
            // Multiplying the first hash makes the order count: member hashes (3, 5) give 1191 ^ 5
            // = 1186, while (5, 3) give 1985 ^ 3 = 1986.
            return (EqualityComparer<TFirst>.Default.GetHashCode(this.First) * 397)
                ^ EqualityComparer<TSecond>.Default.GetHashCode(this.Second);
        }

        public override string ToString()
        {
            // A null member is written as nothing, since string concatenation treats null as
            // empty: (1, ).
            return "(" + this.First + ", " + this.Second + ")";
        }
    }
}
