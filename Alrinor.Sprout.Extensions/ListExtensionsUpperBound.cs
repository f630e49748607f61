namespace Alrinor.Sprout.Extensions
{
    using System;
    using System.Collections.Generic;

    public static partial class ListExtensions
    {
        /// <summary>
        /// The index of the first element whose key is greater than <paramref name="value"/>
        /// in a list sorted by that key; the count when there is none.
        /// </summary>
        public static int UpperBound<T, TKey>(this IList<T> list, Func<T, TKey> keySelector, TKey value)
        {
            var comparer = Comparer<TKey>.Default;
            int low = 0, high = list.Count;
            while (low < high)
            {
                var middle = low + ((high - low) / 2);
                if (comparer.Compare(keySelector(list[middle]), value) <= 0)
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
