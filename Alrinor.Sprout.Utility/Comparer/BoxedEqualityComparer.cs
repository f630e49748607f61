namespace Alrinor.Sprout.Utility.Comparer
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Compares instances of T with a comparer of its base type or interface TBase.
    /// </summary>
    public sealed class BoxedEqualityComparer<T, TBase> : IEqualityComparer<T>
        where T : TBase
    {
        private readonly IEqualityComparer<TBase> comparer;

        public BoxedEqualityComparer(IEqualityComparer<TBase> comparer)
        {
            this.comparer = comparer ?? throw new ArgumentNullException(nameof(comparer));
        }

        public bool Equals(T x, T y)
        {
            return comparer.Equals(x, y);
        }

        public int GetHashCode(T obj)
        {
            return comparer.GetHashCode(obj);
        }
    }
}
