namespace Alrinor.Sprout.Extensions
{
    using System;
    using System.Collections.Generic;

    public static partial class DictionaryExtensions
    {
        /// <summary>
        /// Adds the value, or sets the key to the merge of its current value and the given one.
        /// </summary>
        public static void AddOrUpdate<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue value, Func<TValue, TValue, TValue> merge)
        {
            dictionary[key] = dictionary.TryGetValue(key, out var current) ? merge(current, value) : value;
        }
    }
}
