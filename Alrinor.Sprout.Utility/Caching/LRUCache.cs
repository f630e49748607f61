/*
 * Keeps at most capacity key-value pairs. A dictionary finds each pair's node in a linked list
 * that runs from most recently used at the front to least recently used at the back, so lookups,
 * moves and evictions take constant time. Every member locks the list, which keeps the two
 * structures in step.
 */
namespace Alrinor.Sprout.Utility.Caching
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A thread-safe cache of a fixed number of entries; adding to a full cache drops the entry
    /// used least recently.
    /// </summary>
    public sealed class LRUCache<TKey, TValue>
    {
        private readonly int capacity;
        /// <summary>
        /// Maps each key to its node in order; the two always hold exactly the same keys.
        /// </summary>
        private readonly Dictionary<TKey, LinkedListNode<KeyValuePair<TKey, TValue>>> entries;
        private readonly LinkedList<KeyValuePair<TKey, TValue>> order = new LinkedList<KeyValuePair<TKey, TValue>>();

        public LRUCache(int capacity)
        {
            if (capacity <= 0)
                throw new ArgumentOutOfRangeException("capacity");
            this.capacity = capacity;
            this.entries = new Dictionary<TKey, LinkedListNode<KeyValuePair<TKey, TValue>>>(capacity);
        }

        /// <summary>
        /// Looks the key up and marks it as the most recently used.
        /// </summary>
        public bool TryGetValue(TKey key, out TValue value)
        {
            lock (this.order)
            {
                LinkedListNode<KeyValuePair<TKey, TValue>> node;
                if (this.entries.TryGetValue(key, out node))
                {
                    // Moving the found node to the front makes it the last candidate for eviction,
                    // so a successful read also changes the cache's state.
                    this.order.Remove(node);
                    this.order.AddFirst(node);
                    value = node.Value.Value;
                    return true;
                }
            }

            value = default(TValue);
            return false;
        }

        /// <summary>
        /// Adds the entry unless the key is already cached.
        /// </summary>
        public bool TryAdd(TKey key, TValue value)
        {
            lock (this.order)
            {
                // A key that is already present keeps its old value and its place; TryAdd neither
                // replaces nor refreshes it.
                if (this.entries.ContainsKey(key))
                    return false;
                // With capacity 2, adding A and then B leaves the order B, A, so adding C drops A
                // from the back before C goes in at the front.
                if (this.entries.Count >= this.capacity)
                {
                    var last = this.order.Last;
                    this.order.RemoveLast();
                    this.entries.Remove(last.Value.Key);
                }

                this.entries.Add(key, this.order.AddFirst(new KeyValuePair<TKey, TValue>(key, value)));
                return true;
            }
        }

        public bool Remove(TKey key)
        {
            lock (this.order)
            {
                LinkedListNode<KeyValuePair<TKey, TValue>> node;
                if (!this.entries.TryGetValue(key, out node))
                    return false;
                this.order.Remove(node);
                return this.entries.Remove(key);
            }
        }

        public void Clear()
        {
            lock (this.order)
            {
                this.entries.Clear();
                this.order.Clear();
            }
        }
    }
}
