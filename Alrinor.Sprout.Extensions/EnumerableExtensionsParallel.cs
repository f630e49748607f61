namespace Alrinor.Sprout.Extensions
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    /// <summary>
    /// Visiting items in parallel.
    /// </summary>
    public static partial class EnumerableExtensions
    {
        /// <summary>
        /// Calls the action for every item, several items at once.
        /// </summary>
        public static void ParallelForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            Parallel.ForEach(source, action);
        }
    }
}
