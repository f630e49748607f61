/*
 * Gathers the entities, modified entities and blob keys that a delete must handle, then applies
 * them to an OperationUnit in one pass. Callers queue work with PushBack, AddModified and
 * AddBlobKey, query it through Contains, ContainsModified and IsDeletable, and finally call
 * Remove. Remove loads originals, writes surviving modified entities, fetches each blob and puts
 * it at the front of the removal order, removes the queued entities, and empties the queues. A
 * context built from a shared context reuses its collections, so both feed one queue.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Runtime.Serialization;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations.Contracts;

namespace Alrinor.Sprout.Operations
{
    [Serializable]
    public sealed class DeleteContext : OperationContext
    {
        /// <summary>
        /// Keys of blobs resolved in Remove; duplicates are allowed because the removal set ignores
        /// a repeated blob.
        /// </summary>
        [NonSerialized]
        private List<string> blobKeys;

        /// <summary>
        /// Entities written back in Remove; PushBack and AddRemovedAtFront take an entity out of
        /// here, and AddModified skips one already queued for removal.
        /// </summary>
        [NonSerialized]
        private EntitySet<Entity> modifiedEntities;

        /// <summary>
        /// Removal order used by Remove; blobs are inserted at index 0 so they are removed first.
        /// </summary>
        [NonSerialized]
        private List<IEntity> removedEntities;

        /// <summary>
        /// Membership index for queued removals, so each entity is queued once and the Contains
        /// checks need no list scan.
        /// </summary>
        [NonSerialized]
        private EntitySet<Entity> removedEntitySet;

        public DeleteContext(IEntity entity)
            : base(entity)
        {
            Initialize();
        }

        internal DeleteContext()
        {
            Initialize();
        }

        /// <summary>
        /// The four collections are shared by reference, so anything queued through this context is
        /// also seen and removed by the shared one.
        /// </summary>
        internal DeleteContext(DeleteContext sharedDeleteContext, IEntity entity)
            : base(sharedDeleteContext, entity)
        {
            if (sharedDeleteContext == null)
            {
                throw new ArgumentNullException("sharedDeleteContext");
            }

            removedEntities = sharedDeleteContext.removedEntities;
            modifiedEntities = sharedDeleteContext.modifiedEntities;
            blobKeys = sharedDeleteContext.blobKeys;
            removedEntitySet = sharedDeleteContext.removedEntitySet;
        }

        /// <summary>
        /// These entities go into the membership set only, not into the removal list, so Contains
        /// and IsDeletable report them as queued while Remove issues no removal for them.
        /// </summary>
        internal DeleteContext(IEnumerable<Entity> removedEntities)
        {
            if (removedEntities == null)
            {
                throw new ArgumentNullException("removedEntities");
            }

            Initialize();

            removedEntitySet.AddRange(removedEntities);
        }

        public IEnumerable<IEntity> ModifiedEntities
        {
            get
            {
                return modifiedEntities;
            }
        }

        public IEnumerable<IEntity> RemovedEntities
        {
            get
            {
                return removedEntitySet;
            }
        }

        public void Remove(OperationUnit operationUnit)
        {
            if (operationUnit == null)
            {
                throw new ArgumentNullException("operationUnit");
            }

            // first get all original entities from the database, so the entity manager holds all entities that are required to be deleted/recreated (removed entities)
            operationUnit.GetMany<Entity, string>(removedEntities.Concat(modifiedEntities).Select(e => e.Id).Where(id => !operationUnit.ContainsOriginalEntity(id)));

            // Modified entities that the unit already marks as removed are skipped, so a removed
            // entity is not written back.
            operationUnit.Put(modifiedEntities.Cast<IEntity>().Where(e => !operationUnit.IsRemovedEntity(e)), true);

            modifiedEntities.Clear();

            if (blobKeys != null)
            {
                // second get all blobs and handle the conversion from non-dirty blob to dirty blob
                foreach (var blobKey in blobKeys)
                {
                    // A key with no stored blob yields null and is skipped; a found blob is queued
                    // ahead of all other removals, and one already queued stays where it is.
                    var blob = operationUnit.Get<Blob, string>(blobKey);

                    if (blob != null)
                    {
                        AddRemovedAtFront(blob);
                    }
                }

                blobKeys.Clear();
            }

            // handle removed entities
            foreach (var entity in removedEntities)
            {
                // A transient entity stops the loop with an exception after earlier entities were
                // already removed from the unit and before the queues are cleared.
                if (entity.IsTransient())
                {
                    throw new InvalidOperationException(string.Format(
                        System.Globalization.CultureInfo.InvariantCulture,
                        "The entity {0} is transient and can not be removed.",
                        entity));
                }

                operationUnit.Remove(entity.GetType(), entity.Id);
            }

            // Both the list and the set are emptied so the context can take a new batch.
            removedEntities.Clear();
            removedEntitySet.Clear();
        }

        internal void AddBlobKey(string blobKey)
        {
            if (string.IsNullOrEmpty(blobKey))
            {
                throw new ArgumentNullException("blobKey");
            }

            blobKeys.Add(blobKey);
        }

        internal void AddBlobKey(IEnumerable<string> blobKeys)
        {
            if (blobKeys == null)
            {
                throw new ArgumentNullException("blobKeys");
            }

            foreach (var blobKey in blobKeys)
            {
                AddBlobKey(blobKey);
            }
        }

        internal void AddModified(IEntity modifiedEntity)
        {
            if (modifiedEntity == null)
            {
                throw new ArgumentNullException("modifiedEntity");
            }

            // Check whether removedEntity contains modifiedEntity.
            var modifiedEntityInstance = modifiedEntity.EntityInstance();
            // An entity already queued for removal is ignored, so nothing is both removed and
            // written back; otherwise it is added or updated.
            if (removedEntitySet.Contains(modifiedEntityInstance))
            {
                return;
            }

            modifiedEntities.AddOrUpdate(modifiedEntityInstance);
        }

        internal bool Contains<T>(T entity) where T : class, IMetadataProvider
        {
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }

            return removedEntitySet.Contains(entity.EntityInstance());
        }

        internal bool ContainsModified<T>(T entity) where T : class, IMetadataProvider
        {
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }

            return modifiedEntities.Contains(entity.EntityInstance());
        }

        /// <summary>
        /// True only for an Entity object not yet queued for removal; other metadata providers are
        /// never deletable.
        /// </summary>
        internal bool IsDeletable<T>(T metadataProvider) where T : class, IMetadataProvider
        {
            if (metadataProvider == null)
            {
                throw new ArgumentNullException("metadataProvider");
            }

            return metadataProvider is Entity && !Contains(metadataProvider);
        }

        /// <summary>
        /// Appends to the removal order: pushing A then B removes A before B, unless Remove later
        /// fetches a blob and places it ahead of both.
        /// </summary>
        internal void PushBack(IEntity removedEntity)
        {
            if (removedEntity == null)
            {
                throw new ArgumentNullException("removedEntity");
            }

            // Check whether removedEntity is transient. Throw ArgumentException if it is transient.
            if (removedEntity.IsTransient())
            {
                throw new ArgumentException(
                    string.Format(System.Globalization.CultureInfo.InvariantCulture, "The entity {0} is transient and can not be removed.", removedEntity),
                    "removedEntity");
            }

            var entity = removedEntity.EntityInstance();

            if (!removedEntitySet.Add(entity))
            {
                return;
            }

            removedEntities.Add(removedEntity);

            // Dropping it from the modified set keeps a removed entity from being written back in
            // Remove.
            modifiedEntities.Remove(entity);
        }

        internal bool RemoveModified(IEntity modifiedEntity)
        {
            if (modifiedEntity == null)
            {
                throw new ArgumentNullException("modifiedEntity");
            }

            return modifiedEntities.Remove(modifiedEntity.EntityInstance());
        }

        /// <summary>
        /// Passes the removed entity to the delete context, and this entity is placed at the front.
        /// </summary>
        /// <param name="removedEntity">The removed entity which has impact; impacted entities will be recreated.</param>
        /// <exception cref="System.ArgumentException">Thrown when removedEntity is a transient entity.</exception>
        private void AddRemovedAtFront(IEntity removedEntity)
        {
            if (removedEntity == null)
            {
                return;
            }

            // Check whether removedEntity is transient. Throw ArgumentException if it is transient.
            if (removedEntity.IsTransient())
            {
                throw new ArgumentException(string.Format(
                    System.Globalization.CultureInfo.InvariantCulture,
                    "The entity {0} is transient and can not be removed.",
                    removedEntity),
                    "removedEntity");
            }

            var entity = removedEntity.EntityInstance();

            if (!removedEntitySet.Add(entity))
            {
                return;
            }

            // Index 0 puts this entity before everything queued so far, so with blob keys k1 then
            // k2 the order becomes k2's blob, k1's blob, then pushed entities.
            removedEntities.Insert(0, entity);
            modifiedEntities.Remove(entity);
        }

        /// <summary>
        /// Runs from the constructors and, through OnDeserialized, after deserialization; since the
        /// fields are not serialized, a deserialized context starts with empty queues.
        /// </summary>
        [OnDeserialized]
        private void Initialize(StreamingContext context = default)
        {
            removedEntities = new List<IEntity>();
            modifiedEntities = new EntitySet<Entity>();
            blobKeys = new List<string>();
            removedEntitySet = new EntitySet<Entity>();
        }
    }
}
