namespace Alrinor.Sprout.Extensions
{
    using System;
    using System.Collections.Generic;

    public static partial class ListExtensions
    {
        /// <summary>
        /// Sorts the list in place by the key that the selector gives, in ascending order.
        /// </summary>
        public static void Sort<T, TKey>(this List<T> list, Func<T, TKey> keySelector)
        {
            var comparer = Comparer<TKey>.Default;
            list.Sort((x, y) => comparer.Compare(keySelector(x), keySelector(y)));
        }
    }
}
