namespace Alrinor.Sprout.Extensions
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Reserving room in lists.
    /// </summary>
    public static partial class ListExtensions
    {
        /// <summary>
        /// Grows the capacity of the list so that the items fit without further resizing; the
        /// items themselves are not added.
        /// </summary>
        public static void Grow<T, TItem>(this List<T> list, IEnumerable<TItem> items)
            where TItem : T
        {
            var count = items is ICollection<TItem> collection ? collection.Count : items.Count();
            if (list.Capacity < list.Count + count)
            {
                list.Capacity = list.Count + count;
            }
        }
    }
}
