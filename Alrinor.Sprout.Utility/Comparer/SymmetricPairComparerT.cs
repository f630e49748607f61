namespace Alrinor.Sprout.Utility.Comparer
{
    using System.Collections.Generic;

    /// <summary>
    /// Compares pairs without regard to order: (a, b) equals (b, a), the items compared by the
    /// given comparer.
    /// </summary>
    public sealed class SymmetricPairComparer<T> : IEqualityComparer<Pair<T>>
    {
        public static readonly SymmetricPairComparer<T> Instance = new SymmetricPairComparer<T>(null);

        private readonly IEqualityComparer<T> itemComparer;

        public SymmetricPairComparer(IEqualityComparer<T> itemComparer)
        {
            this.itemComparer = itemComparer ?? EqualityComparer<T>.Default;
        }

        public bool Equals(Pair<T> x, Pair<T> y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            if (x == null || y == null)
            {
                return false;
            }

            return (itemComparer.Equals(x.First, y.First) && itemComparer.Equals(x.Second, y.Second))
                || (itemComparer.Equals(x.First, y.Second) && itemComparer.Equals(x.Second, y.First));
        }

        public int GetHashCode(Pair<T> pair)
        {
            if (pair == null)
            {
                return 0;
            }

            // Addition is order-free, so both orders hash alike.
            return (pair.First == null ? 0 : itemComparer.GetHashCode(pair.First))
                + (pair.Second == null ? 0 : itemComparer.GetHashCode(pair.Second));
        }
    }
}
