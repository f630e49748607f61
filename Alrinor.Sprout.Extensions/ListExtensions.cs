namespace Alrinor.Sprout.Extensions
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Access to the ends of a list and binary search in a sorted list.
    /// Partial so that other callers' members can be added in files of their own.
    /// </summary>
    public static partial class ListExtensions
    {
        /// <summary>
        /// The first element; throws when the list is empty.
        /// </summary>
        public static T Front<T>(this IList<T> list) => list[0];

        /// <summary>
        /// The last element; throws when the list is empty.
        /// </summary>
        public static T Back<T>(this IList<T> list) => list[list.Count - 1];

        /// <summary>
        /// The index of the first element whose key is not less than <paramref name="value"/>
        /// in a list sorted by that key; the count when there is none.
        /// </summary>
        public static int LowerBound<T, TKey>(this IReadOnlyList<T> list, Func<T, TKey> keySelector, TKey value)
            where TKey : IComparable<TKey>
        {
            int low = 0, high = list.Count;
            while (low < high)
            {
                var middle = low + ((high - low) / 2);
                if (keySelector(list[middle]).CompareTo(value) < 0)
                {
                    low = middle + 1;
                }
                else
                {
                    high = middle;
                }
            }

            return low;
        }
    }
}
