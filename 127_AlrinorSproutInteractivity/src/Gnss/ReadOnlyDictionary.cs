/*
 * Wraps a dictionary behind IReadOnlyDictionary and passes every member straight to it, except the
 * indexer, which answers the stored default value for a missing key instead of throwing. The
 * wrapped dictionary is kept by reference, so later changes to it show through this view.
 */
using System.Collections;
using System.Collections.Generic;

namespace Alrinor.Sprout.Interactivity.Gnss
{
    /// <summary>
    /// A read-only view of a dictionary whose indexer answers a default value for keys it does not
    /// hold.
    /// </summary>
    internal sealed class ReadOnlyDictionary<TKey, TValue> : IReadOnlyDictionary<TKey, TValue>
    {
        private readonly IDictionary<TKey, TValue> dictionary;
        private readonly TValue defaultValue;

        public ReadOnlyDictionary(IDictionary<TKey, TValue> dictionary, TValue defaultValue)
        {
            this.dictionary = dictionary;
            this.defaultValue = defaultValue;
        }

        /// <summary>
        /// This never throws for an absent key, so a stored default and a missing key look the same
        /// here; use ContainsKey or TryGetValue to tell them apart.
        /// </summary>
        public TValue this[TKey key] => dictionary.TryGetValue(key, out var value) ? value : defaultValue;

        public int Count => dictionary.Count;

        public IEnumerable<TKey> Keys => dictionary.Keys;

        public IEnumerable<TValue> Values => dictionary.Values;

        public bool ContainsKey(TKey key) => dictionary.ContainsKey(key);

        public bool TryGetValue(TKey key, out TValue value) => dictionary.TryGetValue(key, out value);

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator() => dictionary.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
