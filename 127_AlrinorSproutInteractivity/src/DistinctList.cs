/*
 * Keeps a set of items in which no two are equal under the given comparer, stored as a dictionary
 * that maps each item to itself; enumeration yields the stored values, so the first instance added
 * is kept over later equal ones.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Interactivity
{
    [SuppressMessage("ReSharper", "SuggestBaseTypeForParameter")]
    internal sealed class DistinctList<T> : IEnumerable<T>
    {
        private readonly Dictionary<T, T> dictionary;

        internal DistinctList(IEqualityComparer<T> comparer)
        {
            dictionary = new Dictionary<T, T>(comparer);
        }

        internal DistinctList(IEnumerable<T> items, IEqualityComparer<T> comparer)
        {
            dictionary = new Dictionary<T, T>(comparer);
            // A null sequence gives an empty list rather than an error.
            if (items == null)
                return;

            foreach (var item in items)
                Add(item);
        }

        internal int Count => dictionary.Count;

        public IEnumerator<T> GetEnumerator()
        {
            return dictionary.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Returns false and keeps the earlier instance when an equal item is already present.
        /// </summary>
        internal bool Add(T item)
        {
            return dictionary.TryAdd(item, item);
        }

        internal bool Remove(T item)
        {
            return dictionary.Remove(item);
        }
    }
}
