/*
 * Implements a thread-safe set on a ConcurrentDictionary whose keys are the members and whose byte
 * values are ignored. Each member forwards to one dictionary operation, so Add and Remove report
 * whether the set changed.
 */
namespace Alrinor.Sprout.Utility.Collections
{
    using System.Collections;
    using System.Collections.Concurrent;
    using System.Collections.Generic;

    /// <summary>
    /// A set that several threads can add to and read at once.
    /// </summary>
    public sealed class ConcurrentHashSet<T> : IEnumerable<T>
    {
        private readonly ConcurrentDictionary<T, byte> items;

        public ConcurrentHashSet()
        {
            this.items = new ConcurrentDictionary<T, byte>();
        }

        public ConcurrentHashSet(IEqualityComparer<T> comparer)
        {
            this.items = new ConcurrentDictionary<T, byte>(comparer);
        }

        public int Count => this.items.Count;

        public bool Add(T item) => this.items.TryAdd(item, 0);

        public bool Contains(T item) => this.items.ContainsKey(item);

        public bool Remove(T item) => this.items.TryRemove(item, out _);

        public void Clear() => this.items.Clear();

        /// <summary>
        /// Enumerates the snapshot of keys that the Keys property returns, not a live view.
        /// </summary>
        public IEnumerator<T> GetEnumerator() => this.items.Keys.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => this.GetEnumerator();
    }
}
