using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Cache;
using Alrinor.Sprout.Utility.Collections;

namespace Alrinor.Sprout.Workspace.Cache
{
    [Serializable]
    internal sealed class LookupCacheRule<TKey, TValue> : LookupCacheRuleBase<TKey, TValue>
        where TKey : class, IMetadataProvider
        where TValue : class, IEntity
    {
        /// <summary>
        /// Delegates are not serialized; after deserialization they are null and CreateLookup fails
        /// its preconditions.
        /// </summary>
        [NonSerialized]
        private readonly Func<TValue, TKey> keySelector;
        [NonSerialized]
        private readonly Func<IEnumerable<KeyValuePair<TKey, TValue>>> keyValueProvider;
        [NonSerialized]
        private readonly Func<IEnumerable<TValue>> provider;
        [NonSerialized]
        private readonly Func<TValue, TValue, TValue> valueSelector;

        public LookupCacheRule(QueryCache queryCache, Func<IEnumerable<TValue>> provider, Func<TValue, TKey> keySelector)
            : this(queryCache, provider, keySelector, null)
        {
        }

        /// <param name="valueSelector">Picks the value kept when two values have the same key.</param>
        public LookupCacheRule(QueryCache queryCache, Func<IEnumerable<TValue>> provider, Func<TValue, TKey> keySelector, Func<TValue, TValue, TValue> valueSelector)
            : base(queryCache, EntityIdComparer<TKey>.Instance)
        {
            this.provider = provider;
            this.keySelector = keySelector;
            this.valueSelector = valueSelector;
        }

        public LookupCacheRule(QueryCache queryCache, Func<IEnumerable<KeyValuePair<TKey, TValue>>> keyValueProvider, Func<Type[], bool> clearPredicate = null, IEqualityComparer<TKey> keyComparer = null)
            : base(queryCache, keyComparer ?? EntityIdComparer<TKey>.Instance, clearPredicate)
        {
            this.keyValueProvider = keyValueProvider;
        }

        /// <summary><typeparam name="TKey"> The type of dictionary keys.</typeparam>
        ///     <typeparam name="TValue"> The type of dictionary values.</typeparam>
        ///     Factory method to create dictionary.
        /// </summary>
        /// <returns> The dictionary.</returns>
        protected override IDictionary<TKey, TValue> CreateLookup()
        {
            #region [Preconditions]

            Debug.Assert(this.provider != null || this.keyValueProvider != null);
            Debug.Assert(this.keySelector != null || this.keyValueProvider != null);

            #endregion

            Dictionary<TKey, TValue> result = this.InstantiateLookup();

            // Key/value pairs take priority. Dictionary.Add throws on a duplicate key unless
            // valueSelector is set, which merges duplicates; items with null keys are skipped.
            if (this.keyValueProvider != null)
            {
                foreach (KeyValuePair<TKey, TValue> pair in this.keyValueProvider())
                {
                    result.Add(pair.Key, pair.Value);
                }
            }
            else if (this.valueSelector != null)
            {
                foreach (var item in this.provider())
                {
                    var key = this.keySelector(item);

                    if (key != null)
                    {
                        result.AddOrUpdate(key, item, valueSelector);
                    }
                }
            }
            else
            {
                foreach (var item in this.provider())
                {
                    var key = this.keySelector(item);

                    if (key != null)
                    {
                        result.Add(key, item);
                    }
                }
            }

            return result;
        }
    }
}
