/*
 * Wraps an inner catalog operation unit, forwarding reads and writes to it while recording each
 * put, update and remove in a changelist that can be turned into bytes and later replayed or
 * reverted. Reads also fill a cache of original entities keyed by id, where a null value marks an
 * id known to be absent. That cache lets later writes tell created entities from updated ones and
 * capture old values. Put and Update first walk the entity graph in PreProcessPutOrUpdate to sort
 * entities into created and updated sets, then write to the inner unit, then record the change.
 * Flush clears the cache after the inner unit flushes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Utility.Events;
using NLog;

namespace Alrinor.Sprout.Persistence
{
  internal sealed class TrackingCatalogOperationUnit : ITrackingCatalogOperationUnit
  {
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
    /// <summary>
    /// Held as object and cast at each use to ICatalogOperationUnit, ICloneable or IDisposable. The
    /// constructor rejects null, so every cast has a value to work on.
    /// </summary>
    private readonly object catalogOperationUnit;
    /// <summary>
    /// Snapshot of entities as first seen from the inner unit. Entries are only added with TryAdd,
    /// or with Add for keys already excluded, so the first value seen for an id wins until Flush
    /// clears the map.
    /// </summary>
    private readonly StringIdDictionary<Entity> originalEntities;
    /// <summary>
    /// Always holds a TrackingChangelist. ExecuteChangelist and RevertChangelist replace it
    /// wholesale.
    /// </summary>
    private object changelist;
    /// <summary>
    /// Set once TryGetOriginalEntity has expanded the cached entities into their nested entities.
    /// From then on, every newly cached entity is flattened on arrival. Flush does not reset it.
    /// </summary>
    private bool flattenedOriginalEntities;

    public TrackingCatalogOperationUnit(ICatalogOperationUnit catalogOperationUnit)
    {
      this.originalEntities = new StringIdDictionary<Entity>();
      this.changelist = (object) new TrackingChangelist();
      this.catalogOperationUnit = (object) catalogOperationUnit ?? throw new ArgumentNullException(nameof (catalogOperationUnit));
    }

    public WeakEvent<EventArgs> Disposing => ((ICatalogOperationUnit) this.catalogOperationUnit).Disposing;

    public Action<ICatalogOperationUnit, CatalogOperation, object> Gatherer
    {
      get => ((ICatalogOperationUnit) this.catalogOperationUnit).Gatherer;
      set => ((ICatalogOperationUnit) this.catalogOperationUnit).Gatherer = value;
    }

    public ICatalogOperationUnit Inner => (ICatalogOperationUnit) this.catalogOperationUnit;

    /// <summary>
    /// Serializes the current changelist into a new byte array on every read.
    /// </summary>
    public byte[] Changelist => ((TrackingChangelist) this.changelist).ToByteArray();

    public ICatalogOperationUnitProvider OperationUnitProvider => ((ICatalogOperationUnit) this.catalogOperationUnit).OperationUnitProvider;

    public IEnumerable<Entity> ModifiedEntities => ((TrackingChangelist) this.changelist).ModifiedEntities;

    public IEnumerable<Entity> NewEntities => ((TrackingChangelist) this.changelist).NewEntities;

    public IEnumerable<Entity> NewOrModifiedEntities => ((TrackingChangelist) this.changelist).NewOrModifiedEntities;

    public IEnumerable<Entity> RemovedEntities => ((TrackingChangelist) this.changelist).RemovedEntities;

    public bool Any<TEntity>() where TEntity : class, IEntity => ((ICatalogOperationUnit) this.catalogOperationUnit).Any<TEntity>();

    public bool Any(Type type) => ((ICatalogOperationUnit) this.catalogOperationUnit).Any(type);

    public bool Any(params Type[] types) => ((ICatalogOperationUnit) this.catalogOperationUnit).Any(types);

    /// <summary>
    /// The copy wraps a clone of the inner unit in a fresh tracker, so it starts with an empty
    /// changelist and an empty cache. The inner unit must implement ICloneable, otherwise the cast
    /// throws.
    /// </summary>
    public object Clone() => (object) new TrackingCatalogOperationUnit((ICatalogOperationUnit) ((ICloneable) this.catalogOperationUnit).Clone());

    /// <summary>
    /// A null id returns false instead of throwing. A cached null entry still counts as present.
    /// </summary>
    public bool ContainsOriginalEntity(string id) => id != null && this.originalEntities.ContainsKey(id);

    /// <summary>
    /// Disposes only the inner unit; the cache and changelist are left as they are.
    /// </summary>
    public void Dispose() => ((IDisposable) this.catalogOperationUnit).Dispose();

    public void ExecuteChangelist(byte[] bytes)
    {
      if (bytes == null)
        throw new ArgumentNullException(nameof (bytes));
      // The count is read before the assignment below, so it reports the changelist being
      // replaced, not the one being executed.
      TrackingCatalogOperationUnit.Logger.Info("Execute changelist containing {0} changes and {1} bytes", (object) ((TrackingChangelist) this.changelist).Count, (object) bytes.Length);
      // The decoded changelist becomes the current one before Redo runs with this unit.
      this.changelist = TrackingChangelist.FromByteArray((object) bytes);
      ((TrackingChangelist) this.changelist).Redo(this);
    }

    public void Flush()
    {
      ((ICatalogOperationUnit) this.catalogOperationUnit).Flush();
      // Runs only after the inner Flush returns, so the next reads take a fresh snapshot. If Flush
      // throws, the cache is kept.
      this.originalEntities.Clear();
    }

    public string GenerateId() => ((ICatalogOperationUnit) this.catalogOperationUnit).GenerateId();

    public ICollection<TEntity> Get<TEntity>() where TEntity : class, IEntity
    {
      ICollection<TEntity> collection = ((ICatalogOperationUnit) this.catalogOperationUnit).Get<TEntity>();
      // Every returned entity is cached as an original; ids already cached keep their earlier
      // snapshot.
      this.TryAddOriginalEntities(collection.Cast<Entity>());
      return collection;
    }

    public ICollection<TEntity> Get<TEntity>(IEnumerable<Type> queryTypes) where TEntity : class, IEntity
    {
      ICollection<TEntity> collection = ((ICatalogOperationUnit) this.catalogOperationUnit).Get<TEntity>(queryTypes);
      this.TryAddOriginalEntities(collection.Cast<Entity>());
      return collection;
    }

    public void Get<TEntity>(IEnumerable<Type> queryTypes, Action<TEntity> entitySink) where TEntity : class, IEntity
    {
      // Streamed entities are collected in chunks of 1024 so they can be cached once the inner
      // query finishes.
      ChunkedCollection<TEntity> entities = new ChunkedCollection<TEntity>(1024);
      Action<TEntity> entitySink1 = (Action<TEntity>) (e =>
      {
        // The lock guards the shared collection in case the inner unit invokes the sink from more
        // than one thread.
        lock (entities)
          ((ChunkedCollectionBase<TEntity>) entities).Add(e);
        entitySink(e);
      });
      ((ICatalogOperationUnit) this.catalogOperationUnit).Get<TEntity>(queryTypes, entitySink1);
      // Caching happens only after the inner Get returns, so the caller's sink sees each entity
      // before it is recorded.
      this.TryAddOriginalEntities(entities.Cast<Entity>());
    }

    public ICollection<TEntity> Get<TEntity>(params Type[] queryTypes) where TEntity : class, IEntity
    {
      ICollection<TEntity> collection = ((ICatalogOperationUnit) this.catalogOperationUnit).Get<TEntity>(queryTypes);
      this.TryAddOriginalEntities(collection.Cast<Entity>());
      return collection;
    }

    public TEntity Get<TEntity>(TEntity key) where TEntity : class, IEntity
    {
      Entity e = ((ICatalogOperationUnit) this.catalogOperationUnit).Get<TEntity>(key) as Entity;
      // The key's Id is the cache key; a null key gives a null id, and then nothing is cached for
      // a missing result.
      this.TryAddOriginalEntity(((Identifyable) (object) key)?.Id, e);
      return e as TEntity;
    }

    public object Get(Type entityType, string key)
    {
      Entity e = ((ICatalogOperationUnit) this.catalogOperationUnit).Get(entityType, key) as Entity;
      this.TryAddOriginalEntity(key, e);
      return (object) e;
    }

    public TEntity Get<TEntity, TKey>(TKey key) where TEntity : class, IEntity
    {
      Entity e = ((ICatalogOperationUnit) this.catalogOperationUnit).Get<TEntity, TKey>(key) as Entity;
      // GetId maps a string key to itself and an entity key to its Id; any other key type yields
      // null.
      this.TryAddOriginalEntity(TrackingCatalogOperationUnit.GetId<TKey>(key), e);
      return e as TEntity;
    }

    public IEnumerable<TEntity> GetMany<TEntity>(IEnumerable<TEntity> keys) where TEntity : class, IEntity
    {
      // Requested ids are captured before the query so that ids the inner unit does not return can
      // be recorded afterwards.
      StringIdSet stringIdSet = keys != null ? keys.ToStringIdSet<TEntity>() : (StringIdSet) null;
      IEnumerable<TEntity> many = ((ICatalogOperationUnit) this.catalogOperationUnit).GetMany<TEntity>(keys);
      this.TryAddOriginalEntities(many.Cast<Entity>());
      if (stringIdSet != null)
      {
        // Example: keys a, b and c return only a and c. After caching, removing the cached keys
        // leaves b, which is stored as null so a later Peek treats it as missing without another
        // query.
        stringIdSet.ExceptWith((IEnumerable<string>) this.originalEntities.Keys);
        foreach (string id in stringIdSet)
          this.originalEntities.Add(id, (Entity) null);
      }
      return many;
    }

    public IEnumerable<TEntity> GetMany<TEntity, TKey>(IEnumerable<TKey> keys) where TEntity : class, IEntity
    {
      // Keys that map to a null id are dropped before the missing-id bookkeeping.
      HashSet<string> keys1 = keys != null ? keys.Select<TKey, string>(new Func<TKey, string>(TrackingCatalogOperationUnit.GetId<TKey>)).WhereNotNull<string>().ToHashSet<string>() : (HashSet<string>) null;
      IEnumerable<TEntity> many = ((ICatalogOperationUnit) this.catalogOperationUnit).GetMany<TEntity, TKey>(keys);
      this.TryAddOriginalEntities(many.Cast<Entity>());
      if (keys1 != null)
      {
        keys1.ExceptWith((IEnumerable<string>) this.originalEntities.Keys);
        foreach (string id in keys1)
          this.originalEntities.Add(id, (Entity) null);
      }
      return many;
    }

    public bool IsDeclared(Type type) => ((ICatalogOperationUnit) this.catalogOperationUnit).IsDeclared(type);

    public IEnumerable<string> Ids<TEntity>() where TEntity : class, IEntity => ((ICatalogOperationUnit) this.catalogOperationUnit).Ids<TEntity>();

    public bool IsModifiedEntity(IMetadataProvider entity) => ((TrackingChangelist) this.changelist).IsModifiedEntity(entity as Entity);

    public bool IsNewEntity(IMetadataProvider entity) => ((TrackingChangelist) this.changelist).IsNewEntity(entity as Entity);

    public bool IsRemovedEntity(IMetadataProvider entity) => ((TrackingChangelist) this.changelist).IsRemovedEntity(entity as Entity);

    /// <summary>
    /// A single put gets its own empty set of pairs already proven equal.
    /// </summary>
    public void Put<TEntity>(TEntity entity, bool overwrite = false) where TEntity : class, IEntity => this.Put<TEntity>(entity, new HashSet<IdentityPair>(), overwrite);

    public void Put<TEntity>(IEnumerable<TEntity> entities, bool overwrite = false) where TEntity : class, IEntity
    {
      if (entities == null)
        throw new ArgumentNullException(nameof (entities));
      // Non-transient ids not yet cached are loaded in one GetMany batch. The per-entity Put calls
      // then find originals, or null markers for absent ids, in the cache instead of querying one
      // at a time.
      HashSet<string> keys = entities.Where<TEntity>((Func<TEntity, bool>) (e => !e.IsTransient() && !this.originalEntities.ContainsKey(((Identifyable) (object) e).Id))).Select<TEntity, string>((Func<TEntity, string>) (e => ((Identifyable) (object) e).Id)).ToHashSet<string>();
      if (keys.Count > 0)
        this.GetMany<Entity, string>((IEnumerable<string>) keys);
      // Shared across the batch so a deep-equality result found for one entity's graph is reused
      // for the others.
      HashSet<IdentityPair> equalEntities = new HashSet<IdentityPair>();
      foreach (TEntity entity in entities)
        this.Put<TEntity>(entity, equalEntities, overwrite);
    }

    /// <summary>
    /// Same flow as the overload above, but each pair's value is that entity's overwrite flag.
    /// </summary>
    public void Put<TEntity>(IEnumerable<KeyValuePair<TEntity, bool>> entities) where TEntity : class, IEntity
    {
      if (entities == null)
        throw new ArgumentNullException(nameof (entities));
      HashSet<string> keys = entities.Where<KeyValuePair<TEntity, bool>>((Func<KeyValuePair<TEntity, bool>, bool>) (kv => !kv.Key.IsTransient() && !this.originalEntities.ContainsKey(((Identifyable) (object) kv.Key).Id))).Select<KeyValuePair<TEntity, bool>, string>((Func<KeyValuePair<TEntity, bool>, string>) (kv => ((Identifyable) (object) kv.Key).Id)).ToHashSet<string>();
      if (keys.Count > 0)
        this.GetMany<Entity, string>((IEnumerable<string>) keys);
      HashSet<IdentityPair> equalEntities = new HashSet<IdentityPair>();
      foreach (KeyValuePair<TEntity, bool> entity in entities)
        this.Put<TEntity>(entity.Key, equalEntities, entity.Value);
    }

    public void Remove<TEntity>(TEntity entity) where TEntity : class, IEntity
    {
      if ((object) entity == null)
        throw new ArgumentNullException(nameof (entity));
      ((ICatalogOperationUnit) this.catalogOperationUnit).Remove<TEntity>(entity);
      ((TrackingChangelist) this.changelist).Remove(entity as Entity);
    }

    public void Remove(Type entityType, string key)
    {
      if (entityType == (Type) null)
        throw new ArgumentNullException(nameof (entityType));
      if (key == null)
        throw new ArgumentNullException(nameof (key));
      // The entity is looked up before the inner removal, while it is still stored, so the
      // changelist can record what was removed.
      Entity entity = (Entity) this.Peek(entityType, key);
      ((ICatalogOperationUnit) this.catalogOperationUnit).Remove(entityType, key);
      ((TrackingChangelist) this.changelist).Remove(entity);
    }

    public void RevertChangelist(byte[] bytes)
    {
      if (bytes == null)
        throw new ArgumentNullException(nameof (bytes));
      TrackingCatalogOperationUnit.Logger.Info("Revert changelist containing {0} changes and {1} bytes", (object) ((TrackingChangelist) this.changelist).Count, (object) bytes.Length);
      // Mirrors ExecuteChangelist, but the decoded changelist is undone instead of redone.
      this.changelist = TrackingChangelist.FromByteArray((object) bytes);
      ((TrackingChangelist) this.changelist).Undo(this);
    }

    /// <summary>
    /// Returns true with a null entity when the id is cached as absent.
    /// </summary>
    public bool TryGetOriginalEntity(string id, out Entity entity)
    {
      if (id == null)
      {
        entity = (Entity) null;
        return false;
      }
      if (this.originalEntities.TryGetValue(id, out entity))
        return true;
      // After one expansion, a miss is final and returns false without walking the graph again.
      if (this.flattenedOriginalEntities)
        return false;
      IdentitySet<IMetadataProvider> visitedEntities = new IdentitySet<IMetadataProvider>();
      // The values are copied to a list because TryAdd changes the map during the loop.
      using (List<Entity>.Enumerator enumerator = this.originalEntities.Values.ToList<Entity>().GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          Entity current = enumerator.Current;
          // A shared visited set keeps objects reachable from several roots from being walked more
          // than once.
          using (IEnumerator<DomainObjectItem<Entity>> enumerator1 = DomainObject.FlattenDomainObject<Entity>(visitedEntities, false, true, (IMetadataProvider) current, (Func<IPropertyMetadata, bool>) null).GetEnumerator())
          {
            while (enumerator1.MoveNext())
            {
              DomainObjectItem<Entity> current1 = enumerator1.Current;
              this.originalEntities.TryAdd<string, Entity>(current1.Value.Id, current1.Value);
            }
          }
        }
      }
      this.flattenedOriginalEntities = true;
      return this.originalEntities.TryGetValue(id, out entity);
    }

    public void Update<TEntity>(TEntity entity) where TEntity : class, IEntity
    {
      if ((object) entity == null)
        throw new ArgumentNullException(nameof (entity));
      // Transient entities are not stored yet, so they take the Put path.
      if (entity.IsTransient())
      {
        this.Put<TEntity>(entity);
      }
      else
      {
        // Implementations that are not Entity, and entities already marked removed in the
        // changelist, are ignored silently.
        if (!(entity is Entity entity1) || ((TrackingChangelist) this.changelist).IsRemovedEntity(entity1))
          return;
        this.PreProcessPutOrUpdate(entity1, new HashSet<IdentityPair>(), out IdentitySet<Entity> createdEntities, out IdentitySet<Entity> updatedEntities);
        // An old value is captured only for a stored entity that the changelist does not already
        // hold as new. In the other cases it is null.
        object oldValue = (object) (!(!entity1.IsTransient() && !this.IsNewEntity((IMetadataProvider) entity1)) ? (Entity) null : this.Peek(entity1.GetType(), entity1.Id) as Entity);
        ((ICatalogOperationUnit) this.catalogOperationUnit).Update<Entity>(entity1);
        ((TrackingChangelist) this.changelist).Update(entity1, oldValue as Entity, createdEntities, updatedEntities);
      }
    }

    /// <summary>
    /// Checks the cache first, including null markers, and falls back to the inner unit. Whatever
    /// the inner unit returns, null included, is cached.
    /// </summary>
    internal object Peek(Type entityType, string key)
    {
      Entity entity;
      if (!this.TryGetOriginalEntity(key, out entity))
      {
        entity = ((ICatalogOperationUnit) this.catalogOperationUnit).Get(entityType, key) as Entity;
        this.TryAddOriginalEntity(key, entity);
      }
      return (object) entity;
    }

    internal void RedoPut<TEntity>(TEntity entity, ICollection<Entity> createdEntities) where TEntity : Entity
    {
      if ((object) entity == null)
        throw new ArgumentNullException(nameof (entity));
      // Blob entities skip graph tracking and are written with overwrite. They must already have
      // an id.
      if (entity is IBlobEntity)
      {
        if (entity.IsTransient())
          throw new InvalidOperationException();
        ((ICatalogOperationUnit) this.catalogOperationUnit).Put<TEntity>(entity, true);
      }
      else
      {
        // The created set from preprocessing is discarded. The caller's createdEntities is used
        // instead, or an empty collection when it is null.
        this.PreProcessPutOrUpdate((Entity) entity, new HashSet<IdentityPair>(), out IdentitySet<Entity> _, out IdentitySet<Entity> updatedEntities);
        EntitySet<Entity> asSet = updatedEntities.ToEntitySet<Entity>();
        // Entities the caller lists as created are removed from the updated set so none is
        // recorded as both.
        if (createdEntities != null)
          asSet.RemoveRange<Entity>((IEnumerable<Entity>) createdEntities);
        else
          createdEntities = (ICollection<Entity>) new Collection<Entity>();
        ((ICatalogOperationUnit) this.catalogOperationUnit).Put<TEntity>(entity, true);
        ((TrackingChangelist) this.changelist).Put((Entity) entity, (Entity) null, true, createdEntities, (ICollection<Entity>) asSet);
      }
    }

    internal void UndoRemove<TEntity>(TEntity entity) where TEntity : Entity
    {
      if ((object) entity == null)
        throw new ArgumentNullException(nameof (entity));
      if (entity is IBlobEntity)
      {
        if (entity.IsTransient())
          throw new InvalidOperationException();
        ((ICatalogOperationUnit) this.catalogOperationUnit).Put<TEntity>(entity, true);
      }
      else
      {
        // The entity itself is taken out of the updated set and put into the created set, so the
        // changelist records it as re-created.
        this.PreProcessPutOrUpdate((Entity) entity, new HashSet<IdentityPair>(), out IdentitySet<Entity> createdEntities, out IdentitySet<Entity> updatedEntities);
        updatedEntities.Remove((Entity) entity);
        createdEntities.Add((Entity) entity);
        ((ICatalogOperationUnit) this.catalogOperationUnit).Put<TEntity>(entity, true);
        ((TrackingChangelist) this.changelist).Put((Entity) entity, (Entity) null, true, (ICollection<Entity>) createdEntities, (ICollection<Entity>) updatedEntities);
      }
    }

    /// <summary>
    /// Example: GetId("x") gives "x", and GetId(42) gives null because an int is neither a string
    /// nor an IEntity.
    /// </summary>
    private static string GetId<TKey>(TKey key) => key is string ? key as string : ((Identifyable) (key as IEntity))?.Id;

    private void PreProcessPutOrUpdate(
      Entity entity,
      HashSet<IdentityPair> equalEntities,
      out IdentitySet<Entity> createdEntities,
      out IdentitySet<Entity> updatedEntities)
    {
      updatedEntities = new IdentitySet<Entity>();
      createdEntities = new IdentitySet<Entity>();
      // Out parameters cannot be captured by a lambda, so the comparison callback below adds to
      // this local alias.
      IdentitySet<Entity> updated = updatedEntities;
      bool flag = false;
      // flag is assigned only for non-transient entities. True means the changelist already holds
      // the entity as new, so it is added to neither set. Otherwise, the entity counts as created
      // when Peek finds nothing stored.
      if (entity.IsTransient() || !(flag = this.IsNewEntity((IMetadataProvider) entity)) && this.Peek(entity.GetType(), entity.Id) == null)
        createdEntities.Add(entity);
      else if (!flag)
        updatedEntities.Add(entity);
      // Walks the nested entities, excluding the root instance itself by reference.
      foreach (DomainObjectItem<Entity> domainObjectItem in DomainObject.FlattenDomainObject<Entity>(true, (IMetadataProvider) entity).Where<DomainObjectItem<Entity>>((Func<DomainObjectItem<Entity>, bool>) (item => (object) entity != (object) item.Value)))
      {
        DomainObjectItem<Entity> item = domainObjectItem;
        // A mutable property holding another instance with the root's identity is repointed at the
        // root, so the graph refers to one object.
        bool flag1 = item.Property != null && !item.Property.IsImmutable;
        if (flag1 && entity.IsIdentical((Identifyable) item.Value))
          item.SetValue(entity);
        flag = false;
        // Nested entities get the same created, new or stored classification as the root.
        if (item.Value.IsTransient() || !(flag = this.IsNewEntity(item.Value)) && this.Peek(item.Value.GetType(), item.Value.Id) == null)
          createdEntities.Add(item.Value);
        else if (!flag)
        {
          Entity entity1;
          // When the changelist holds a different modified instance for this entity, the reference
          // is swapped for it. Immutable properties need a forced set, and a failure only logs a
          // warning.
          if (item.Instance != null && ((TrackingChangelist) this.changelist).TryGetModifiedEntity(item.Value, out entity1) && (object) entity1 != (object) item.Value)
          {
            if (flag1)
              item.SetValue(entity1);
            else if (!item.TryForceSetValue(entity1))
              TrackingCatalogOperationUnit.Logger.Warn((LogMessageGenerator) (() => string.Format("Entity was modified but could not be set as value of {0}.{1}", (object) item.Instance.GetType(), (object) item.Property.Name)));
          }
          // Entities marked removed are never added to the updated set.
          if (!((TrackingChangelist) this.changelist).IsRemovedEntity(item.Value))
          {
            Entity entity2;
            // Comparison happens only when a cached original exists and is a different instance
            // from the current value.
            if (this.TryGetOriginalEntity(item.Value.Id, out entity2) && entity2 != null && (object) item.Value != (object) entity2)
            {
              IdentityPair id = new IdentityPair((object) item.Value, (object) entity2);
              // A pair already proven equal in this batch is skipped, and is not marked updated.
              if (equalEntities.Contains(id))
                continue;
              // The callback returns false for differences in entity-valued properties and entity
              // collections, and true for others. A single-entity reference that changed identity,
              // or was cleared from an entity to null, still marks the item updated.
              if (DomainObject.AreDomainObjectsDeepEqual((IMetadataProvider) item.Value, (IMetadataProvider) entity2, (Func<DomainObjectDifference, bool>) (difference =>
              {
                object newValue = difference.ModifiedProperty.NewValue;
                if (newValue != null)
                {
                  if (newValue is Entity newEntity)
                  {
                    if (!newEntity.IsIdentical(difference.ModifiedProperty.OldValue as Entity))
                      updated.Add(item.Value);
                    return false;
                  }
                  return !(newValue is IEnumerable<Entity>);
                }
                object oldValue = difference.ModifiedProperty.OldValue;
                if (oldValue is Entity)
                {
                  updated.Add(item.Value);
                  return false;
                }
                return !(oldValue is IEnumerable<Entity>);
              })))
              {
                // Remembered so later occurrences of the same pair skip the deep comparison.
                equalEntities.Add(id);
                continue;
              }
            }
            // Reached when there is no cached original, when the original is the same instance, or
            // when the graphs differ.
            updatedEntities.Add(item.Value);
          }
        }
      }
    }

    private void Put<TEntity>(
      TEntity entity,
      HashSet<IdentityPair> equalEntities,
      bool overwrite = false)
      where TEntity : class, IEntity
    {
      if ((object) entity == null)
        throw new ArgumentNullException(nameof (entity));
      // Stored blob entities go straight to the inner unit, and no change is recorded for them.
      if (entity is IBlobEntity && !entity.IsTransient())
      {
        ((ICatalogOperationUnit) this.catalogOperationUnit).Put<TEntity>(entity, overwrite);
      }
      else
      {
        // Implementations that are not Entity are ignored silently.
        if (!(entity is Entity entity1))
          return;
        this.PreProcessPutOrUpdate(entity1, equalEntities, out IdentitySet<Entity> createdEntities, out IdentitySet<Entity> updatedEntities);
        // An old value is captured only when overwriting a stored entity that is not already new
        // in the changelist.
        object oldValue = overwrite && !entity1.IsTransient() && !this.IsNewEntity((IMetadataProvider) entity1) ? this.Peek(entity1.GetType(), entity1.Id) : (object) null;
        ((ICatalogOperationUnit) this.catalogOperationUnit).Put<Entity>(entity1, overwrite);
        ((TrackingChangelist) this.changelist).Put(entity1, oldValue as Entity, overwrite, (ICollection<Entity>) createdEntities, (ICollection<Entity>) updatedEntities);
      }
    }

    private void TryAddOriginalEntities(IEnumerable<Entity> entities)
    {
      IdentitySet<IMetadataProvider> visitedEntities = new IdentitySet<IMetadataProvider>();
      // The sequence is materialized and the list copied before the loop. The cached objects are
      // the given instances, not clones.
      foreach (Entity entity in entities.ToList<Entity>().Clone<List<Entity>>())
      {
        if (entity != null)
        {
          // Once the cache has been flattened, nested entities are added too, so lookups by nested
          // id keep succeeding.
          if (this.flattenedOriginalEntities)
          {
            foreach (DomainObjectItem<Entity> domainObjectItem in DomainObject.FlattenDomainObject<Entity>(visitedEntities, false, true, (IMetadataProvider) entity, (Func<IPropertyMetadata, bool>) null))
            {
              DomainObjectItem<Entity> item = domainObjectItem;
              this.originalEntities.TryAdd<string, Entity>(item.Value.Id, item.Value);
            }
          }
          else
            this.originalEntities.TryAdd<string, Entity>(entity.Id, entity);
        }
      }
    }

    private void TryAddOriginalEntity(string id, Entity e)
    {
      if (e == null)
      {
        // A missing result with a known id is cached as an absent marker.
        if (id != null)
          this.originalEntities.TryAdd<string, Entity>(id, (Entity) null);
        return;
      }
      // The cached object is a clone, while the caller keeps the instance Get returned, so later
      // edits to it leave the snapshot as its own object.
      e = e.Clone<Entity>();
      if (this.flattenedOriginalEntities)
      {
        foreach (DomainObjectItem<Entity> domainObjectItem in DomainObject.FlattenDomainObject<Entity>((IMetadataProvider) e))
        {
          DomainObjectItem<Entity> item = domainObjectItem;
          this.originalEntities.TryAdd<string, Entity>(item.Value.Id, item.Value);
        }
      }
      else
        this.originalEntities.TryAdd<string, Entity>(e.Id, e);
    }
  }
}
