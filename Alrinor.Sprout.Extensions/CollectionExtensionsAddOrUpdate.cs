namespace Alrinor.Sprout.Extensions
{
    using System.Collections.Generic;

    public static partial class CollectionExtensions
    {
        /// <summary>
        /// Puts the item into the set, replacing an equal item already there with this instance.
        /// </summary>
        public static void AddOrUpdate<T>(this ISet<T> set, T item)
        {
            set.Remove(item);
            set.Add(item);
        }
    }
}
