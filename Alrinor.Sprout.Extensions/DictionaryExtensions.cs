namespace Alrinor.Sprout.Extensions
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Adding to dictionaries, including dictionaries of collections.
    /// Partial so that other callers' members can be added in files of their own.
    /// </summary>
    public static partial class DictionaryExtensions
    {
        /// <summary>
        /// Adds the pair unless the key is already there; true when it was added.
        /// </summary>
        public static bool TryAdd<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue value)
        {
            if (dictionary == null)
            {
                throw new ArgumentNullException(nameof(dictionary));
            }

            if (dictionary.ContainsKey(key))
            {
                return false;
            }

            dictionary.Add(key, value);
            return true;
        }

        /// <summary>
        /// The value under the key; when there is none, the factory's value, which is added.
        /// </summary>
        public static TValue GetOrAdd<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, Func<TKey, TValue> factory)
        {
            if (dictionary == null)
            {
                throw new ArgumentNullException(nameof(dictionary));
            }

            if (!dictionary.TryGetValue(key, out var value))
            {
                value = factory(key);
                dictionary.Add(key, value);
            }

            return value;
        }

        /// <summary>
        /// Adds the item to the collection under the key, creating the collection by the factory
        /// on the key's first use.
        /// </summary>
        public static void Add<TKey, TCollection, TElement>(
            this IDictionary<TKey, TCollection> dictionary,
            TKey key,
            Func<TKey, TCollection> factory,
            TElement item)
            where TCollection : ICollection<TElement>
        {
            dictionary.GetOrAdd(key, factory).Add(item);
        }
    }
}
