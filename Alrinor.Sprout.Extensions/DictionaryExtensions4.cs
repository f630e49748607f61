using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Extensions
{
    public static partial class DictionaryExtensions
    {
        /// <summary>
        /// Adds the item to the set under the key, creating the set by the factory on the key's
        /// first use; the item may be of a type derived from the set's element type.
        /// </summary>
        public static void Add<TKey, TElement>(
            this IDictionary<TKey, ISet<TElement>> dictionary,
            TKey key,
            Func<TKey, ISet<TElement>> factory,
            TElement item)
        {
            dictionary.GetOrAdd(key, factory).Add(item);
        }

        /// <summary>As above, with a factory that does not take the key.</summary>
        public static void Add<TKey, TElement>(
            this IDictionary<TKey, ISet<TElement>> dictionary,
            TKey key,
            Func<ISet<TElement>> factory,
            TElement item)
        {
            dictionary.GetOrAdd(key, _ => factory()).Add(item);
        }
    }
}
