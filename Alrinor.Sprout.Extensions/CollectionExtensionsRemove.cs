namespace Alrinor.Sprout.Extensions
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Removing several items from a collection.
    /// </summary>
    public static partial class CollectionExtensions
    {
        /// <summary>
        /// Removes one occurrence of each of the items; items not in the collection are skipped.
        /// </summary>
        public static void RemoveRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            if (collection == null)
            {
                throw new ArgumentNullException(nameof(collection));
            }

            foreach (var item in items)
            {
                collection.Remove(item);
            }
        }

        /// <summary>
        /// Removes the entries of the keys; keys not in the dictionary are skipped. Returns how many entries were removed.
        /// </summary>
        public static int RemoveRange<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, IEnumerable<TKey> keys)
        {
            if (dictionary == null)
            {
                throw new ArgumentNullException(nameof(dictionary));
            }

            var count = 0;
            foreach (var key in keys)
            {
                if (dictionary.Remove(key))
                {
                    count++;
                }
            }

            return count;
        }
    }
}
