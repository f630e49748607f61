/*
 * Provides small LINQ-style helpers as ordinary static methods over IEnumerable, which callers
 * invoke through the class name rather than as extension methods.
 */
namespace Telerik.Reporting
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    internal static class EnumerableExtensions
    {
        /// <summary>
        /// Lazy, so nothing runs until enumeration. A null source yields an empty sequence, and
        /// each item is cast to T as it is produced, so a wrong element type throws
        /// InvalidCastException partway through.
        /// </summary>
        public static IEnumerable<T> Cast<T>(IEnumerable source)
        {
            if (source == null)
            {
                yield break;
            }

            foreach (T item in source)
            {
                yield return item;
            }
        }

        public static void ForEach<T>(IEnumerable<T> source, Action<T> action)
        {
            if (source != null)
            {
                foreach (var item in source)
                {
                    action(item);
                }
            }
        }

        /// <summary>
        /// Unlike Cast and Select, this has no null check, so a null sequence throws once
        /// enumeration starts.
        /// </summary>
        public static IEnumerable<T> Where<T>(
            IEnumerable<T> objects,
            Predicate<T> filter)
        {
            foreach (T item in objects)
            {
                if (filter(item))
                {
                    yield return item;
                }
            }
        }

        /// <summary>
        /// Returns default(T) when nothing matches, so for reference types a null result cannot be
        /// told apart from a matching null item.
        /// </summary>
        public static T FirstOrDefault<T>(
            IEnumerable<T> objects,
            Predicate<T> filter)
        {
            foreach (T item in objects)
            {
                if (filter(item))
                {
                    return item;
                }
            }

            return default(T);
        }

        public delegate TResult Func<TArg, TResult>(TArg arg);

        public static IEnumerable<TResult> Select<TSource, TResult>(
            IEnumerable<TSource> source,
            Func<TSource, TResult> proj)
        {
            if (source == null)
            {
                yield break;
            }

            foreach (TSource item in source)
            {
                yield return proj(item);
            }
        }
    }
}
