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
    }
}
