/*
 * Extension methods over sequences. WhereNotNull and WhereNot are lazy LINQ wrappers, while
 * ForEach runs at once. ToSet collects into a hash set, and ToDictionaryDistinct builds a
 * dictionary that keeps the first item per key; its one-selector overload uses the items
 * themselves as values.
 */
namespace Alrinor.Sprout.Extensions
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Filters, loops and conversions over sequences.
    /// </summary>
    public static partial class EnumerableExtensions
    {
        public static IEnumerable<T> WhereNotNull<T>(this IEnumerable<T> source)
            where T : class
        {
            // This check runs when the method is called, not when the result is enumerated,
            // because the method itself is not an iterator.
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            return source.Where(item => item != null);
        }

        public static IEnumerable<T> WhereNot<T>(this IEnumerable<T> source, Func<T, bool> predicate)
        {
            if (predicate == null)
            {
                throw new ArgumentNullException(nameof(predicate));
            }

            // Source is not checked here; a null one makes Where throw its own
            // ArgumentNullException.
            return source.Where(item => !predicate(item));
        }

        /// <summary>
        /// Runs the action on each item, in order, at once.
        /// </summary>
        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            if (action == null)
            {
                throw new ArgumentNullException(nameof(action));
            }

            foreach (var item in source)
            {
                action(item);
            }
        }

        public static HashSet<T> ToSet<T>(this IEnumerable<T> source)
        {
            // Duplicates collapse under the default equality comparer.
            return new HashSet<T>(source);
        }

        /// <summary>
        /// Like ToDictionary, but of several items with the same key only the first is kept.
        /// </summary>
        public static Dictionary<TKey, T> ToDictionaryDistinct<T, TKey>(this IEnumerable<T> source, Func<T, TKey> keySelector)
        {
            return source.ToDictionaryDistinct(keySelector, item => item);
        }

        public static Dictionary<TKey, TValue> ToDictionaryDistinct<T, TKey, TValue>(this IEnumerable<T> source, Func<T, TKey> keySelector, Func<T, TValue> valueSelector)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            var result = new Dictionary<TKey, TValue>();
            foreach (var item in source)
            {
                // A key selector that returns null makes ContainsKey throw ArgumentNullException.
                var key = keySelector(item);
                // The first key wins: keys a, b, a give two entries, and the second a item is
                // never passed to valueSelector.
                if (!result.ContainsKey(key))
                {
                    result.Add(key, valueSelector(item));
                }
            }

            return result;
        }
    }
}
