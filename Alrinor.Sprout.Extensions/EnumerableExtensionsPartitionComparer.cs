namespace Alrinor.Sprout.Extensions
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Splitting a sequence into groups of equal items.
    /// </summary>
    public static partial class EnumerableExtensions
    {
        /// <summary>
        /// The items sorted by comparer and split into lists of items the comparer finds equal, in
        /// the comparer's order.
        /// </summary>
        public static IEnumerable<List<T>> Partition<T>(this IEnumerable<T> source, IComparer<T> comparer)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            List<T> group = null;
            foreach (var item in source.OrderBy(i => i, comparer))
            {
                if (group != null && comparer.Compare(group[0], item) != 0)
                {
                    yield return group;
                    group = null;
                }

                (group = group ?? new List<T>()).Add(item);
            }

            if (group != null)
            {
                yield return group;
            }
        }
    }
}
