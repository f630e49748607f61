namespace Alrinor.Sprout.Extensions
{
    using System.Collections.Generic;

    public static partial class CollectionExtensions
    {
        /// <summary>
        /// True when the collection is null or holds no item.
        /// </summary>
        public static bool IsNullOrEmpty<T>(this ICollection<T> collection)
        {
            return collection == null || collection.Count == 0;
        }
    }
}
