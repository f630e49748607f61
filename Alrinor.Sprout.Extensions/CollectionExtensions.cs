namespace Alrinor.Sprout.Extensions
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Adding to and removing from collections.
    /// </summary>
    public static partial class CollectionExtensions
    {
        /// <summary>
        /// Adds the item unless it is null; true when it was added.
        /// </summary>
        public static bool AddIfNotNull<T>(this ICollection<T> collection, T item)
            where T : class
        {
            if (collection == null)
            {
                throw new ArgumentNullException(nameof(collection));
            }

            if (item == null)
            {
                return false;
            }

            collection.Add(item);
            return true;
        }

        /// <summary>
        /// Removes every item the predicate matches; returns how many were removed.
        /// </summary>
        public static int RemoveWhere<T>(this IList<T> list, Func<T, bool> predicate)
        {
            if (list == null)
            {
                throw new ArgumentNullException(nameof(list));
            }

            if (predicate == null)
            {
                throw new ArgumentNullException(nameof(predicate));
            }

            var removed = 0;
            for (var i = list.Count - 1; i >= 0; i--)
            {
                if (predicate(list[i]))
                {
                    list.RemoveAt(i);
                    removed++;
                }
            }

            return removed;
        }
    }
}
