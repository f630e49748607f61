namespace Alrinor.Sprout.Extensions
{
    using System.Collections.Generic;

    public static partial class CollectionExtensions
    {
        /// <summary>
        /// Adds every item to the collection, e.g. every entry to a dictionary.
        /// </summary>
        public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (T item in items)
            {
                collection.Add(item);
            }
        }
    }
}
