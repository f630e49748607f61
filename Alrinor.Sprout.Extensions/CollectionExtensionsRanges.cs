namespace Alrinor.Sprout.Extensions
{
    using System.Collections.Generic;

    /// <summary>
    /// Adding and removing many items at once.
    /// </summary>
    public static partial class CollectionExtensions
    {
        /// <summary>
        /// Adds every item to the set.
        /// </summary>
        public static void AddRange<T>(this ISet<T> set, IEnumerable<T> items)
        {
            set.UnionWith(items);
        }

        /// <summary>
        /// Removes every item from the set.
        /// </summary>
        public static void RemoveRange<T>(this ISet<T> set, IEnumerable<T> items)
        {
            set.ExceptWith(items);
        }
    }
}
