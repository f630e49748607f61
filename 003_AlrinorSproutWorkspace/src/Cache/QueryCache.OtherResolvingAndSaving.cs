using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Workspace.Cache
{
    using System.Diagnostics;
    using System.Linq;
    using Dom;
    using Dom.Cache;
    using Model;
    using Model.Cache;
    using Persistence.Contracts;
    using Utility.Collections;

    /// <summary>Concrete implementation of the query cache subsystem.</summary>
    public sealed partial class QueryCache : IQueryCache, IObjectReferenceResolver
    {
        /// <summary> Resolves the provided object reference to an object hold by this query cache. </summary>
        /// <typeparam name="T"> The result type of the resolved object reference. </typeparam>
        /// <param name="objectReference"> The object reference to resolve. </param>
        /// <returns> Resolved reference. </returns>
        public T Find<T>(IObjectReference objectReference) where T : Model.Identifyable
        {
            #region [Argument Check]

            Verify.IsNotNull(objectReference, nameof(objectReference));

            #endregion

            // The cast throws InvalidCastException when the resolved object is not a T, and yields
            // null when nothing was resolved.
            return (T)(this as IObjectReferenceResolver).Find(objectReference);
        }

        /// <summary> Resolves the provided object references to object hold by this query cache. </summary>
        /// <typeparam name="T"> The result type of the resolved object references. </typeparam>
        /// <param name="objectReferences"> The object references to resolve. </param>
        /// <returns> Resolved references. </returns>
        public IEnumerable<T> Find<T>(IEnumerable<IObjectReference> objectReferences) where T : Model.Identifyable
        {
            // A null sequence yields an empty result instead of throwing.
            if (objectReferences != null)
            {
                foreach (var objectReference in objectReferences)
                {
                    // Enumeration is lazy: each reference is resolved only when the caller
                    // iterates, so a failing reference throws at that point, not at the call.
                    yield return (this as IObjectReferenceResolver).Find<T>(objectReference);
                }
            }
        }

        /// <summary> Provides all entities referenced by the provided object references. </summary>
        /// <typeparam name="TIdentity"> The entity type to query. </typeparam>
        /// <typeparam name="TPredicate"> The type of the desired entities. </typeparam>
        /// <param name="identityQuery"> Query for reference entities. </param>
        /// <param name="predicateQuery"> Query for additional entities. </param>
        /// <param name="objectReferences"> The object references to query. </param>
        /// <returns> Collection of matching entities. </returns>
        public IEntityCollection<TPredicate> Provide<TIdentity, TPredicate>(
            EntityQueryBase<TIdentity> identityQuery,
            EntityQueryBase<TPredicate> predicateQuery,
            IEnumerable<IObjectReference> objectReferences)
            where TIdentity : Entity where TPredicate : Entity
        {
            #region [Argument Check]

            Verify.IsNotNull(identityQuery, nameof(identityQuery));
            Verify.IsNotNull(predicateQuery, nameof(predicateQuery));
            Verify.IsNotNull(objectReferences, nameof(objectReferences));

            #endregion

            IEntityCollection<TPredicate> result = null;

            // With no ruled collections the result stays null rather than an empty collection, so
            // callers must handle null.
            if (this.ruledCollections != null)
            {
                // When both queries share their generic entity type, the identity query already
                // covers the referenced entities, so the explicit references are not resolved;
                // otherwise the union adds entities found through the references, and the
                // predicate filters both sources.
                if (identityQuery.GetType().GetGenericArguments()[0] == predicateQuery.GetType().GetGenericArguments()[0])
                {
                    result = this.Provide(Enumerable.Where(Enumerable.OfType<TPredicate>(this.Provide(identityQuery)), predicateQuery.Predicate.Compile()));
                }
                else
                {
                    result = this.Provide(
                        Enumerable.Union(
                            Enumerable.Where(Enumerable.OfType<TPredicate>(this.Provide(identityQuery)), predicateQuery.Predicate.Compile()),
                            Enumerable.Where(Enumerable.OfType<TPredicate>(this.Find<TPredicate>(objectReferences)), predicateQuery.Predicate.Compile())));
                }
            }

            return result;
        }

        /// <summary> Provides all entities of the provided guid.
        /// Note: This method suffers from very bad performance. </summary>
        /// <param name="guidQuery"> Guid query. </param>
        /// <returns> Collection of matching entities.</returns>
        public IEntityCollection<Entity> Provide(EntityGuidQuery guidQuery)
        {
            #region [Argument Check]

            Verify.IsNotNull(guidQuery, nameof(guidQuery));

            #endregion

            string rootTypeName = guidQuery.TargetInfo.RootType.FullName;

            // Reference equality keeps the same instance from being added twice when several rules
            // with the same root type hold it.
            ISet<Entity> result = new EntitySet<Entity>(EntityReferenceEqualityComparer<Entity>.Instance);

            // Root types are matched by full name, not by Type identity, and every matching rule
            // is scanned, so the cost grows with rule count times items.
            foreach (ICacheRule rule in Enumerable.Where(this.ruledCollections, r => string.Equals(r.RootType.FullName, rootTypeName)))
            {
                foreach (Entity entity in rule.GetItems())
                {
                    result.Add(entity);
                }
            }

            return result.ToEntityCollection();
        }

        /// <summary> Instantiates a new entity of the specified type. </summary>
        /// <typeparam name="T"> The type of the entity to be created. </typeparam>
        /// <param name="objectReference"> The unique object reference that shall be used by the instance.</param>
        /// <returns> Newly created entity of type <typeparamref name="T" />.</returns>
        /// <exception cref="System.ArgumentNullException">objectReference;@Provided object reference must not be NIL.</exception>
        /// <exception cref="System.InvalidOperationException"> Rule type unknown.</exception>
        public T Create<T>(IObjectReference objectReference) where T : Entity
        {
            #region [Argument Check]

            Verify.IsNotNull(objectReference, nameof(objectReference));

            #endregion

            // Get appropriate rule
            var query1 = this.GetCollectionCacheRuleBase(typeof(T));

            //// An item may no longer be added directly to the command's target collection.
            //// Now the only to be permissible addition occurs via the data hub by means of
            //// the "data changed" event. The item is made read-only in order to prevent
            //// modifications during the interim between its initial creation and re-delivery

            // In case the rule exists, use it
            if (query1 is IEntityCollection<T> rule)
            {
                // The rule is expected to be an EntityCollection<T>; CreateCouple builds the
                // entity for the given reference.
                return ((EntityCollection<T>)rule).CreateCouple(objectReference);
            }

            // Also reached when no rule exists for T, in which case the message ends with an empty
            // type name.
            throw new InvalidOperationException(StringResources.RuleTypeUnknown +query1?.GetType());
        }

        /// <summary> Provides collection (snapshot) of entitites owned by the query cache for the provided expression.</summary>
        /// <typeparam name="T">Cacheable entity types.</typeparam>
        /// <typeparam name="TBase">Base cacheable entity type.</typeparam>
        /// <param name="predicate">Predicate for filtering entites.</param>
        /// <returns>Snapshot collection of entities.</returns>
        public IEntityCollection<T> Provide<T, TBase>(Expression<Func<T, bool>> predicate)
            where T : Entity, TBase where TBase : Entity
        {
            #region [Argument Check]

            Verify.IsNotNull(predicate, nameof(predicate));

            #endregion

            // A rule is created-aware when an except-update rule for TBase excludes a root type
            // that T can be assigned from.
            var isCreatedAware = this.updateRules.Any(r => r is ExceptUpdateCacheRule<TBase> {  ExceptRootType: { } et } && typeof(T).IsAssignableFrom(et));

            var baseRule = (CollectionCacheRuleBase<TBase>)this.GetCollectionCacheRuleBase(typeof(TBase));

            // Until the base rule is created, such types are served from the typed snapshot of all
            // ruled collections, and the predicate is not applied; afterwards the base rule is
            // filtered by the predicate.
            var query2 = isCreatedAware && !baseRule.IsCreated
                ? this.Provide<T>()
                : Enumerable.Where(Enumerable.OfType<T>(baseRule), predicate.Compile()).ToEntityCollection();

            return query2;
        }

        /// <summary> Provides collection (snapshot) of entitites owned by the query cache for the provided expression.</summary>
        /// <typeparam name="T">Cacheable entity types.</typeparam>
        /// <param name="predicate">Predicate for filtering entites.</param>
        /// <returns>Snapshot collection of entities.</returns>
        public IEntityCollection<T> Provide<T>(Expression<Func<T, bool>> predicate)
            where T : Entity
        {
            #region [Argument Check]

            Verify.IsNotNull(predicate, nameof(predicate));

            #endregion

            // The predicate is compiled on every call, and the result is a new snapshot, so later
            // cache changes do not show in it.
            return Enumerable.Where(this.Provide<T>(), predicate.Compile()).ToEntityCollection();
        }

        /// <summary> Provides collection (snapshot) of entities owned by the query cache for an enumeration of entities.</summary>
        /// <typeparam name="T">Cacheable entity types.</typeparam>
        /// <param name="rule">Collection of entities.</param>
        /// <returns>Snapshot collection of entities.</returns>
        private IEntityCollection<T> Provide<T>(IEnumerable<T> rule) where T : Entity
        {
            #region [Preconditions]

            Debug.Assert(rule != null);

            #endregion

            return Enumerable.ToEntityCollection(rule);
        }

        #region IObjectReferenceResolver 

        IIdentifyable IObjectReferenceResolver.Find(IObjectReference objectReference)
        {
            #region [Preconditions]

            Verify.IsNotNull(objectReference);
            Verify.IsNotNull(objectReference.Root);
            Verify.IsNotNull(objectReference.RootType);

            #endregion

            var query = GetBinding(objectReference);

            // Transformation sets are looked up only when no binding resolves the reference.
            var res = query ?? ProvideTransformationSet(objectReference);

            return res;
        }

        #endregion

        internal void Save(ICatalogOperationUnit unit, ISaveProgress progress)
        {
            // The dirty coordinate systems are copied into an array before saving, so clearing
            // IsDirty in the loop does not alter the sequence being enumerated.
            IEnumerable<CoordinateSystem> s = this.ruledCollections.OfType<ICollectionCacheRule>()
                .Where(r => r.ValueType.IsAssignableFrom(typeof(CoordinateSystem)))
                .SelectMany(r => r.GetItems().Cast<CoordinateSystem>())
                .Where(c => c.IsDirty)
                .ToArray();

            // Progress is reported only when at least one coordinate system is dirty; count is the
            // total and the index advances once per saved item.
            if (s.Count() is var count and > 0)
            {
                if (progress != null)
                {
                    progress.TotalContents = count;
                    progress.CurrentContentIndex = 0;
                }

                foreach (CoordinateSystem cs in s)
                {
                    cs.Save(unit);
                    if (progress != null)
                    {
                        progress.CurrentContentIndex++;
                    }
                    // The dirty flag is cleared only after Save returns; if Save throws, this item
                    // and the rest stay dirty.
                    cs.IsDirty = false;

                }
            }

            // The transformation set is resolved by a reference built from the dataset creation
            // value and a fixed identifier; a missing or non-dirty set is skipped.
            ITransformationSet transformationSet = this.Find<TransformationSet>(new ObjectReference(unit.Dataset.Configuration.Creation,
                LtaDatasetIdentifiers.TransformationSet));

            if (transformationSet is TransformationSet ts && ts.IsDirty)
            {
                // Local file names must be set before the set is saved with the same unit.
                ts.EstablishLocalFilenames(unit);

                ts.Save(unit);

                ts.IsDirty = false;

            }
        }

        public void UpdateDataChanged(
            IEnumerable<Entity> createdEntities,
            IEnumerable<Entity> updatedEntities,
            IEnumerable<Entity> deletedEntities,
            Type objectType)
        {
            // Created, updated and deleted entities are grouped by runtime type; updated entities
            // also go to dataChangedCollectionRules.
            var collectionList = CreateDictionaryByEntityType(createdEntities, updatedEntities, deletedEntities);

            // Collection rules must get the changes before the update rules run.
            FillCollectionRules(collectionList, objectType?.AssemblyQualifiedName);

            this.UpdateDataChangedCollectionRules(collectionList, objectType?.AssemblyQualifiedName);
        }

        private Dictionary<Type, ChunkedCollection<Entity>> CreateDictionaryByEntityType(IEnumerable<Entity> createdEntities, IEnumerable<Entity> updatedEntities, IEnumerable<Entity> deletedEntities)
        {
            var collectionList = new Dictionary<Type, ChunkedCollection<Entity>>();

            // The three sequences are processed concurrently, so every write to a shared
            // dictionary is done under a lock.
            var addTask = Utility.Chunk.Process(
                createdEntities,
                e => AddToDictionary(e));

            var updateTask = Utility.Chunk.Process(
                updatedEntities,
                EntityAppend);

            var removeTask = Utility.Chunk.Process(
                deletedEntities,
                e => AddToDictionary(e));

            // All three tasks finish before the dictionary is returned, so callers never see a
            // half-filled map.
            addTask.Wait();
            updateTask.Wait();
            removeTask.Wait();

            return collectionList;

            void AddToDictionary(Entity e)
            {
                void ActualMethod()
                {
                    lock (collectionList)
                    {
                        var list = collectionList.GetOrAdd(e.GetType(), _ => new ChunkedCollection<Entity>());
                        list.Add(e);
                        // Each grouped entity is made read-only while the dictionary lock is held.
                        e.MakeReadOnly();
                    }
                }

                ActualMethod();
            }
        }

        private void FillCollectionRules(IDictionary<Type, ChunkedCollection<Entity>> collectionList, string objectType)
        {
            Utility.Chunk.Process(
                this.ruledCollections,
                r =>
                {
                    // An exact type match is passed on directly. Otherwise an Entity-derived rule
                    // gets the entities of all its subtypes, or an empty collection when there are
                    // none.
                    if (collectionList.ContainsKey(r.ValueType))
                    {
                        r.OnDataChanged(collectionList[r.ValueType], objectType);
                        return;
                    }

                    if (r.ValueType.IsSubclassOf(typeof(Entity)))
                    {
                        var tempList = new ChunkedCollection<Entity>();
                        foreach ((_, ChunkedCollection<Entity> entities) in Enumerable.Where(collectionList, kv => kv.Key.IsSubclassOf(r.ValueType)))
                        {
                            foreach (var entity in entities)
                            {
                                tempList.Add(entity);
                            }
                        }

                        r.OnDataChanged(tempList, objectType);
                    }
                }).Wait();
        }

        #region Rule Structures

        private void EntityAppend(Entity entity)
        {
            #region [Argument Check]

            Verify.IsNotNull(entity);

            #endregion

            // This lock is needed because updated entities are appended from concurrent chunk
            // tasks.
            lock (this.dataChangedCollectionRules)
            {
                var v = this.dataChangedCollectionRules.GetOrAdd(entity.GetType(), _ => new ChunkedCollection<Entity>());

                v.Add(entity);
            }
        }

        private void UpdateDataChangedCollectionRules(IEnumerable<KeyValuePair<Type, ChunkedCollection<Entity>>> entities, string objectType)
        {
            #region [Argument Check]

            Verify.IsNotNull(entities);

            #endregion

            foreach ((var type, var entity) in entities)
            {
                foreach (var uRule in this.updateRules ?? Enumerable.Empty<ICacheRule>())
                {
                    // Order matters: the most specific rule types are matched first. A rule of any
                    // other type throws.
                    var v = uRule switch
                    {
                        ExceptUpdateCacheRule<Entity> except => except.GetItems(entity, type),
                        ExceptUpdateCacheRuleBase exceptBase => exceptBase.GetItems(entity, type),
                        IExceptUpdateCacheRule common => common.GetItems(entity, type),
                        _ => throw new ArgumentOutOfRangeException()
                    };

                    switch (v)
                    {
                        // Items from a PostExceptionRule are discarded even though GetItems has
                        // already run.
                        case var unused when uRule is PostExceptionRule:
                            continue;
                        case Entity obj:
                            ProcessEntity(obj);
                            break;
                        case IEnumerable<Entity> list:

                            foreach (var e in list)
                            {
                                // don't know why it should not contain e here
                                if (this.dataChangedCollectionRules.ContainsKey(e.GetType()) == false || this.dataChangedCollectionRules[e.GetType()].Contains(e))
                                {
                                    continue;
                                }

                                this.dataChangedCollectionRules[e.GetType()].Add(e);
                            }

                            break;
                        default: break;
                    }
                }

                // update entities
                this.ruledCollections
                    .OfType<ICollectionCacheRule>()
                    .Where(r => uRuleIsFulfilled(r))
                    .Apply(r => r.OnDataChanged(entity, objectType));

                // A rule matches when its value type derives from the changed type, or when it is
                // a base type whose name ends in "BaseInfo".
                bool uRuleIsFulfilled(ICollectionCacheRule r)
                    => type.IsAssignableFrom(r.ValueType) || (type.IsSubclassOf(r.ValueType) && r.ValueType.Name.EndsWith("BaseInfo"));
            }

            return;

            void ProcessEntity(Entity obj)
            {
                #region [Preconditions]

                Debug.Assert(obj != null);

                #endregion

                // don't know why it should not contain obj here
                if (this.dataChangedCollectionRules.ContainsKey(obj.GetType()) == false || this.dataChangedCollectionRules[obj.GetType()].Contains(obj))
                {
                    return;
                }

                this.dataChangedCollectionRules[obj.GetType()].Add(obj);
            }
        }

        #endregion
    }
}
