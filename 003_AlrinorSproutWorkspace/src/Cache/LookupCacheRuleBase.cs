/*
 * Serves a read-only dictionary whose contents a subclass builds in CreateLookup. The lookup is
 * built lazily on the first read of any dictionary member, and Clear swaps in a fresh, unbuilt
 * Lazy so the next read rebuilds it. Clearing for changed types reaches the base class only once
 * the lookup exists. By default it applies when a changed type can be assigned to TKey, to TValue,
 * or to one of their flattened entity types. Indexer reads return default instead of throwing when
 * the key is null or missing, or is not Identifyable while an identity-based comparer is in use.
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
    internal abstract class LookupCacheRuleBase<TKey, TValue> : CacheRuleBase, ILookupCacheRule<TKey, TValue>
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Holds TKey, TValue and the flattened entity types that TypeMetadataProvider reports for
        /// each; it is computed once, on the first call to DefaultClearPredicate.
        /// </summary>
        private readonly Lazy<HashSet<Type>> flattenTypes;
        private readonly IEqualityComparer<TKey> keyComparer;
        /// <summary>
        /// Not readonly, because Clear replaces the whole Lazy rather than emptying the built
        /// dictionary.
        /// </summary>
        private Lazy<IDictionary<TKey, TValue>> dictionary;
        /// <summary>
        /// Fixed in the constructor from the comparer's type; Get uses it to reject keys that are
        /// not Identifyable.
        /// </summary>
        private readonly bool expectIdentifyableKey;

        protected abstract IDictionary<TKey, TValue> CreateLookup();

        /// <summary>
        /// Delegates with a null predicate, which selects DefaultClearPredicate.
        /// </summary>
        protected LookupCacheRuleBase(QueryCache queryCache, IEqualityComparer<TKey> keyComparer)
            : this(queryCache, keyComparer, null)
        {
            ClearPredicate = this.DefaultClearPredicate;
        }

        protected LookupCacheRuleBase(QueryCache queryCache, IEqualityComparer<TKey> keyComparer,
            Func<Type[], bool> clearPredicate)
            : base(queryCache, clearPredicate)
        {
            this.flattenTypes = new Lazy<HashSet<Type>>(delegate
            {
                var types = new HashSet<Type>();
                {
                    types.Add(typeof(TKey));
                    types.Add(typeof(TValue));
                }
                types.AddRange(TypeMetadataProvider.Instance.GetFlattenEntityTypesForType(typeof(TKey)));
                types.AddRange(TypeMetadataProvider.Instance.GetFlattenEntityTypesForType(typeof(TValue)));
                return types;
            });

            // With no caller-supplied predicate, the rule clears on changes to its own key, value
            // or flattened entity types.
            if (clearPredicate == null)
            {
                ClearPredicate = this.DefaultClearPredicate;
            }
            
            // Passing CreateLookup as a delegate defers the abstract call until the first read,
            // after subclass constructors have finished.
            this.dictionary = new Lazy<IDictionary<TKey, TValue>>(CreateLookup);
            this.keyComparer = keyComparer;
            if (keyComparer != null)
            {
                var comparerType = keyComparer.GetType();
                // Matches both the non-generic comparers (via is) and any closed generic form; for
                // example, an IdentifyableComparer<T> matches through its generic type definition.
                expectIdentifyableKey = keyComparer is IdentifyableComparer || (comparerType.IsGenericType && comparerType.GetGenericTypeDefinition() == typeof(IdentifyableComparer<>)) ||
                    keyComparer is EntityIdComparer || (comparerType.IsGenericType && comparerType.GetGenericTypeDefinition() == typeof(EntityIdComparer<>));
            }
        }

        /// <summary>
        /// Returns false again after Clear until something reads the lookup.
        /// </summary>
        public override bool IsCreated
        {
            get
            {
                return this.dictionary.IsValueCreated;
            }
        }

        public override void Clear()
        {
            this.dictionary = new Lazy<IDictionary<TKey, TValue>>(CreateLookup);
        }

        /// <summary>
        /// An unbuilt lookup holds nothing stale, so it reports false without consulting the
        /// predicate.
        /// </summary>
        public override bool Clear(params Type[] changedTypes)
        {
            if (IsCreated)
            {
                return base.Clear(changedTypes);
            }
            return false;
        }

        /// <summary>
        /// Reading Value forces the lookup to build now instead of on first access.
        /// </summary>
        public override void Preload()
        {
            var d = this.dictionary.Value;
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            return this.dictionary.Value.TryGetValue(key, out value);
        }

        /// <summary>
        /// The view is read-only: Add, Remove and the indexer setter all throw.
        /// </summary>
        void ICollection<KeyValuePair<TKey, TValue>>.Add(KeyValuePair<TKey, TValue> item)
        {
            throw new NotSupportedException("This method is not supported.");
        }

        /// <summary>
        /// Resets the cache, so the next read rebuilds it through CreateLookup.
        /// </summary>
        void ICollection<KeyValuePair<TKey, TValue>>.Clear()
        {
            Clear();
        }

        bool ICollection<KeyValuePair<TKey, TValue>>.Contains(KeyValuePair<TKey, TValue> item)
        {
            return this.dictionary.Value.Contains(item);
        }

        void ICollection<KeyValuePair<TKey, TValue>>.CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
            this.dictionary.Value.CopyTo(array, arrayIndex);
        }

        int ICollection<KeyValuePair<TKey, TValue>>.Count
        {
            get
            {
                return this.dictionary.Value.Count;
            }
        }

        bool ICollection<KeyValuePair<TKey, TValue>>.IsReadOnly
        {
            get
            {
                return true;
            }
        }

        bool ICollection<KeyValuePair<TKey, TValue>>.Remove(KeyValuePair<TKey, TValue> item)
        {
            throw new NotSupportedException("This method is not supported.");
        }

        void IDictionary<TKey, TValue>.Add(TKey key, TValue value)
        {
            throw new NotSupportedException("This method is not supported.");
        }

        bool IDictionary<TKey, TValue>.ContainsKey(TKey key)
        {
            return this.dictionary.Value.ContainsKey(key);
        }

        ICollection<TKey> IDictionary<TKey, TValue>.Keys
        {
            get { return this.dictionary.Value.Keys; }
        }

        bool IDictionary<TKey, TValue>.Remove(TKey key)
        {
            throw new NotSupportedException("This method is not supported.");
        }

        ICollection<TValue> IDictionary<TKey, TValue>.Values
        {
            get { return this.dictionary.Value.Values; }
        }

        TValue IDictionary<TKey, TValue>.this[TKey key]
        {
            // Routed through Get, so a missing key yields default(TValue) instead of
            // KeyNotFoundException.
            get { return this.Get(key); }
            set { throw new NotSupportedException("This method is not supported."); }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.dictionary.Value.GetEnumerator();
        }

        IEnumerator<KeyValuePair<TKey, TValue>> IEnumerable<KeyValuePair<TKey, TValue>>.GetEnumerator()
        {
            return this.dictionary.Value.GetEnumerator();
        }

        #region ILookupCacheRule

        Type ILookupCacheRule.KeyType
        {
            get { return typeof(TKey); }
        }

        Type ILookupCacheRule.ValueType
        {
            get { return typeof(TValue); }
        }

        object ILookupCacheRule.this[object key]
        {
            // The cast throws InvalidCastException when the key is not a TKey.
            get { return this.Get((TKey)key); }
        }

        int ILookupCacheRule.GetCount()
        {
            return this.dictionary.Value.Count;
        }

        System.Collections.IEnumerable ILookupCacheRule.GetKeys()
        {
            return this.dictionary.Value.Keys;
        }

        System.Collections.IEnumerable ILookupCacheRule.GetValues()
        {
            return this.dictionary.Value.Values;
        }

        #endregion

        /// <summary>
        /// Assignability runs from the flattened type to the changed type. For example, if TValue
        /// is a base class, a change to any subclass of it returns true.
        /// </summary>
        protected bool DefaultClearPredicate(Type[] types)
        {
            return types.Any(t => this.flattenTypes.Value.Any(ft => ft.IsAssignableFrom(t)));
        }

        protected bool ExpectIdentifyableKey
        {
            get { return expectIdentifyableKey; }
        }

        /// <summary>
        /// Checks for a null key first, then for a non-Identifyable key under an identity comparer;
        /// both cases are logged at Debug level and return default without building the lookup.
        /// </summary>
        protected virtual TValue Get(TKey key)
        {
            if (key == null || (this.ExpectIdentifyableKey && !(key is Identifyable)))
            {
                Logger.Debug(key == null ? "'key' was null." : "'key' was not Identifyable, but as the Dictionary implementation requires it, a null is returned.");
                return default(TValue);
            }

            TValue value;
            if (TryGetValue(key, out value))
            {
                return value;
            }
            return default(TValue);
        }

        /// <summary>
        /// Helper for subclass CreateLookup implementations that applies the comparer given to the
        /// constructor; a null comparer means default key equality.
        /// </summary>
        protected Dictionary<TKey, TValue> InstantiateLookup()
        {
            return new Dictionary<TKey, TValue>(keyComparer);
        }

        /// <summary>
        /// Forces the lookup to build before serialization, so the serialized Lazy holds the built
        /// dictionary.
        /// </summary>
        [System.Runtime.Serialization.OnSerializing]
        private void OnSerializingMethod(System.Runtime.Serialization.StreamingContext context)
        {
            if (dictionary != null)
            {
                var d = this.dictionary.Value;
            }
        }
    }
}
