/*
 * Records entity changes as an ordered, serializable list of items and keeps a separate,
 * non-serialized Tracker of new, modified and removed entities that answers the queries. Put,
 * Update and Remove each append a ChangelistItem and update the Tracker in the same call, while
 * the query properties and Is* methods read only the Tracker. Redo and Undo copy and clear the
 * list, start a fresh Tracker, prefetch the stored entities through the catalog operation unit,
 * then replay each item forward or in reverse. The list round-trips through ToByteArray and
 * FromByteArray, but the Tracker comes back empty after deserialization.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;

namespace Alrinor.Sprout.Persistence
{
    [Serializable]
    internal sealed class TrackingChangelist
    {
        /// <summary>
        /// Only this list is serialized, and it is the sole record that Redo and Undo replay.
        /// </summary>
        [DataMember(Name = "cl")]
        private readonly List<ChangelistItem> items;

        /// <summary>
        /// Typed as object and cast with As&lt;Tracker&gt;() at each use; it is excluded from
        /// serialization, so Initialize must recreate it.
        /// </summary>
        [NonSerialized]
        private object tracker;

        public TrackingChangelist()
        {
            items = new List<ChangelistItem>();

            // Shares Initialize with the deserialization path so both ways of creating an instance
            // set up the Tracker the same way.
            Initialize();
        }

        internal int Count
        {
            get { return items.Count; }
        }

        internal IEnumerable<Entity> ModifiedEntities
        {
            get { return tracker.As<Tracker>().ModifiedEntities; }
        }

        internal IEnumerable<Entity> NewEntities
        {
            get { return tracker.As<Tracker>().NewEntities; }
        }

        internal IEnumerable<Entity> NewOrModifiedEntities
        {
            get { return tracker.As<Tracker>().NewOrModifiedEntities; }
        }

        internal IEnumerable<Entity> RemovedEntities
        {
            get { return tracker.As<Tracker>().RemovedEntities; }
        }

        internal static TrackingChangelist FromByteArray(object bytes)
        {
            // The argument must be a byte array; any other type throws InvalidCastException at the
            // cast.
            return BinaryConverter.FromByteArray<TrackingChangelist>((byte[])bytes);
        }

        internal bool IsModifiedEntity(Entity entity)
        {
            return tracker.As<Tracker>().IsModifiedEntity(entity);
        }

        internal bool IsNewEntity(Entity entity)
        {
            return tracker.As<Tracker>().IsNewEntity(entity);
        }

        internal bool IsRemovedEntity(Entity entity)
        {
            return tracker.As<Tracker>().IsRemovedEntity(entity);
        }

        internal void Put(Entity newEntity, Entity oldEntity, bool overwrite, ICollection<Entity> createdEntities, ICollection<Entity> updatedEntities)
        {
            // The overwrite flag only selects the recorded action: Undo treats PutOverwrite like
            // Update, and Redo treats it like Put.
            Put(newEntity, oldEntity, overwrite ? ChangeAction.PutOverwrite : ChangeAction.Put, createdEntities, updatedEntities);
        }

        internal void Redo(TrackingCatalogOperationUnit catalogOperationUnit)
        {
            if (catalogOperationUnit == null)
            {
                throw new ArgumentNullException(CurrentMethod.GetFullName());
            }

            // Works on a copy so the list can be cleared and the Tracker reset before replay,
            // leaving this changelist to start again from empty while the copy keeps the original
            // items.
            List<ChangelistItem> list = items.ToList();

            items.Clear();

            tracker = new Tracker();

            // Runs before any item is replayed, so every stored entity that replay refers to is
            // requested up front.
            PreFetch(catalogOperationUnit, list);

            list.ForEach(item => item.Redo(catalogOperationUnit));
        }

        internal void Remove(Entity entity)
        {
            // A removal stores the entity in the NewEntity slot with no old entity;
            // ChangelistItem.Redo, Undo and PreFetch all read it from there.
            items.Add(new ChangelistItem(ChangeAction.Remove, entity, null, null));

            tracker.As<Tracker>().Remove(entity);
        }

        internal byte[] ToByteArray()
        {
            return BinaryConverter.ToByteArray(this, PersistenceSerializerEncoding.None);
        }

        internal bool TryGetModifiedEntity(Entity entity, out Entity modifiedEntity)
        {
            // The entity must be non-null, because Tracker reads entity.Id without the null check
            // that the Is* methods have.
            return tracker.As<Tracker>().TryGetModifiedEntity(entity, out modifiedEntity);
        }

        internal void Undo(TrackingCatalogOperationUnit catalogOperationUnit)
        {
            if (catalogOperationUnit == null)
            {
                throw new ArgumentNullException(CurrentMethod.GetFullName());
            }

            List<ChangelistItem> list = items.ToList();

            items.Clear();

            tracker = new Tracker();

            PreFetch(catalogOperationUnit, list);

            // Reversing undoes later changes first: for a Put creating A followed by an Update of
            // A, the Update is undone (restoring the old A) before the Put removes A.
            list.Reverse();

            list.ForEach(item => item.Undo(catalogOperationUnit));
        }

        internal void Update(Entity newEntity, Entity oldEntity, ICollection<Entity> createdEntities, ICollection<Entity> updatedEntities)
        {
            Put(newEntity, oldEntity, ChangeAction.Update, createdEntities, updatedEntities);
        }

        private static void PreFetch(object catalogOperationUnit, IEnumerable<ChangelistItem> changelistItems)
        {
            // Gathers every id first so the catalog unit receives them all in one GetMany call at
            // the end instead of one call per item.
            StringIdSet entityIds = new StringIdSet();

            foreach (ChangelistItem changelistItem in changelistItems)
            {
                // Put items record no prior entity, so they add nothing; only overwrite, update
                // and remove items refer to stored entities.
                if (changelistItem.ChangeAction == ChangeAction.PutOverwrite
                    || changelistItem.ChangeAction == ChangeAction.Update)
                {
                    // Null and transient old entities are skipped.
                    if (changelistItem.OldEntity != null && !changelistItem.OldEntity.IsTransient())
                    {
                        entityIds.Add(changelistItem.OldEntity.Id);

                        // Adds the ids of entities nested in the old entity, flattened with true
                        // as the first argument, leaving out the root whose id was just added.
                        foreach (DomainObjectItem<Entity> item in DomainObject.FlattenDomainObject<Entity>(true, changelistItem.OldEntity)
                            .Where(item => !ReferenceEquals(changelistItem.OldEntity, item.Value)))
                        {
                            entityIds.Add(item.Value.Id);
                        }
                    }
                }
                else if (changelistItem.ChangeAction == ChangeAction.Remove)
                {
                    // For removals the entity sits in NewEntity, and it and its flattened entities
                    // are collected much as in the branch above.
                    if (changelistItem.NewEntity != null && !changelistItem.NewEntity.IsTransient())
                    {
                        entityIds.Add(changelistItem.NewEntity.Id);

                        foreach (DomainObjectItem<Entity> item in DomainObject.FlattenDomainObject<Entity>(true, changelistItem.NewEntity)
                            .Where(item => !ReferenceEquals(changelistItem.OldEntity, item.Value)))
                        {
                            entityIds.Add(item.Value.Id);
                        }
                    }
                }
            }

            catalogOperationUnit.As<TrackingCatalogOperationUnit>().GetMany<Entity, string>(entityIds);
        }

        /// <summary>
        /// Runs after deserialization as well as from the constructor; the default context lets the
        /// constructor call it without arguments.
        /// </summary>
        [OnDeserialized]
        private void Initialize(StreamingContext context = default(StreamingContext))
        {
            tracker = new Tracker();
        }

        private void Put(Entity newEntity, Entity oldEntity, ChangeAction changeAction, ICollection<Entity> createdEntities, ICollection<Entity> updatedEntities)
        {
            // The same instance cannot serve as both, since the recorded OldEntity has to describe
            // the state before the change for Undo to put it back.
            if (ReferenceEquals(newEntity, oldEntity))
            {
                throw new ArgumentException("Old and new references must be different; otherwise update should call the normal Put().", "newEntity");
            }

            // The item stores the result of Clone() rather than the caller's reference.
            newEntity = newEntity.Clone();

            items.Add(new ChangelistItem(changeAction, newEntity, oldEntity, createdEntities));

            // Tracker.Put enumerates both collections, so neither may be null here, even though
            // ChangelistItem accepts a null createdEntities.
            tracker.As<Tracker>().Put(createdEntities, updatedEntities);
        }

        /// <summary>
        /// Stored through its byte value, so reordering or inserting members changes the meaning of
        /// already serialized changelists.
        /// </summary>
        private enum ChangeAction : byte
        {
            Put,
            PutOverwrite,
            Update,
            Remove
        }

        [Serializable]
        private struct ChangelistItem
        {
            [DataMember(Name = "a")]
            internal ChangeAction ChangeAction;

            [DataMember(Name = "c")]
            internal List<Entity> CreatedEntities;

            [DataMember(Name = "n")]
            internal Entity NewEntity;

            [DataMember(Name = "o")]
            internal Entity OldEntity;

            internal ChangelistItem(ChangeAction changeAction, Entity newEntity, Entity oldEntity, ICollection<Entity> createdEntities)
            {
                ChangeAction = changeAction;
                NewEntity = newEntity;
                OldEntity = oldEntity;
                // Null and empty both become null, which UndoCreate checks for; ToList gives the
                // item its own list, separate from the caller's collection.
                CreatedEntities = createdEntities != null && createdEntities.Count > 0 ? createdEntities.ToList() : null;
            }

            internal void Redo(TrackingCatalogOperationUnit catalogOperationUnit)
            {
                switch (ChangeAction)
                {
                    case ChangeAction.Put:
                    case ChangeAction.PutOverwrite:
                    case ChangeAction.Update:
                        // All three put kinds replay the same way: the new entity together with
                        // the entities it created.
                        catalogOperationUnit.RedoPut(NewEntity, CreatedEntities);

                        break;

                    case ChangeAction.Remove:
                        // Removes by type and id rather than by passing the instance.
                        catalogOperationUnit.Remove(NewEntity.GetType(), NewEntity.Id);

                        break;
                }
            }

            internal void Undo(TrackingCatalogOperationUnit catalogOperationUnit)
            {
                switch (ChangeAction)
                {
                    case ChangeAction.Put:
                        // A plain Put recorded no prior entity, so undoing it only removes what it
                        // created.
                        UndoCreate(catalogOperationUnit);

                        break;

                    case ChangeAction.PutOverwrite:
                    case ChangeAction.Update:
                        UndoCreate(catalogOperationUnit);

                        if (OldEntity != null)
                        {
                            // After removing what the change created, the old entity is written
                            // back with true as the second argument.
                            catalogOperationUnit.Put(OldEntity, true);
                        }

                        break;

                    case ChangeAction.Remove:
                        if (NewEntity != null)
                        {
                            catalogOperationUnit.UndoRemove(NewEntity);
                        }

                        break;
                }
            }

            private void UndoCreate(TrackingCatalogOperationUnit catalogOperationUnit)
            {
                if (CreatedEntities != null)
                {
                    // Only non-transient created entities are passed to Remove.
                    foreach (Entity createdEntity in CreatedEntities.Where(item => !item.IsTransient()))
                    {
                        catalogOperationUnit.Remove(createdEntity);
                    }
                }
            }
        }

        /// <summary>
        /// Holds the entity states produced by Put and Remove; each call drops an entity from the
        /// other collections, so an entity sits in at most one of new, modified or removed.
        /// </summary>
        private sealed class Tracker
        {
            private readonly StringIdDictionary<Entity> modifiedEntities;
            private readonly EntitySet<Entity> newEntities;
            private readonly EntitySet<Entity> removedEntities;
            /// <summary>
            /// A lazily built union of modified and new entities, replaced whenever those change;
            /// it stays null until the first Put or Remove.
            /// </summary>
            private Lazy<EntitySet<Entity>> newOrModifiedEntities;

            public Tracker()
            {
                modifiedEntities = new StringIdDictionary<Entity>();
                newEntities = new EntitySet<Entity>();
                removedEntities = new EntitySet<Entity>();
            }

            internal IEnumerable<Entity> ModifiedEntities
            {
                get { return modifiedEntities.Values; }
            }

            internal IEnumerable<Entity> NewEntities
            {
                get { return newEntities; }
            }

            internal IEnumerable<Entity> NewOrModifiedEntities
            {
                get
                {
                    // Before any Put or Remove there is no Lazy yet, so an empty sequence is
                    // returned.
                    if (newOrModifiedEntities == null)
                    {
                        return Enumerable.Empty<Entity>();
                    }

                    EntitySet<Entity> entities = newOrModifiedEntities.Value;

                    return entities;
                }
            }

            internal IEnumerable<Entity> RemovedEntities
            {
                get { return removedEntities; }
            }

            internal bool IsModifiedEntity(Entity entity)
            {
                if (entity != null)
                {
                    // Modified entities are matched by Id, while new and removed entities use the
                    // EntitySet's own membership test.
                    return modifiedEntities.ContainsKey(entity.Id);
                }

                return false;
            }

            internal bool IsNewEntity(Entity entity)
            {
                if (entity != null)
                {
                    return newEntities.Contains(entity);
                }

                return false;
            }

            internal bool IsRemovedEntity(Entity entity)
            {
                if (entity != null)
                {
                    return removedEntities.Contains(entity);
                }

                return false;
            }

            internal void Put(IEnumerable<Entity> createdEntities, IEnumerable<Entity> updatedEntities)
            {
                foreach (Entity entity in createdEntities)
                {
                    newEntities.Add(entity);
                    modifiedEntities.Remove(entity.Id);
                    removedEntities.Remove(entity);
                }

                foreach (Entity entity in updatedEntities)
                {
                    // An entity created earlier in this changelist stays new when later updated:
                    // if a Put creates B and an Update then changes B, the instance in newEntities
                    // is replaced and B never appears in ModifiedEntities.
                    if (!newEntities.Contains(entity))
                    {
                        modifiedEntities.AddOrUpdate(entity.Id, entity);
                    }
                    else
                    {
                        newEntities.Replace(entity);
                    }

                    removedEntities.Remove(entity);
                }

                ResetNewOrModifiedEntities();
            }

            internal void Remove(Entity entity)
            {
                // A null entity changes nothing and leaves the cached union untouched.
                if (entity != null)
                {
                    // For example, an entity created by an earlier Put and then removed ends up
                    // only in RemovedEntities.
                    removedEntities.Add(entity);
                    newEntities.Remove(entity);
                    modifiedEntities.Remove(entity.Id);

                    ResetNewOrModifiedEntities();
                }
            }

            internal bool TryGetModifiedEntity(Entity entity, out Entity modifiedEntity)
            {
                return modifiedEntities.TryGetValue(entity.Id, out modifiedEntity);
            }

            private void ResetNewOrModifiedEntities()
            {
                // An unevaluated Lazy is kept because its factory reads the current collections
                // when first evaluated; only one that has already computed its value is out of
                // date and gets replaced.
                if (newOrModifiedEntities == null || newOrModifiedEntities.IsValueCreated)
                {
                    newOrModifiedEntities = new Lazy<EntitySet<Entity>>(() =>
                    {
                        EntitySet<Entity> entities = new EntitySet<Entity>(modifiedEntities.Values);

                        entities.AddRange(newEntities);

                        return entities;
                    });
                }
            }
        }
    }
}
