/*
 * Lazily built, read-only cached collection of one entity type, exposed through lookups by id and
 * the ICollection and ICollectionCacheRule interfaces. The collection sits in a Lazy that is
 * created on first access and swapped for a fresh Lazy on Clear or Refresh, so the next read
 * rebuilds it through CreateCollection. A second Lazy holds the entity types whose changes should
 * invalidate the cache. The default clear predicate matches changed types against that set, and
 * AddRelatedTypes can widen it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Cache;

namespace Alrinor.Sprout.Workspace.Cache
{
    [Serializable]
    internal abstract partial class CollectionCacheRuleBase<TValue> : CacheRuleBase, ICollectionCacheRule<TValue>, ICollectionCacheRule
        where TValue : class, IEntity
    {
        /// <summary>
        /// Replaced rather than reset on each clear; IsCreated reads its IsValueCreated flag.
        /// </summary>
        private Lazy<IEntityCollection<TValue>> collection;
        private Lazy<HashSet<Type>> flattenTypes;

        protected abstract IEntityCollection<TValue> CreateCollection();

        protected CollectionCacheRuleBase(QueryCache queryCache) : this(queryCache, null) { }

        protected CollectionCacheRuleBase(QueryCache queryCache, Func<Type[], bool> clearPredicate) : base(queryCache, clearPredicate)
        {
            this.flattenTypes = new Lazy<HashSet<Type>>(
                () =>
                {
                    var types = new HashSet<Type>
                    {
                        typeof(TValue)
                    };
                    types.AddRange(TypeMetadataProvider.Instance.GetFlattenEntityTypesForType(typeof(TValue)));
                    return types;
                });

            // The base constructor has already stored the null predicate; this swaps in the
            // type-matching default.
            if (clearPredicate == null)
                this.ClearPredicate = this.DefaultClearPredicate;

            this.collection = new Lazy<IEntityCollection<TValue>>(
                () => this.CreateCollection());
        }

        /// <summary>
        /// Forces the collection to be built before the object is written out.
        /// </summary>
        [System.Runtime.Serialization.OnSerializing]
        private void OnSerializingMethod(System.Runtime.Serialization.StreamingContext context)
        {
            if (this.collection != null)
                _ = this.collection.Value;
        }

        public override bool IsCreated
        {
            get { return this.collection.IsValueCreated; }
        }

        /// <summary>
        /// Drops the cached data by installing a new unevaluated Lazy; IsCreated turns false until
        /// the next read rebuilds it.
        /// </summary>
        public override void Clear()
        {
            this.collection = new Lazy<IEntityCollection<TValue>>(
                () => this.CreateCollection());

        }

        /// <summary>
        /// When nothing has been built there is nothing to drop, so this returns false without
        /// running the predicate or checking changedTypes for null.
        /// </summary>
        public override bool Clear(params System.Type[] changedTypes)
        {
            if (!this.IsCreated)
                return false;

            return base.Clear(changedTypes);
        }

        public bool Contains(string id)
        {
            return this.collection.Value.Contains(id);
        }

        public TValue Find(string id)
        {
            return this.collection.Value.Find(id);
        }

        public IList<TValue> FindMany(ISet<string> ids)
        {
            return this.collection.Value.FindMany(ids);
        }

        public override void Preload()
        {
            _ = this.collection.Value;
        }

        internal void AddRelatedTypes(params Type[] relatedTypes)
        {
            if (relatedTypes is null)
                return;

            // The old Lazy is captured so the new set starts from its contents; repeated calls
            // stack, each adding its types to the ones before.
            var previousFlattenTypes = this.flattenTypes;
            this.flattenTypes = new Lazy<HashSet<Type>>(
                () =>
                {
                    var flattenTypes = new HashSet<Type>(previousFlattenTypes.Value);

                    foreach (var type in relatedTypes)
                    {
                        flattenTypes.Add(type);
                        flattenTypes.AddRange(TypeMetadataProvider.Instance.GetFlattenEntityTypesForType(type));
                    }

                    return flattenTypes;
                });
        }

        protected bool DefaultClearPredicate(Type[] types)
        {
            // True when any changed type equals or derives from a tracked type: tracking B and
            // changing D, where D derives from B, gives B.IsAssignableFrom(D) true and the cache
            // is cleared.
            return types.Any(t => flattenTypes.Value.Any(ft => ft.IsAssignableFrom(t)));
        }

        #region ICollectionCacheRule

        void ICollection<TValue>.Add(TValue item)
        {
            throw new NotSupportedException("This operation is not supported for collection cache rules.");
        }

        /// <summary>
        /// Only discards the cached data; the entities in their source are untouched.
        /// </summary>
        void ICollection<TValue>.Clear()
        {
            this.Clear();
        }

        bool ICollection<TValue>.Contains(TValue item)
        {
            return this.collection.Value.Contains(item);
        }

        void ICollection<TValue>.CopyTo(TValue[] array, int arrayIndex)
        {
            this.collection.Value.CopyTo(array, arrayIndex);
        }

        int ICollection<TValue>.Count
        {
            get { return this.collection.Value.Count; }
        }

        bool ICollection<TValue>.IsReadOnly
        {
            get { return true; }
        }

        bool ICollection<TValue>.Remove(TValue item)
        {
            throw new NotSupportedException("This operation is not supported for collection cache rules.");
        }

        /// <summary>
        /// Returns an empty sequence rather than forcing the collection to be built.
        /// </summary>
        IEnumerable<IEntity> ICollectionCacheRule.Entities
        {
            get
            {
                if (!this.collection.IsValueCreated)
                    return Enumerable.Empty<IEntity>();

                return this.collection.Value;
            }
        }

        /// <summary>
        /// The three change lists are ignored; any refresh discards the whole collection.
        /// </summary>
        void ICollectionCacheRule.Refresh(IEnumerable<IEntity> newEntities, IEnumerable<IEntity> modifiedEntities, IEnumerable<IEntity> removedEntities)
        {
            this.Clear();
        }

        Type ICollectionCacheRule.ValueType
        {
            get { return typeof(TValue); }
        }

        IEntity ICollectionCacheRule.Find(string id)
        {
            return this.Find(id);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.collection.Value.GetEnumerator();
        }

        IEnumerator<TValue> IEnumerable<TValue>.GetEnumerator()
        {
            return this.collection.Value.GetEnumerator();
        }

        #endregion
    }
}
