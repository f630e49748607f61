namespace Alrinor.Sprout.Persistence.KeyValue
{
    using System;
    using System.Linq.Expressions;
    using Cyvovan.Persistence;

    /// <summary>
    /// Cyvovan implementation of <see cref="IEntityManager"/>.
    /// </summary>
    internal sealed class EntityManager : EntityManagerBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EntityManager"/>
        /// class.
        /// </summary>
        /// <param name="entityManager">Defines the wrapped Cyvovan entity manager (required).</param>
        internal EntityManager(Cyvovan.Persistence.EntityManager entityManager)
            : base(entityManager)
        {
        }

        /// <summary>
        /// Performs an explicit flush of the current state of all tracked objects to
        /// underlying resources (which is data repository for key-value providers).
        /// </summary>
        /// <exception cref="ObjectDisposedException">Is thrown if the instance has been disposed.</exception>
        public override void Flush()
        {
            this.ThrowIfDisposed();
            this.EntityManager.Flush();
        }

        /// <summary>
        /// Merges the data of an entity with a data repository object of
        /// the same data storage key, if any, or creates a new data repository
        /// object if no such entity exists.
        /// </summary>
        /// <typeparam name="T">Defines the type of the entity to merge.</typeparam>
        /// <param name="entity">Defines the entity to merge (required).</param>
        /// <returns>Returns the merged object.</returns>
        /// <exception cref="ObjectDisposedException">Is thrown if the instance has been disposed.</exception>
        public override T Merge<T>(T entity)
        {
            this.ThrowIfDisposed();
            // Replace makes merge update an entity that already exists or insert a new one
            // otherwise.
            return this.EntityManager.Persist(entity, Behaviors.Replace);
        }

        /// <summary>
        /// Saves the state of a <paramref name="entity"/> to a persistent state so
        /// all updated application state will be persistent in underlying data
        /// storage.
        /// </summary>
        /// <typeparam name="T">Defines the type of the entity.</typeparam>
        /// <param name="entity">Defines the entity to save.</param>
        /// <param name="overwrite">Defines, if an eventually existing <paramref name="entity"/>
        /// should be overwritten.</param>
        /// <exception cref="ObjectDisposedException">Is thrown if the instance has been disposed.</exception>
        public override void Persist<T>(T entity, bool overwrite = false)
        {
            this.ThrowIfDisposed();
            // Overwrite maps to Replace, otherwise Create is used, so the caller's flag selects
            // how an existing entity is treated.
            this.EntityManager.Persist(entity, overwrite ? Behaviors.Replace : Behaviors.Create);
        }

        /// <summary>
        /// Removes the specified <paramref name="entity"/>.
        /// </summary>
        /// <typeparam name="T">Defines the type of the entity to be removed.</typeparam>
        /// <param name="entity">The entity instance to remove.</param>
        /// <exception cref="ObjectDisposedException">Is thrown if the instance has been disposed.</exception>
        public override void Remove<T>(T entity)
        {
            this.ThrowIfDisposed();
            this.EntityManager.Remove(entity);
        }

        /// <summary>
        /// Removes an entity of the specified identified type.
        /// </summary>
        /// <param name="entityType">Defines the type of entity to remove.</param>
        /// <param name="key">Defines the key of the entity instance to remove.</param>
        /// <exception cref="ObjectDisposedException">Is thrown if the instance has been disposed.</exception>
        public override void Remove(Type entityType, object key)
        {
            this.ThrowIfDisposed();
            this.EntityManager.Remove(entityType, key);
        }

        /// <summary>
        /// Removes an entity of the specified identified type.
        /// </summary>
        /// <typeparam name="T">Defines the type of entity to remove.</typeparam>
        /// <typeparam name="TKey">Defines the type of key to identify the entity instance to remove.</typeparam>
        /// <param name="key">Defines the key of the entity instance to remove.</param>
        /// <exception cref="ObjectDisposedException">Is thrown if the instance has been disposed.</exception>
        public override void Remove<T, TKey>(TKey key)
        {
            this.ThrowIfDisposed();
            // The key is boxed to object so the type argument names only T and the key overload of
            // Remove is chosen.
            this.EntityManager.Remove<T>((object)key);
        }
    }
}
