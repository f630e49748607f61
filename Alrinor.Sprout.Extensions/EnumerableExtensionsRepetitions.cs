namespace Alrinor.Sprout.Extensions
{
    using System.Collections.Generic;

    /// <summary>
    /// Consecutive repeated items.
    /// </summary>
    public static partial class EnumerableExtensions
    {
        /// <summary>
        /// Whether an item equals the item before it.
        /// </summary>
        public static bool HasRepetitions<T>(IEnumerable<T> items, IEqualityComparer<T> comparer)
        {
            var first = true;
            var previous = default(T);
            foreach (var item in items)
            {
                if (!first && comparer.Equals(previous, item))
                {
                    return true;
                }

                first = false;
                previous = item;
            }

            return false;
        }

        /// <summary>
        /// The items without those that equal the item before them.
        /// </summary>
        public static IEnumerable<T> WithoutRepetitions<T>(IEnumerable<T> items, IEqualityComparer<T> comparer)
        {
            var first = true;
            var previous = default(T);
            foreach (var item in items)
            {
                if (first || !comparer.Equals(previous, item))
                {
                    yield return item;
                }

                first = false;
                previous = item;
            }
        }
    }
}
