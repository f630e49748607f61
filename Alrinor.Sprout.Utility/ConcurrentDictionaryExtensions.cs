namespace Alrinor.Sprout.Utility
{
    using System.Collections.Concurrent;
    using System.Collections.Generic;

    public static class ConcurrentDictionaryExtensions
    {
        /// <summary>
        /// The dictionary's own Add: a key already there throws.
        /// </summary>
        public static void Add<TKey, TValue>(this ConcurrentDictionary<TKey, TValue> dictionary, TKey key, TValue value)
        {
            ((IDictionary<TKey, TValue>)dictionary).Add(key, value);
        }
    }
}
