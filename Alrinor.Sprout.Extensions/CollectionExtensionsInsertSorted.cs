namespace Alrinor.Sprout.Extensions
{
    using System;
    using System.Collections.Generic;

    public static partial class CollectionExtensions
    {
        /// <summary>
        /// Inserts the item into a list sorted by the key: before the first item whose key the
        /// comparer orders after the item's key, else at the end.
        /// </summary>
        public static void Insert<T, TKey>(this IList<T> list, T item, Func<T, TKey> keySelector, IComparer<TKey> comparer)
        {
            var key = keySelector(item);
            var index = 0;
            while (index < list.Count && comparer.Compare(keySelector(list[index]), key) <= 0)
            {
                index++;
            }

            list.Insert(index, item);
        }
    }
}
