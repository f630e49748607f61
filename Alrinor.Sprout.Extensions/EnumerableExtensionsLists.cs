namespace Alrinor.Sprout.Extensions
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Copying a sequence into a list of a given capacity.
    /// </summary>
    public static partial class EnumerableExtensions
    {
        /// <summary>
        /// A new list of the items, made with the given initial capacity.
        /// </summary>
        public static List<T> ToList<T>(this IEnumerable<T> source, int capacity)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            var list = new List<T>(capacity);
            list.AddRange(source);
            return list;
        }
    }
}
