namespace Alrinor.Sprout.Utility.Comparer
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Compares instances of T with the given equality and hash functions.
    /// </summary>
    public sealed class GenericComparer<T> : IEqualityComparer<T>
    {
        private readonly Func<T, T, bool> equals;
        private readonly Func<T, int> hash;

        public GenericComparer(Func<T, T, bool> equals, Func<T, int> hash)
        {
            this.equals = equals ?? throw new ArgumentNullException(nameof(equals));
            this.hash = hash ?? throw new ArgumentNullException(nameof(hash));
        }

        /// <summary>Compares instances of T by the key that the selector gives.</summary>
        public GenericComparer(Func<T, object> key)
            : this((x, y) => object.Equals(key(x), key(y)), x => key(x)?.GetHashCode() ?? 0)
        {
        }

        public bool Equals(T x, T y)
        {
            if (ReferenceEquals(x, y))
                return true;
            if (x == null || y == null)
                return false;
            return this.equals(x, y);
        }

        public int GetHashCode(T obj)
        {
            return obj == null ? 0 : this.hash(obj);
        }
    }
}
