/*
 * Builds a one-to-many index from key objects to the entities that refer to them, for use by the
 * query cache. A constructor stores a provider of all values and either a single key selector or a
 * multi-key provider. CreateLookup, an override of the base class, runs the provider, asks each
 * value for its key or keys, and files the value under every accepted key. Key equality comes from
 * the comparer handed to the base, which is EntityIdComparer when the caller passes none.
 */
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
    internal sealed class MultiLookupCacheRule<TKey, TValue> : MultiLookupCacheRuleBase<TKey, TValue>
        where TKey : class, IMetadataProvider
        where TValue : Entity
    {
        /// <summary>
        /// Records whether the caller left keyComparer null; it survives serialization, unlike the
        /// delegates below, and decides in CreateLookup whether non-entity keys are skipped.
        /// </summary>
        private readonly bool isDefaultComparer;
        [NonSerialized]
        private readonly Func<TValue, TKey> keySelector;
        [NonSerialized]
        private readonly Func<TValue, IEnumerable<TKey>> keyProvider;
        [NonSerialized]
        private readonly Func<IEnumerable<TValue>> provider;

        /// <summary>
        /// Single-key form: keyProvider stays null, and that makes CreateLookup take the
        /// keySelector branch.
        /// </summary>
        public MultiLookupCacheRule(QueryCache queryCache, Func<IEnumerable<TValue>> provider, Func<TValue, TKey> keySelector, IEqualityComparer<TKey> keyComparer = null)
            : base(queryCache, keyComparer ?? EntityIdComparer<TKey>.Instance)
        {
            this.isDefaultComparer = keyComparer == null;
            this.provider = provider;
            this.keySelector = keySelector;
        }

        /// <summary>
        /// Multi-key form: keySelector stays null, so CreateLookup takes the keyProvider branch.
        /// </summary>
        public MultiLookupCacheRule(QueryCache queryCache, Func<IEnumerable<TValue>> provider, Func<TValue, IEnumerable<TKey>> keyProvider, IEqualityComparer<TKey> keyComparer = null)
            : base(queryCache, keyComparer ?? EntityIdComparer<TKey>.Instance)
        {
            this.isDefaultComparer = keyComparer == null;
            this.provider = provider;
            this.keyProvider = keyProvider;
        }

        /// <summary>
        ///     <typeparam name="TKey"> The type of dictionary keys.</typeparam>
        ///     <typeparam name="TValue"> The type of dictionary values.</typeparam>
        ///     Factory method to create dictionary.
        /// </summary>
        /// <returns> The dictionary.</returns>
        protected override IDictionary<TKey, ISet<TValue>> CreateLookup()
        {
            Dictionary<TKey, ISet<TValue>> result = this.InstantiateLookup();

            // A single key selector wins over the multi-key provider; each value may appear under
            // several keys.
            if (keySelector != null)
            {
                foreach (TValue item in this.provider())
                {
                    var key = this.keySelector(item);

                    // A null key files the value nowhere, so an entity with no referenced object
                    // appears in no set.
                    if (key != null)
                    {
                        // With the default comparer only entity keys are indexed; other keys are
                        // dropped, presumably so that only reference-comparable keys are kept.
                        if (!this.isDefaultComparer || key is Entity)
                        {
                            result.Add(key, _ => new EntitySet<TValue>(), item);
                        }
                    }
                }
            }
            else
            {
                foreach (var item in this.provider())
                {
                    // Example: keyProvider yields A, null and B for item x; x is filed under A and
                    // B and the null is skipped. A key repeated for x reaches the same ISet again,
                    // which keeps x once.
                    foreach (var key in this.keyProvider(item))
                    {
                        if (key != null)
                        {
                            if (!this.isDefaultComparer || key is Entity)
                            {
                                result.Add(key, _ => new EntitySet<TValue>(), item);
                            }
                        }
                    }
                }
            }

            return result;
        }
    }
}
