/*
 * Base for lookup cache rules that map each key to a set of values, with a miss answered by an
 * empty set. Both constructors build a lazy set of watched types from TKey, TValue and their
 * flattened entity types. The default clear predicate matches changed types against that set to
 * decide when the lookup must be cleared.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Cache;

using NLog;

namespace Alrinor.Sprout.Workspace.Cache
{

    [Serializable]
    internal abstract class MultiLookupCacheRuleBase<TKey, TValue>
        : LookupCacheRuleBase<TKey, ISet<TValue>>, IMultiLookupCacheRule<TKey, TValue>
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private readonly Lazy<HashSet<Type>> flattenTypes;

        protected MultiLookupCacheRuleBase(QueryCache queryCache,
                                           IEqualityComparer<TKey> keyComparer)
            : base(queryCache, keyComparer)
        {
            this.flattenTypes = new Lazy<HashSet<Type>>(
                () =>
                {
                    var types = new HashSet<Type>
                                {
                                    typeof(TKey), typeof(TValue)
                                };
                    types.AddRange(TypeMetadataProvider.Instance.GetFlattenEntityTypesForType(typeof(TKey)));
                    types.AddRange(TypeMetadataProvider.Instance.GetFlattenEntityTypesForType(typeof(TValue)));
                    return types;
                });

            // Always overrides whatever predicate the base constructor set.
            this.ClearPredicate = this.DefaultMultiClearPredicate;
        }

        protected MultiLookupCacheRuleBase(QueryCache queryCache,
                                           IEqualityComparer<TKey> keyComparer,
                                           Func<Type[], bool> clearPredicate)
            : base(queryCache, keyComparer, clearPredicate)
        {
            this.flattenTypes = new Lazy<HashSet<Type>>(
                () =>
                {
                    var types = new HashSet<Type>
                                {
                                    typeof(TKey), typeof(TValue)
                                };
                    types.AddRange(TypeMetadataProvider.Instance.GetFlattenEntityTypesForType(typeof(TKey)));
                    types.AddRange(TypeMetadataProvider.Instance.GetFlattenEntityTypesForType(typeof(TValue)));
                    return types;
                });

            // A supplied predicate is kept; only a null one is replaced by the default.
            if (clearPredicate == null)
                this.ClearPredicate = this.DefaultMultiClearPredicate;
        }

        /// <summary>
        /// True when any changed type equals or derives from a watched type; for example, a changed
        /// type derived from TValue clears the lookup.
        /// </summary>
        protected bool DefaultMultiClearPredicate(Type[] types)
        {
            return types.Any(t => this.flattenTypes.Value.Any(ft => ft.IsAssignableFrom(t)));
        }

        Type ILookupCacheRule.KeyType
        {
            get { return typeof(TKey); }
        }

        Type ILookupCacheRule.ValueType
        {
            get { return typeof(TValue); }
        }

        protected override ISet<TValue> Get(TKey key)
        {
            // A null key, or a key that is not Identifyable while ExpectIdentifyableKey is set, is
            // logged at debug level and yields a new empty set instead of a lookup.
            if (key == null || (this.ExpectIdentifyableKey && !(key is Identifyable)))
            {
                Logger.Debug(key == null ? "Key is null" : "Key type does not conform to expected type and can't be processed.");
                return new HashSet<TValue>();
            }

            ISet<TValue> value;
            if (!this.TryGetValue(key, out value))
            {
                // A fresh set for each miss, not stored in the lookup, so a caller adding to it
                // changes nothing cached.
                ISet<TValue> emptyValue = new HashSet<TValue>();
                return emptyValue;
            }

            return value;
        }
    }
}
