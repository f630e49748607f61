using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Cache;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Operations
{
    /// <summary>
    /// Transactional unit of work. Modifies captured state in memory. Implicit JIT loading, explicit storeback.
    /// This class cannot be derived from and is not inherently thread-safe.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public sealed class OperationUnit : ITrackingCatalogOperationUnit, ICloneable
    {
        private readonly QueryCache callerQueryCache;
        private readonly ITrackingCatalogOperationUnit catalogOperationUnit;
        private readonly OperationLiveUpdate liveUpdate;
        private readonly ConcurrentDictionary<Type, PersistenceSettings> persistenceSettings = new ConcurrentDictionary<Type, PersistenceSettings>();
        private readonly List<KeyValuePair<IEntity, bool>> puts = new List<KeyValuePair<IEntity, bool>>();
        private readonly QueryCache queryCache;
        private readonly Lazy<ITransformationSetProvider> transformationSetProvider;
        private readonly CloningContext cloningContext = new CloningContext(EntityAwareEqualityComparer<object>.Instance);
        private readonly OperationMode mode;
        private Action<Operation> triggerOperationProgress;
        private bool deferredPut;
        private bool disposed;

        internal OperationUnit(OperationMode mode, Operation operation, ITrackingCatalogOperationUnit catalogOperationUnit)
        {
            if (operation == null)
            {
                throw new ArgumentNullException("operation");
            }
            if (catalogOperationUnit == null)
            {
                throw new ArgumentNullException("catalogOperationUnit");
            }
            this.catalogOperationUnit = catalogOperationUnit;
            this.mode = mode;
            QueryCache sourceQueryCache = null;
            // The project's cache is reused only if the active project's catalog is the same
            // provider this unit works against; caches of any other catalog are never borrowed.
            if (ProjectPerspective.HasActiveProject && ProjectPerspective.ActiveProject.Catalog.Equals(catalogOperationUnit.OperationUnitProvider))
            {
                sourceQueryCache = ProjectPerspective.ActiveProject.QueryCache;
            }
            callerQueryCache = sourceQueryCache;
            if (callerQueryCache != null)
            {
                // The sum is computed but never read; reading the four collections here happens
                // before the new QueryCache is built on top of this one.
                int count = callerQueryCache.TechnicalPoints.Count + callerQueryCache.Setups.Count + callerQueryCache.Surfaces.Count + callerQueryCache.Images.Count;
            }
            // The unit shares the caller's query cache as its base only when every operation in
            // the flattened tree is a DeleteOperation; otherwise it starts from an empty base so
            // reads do not see the project's cached state.
            QueryCache baseQueryCache = Operation.Flatten(operation).All((o) => o is DeleteOperation) ? callerQueryCache : null;
            // Puts are deferred exactly when the caller's cache is shared, so the shared cache is
            // not changed by writes before Flush; Put() later turns deferral off for good.
            deferredPut = baseQueryCache != null;
            queryCache = new QueryCache(baseQueryCache, catalogOperationUnit);
            // Registers these six types for batch querying on the QueryCache type, not on this
            // instance, so it affects every QueryCache once any unit has been constructed.
            QueryCache.AppendBatchQueryTypes(new[] { typeof(Image), typeof(TechnicalPoint), typeof(SetupEntity), typeof(Surface) });
            // Lazy, so the transformation set provider and its read of TransformationSets happen
            // only if a caller asks for it; Dispose releases it only in that case.
            transformationSetProvider = new Lazy<ITransformationSetProvider>(() => new TransformationSetProvider(queryCache.TransformationSets));
            // Built last because it receives this instance and may rely on the fields set above.
            liveUpdate = new OperationLiveUpdate(operation, this);
        }

        /// <summary>
        /// Gets the caller query cache.
        /// </summary>
        /// <value>
        /// The caller query cache.
        /// </value>
        public QueryCache CallerQueryCache
        {
            get
            {
                ThrowIfDisposed();
                // Falls back to this unit's own cache when no active-project cache matched, so
                // callers never get null here.
                return callerQueryCache ?? queryCache;
            }
        }

        /// <summary>
        /// Gets the changelist.
        /// </summary>
        /// <value>
        /// The changelist.
        /// </value>
        public byte[] Changelist
        {
            get { return catalogOperationUnit.Changelist; }
        }

        /// <summary>
        /// Gets the backingstore.
        /// </summary>
        /// <value>
        /// The backingstore.
        /// </value>
        public ICatalogOperationUnit Inner
        {
            get { return catalogOperationUnit.Inner; }
        }

        internal void ThrowIfCanceled(Operation operation)
        {
            operation.ThrowIfCanceled();
        }

        /// <summary>
        /// Gets the live update.
        /// </summary>
        /// <value>
        /// The live update.
        /// </value>
        public OperationLiveUpdate LiveUpdate
        {
            get
            {
                ThrowIfDisposed();
                return liveUpdate;
            }
        }

        /// <summary>
        /// Gets the modified entities.
        /// </summary>
        /// <value>
        /// The modified entities.
        /// </value>
        public IEnumerable<Entity> ModifiedEntities
        {
            get { return catalogOperationUnit.ModifiedEntities; }
        }

        /// <summary>
        /// Gets the new entities.
        /// </summary>
        /// <value>
        /// The new entities.
        /// </value>
        public IEnumerable<Entity> NewEntities
        {
            get { return catalogOperationUnit.NewEntities; }
        }

        /// <summary>
        /// Gets the new or modified entities.
        /// </summary>
        /// <value>
        /// The new or modified entities.
        /// </value>
        public IEnumerable<Entity> NewOrModifiedEntities
        {
            get { return catalogOperationUnit.NewOrModifiedEntities; }
        }

        /// <summary>
        /// Gets the operation unit provider.
        /// </summary>
        /// <value>
        /// The operation unit provider.
        /// </value>
        public ICatalogOperationUnitProvider OperationUnitProvider
        {
            get { return catalogOperationUnit.OperationUnitProvider; }
        }

        /// <summary>
        /// Gets the query cache.
        /// </summary>
        /// <value>
        /// The query cache.
        /// </value>
        public QueryCache QueryCache
        {
            get
            {
                ThrowIfDisposed();
                return queryCache;
            }
        }

        /// <summary>
        /// Gets the removed entities.
        /// </summary>
        /// <value>
        /// The removed entities.
        /// </value>
        public IEnumerable<Entity> RemovedEntities
        {
            get { return catalogOperationUnit.RemovedEntities; }
        }

        /// <summary>
        /// Gets the transformation set provider.
        /// </summary>
        /// <value>
        /// The transformation set provider.
        /// </value>
        public Lazy<ITransformationSetProvider> TransformationSetProvider
        {
            get
            {
                ThrowIfDisposed();
                return transformationSetProvider;
            }
        }

        #region ICloneable Members

        /// <summary>
        /// Cloning is not supported.
        /// </summary>
        /// <exception cref="System.NotSupportedException">Always.</exception>
        object ICloneable.Clone()
        {
            throw new NotSupportedException();
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        void IDisposable.Dispose()
        {
            if (disposed)
            {
                return;
            }
            // Flush runs before anything is disposed so deferred puts reach the inner unit while
            // it is still usable.
            Flush();
            if (transformationSetProvider != null && transformationSetProvider.IsValueCreated)
            {
                transformationSetProvider.Value.Dispose();
            }
            // The inner unit is disposed before the flag is set; if Flush or either dispose
            // throws, disposed stays false and a later Dispose runs all steps again.
            catalogOperationUnit.Dispose();
            // Only the properties that call ThrowIfDisposed reject use after this; the
            // pass-through members still forward to the disposed inner unit.
            disposed = true;
        }

        #endregion

        #region ICatalogOperationUnit Members

        WeakEvent<EventArgs> ICatalogOperationUnit.Disposing
        {
            get { return ((ICatalogOperationUnit)catalogOperationUnit).Disposing; }
        }

        Action<ICatalogOperationUnit, CatalogOperation, object> ICatalogOperationUnit.Gatherer
        {
            get { return ((ICatalogOperationUnit)catalogOperationUnit).Gatherer; }
            set { ((ICatalogOperationUnit)catalogOperationUnit).Gatherer = value; }
        }

        /// <summary>
        /// Returns whether this instance contains the original entity identified by id.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns></returns>
        public bool ContainsOriginalEntity(string id)
        {
            return catalogOperationUnit.ContainsOriginalEntity(id);
        }

        /// <summary>
        /// Creates the query cache snapshot.
        /// </summary>
        /// <returns>
        /// The created query snapshot.
        /// </returns>
        public QueryCache CreateQueryCacheSnapshot()
        {
            ThrowIfDisposed();
            // Both sets are captured once, so the snapshot reflects changes made up to this call
            // and not later ones.
            EntitySet<Entity> modifiedEntities = NewOrModifiedEntities.ToEntitySet();
            EntitySet<Entity> removedEntities = RemovedEntities.ToEntitySet();
            // For each type t, the snapshot holds the new or modified entities of that type plus
            // the cached entities c that are not removed. The second argument lists the distinct
            // runtime types touched, e.g. two modified Surfaces and one removed Image give {
            // Surface, Image }.
            return queryCache.CreateSnapshot((t, c) => modifiedEntities.Where(t.IsInstanceOfType).Concat(c.Where(e => !removedEntities.Contains(e))).ToEntitySet(), modifiedEntities.Concat(removedEntities).Select(item => item.GetType()).Distinct().ToArray());
        }

        /// <summary>
        /// Executes the changelist.
        /// </summary>
        /// <param name="bytes">The bytes.</param>
        public void ExecuteChangelist(byte[] bytes)
        {
            catalogOperationUnit.ExecuteChangelist(bytes);
        }

        /// <summary>
        /// Flushes any buffered modifications into the referenced CatalogOperation.
        /// </summary>
        public void Flush()
        {
            // Deferred puts are pushed first so the inner flush includes them; this also ends
            // deferral for the rest of the unit's life.
            Put();
            catalogOperationUnit.Flush();
            // Cached persistence settings are dropped so the next LoadPersistenceSettings reads
            // them again from the flushed state.
            persistenceSettings.Clear();
        }

        /// <summary>
        /// Flushes any buffered modifications into the referenced CatalogOperation, clears the current in-memory state.
        /// </summary>
        public void FlushAndClear()
        {
            Flush();
            // Goes through the property, so this throws ObjectDisposedException after disposal,
            // but only after Flush has already run.
            var queryCache = QueryCache;
            if (queryCache != null)
            {
                queryCache.Clear();
            }
            // The clone map is cleared with the cache so later GetWritableClone calls do not hand
            // back clones of objects loaded before the clear.
            ClearCloningContext();
        }

        /// <summary>
        /// Generates a new id.
        /// </summary>
        /// <returns>A new id.</returns>
        string ICatalogOperationUnit.GenerateId()
        {
            return catalogOperationUnit.GenerateId();
        }

        /// <summary>
        /// Loads an entity by type and key from the DomainStore, at ICloneable loaded state.
        /// </summary>
        /// <typeparam name="TEntity">The type of the entity.</typeparam>
        /// <typeparam name="TKey">The type of the key.</typeparam>
        /// <param name="key">The key.</param>
        /// <returns>The desired entity.</returns>
        public TEntity Get<TEntity, TKey>(TKey key)
            where TEntity : class, IEntity
        {
            return catalogOperationUnit.Get<TEntity, TKey>(key);
        }

        /// <summary>
        /// Loads an entity with the given keys from the DomainStore, at ICloneable loaded state.
        /// </summary>
        /// <param name="entityType">Type of the entity.</param>
        /// <param name="key">The keys</param>
        /// <returns>The entity.</returns>
        public object Get(Type entityType, string key)
        {
            return catalogOperationUnit.Get(entityType, key);
        }

        /// <summary>
        /// Loads an entity by query.
        /// </summary>
        /// <typeparam name="TEntity">The type of the entity.</typeparam>
        /// <param name="key">The reference entity - must implement IMetadataProvider.</param>
        /// <returns>The desired entity.</returns>
        public TEntity Get<TEntity>(TEntity key)
            where TEntity : class, IEntity
        {
            return catalogOperationUnit.Get(key);
        }

        /// <summary>
        /// Loads an entity by type query.
        /// </summary>
        /// <typeparam name="TEntity">The type of the entity.</typeparam>
        /// <param name="queryTypes">Types of the entity.</param>
        /// <returns>
        /// The desired entities if exist.
        /// </returns>
        public ICollection<TEntity> Get<TEntity>(params Type[] queryTypes)
            where TEntity : class, IEntity
        {
            return catalogOperationUnit.Get<TEntity>(queryTypes);
        }

        /// <summary>
        /// Loads an entity by type query.
        /// </summary>
        /// <typeparam name="TEntity">The type of the entity.</typeparam>
        /// <param name="queryTypes">Types of the entity.</param>
        /// <returns>
        /// The desired entities if exist.
        /// </returns>
        public ICollection<TEntity> Get<TEntity>(IEnumerable<Type> queryTypes)
            where TEntity : class, IEntity
        {
            return catalogOperationUnit.Get<TEntity>(queryTypes);
        }

        /// <summary>
        /// Gets the specified query types.
        /// </summary>
        /// <typeparam name="TEntity">The type of the entity.</typeparam>
        /// <param name="queryTypes">The query types.</param>
        /// <param name="entitySink">The entity sink.</param>
        public void Get<TEntity>(IEnumerable<Type> queryTypes, Action<TEntity> entitySink) where TEntity : class, IEntity
        {
            catalogOperationUnit.Get<TEntity>(queryTypes, entitySink);
        }

        /// <summary>
        /// Loads an entity based on query typeof(TEntity) from the DomainStore.
        /// </summary>
        /// <typeparam name="TEntity">The type of the entity.</typeparam>
        /// <returns>The desired entity.</returns>
        public ICollection<TEntity> Get<TEntity>()
            where TEntity : class, IEntity
        {
            return catalogOperationUnit.Get<TEntity>();
        }

        /// <summary>
        /// Gets many entities by type query.
        /// </summary>
        /// <typeparam name="TEntity">The type of the entity.</typeparam>
        /// <typeparam name="TKey">The type of the key.</typeparam>
        /// <param name="keys">The keys.</param>
        /// <returns>
        /// The desired entities if exist.
        /// </returns>
        public IEnumerable<TEntity> GetMany<TEntity, TKey>(IEnumerable<TKey> keys)
            where TEntity : class, IEntity
        {
            return catalogOperationUnit.GetMany<TEntity, TKey>(keys);
        }

        /// <summary>
        /// Gets the many.
        /// </summary>
        /// <typeparam name="TEntity">The type of the entity.</typeparam>
        /// <param name="keys">The keys.</param>
        /// <returns></returns>
        public IEnumerable<TEntity> GetMany<TEntity>(IEnumerable<TEntity> keys)
            where TEntity : class, IEntity
        {
            return catalogOperationUnit.GetMany(keys);
        }

        /// <summary>
        /// Gets a clone of the object that is ready for change. Multiple calls to this method for the same object will return the same cloned object.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj">The object.</param>
        /// <returns>
        /// The clone of the object.
        /// </returns>
        public T GetWritableClone<T>(T obj)
            where T : class
        {
            var item = obj as DomainObject;
            if (item == null)
            {
                // Objects that are not DomainObjects are returned unchanged and are never tracked
                // in the cloning context.
                return obj;
            }
            if (item.IsReadOnly)
            {
                // A read-only object always gets a fresh writable clone made through the shared
                // context; this path does not call GetOrAdd itself.
                return (T)(object)item.CreateWritableClone(CloningContext);
            }
            // For a writable object the object itself is registered, so repeated calls return the
            // same instance.
            return (T)CloningContext.CloneMap.GetOrAdd(obj, o =>
                {
                    var entity = o as Entity;
                    if (entity == null)
                    {
                        // Non-entity domain objects are mapped to themselves without walking their
                        // graph.
                        return obj;
                    }
                    // Every other entity reachable from this one is added to the context as well,
                    // so the whole graph counts as already writable; the root itself is skipped
                    // because GetOrAdd adds it.
                    foreach (var dor in DomainObject.FlattenDomainObject<Entity>(true, entity).Where(other => !entity.IsIdentical(other.Value)))
                    {
                        var value = dor.Value;
                        CloningContext.CloneMap.TryAdd(value, value);
                    }
                    return obj;
                });
        }

        /// <summary>
        /// Lists the ids of an entity type.
        /// </summary>
        /// <typeparam name="TEntity">The type of the entity.</typeparam>
        /// <returns>
        /// The ids of this entity type.
        /// </returns>
        public IEnumerable<string> Ids<TEntity>()
            where TEntity : class, IEntity
        {
            return catalogOperationUnit.Ids<TEntity>();
        }

        /// <summary>
        /// Determines whether the specified type is declared in the inner catalog.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>
        ///   <c>true</c> if is declared type; otherwise, <c>false</c>.
        /// </returns>
        public bool IsDeclared(Type type)
        {
            return catalogOperationUnit.IsDeclared(type);
        }

        /// <summary>
        /// Determines whether a persisted entity is marked for removal - this does not imply that the entity was actually persisted.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <returns>
        ///   <c>true</c> if this instance is marked for deletion the specified entity; otherwise, <c>false</c>.
        /// </returns>
        public bool IsRemovedEntity(IMetadataProvider entity)
        {
            return catalogOperationUnit.IsRemovedEntity(entity);
        }

        /// <summary>
        /// Loads the persistence settings by dataset.
        /// </summary>
        /// <returns>The persistence settings.</returns>
        public T LoadPersistenceSettings<T>()
            where T : PersistenceSettings, new()
        {
            // One load per settings type until the next Flush; the factory may run more than once
            // under contention, but only one result is kept.
            return (T)persistenceSettings.GetOrAdd(typeof(T), t => SettingGovernor.LoadPersistenceSettings<T>(this));
        }

        /// <summary>
        /// Returns a clone of the object that is ready for change if such clone exists.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj">The object.</param>
        /// <returns>
        /// The clone of the object, if it exists.
        /// </returns>
        public T PeekWritableClone<T>(T obj)
            where T : class
        {
            if (!(obj is DomainObject))
            {
                return obj;
            }
            object result;
            // Only looks up the map and never creates a clone; without an entry the argument
            // itself comes back.
            if (!CloningContext.CloneMap.TryGetValue(obj, out result))
            {
                return obj;
            }
            return (T)result;
        }

        /// <summary>
        /// Puts an entity to the in-memory OperationUnit - this does not make it persistent.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <param name="overwrite">if set to <c>true</c> [overwrite].</param>
        public void Put<TEntity>(TEntity entity, bool overwrite = false)
            where TEntity : class, IEntity
        {
            if (deferredPut)
            {
                // A clone is stored so later edits to the caller's instance do not change what
                // will be written at Flush.
                puts.Add(new KeyValuePair<IEntity, bool>(entity.Clone(), overwrite));
            }
            else
            {
                catalogOperationUnit.Put(entity, overwrite);
            }
        }

        /// <summary>
        /// Puts entities to the in-memory OperationUnit - after flush this does make it persistent.
        /// </summary>
        /// <typeparam name="TEntity">The type of the entity.</typeparam>
        /// <param name="entities">The entities.</param>
        /// <param name="overwrite"></param>
        /// <exception cref="System.ArgumentNullException">entities is null</exception>
        public void Put<TEntity>(IEnumerable<TEntity> entities, bool overwrite)
            where TEntity : class, IEntity
        {
            if (entities == null)
            {
                throw new ArgumentNullException("entities");
            }
            // The null check comes first, so a null sequence is rejected in both the deferred and
            // the direct mode.
            if (deferredPut)
            {
                // Select is evaluated right away by AddRange, so the clones reflect the entities
                // as they are at this call.
                puts.AddRange(entities.Select(e => new KeyValuePair<IEntity, bool>(e.Clone(), overwrite)));
            }
            else
            {
                catalogOperationUnit.Put(entities, overwrite);
            }
        }

        /// <summary>
        /// Declares an entity by the given type and key for deletion, given it it exists.
        /// This does not actually remove it from the backend.
        /// </summary>
        /// <param name="entityType">The entity type.</param>
        /// <param name="key">The key.</param>
        public void Remove(Type entityType, string key)
        {
            // Pending puts are written before the removal so a remove is never followed by a
            // deferred put of the same entity, which would bring it back.
            Put();
            catalogOperationUnit.Remove(entityType, key);
        }

        /// <summary>
        /// Declares an entity for deletion, given its type and id exist.
        /// This does not actually remove it from the backend.
        /// </summary>
        /// <param name="entity">The entity.</param>
        public void Remove<TEntity>(TEntity entity)
            where TEntity : class, IEntity
        {
            Put();
            catalogOperationUnit.Remove(entity.GetType(), entity.Id);
        }

        /// <summary>
        /// Reverts the OperationUnit's modifications by the given changelist's effect.
        /// </summary>
        /// <param name="bytes">The bytes.</param>
        public void RevertChangelist(byte[] bytes)
        {
            catalogOperationUnit.RevertChangelist(bytes);
        }

        /// <summary>
        /// Puts a model to the backend.
        /// </summary>
        /// <param name="entity"></param>
        public void Update<TEntity>(TEntity entity)
            where TEntity : class, IEntity
        {
            if (deferredPut)
            {
                // Deferred updates are queued as overwriting puts, because Update means replacing
                // the stored entity.
                puts.Add(new KeyValuePair<IEntity, bool>(entity.Clone(), true));
                return;
            }
            catalogOperationUnit.Update(entity);
        }

        bool ICatalogOperationUnit.Any(params Type[] types)
        {
            return catalogOperationUnit.Any(types);
        }

        bool ICatalogOperationUnit.Any(Type type)
        {
            return catalogOperationUnit.Any(type);
        }

        bool ICatalogOperationUnit.Any<TEntity>()
        {
            return catalogOperationUnit.Any<TEntity>();
        }

        #endregion

        #region ITrackingCatalogOperationUnit Members

        bool ITrackingCatalogOperationUnit.IsModifiedEntity(IMetadataProvider entity)
        {
            return catalogOperationUnit.IsModifiedEntity(entity);
        }

        bool ITrackingCatalogOperationUnit.IsNewEntity(IMetadataProvider entity)
        {
            return catalogOperationUnit.IsNewEntity(entity);
        }

        void ITrackingCatalogOperationUnit.Put<TEntity>(IEnumerable<KeyValuePair<TEntity, bool>> entities)
        {
            catalogOperationUnit.Put(entities);
        }

        #endregion

        /// <summary>
        /// Clears the cloning context.
        /// </summary>
        internal void ClearCloningContext()
        {
            CloningContext.Clear();
        }

        internal CloningContext CloningContext
        {
            get
            {
                return cloningContext;
            }
        }

        internal void Put()
        {
            if (puts.Count > 0)
            {
                try
                {
                    // The whole queue goes to the inner unit in insertion order, so a later put of
                    // the same entity follows an earlier one.
                    catalogOperationUnit.Put(puts);
                }
                finally
                {
                    // The queue is cleared even if the inner put throws, so the same entries are
                    // never sent twice.
                    puts.Clear();
                }
            }
            // Set outside the count check, so any Flush or Remove ends deferral even when nothing
            // was queued.
            deferredPut = false;
        }

        internal OperationMode Mode
        {
            get { return mode; }
        }

        /// <summary>
        /// Gets or sets the trigger operation progress.
        /// </summary>
        /// <value>
        /// The trigger operation progress.
        /// </value>
        internal Action<Operation> TriggerOperationProgress
        {
            get { return triggerOperationProgress; }
            set { triggerOperationProgress = value; }
        }

        /// <summary>
        /// Triggers the progress step.
        /// </summary>
        /// <param name="operation">The operation.</param>
        public void TriggerProgressStep(Operation operation)
        {
            // Embedded operations never report progress; only top-level steps reach the callback.
            if (!operation.IsEmbedded)
            {
                // Read into a local once so the null check and the call use the same delegate.
                var triggerOperationProgress = TriggerOperationProgress;
                if (triggerOperationProgress == null)
                {
                    return;
                }
                triggerOperationProgress(operation);
            }
        }

        /// <summary>
        /// Attempts to get the original entity with the given identifier from the catalog.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="entity">The entity.</param>
        /// <returns>
        ///   <c>true</c> if success; otherwise, <c>false</c>.
        /// </returns>
        public bool TryGetOriginalEntity(string id, out Entity entity)
        {
            return catalogOperationUnit.TryGetOriginalEntity(id, out entity);
        }

        /// <summary>
        /// Throws if disposed.
        /// </summary>
        private void ThrowIfDisposed()
        {
            if (disposed)
            {
                throw new ObjectDisposedException(GetType().FullName);
            }
        }
    }
}
