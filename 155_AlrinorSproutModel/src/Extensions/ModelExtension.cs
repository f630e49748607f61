/*
 * Adds to a dictionary or collection after throwing ArgumentNullException for a null value. The
 * key is not checked here.
 */
using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Model.Extensions
{
    /// <summary>
    /// Adds that refuse a null value; duplicates follow the target collection's own rules.
    /// </summary>
    public static class ModelExtension
    {
        public static void AddChecked<TKey, T, TValue>(this IDictionary<TKey, T> dictionary, TKey key, TValue value)
            where TValue : T
        {
            // For a non-nullable value type, value == null is always false, so nothing is thrown.
            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }

            dictionary.Add(key, value);
        }

        public static void AddChecked<T>(this ICollection<T> collection, T value)
        {
            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }

            collection.Add(value);
        }
    }
}
