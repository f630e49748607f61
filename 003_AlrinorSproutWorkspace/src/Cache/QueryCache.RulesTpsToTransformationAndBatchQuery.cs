using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Cache;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;

namespace Alrinor.Sprout.Workspace.Cache
{
    /// <summary>
    ///     A cache that optimizes object queries.
    /// </summary>
    public sealed partial class QueryCache : IQueryCache, IObjectReferenceResolver
    {
        /// <summary>
        ///     Gets IDs of <see cref="TPSInstrumentSetup" />s by the IDs of <see cref="ITechnicalPoint" />s managed by the cache in
        ///     already manipulated <see cref="TPSMeasurement" />s.
        /// </summary>
        public IMultiLookupCacheRule<ITechnicalPoint, TPSInstrumentSetup> TPSMeasureForesightTargetToTPSInstrumentSetup
        {
            get { return this.tpsMeasureForesightTargetToTPSInstrumentSetup; }
            private set { this.tpsMeasureForesightTargetToTPSInstrumentSetup = value; }
        }

        /// <summary>
        ///     Gets IDs of all <see cref="TPSMeasurement" />s managed by the cache.
        /// </summary>
        public ICollectionCacheRule<TPSMeasurement> TPSMeasurements
        {
            get { return this.tpsMeasurements; }
        }

        /// <summary>
        ///     Gets IDs of <see cref="TPSTraverseApplication" />s managed by the cache by the IDs of <see cref="TPSMeasurement" />
        ///     s.
        /// </summary>
        public IMultiLookupCacheRule<ITPSMeasurement, TPSTraverseApplication> TPSMeasurementToTPSTraverseApplication
        {
            get { return this.tpsMeasurementToTPSTraverseApplication; }
            private set { this.tpsMeasurementToTPSTraverseApplication = value; }
        }

        /// <summary>
        ///     Gets IDs of <see cref="IApplication" />s managed by the cache by the IDs of <see cref="ITPSReducedMeasurement" />s.
        /// </summary>
        public IMultiLookupCacheRule<ITPSReducedMeasurement, IApplication> TPSReducedMeasurementToApplication
        {
            get { return this.tpsReducedMeasurementToApplication; }
            private set { this.tpsReducedMeasurementToApplication = value; }
        }

        /// <summary>
        ///     Gets IDs of all <see cref="TPSReflector" />s managed by the cache.
        /// </summary>
        public ICollectionCacheRule<TPSReflector> TPSReflectors
        {
            get { return this.tpsReflectors; }
            private set { this.tpsReflectors = value; }
        }

        /// <summary>
        ///     Gets the IDs of the <see cref="TPSMeasurement" />s managed by the cache by the IDs of the <see cref="ITPSReflector" />.
        /// </summary>
        public IMultiLookupCacheRule<ITPSReflector, TPSMeasurement> TPSReflectorToTPSMeasurement
        {
            get { return this.tpsReflectorToTPSMeasurement; }
            private set { this.tpsReflectorToTPSMeasurement = value; }
        }

        /// <summary>
        ///     Gets IDs of <see cref="TPSInstrumentSetup" />s by the IDs of <see cref="ITechnicalPoint" />s managed by the cache in
        ///     already added set of angles.
        /// </summary>
        public IMultiLookupCacheRule<ITechnicalPoint, TPSInstrumentSetup> TPSSetsOfAnglesTargetToTPSInstrumentSetup
        {
            get { return this.tpsSetsOfAnglesTargetToTPSInstrumentSetup; }
            private set { this.tpsSetsOfAnglesTargetToTPSInstrumentSetup = value; }
        }

        /// <summary>
        ///     Gets IDs of <see cref="TPSInstrumentSetup" />s by the IDs of <see cref="ITechnicalPoint" />s managed by the cache.
        /// </summary>
        public IMultiLookupCacheRule<ITechnicalPoint, TPSInstrumentSetup> TPSSetupTargetToTPSInstrumentSetup
        {
            get { return this.tpsSetupTargetToTPSInstrumentSetup; }
            private set { this.tpsSetupTargetToTPSInstrumentSetup = value; }
        }

        /// <summary>
        ///     Gets IDs of all <see cref="TPSTraverseApplication" />s managed by the cache.
        /// </summary>
        public ICollectionCacheRule<TPSTraverseApplication> TPSTraverseApplications
        {
            get { return this.tpsTraverseApplications; }
            private set { this.tpsTraverseApplications = value; }
        }

        /// <summary>
        ///     Gets the IDs of the <see cref="Transformation" /> managed by the cache.
        /// </summary>
        public ICollectionCacheRule<Transformation> Transformations
        {
            get { return this.transformations; }
            private set { this.transformations = value; }
        }

        /// <summary>
        ///     Gets the IDs of the <see cref="TransformationSet" /> managed by the cache.
        /// </summary>
        public ICollectionCacheRule<TransformationSet> TransformationSets
        {
            get { return this.transformationSets; }
            private set { this.transformationSets = value; }
        }

        /// <summary>
        ///     Gets IDs of <see cref="TransformationSet" />s by the IDs of <see cref="Transformation" />s managed by the cache.
        /// </summary>
        public IMultiLookupCacheRule<ITransformation, TransformationSet> TransformationToTransformationSets
        {
            get { return this.transformationToTransformationSets; }
            private set { this.transformationToTransformationSets = value; }
        }

        private IPersistenceCatalog PersistenceCatalog
        {
            // The explicitly supplied catalog; a cache over an operation unit has none, since the
            // unit does not expose its catalog.
            get { return this.catalog; }
        }

        /// <summary>
        ///     Appends entity types of interest to the cache for batch querying.
        /// </summary>
        /// <param name="types">Types of entities.</param>
        public void AppendBatchQueryTypes(params Type[] types)
        {
            if (types == null) throw new ArgumentNullException(nameof(types));
            lock (this.sync)
            {
                this.batchQueryTypes.AddRange(types);
                // A new batch query is prepared only when none has been created yet or the current
                // one has not run; once entities have been loaded, appended types wait for the
                // next Clear.
                if (this.entities == null || !this.entities.IsValueCreated) this.InitializeBatchQuery();
            }
        }

        /// <summary>
        ///     Clears the cache.
        /// </summary>
        public void Clear()
        {
            lock (this.sync)
            {
                foreach (var rule in this.rules)
                {
                    rule.Clear();
                }

                this.InitializeBatchQuery();
            }
        }

        /// <summary>
        ///     Clears the cache for a given type.
        /// </summary>
        /// <param name="types">Types of entities.</param>
        public void Clear(params Type[] types)
        {
            if (types == null) throw new ArgumentNullException(nameof(types));

            lock (this.sync)
            {
                var clearTypes = new HashSet<Type>();

                clearTypes.AddRange(types);

                using (var enumerator = this.rules.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        var rule = enumerator.Current;

                        // Only supplied rules whose supplier or item type is a base of one of the
                        // requested types are considered; every other rule is skipped and keeps
                        // its entries.
                        if (!(rule is CacheRuleBase suppliedRule) || !suppliedRule.ShouldClear(types)) continue;
                        
                        // A collection rule adds its item type to the clear set, so clearing a
                        // derived type also clears the base item type the rule holds.
                        if (rule is ICollectionCacheRule collectionRule) clearTypes.Add(collectionRule.ValueType);

                        else if (rule is ILookupCacheRule lookupRule)
                        {
                            // A lookup rule joins both ends, because entries keyed by the supplier
                            // are as stale as entries of the item type.
                            clearTypes.Add(lookupRule.KeyType);
                            clearTypes.Add(lookupRule.ValueType);
                        }
                    }
                }

                // Computed before the rules are cleared. Only types that took part in the last
                // batch query are queried again, so clearing a type outside the batch starts no
                // new batch.
                var effectiveBatchQueriedTypes = clearTypes.Where(this.batchQueriedTypes.Contains).ToHashSet();

                // The async lambda becomes an async void delegate, so ForEach does not wait for
                // ClearAsync. The lambdas run their synchronous parts in order, but any part after
                // the first real await can still be running after the lock is released.
                clearTypes.ForEach(
                    async type =>
                    {
                        foreach (var rule in this.rules)
                        {
                            rule.Clear(type);
                        }
                    });

                // The batch query is rebuilt only for the cleared types that were batch queried,
                // not for the full set of batch query types.
                this.InitializeBatchQuery(effectiveBatchQueriedTypes);
            }
        }

        /// <summary>
        ///     Clears the cache for a collection of entities.
        /// </summary>
        /// <param name="items">A collection of metadata providers.</param>
        public void Clear(IEnumerable<IMetadataProvider> items)
        {
            if (items == null) throw new ArgumentNullException(nameof(items));
            // Entities are grouped by their item type, and Distinct keeps the array small when
            // many items share a type.
            this.Clear(items.Select(x => x.GetType()).Distinct().ToArray());
        }

        /// <summary>
        ///     Creates snapshot copy of the cache.
        /// </summary>
        /// <param name="entityProvide">Delegate to providing value on loading new item.</param>
        /// <param name="clearTypes">Types to cleared.</param>
        /// <returns>Copy of the cache.</returns>
        public QueryCache CreateSnapshot(Func<Type, IEnumerable<Entity>, IEnumerable<Entity>> entityProvide, Type[] clearTypes)
        {
            // The source is loaded first, so the snapshot copies populated entries rather than an
            // unrun batch query.
            if (!this.IsLoaded) this.TriggerBatchQuery();

            return new QueryCache(this, this.operationUnit, entityProvide, clearTypes);
        }

        /// <summary>
        ///     Sets the entity types for caching of interest.
        /// </summary>
        /// <param name="types">Types of entities.</param>
        public void SetBatchQueryTypes(params Type[] types)
        {
            lock (this.sync)
            {
                // Clearing and appending happen under one hold of the lock, so no other thread can
                // see an empty type list in between. The nested lock in AppendBatchQueryTypes is
                // reentrant.
                this.batchQueryTypes.Clear();
                this.AppendBatchQueryTypes(types);
            }
        }

        /// <summary>
        ///     Triggers the cache to run batch query.
        /// </summary>
        /// <returns>Number of batch queried entity types.</returns>
        public int TriggerBatchQuery()
        {
            // Reading Value runs the lazy batch query on the first call. The result is the number
            // of type buckets loaded, and 0 when no batch query is set up.
            return this.entities == null ? 0 : this.entities.Value.Count;
        }

        private static TechnicalPoint GetTechnicalPointOrder(object x, object y)
        {
            // Returns the point that sorts first, and x when the two compare equal, so the choice
            // does not depend on argument order.
            if (TechnicalPointComparer.Instance.Compare(x, y) <= 0) return (TechnicalPoint)x;

            return (TechnicalPoint)y;
        }

        private static IEnumerable<T> Query<T>(object unit, bool readOnly) where T : Entity
        {
#pragma warning disable HAA0302 // Display class allocation to capture closure.
            // Results are gathered in chunks of 1024 so a large result set is not copied into one
            // growing array.
            var result = new ChunkedCollection<T>(1024);
#pragma warning restore HAA0302 // Display class allocation to capture closure.
            var catalogUnit = (ICatalogOperationUnit)unit;

            // Types the unit does not declare give an empty result instead of a query.
            if (catalogUnit.IsDeclared(typeof(T)))
            {
                var batchTypes = new HashSet<Type> { typeof(T) };

                // Friend types are loaded in the same call. The callback casts every entity to T,
                // so it relies on Get delivering only T instances to it.
                if (FriendQueryTypes.TryGetValue(typeof(T), out var friendTypes)) batchTypes.AddRange(friendTypes);

                catalogUnit.Get<Entity>(batchTypes, x => result.Add((T)x));

            }

            return result;
        }

        private void InitializeBatchQuery()
        {
            // The cache counts as loaded only when there is nothing to batch query.
            this.isLoaded = this.batchQueryTypes.Count == 0;
            this.InitializeBatchQuery(this.batchQueryTypes);
        }

        private void InitializeBatchQuery(HashSet<Type> types)
        {
            if (types.Count > 0)
            {
                var typesToClear = new HashSet<Type>(types);

                foreach (var type in types)
                {
                    if (FriendQueryTypes.TryGetValue(type, out var friendTypes)) typesToClear.AddRange(friendTypes);
                }

                // A batch is created only when at least two types are involved, either the
                // requested types or their friends. A single type with no friends leaves the
                // batch, so its next lookup queries the store instead of the old batch.
                if (typesToClear.Count > 1)
                {
                    this.batchQueriedTypes = typesToClear;
                    // The batch is read on first access, so setting up a batch costs
                    // nothing until TriggerBatchQuery or a lookup reads Value.
                    this.entities = new Lazy<IDictionary<Type, ChunkedCollection<Entity>>>(this.QueryBatch);
                }
                else this.batchQueriedTypes = new HashSet<Type>(this.batchQueriedTypes.Except(typesToClear));
            }
        }

        T IObjectReferenceResolver.Find<T>(IObjectReference objectReference)
        {
            var root = ((IObjectReferenceResolver)this).FindRoot<Identifyable>(objectReference);
            // A null result means either that no root was found or that the leaf could not be
            // resolved inside the root.
            return root != null && objectReference.TryGetLeaf(root, out T entity) ? entity : default;
        }
        
        IEnumerable<T> IObjectReferenceResolver.FindMany<T>(IEnumerable<IObjectReference> objectReferences)
        {
            foreach (var objectReference in objectReferences)
            {
                var entity = ((IObjectReferenceResolver)this).Find<T>(objectReference);

                // References that do not resolve are skipped, so the result can be shorter than
                // the input. Evaluation is deferred until enumeration.
                if (entity != null) yield return entity;
            }
        }
        
        T IObjectReferenceResolver.FindRoot<T>(IObjectReference objectReference)
        {
            // Transient references have no stored identity, so there is nothing to look up.
            if (objectReference is null || objectReference.IsTransient) return default;
            // An exact type match is tried first. Otherwise the first rule whose supplier is the
            // root type is used.
            if (!this.collectionCacheRules.TryGetValue(objectReference.RootType, out var rule)) rule = this.collectionCacheRules.Values.FirstOrDefault(r => r.ValueType == objectReference.RootType);

            var cachedEntity = rule?.Find(objectReference.RootId);
            // A cache hit of the wrong type returns default and does not fall through to the
            // store.
            if (cachedEntity != null) return cachedEntity is T cachedRoot ? cachedRoot : default;
            
            var rootType = objectReference.RootType;
            
            if (!typeof(Entity).IsAssignableFrom(rootType))
            {
                if (typeof(IMetadataProvider).IsAssignableFrom(rootType))
                {
                    // Element types are mapped to their DOM type, which is checked again below
                    // because the mapping can still give a type that is not an Entity.
                    rootType = TypeMetadataProvider.Instance.GetMetadataForType(rootType).DomType;
                }
                else
                    return default;
            }

            if (!typeof(Entity).IsAssignableFrom(rootType)) return default;
            
            // Uses the open operation unit when there is one. Otherwise a short read unit is
            // opened on the catalog and disposed after the lookup.
            if (this.operationUnit != null)
            {
                if (this.operationUnit.Get(rootType, objectReference.RootId) is IEntity unitEntity) return unitEntity is T unitRoot ? unitRoot : default;
            }
            else
            {
                using (var unit = this.catalog.BeginRead())
                {
                    if (unit.Get(rootType, objectReference.RootId) is IEntity readEntity) return readEntity is T readRoot ? readRoot : default;
                }
            }

            return default;
        }
    }
}
