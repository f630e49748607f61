namespace Alrinor.Sprout.Extensions
{
    using System.Collections.Generic;

    public static partial class DictionaryExtensions
    {
        /// <summary>
        /// Stores the value under the key, replacing any value stored there.
        /// </summary>
        public static void AddOrUpdate<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue value)
        {
            dictionary[key] = value;
        }
    }
}
