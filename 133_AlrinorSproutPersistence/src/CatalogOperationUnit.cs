/*
 * Provides one unit of catalog work over an entity manager, which the provider's factory creates
 * in read-only or default mode depending on the behaviors flags. Each public operation except
 * Clone and Dispose first rejects use after disposal, then delegates to the entity manager or the
 * factory. Get, GetMany, Put, Remove and Update then pass the operation kind and its payload to
 * the optional Gatherer callback. Dispose raises the Disposing event before closing the entity
 * manager. Collection reads come back wrapped in a read-only adapter over the fetched sequence.
 */
namespace Alrinor.Sprout.Persistence
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Persistence.Contracts;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Utility.Events;

    using NLog;

    public sealed class CatalogOperationUnit : ICatalogOperationUnit, IDisposable, ICloneable
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Kept so that Clone can build a sibling unit in the same mode.
        /// </summary>
        private readonly CatalogOperationUnitBehaviors behaviors;

        private readonly WeakEventPublisher<EventArgs> disposing = new WeakEventPublisher<EventArgs>();
        private readonly IEntityManager entityManager;
        private readonly IEntityManagerFactory entityManagerFactory;
        private readonly CatalogOperationUnitProvider operationUnitProvider;
        /// <summary>
        /// Set only after the Disposing event has been published and the entity manager closed, so
        /// that a repeated Dispose does nothing and later operations throw.
        /// </summary>
        private bool disposed;

        internal CatalogOperationUnit(CatalogOperationUnitBehaviors behaviors, CatalogOperationUnitProvider operationUnitProvider)
        {
            this.behaviors = behaviors;
            this.operationUnitProvider = operationUnitProvider;
            this.entityManagerFactory = operationUnitProvider.EntityManagerFactory;
            // The unit keeps the delegate it reads here, and the Gatherer setter can replace it
            // for this unit alone.
            this.Gatherer = operationUnitProvider.Gatherer;
            // Only the ReadOnly flag is mapped; any other behavior flags leave the entity manager
            // in its default mode.
            this.entityManager = this.operationUnitProvider.EntityManagerFactory.CreateEntityManager(
                behaviors.HasFlag(CatalogOperationUnitBehaviors.ReadOnly) ? EntityManagerFactoryBehaviors.ReadOnly : EntityManagerFactoryBehaviors.Default);
        }

        public WeakEvent<EventArgs> Disposing { get { return this.disposing; } }

        /// <summary>
        /// The payload differs by call: a collection adapter or sequence for reads, the entity or
        /// entity sequence for puts and updates, and the key string for a remove by type and key.
        /// </summary>
        public Action<ICatalogOperationUnit, CatalogOperation, object> Gatherer { get; set; }

        public ICatalogOperationUnitProvider OperationUnitProvider { get { return this.operationUnitProvider; } }

        public bool Any<TEntity>() where TEntity : class, IEntity 
        {
            this.ThrowIfDisposed();

            return this.entityManager.Any<TEntity>();
        }

        public bool Any(Type type) 
        {
            this.ThrowIfDisposed();

            return this.entityManager.Any(type);
        }

        public bool Any(params Type[] types) 
        {
            this.ThrowIfDisposed();

            return this.entityManager.Any(types);
        }

        /// <summary>
        /// Asks the factory for another entity manager and reads the Gatherer from the provider
        /// again, so a Gatherer set on this instance is not carried over.
        /// </summary>
        public object Clone() 
        {
            return new CatalogOperationUnit(this.behaviors, this.operationUnitProvider);
        }

        /// <summary>
        /// The event is published while disposed is still false, so handlers can still call
        /// operations on this unit before the entity manager is closed.
        /// </summary>
        public void Dispose() 
        {
            if (this.disposed)
            {
                return;
            }

            this.disposing.Publish(this, EventArgs.Empty);
            this.entityManager.Close();
            this.disposed = true;
        }

        public void Flush() 
        {
            this.ThrowIfDisposed();

            // Wraps the flush so its duration is logged at Info level.
            Diagnostics.ExecuteAndLogTime(() => this.entityManager.Flush(), "Flushing the entity manager", Logger, LogLevel.Info);
        }

        public string GenerateId() 
        {
            this.ThrowIfDisposed();

            return this.entityManagerFactory.GenerateId();
        }

        public ICollection<TEntity> Get<TEntity>() where TEntity : class, IEntity 
        {
            this.ThrowIfDisposed();

            var collectionAdapter = new CollectionAdapter<TEntity>(this.entityManager.Fetch<TEntity>());
            // The Gatherer receives the same adapter object that is returned to the caller, so
            // both enumerate the same fetched sequence.
            this.Gatherer?.Invoke(this, CatalogOperation.Get, collectionAdapter);
            return collectionAdapter;
        }

        public ICollection<TEntity> Get<TEntity>(IEnumerable<Type> queryTypes) where TEntity : class, IEntity 
        {
            this.ThrowIfDisposed();

            var collectionAdapter = new CollectionAdapter<TEntity>(this.entityManager.Fetch<TEntity>(queryTypes));
            this.Gatherer?.Invoke(this, CatalogOperation.Get, collectionAdapter);
            return collectionAdapter;
        }

        /// <summary>
        /// Streams each fetched entity into the sink and never calls the Gatherer.
        /// </summary>
        public void Get<TEntity>(IEnumerable<Type> queryTypes, Action<TEntity> entitySink) where TEntity : class, IEntity
        {
            this.ThrowIfDisposed();

            this.entityManager.Fetch(queryTypes, entitySink);
        }

        public ICollection<TEntity> Get<TEntity>(params Type[] queryTypes) where TEntity : class, IEntity 
        {
            this.ThrowIfDisposed();

            var collectionAdapter = new CollectionAdapter<TEntity>(this.entityManager.Fetch<TEntity>(queryTypes));
            this.Gatherer?.Invoke(this, CatalogOperation.Get, collectionAdapter);
            return collectionAdapter;
        }

        public TEntity Get<TEntity>(TEntity key) where TEntity : class, IEntity 
        {
            this.ThrowIfDisposed();

            var result = this.entityManager.Find<TEntity>(key);
            // The Gatherer is called with whatever Find returned.
            this.Gatherer?.Invoke(this, CatalogOperation.Get, result);
            return result;
        }

        public object Get(Type entityType, string key) 
        {
            this.ThrowIfDisposed();

            var result = this.entityManager.Find(entityType, key);
            this.Gatherer?.Invoke(this, CatalogOperation.Get, result);
            return result;
        }

        public TEntity Get<TEntity, TKey>(TKey key)
            where TEntity : class, IEntity 
        {
            this.ThrowIfDisposed();

            var result = this.entityManager.Find<TEntity, TKey>(key);
            this.Gatherer?.Invoke(this, CatalogOperation.Get, result);
            return result;
        }

        public IEnumerable<TEntity> GetMany<TEntity>(IEnumerable<TEntity> keys)
            where TEntity : class, IEntity 
        {
            this.ThrowIfDisposed();

            // The Gatherer and the caller share the single sequence object returned by FindMany.
            var result = this.entityManager.FindMany<TEntity>(keys);
            this.Gatherer?.Invoke(this, CatalogOperation.Get, result);
            return result;
        }

        public IEnumerable<TEntity> GetMany<TEntity, TKey>(IEnumerable<TKey> keys)
            where TEntity : class, IEntity 
        {
            this.ThrowIfDisposed();

            var result = this.entityManager.FindMany<TEntity, TKey>(keys);
            this.Gatherer?.Invoke(this, CatalogOperation.Get, result);
            return result;
        }

        /// <summary>
        /// The null check comes before the disposed check, so a null type raises
        /// ArgumentNullException even on a disposed unit. Remove checks in the opposite order.
        /// </summary>
        public bool IsDeclared(Type type) 
        {
            if (type == null)
            {
                throw new ArgumentNullException(nameof(type));
            }

            this.ThrowIfDisposed();

            return this.entityManagerFactory.IsDeclared(type);
        }

        public IEnumerable<string> Ids<TEntity>()
            where TEntity : class, IEntity
        {
            this.ThrowIfDisposed();

            return this.entityManager.Ids<TEntity>();
        }

        /// <summary>
        /// Each entity is persisted on its own, and the Gatherer is called once after all of them
        /// with the whole sequence. If a Persist call throws partway, the entities before it are
        /// already persisted and the Gatherer is not called.
        /// </summary>
        public void Put<TEntity>(IEnumerable<TEntity> entities, bool overwrite = false)
            where TEntity : class, IEntity 
        {
            if (entities == null)
            {
                throw new ArgumentNullException(nameof(entities));
            }

            this.ThrowIfDisposed();

            foreach (var entity in entities)
            {
                this.entityManager.Persist(entity, overwrite);
            }

            // The overwrite flag selects the reported kind. For example, overwrite true reports
            // PutOverwrite and the default false reports Put.
            this.Gatherer?.Invoke(this, overwrite ? CatalogOperation.PutOverwrite : CatalogOperation.Put, entities);
        }

        /// <summary>
        /// Unlike the sequence overload, this one does not check for null and passes the entity
        /// straight to Persist.
        /// </summary>
        public void Put<TEntity>(TEntity entity, bool overwrite = false)
            where TEntity : class, IEntity 
        {
            this.ThrowIfDisposed();

            this.entityManager.Persist(entity, overwrite);
            this.Gatherer?.Invoke(this, overwrite ? CatalogOperation.PutOverwrite : CatalogOperation.Put, entity);
        }

        public void Remove<TEntity>(TEntity entity) where TEntity : class, IEntity 
        {
            this.ThrowIfDisposed();

            if (entity == null)
            {
                throw new ArgumentNullException(nameof(entity));
            }

            // Removes by the runtime type and Id, so an entity of a derived type passed in as its
            // base type is removed under the derived type.
            this.entityManager.Remove(entity.GetType(), entity.Id);
            this.Gatherer?.Invoke(this, CatalogOperation.Remove, entity);
        }

        public void Remove(Type entityType, string key) 
        {
            this.ThrowIfDisposed();

            if (entityType == null)
            {
                throw new ArgumentNullException(nameof(entityType));
            }

            if (key == null)
            {
                throw new ArgumentNullException(nameof(key));
            }

            this.entityManager.Remove(entityType, key);
            // The Gatherer receives only the key here, because no entity instance is available.
            this.Gatherer?.Invoke(this, CatalogOperation.Remove, key);
        }

        public void Update<TEntity>(TEntity entity)
            where TEntity : class, IEntity 
        {
            this.ThrowIfDisposed();

            // Merges the entity into the entity manager's state rather than persisting it as a new
            // one.
            this.entityManager.Merge(entity);
            this.Gatherer?.Invoke(this, CatalogOperation.Update, entity);
        }

        /// <summary>
        /// Copies entities typed as Entity from this unit's entity manager into the target's,
        /// filtered by the include and exclude predicates, and returns the count reported by Copy.
        /// The target's private entity manager is reachable because both objects are of the same
        /// class. Only this unit is checked for disposal.
        /// </summary>
        internal long Copy(CatalogOperationUnit targetOperationUnit, Func<string, bool> includePredicate, Func<string, bool> excludePredicate) 
        {
            if (targetOperationUnit == null)
            {
                throw new ArgumentNullException(nameof(targetOperationUnit));
            }

            this.ThrowIfDisposed();

            return this.entityManager.Copy<Entity>(targetOperationUnit.entityManager, includePredicate, excludePredicate);
        }

        private void ThrowIfDisposed() 
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException(this.GetType().FullName);
            }
        }

        /// <summary>
        /// Exposes a fetched sequence as a read-only ICollection. Add, Clear, Contains and Remove
        /// throw NotSupportedException, and IsReadOnly is always true.
        /// </summary>
        private sealed class CollectionAdapter<T> : ICollection<T> where T : class, IEntity
        {
            private readonly IEnumerable<T> items;

            internal CollectionAdapter(IEnumerable<T> items) 
            {
                this.items = items;
            }

            /// <summary>
            /// Count calls Enumerable.Count on each access, which may enumerate the whole sequence
            /// every time.
            /// </summary>
            public int Count => this.items.Count();

            public bool IsReadOnly => true;

            public void Add(T item) 
            {
                throw new NotSupportedException();
            }

            public void Clear() 
            {
                throw new NotSupportedException();
            }

            public bool Contains(T item) 
            {
                throw new NotSupportedException();
            }

            /// <summary>
            /// Writes items in order starting at arrayIndex. For example, three items copied at
            /// index 2 fill slots 2, 3 and 4. An array that is too short fails partway through,
            /// after the earlier slots have already been written.
            /// </summary>
            public void CopyTo(T[] array, int arrayIndex) 
            {
                using (var e = this.items.GetEnumerator())
                {
                    while (e.MoveNext())
                    {
                        array[arrayIndex++] = e.Current;
                    }
                }
            }

            public IEnumerator<T> GetEnumerator() 
            {
                return this.items.GetEnumerator();
            }

            public bool Remove(T item) 
            {
                throw new NotSupportedException();
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() 
            {
                return this.GetEnumerator();
            }
        }
    }
}
