namespace Alrinor.Sprout.Utility.Comparer
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Compares instances of T by reference; the hash ignores any override of GetHashCode.
    /// </summary>
    public sealed class IdentityComparer<T> : IEqualityComparer<T>
    {
        public static readonly IdentityComparer<T> Instance = new IdentityComparer<T>();

        public bool Equals(T x, T y)
        {
            return ReferenceEquals(x, y);
        }

        public int GetHashCode(T obj)
        {
            return RuntimeHelpers.GetHashCode(obj);
        }
    }
}
