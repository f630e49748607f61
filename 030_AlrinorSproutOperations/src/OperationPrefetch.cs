/*
 * Gathers the ids of persisted entities during an operation, then loads them all in one GetMany
 * call on the OperationUnit and answers later lookups from that batch. Collecting must come first:
 * once Fetch or a GetEntity call has built the dictionary, Add and AddFrom throw, and further
 * Fetch calls do nothing.
 */
namespace Alrinor.Sprout.Operations
{
    using System;
    using System.Collections.Generic;

    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility.Collections;

    internal sealed class OperationPrefetch
    {
        [NonSerialized]
        private readonly StringIdSet prefetch;

        [NonSerialized]
        private StringIdDictionary<Entity> prefetchedEntities;

        public OperationPrefetch()
        {
            this.prefetch = new StringIdSet();
        }

        internal bool Add(IEntity e)
        {
            if (this.prefetchedEntities != null) throw new InvalidOperationException("Unexpected");
            // Null and transient entities are never queued, and only the id is kept.
            return e != null && !e.IsTransient() && this.prefetch.Add(e.Id);
        }

        internal void AddFrom(OperationContext ctx)
        {
            if (ctx == null) return;
            this.Add(ctx.Entity);
            // Skips the merge when the context's prefetch is this instance, since that would copy
            // the set into itself.
            if (this != ctx.Prefetch) this.AddFrom(ctx.Prefetch);
        }

        internal void AddFrom(OperationPrefetch operationPrefetch)
        {
            if (this.prefetchedEntities != null) throw new InvalidOperationException("Unexpected");
            if (operationPrefetch == null) return;
            this.prefetch.AddRange(operationPrefetch.prefetch);
        }

        internal void Fetch(OperationUnit operationUnit)
        {
            if (this.prefetchedEntities == null)
            {
                this.prefetchedEntities = new StringIdDictionary<Entity>();
                foreach (var e in operationUnit.GetMany<Entity, string>(this.prefetch))
                {
                    this.prefetchedEntities.Add(e.Id, e);
                }
            }
        }

        internal IEntity GetEntity(OperationUnit operationUnit, IObjectReference er)
        {
            Entity e;
            // A lookup before any fetch queues its own id so that the batch includes it; after the
            // fetch, any id outside the batch yields null.
            if (this.prefetchedEntities == null) { this.prefetch.Add(er.RootId); this.Fetch(operationUnit); }
            return this.prefetchedEntities.TryGetValue(er.RootId, out e) ? e : null;
        }

        internal IEntity GetEntity(OperationUnit operationUnit, IEntity item)
        {
            Entity r;
            if (this.prefetchedEntities == null) { this.prefetch.Add(item.Id); this.Fetch(operationUnit); }
            return this.prefetchedEntities.TryGetValue(item.Id, out r) ? r : null;
        }
    }
}
