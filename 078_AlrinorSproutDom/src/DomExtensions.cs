/*
 * Groups or converts sequences into the model's EntityDictionary and EntitySet collections. The
 * two ToEntitiesDictionary overloads walk the input once. Each time a key appears for the first
 * time they create an empty EntitySet for it, then add each item, or the value selected from it,
 * to the set for its key. The ToEntityDictionary and ToEntitySet overloads pass their arguments
 * unchanged to MetadataProviderExtensions in the model namespace, so their behaviour on duplicates
 * or null keys is decided there.
 */
using Alrinor.Sprout.Model;
using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Dom
{
    public static class DomExtensions
    {
        /// <summary>
        /// Groups items by the key the selector returns. For example, items a, b and c with keys
        /// K1, K2 and K1 give K1 mapped to a set holding a and c, and K2 mapped to a set holding b.
        /// An empty input yields an empty dictionary.
        /// </summary>
        public static EntityDictionary<TKey, EntitySet<TValue>> ToEntitiesDictionary<TKey, TValue>(this IEnumerable<TValue> enumerable, Func<TValue, TKey> keySelector)
            where TKey : class, IMetadataProvider
            where TValue : class, IMetadataProvider
        {
            var result = new EntityDictionary<TKey, EntitySet<TValue>>();
            foreach (var item in enumerable)
            {
                var key = keySelector(item);
                // Looking the key up first means a set is created only when a key first appears,
                // and later items with that key join the same set.
                if (!result.TryGetValue(key, out var set))
                {
                    // The assignment inside the Add call leaves set pointing at the new set, so
                    // the Add below fills the set that is now stored in the dictionary.
                    result.Add(key, set = CreateEntitySetForKey<TKey, TValue>(key));
                }

                set.Add(item);
            }

            return result;
        }

        /// <summary>
        /// Same grouping, but the keys and the stored values are both projected from a third source
        /// type. Each source item calls keySelector once and valueSelector once, key first.
        /// </summary>
        public static EntityDictionary<TKey, EntitySet<TValue>> ToEntitiesDictionary<T, TKey, TValue>(this IEnumerable<T> enumerable, Func<T, TKey> keySelector, Func<T, TValue> valueSelector)
            where TKey : class, IMetadataProvider
            where TValue : class, IMetadataProvider
        {
            var result = new EntityDictionary<TKey, EntitySet<TValue>>();
            foreach (var item in enumerable)
            {
                var key = keySelector(item);
                if (!result.TryGetValue(key, out var set))
                {
                    result.Add(key, set = CreateEntitySetForSelectedKey<T, TKey, TValue>(key));
                }

                // The projected value, not the source item, is what goes into the set, so TValue
                // may differ entirely from T.
                set.Add(valueSelector(item));
            }

            return result;
        }

        public static EntityDictionary<T> ToEntityDictionary<T>(this IEnumerable<T> enumerable) where T : class, IMetadataProvider
        {
            return Alrinor.Sprout.Model.MetadataProviderExtensions.ToEntityDictionary(enumerable);
        }

        public static EntityDictionary<TKey, TValue> ToEntityDictionary<TKey, TValue>(this IEnumerable<TValue> enumerable, Func<TValue, TKey> keySelector)
       where TKey : class, IMetadataProvider
        {
            return Alrinor.Sprout.Model.MetadataProviderExtensions.ToEntityDictionary(enumerable, keySelector);
        }

        public static EntityDictionary<TKey, TValue> ToEntityDictionary<T, TKey, TValue>(this IEnumerable<T> enumerable, Func<T, TKey> keySelector, Func<T, TValue> valueSelector)
            where TKey : class, IMetadataProvider
        {
            return Alrinor.Sprout.Model.MetadataProviderExtensions.ToEntityDictionary(enumerable, keySelector, valueSelector);
        }

        public static EntitySet<T> ToEntitySet<T>(this IEnumerable<T> enumerable) where T : class, IMetadataProvider
        {
            return Alrinor.Sprout.Model.MetadataProviderExtensions.ToEntitySet(enumerable);
        }

        private static EntitySet<TValue> CreateEntitySetForKey<TKey, TValue>(TKey a) 
            where TKey : class, IMetadataProvider 
            where TValue : class, IMetadataProvider
        {
            return new EntitySet<TValue>();
        }

        private static EntitySet<TValue> CreateEntitySetForSelectedKey<T, TKey, TValue>(TKey a) 
            where TKey : class, IMetadataProvider 
            where TValue : class, IMetadataProvider
        {
            return new EntitySet<TValue>();
        }
    }
}
