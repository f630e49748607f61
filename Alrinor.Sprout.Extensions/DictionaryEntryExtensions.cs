namespace Alrinor.Sprout.Extensions
{
    using System.Collections.Generic;

    /// <summary>
    /// Extension methods for looking at single dictionary entries.
    /// </summary>
    public static class DictionaryEntryExtensions
    {
        /// <summary>
        /// True when the dictionary holds the key and the value stored under it equals the given
        /// value.
        /// </summary>
        public static bool Contains<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue value)
        {
            TValue stored;
            return dictionary.TryGetValue(key, out stored) && Equals(stored, value);
        }
    }
}
