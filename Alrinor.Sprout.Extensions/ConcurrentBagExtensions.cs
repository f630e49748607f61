/*
 * Adds the items of a sequence to a concurrent bag one by one, so other threads can see some items
 * before the rest are added.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Alrinor.Sprout.Extensions.Collections
{
    public static class ConcurrentBagExtensions
    {
        /// <summary>
        /// Adds every item to the bag.
        /// </summary>
        public static void AddRange<T>(this ConcurrentBag<T> bag, IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                bag.Add(item);
            }
        }
    }
}
