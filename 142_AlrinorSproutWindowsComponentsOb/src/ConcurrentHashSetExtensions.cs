namespace Alrinor.Sprout.Windows.Components.ObjectInspector
{
    using System.Collections.Generic;
    using Alrinor.Sprout.Utility.Collections;

    /// <summary>
    /// Adds a sequence to a concurrent set (the tree builder's query-cache interceptor collects the types a tree reads with it).
    /// </summary>
    internal static class ConcurrentHashSetExtensions
    {
        public static void AddRange<T>(this ConcurrentHashSet<T> set, IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                set.Add(item);
            }
        }
    }
}
