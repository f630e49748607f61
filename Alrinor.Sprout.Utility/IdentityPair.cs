namespace Alrinor.Sprout.Utility
{
    using System;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Two objects taken together, equal to another pair only when both hold the very same
    /// instances in the same order.
    /// </summary>
    [Serializable]
    public struct IdentityPair : IEquatable<IdentityPair>
    {
        public IdentityPair(object first, object second)
        {
            this.First = first;
            this.Second = second;
        }

        public object First { get; }

        public object Second { get; }

        public bool Equals(IdentityPair other)
        {
            return ReferenceEquals(this.First, other.First) && ReferenceEquals(this.Second, other.Second);
        }

        public override bool Equals(object obj)
        {
            return obj is IdentityPair other && this.Equals(other);
        }

        public override int GetHashCode()
        {
            return (RuntimeHelpers.GetHashCode(this.First) * 397) ^ RuntimeHelpers.GetHashCode(this.Second);
        }
    }
}
