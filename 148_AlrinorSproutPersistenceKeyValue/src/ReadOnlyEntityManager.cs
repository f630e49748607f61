namespace Alrinor.Sprout.Persistence.KeyValue
{
    using System;
    using Cyvovan.Persistence;

    /// <summary>
    /// Implementation of <see cref="IEntityManager"/> which is read only.
    /// </summary>
    internal sealed class ReadOnlyEntityManager : EntityManagerBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReadOnlyEntityManager"/>
        /// class.
        /// </summary>
        /// <param name="entityManager">Defines the wrapped Cyvovan entity manager.</param>
        internal ReadOnlyEntityManager(Cyvovan.Persistence.EntityManager entityManager)
            : base(entityManager)
        {
            // NoCommit is set on the wrapped manager itself, so the behaviour stays in place for
            // anyone else holding that manager.
            entityManager.DefaultBehaviors = Behaviors.NoCommit;
        }

        /// <summary>
        /// Performs an explicit flush of the current state of all tracked objects to
        /// underlying resources (which is data repository for key-value providers).
        /// </summary>
        /// <exception cref="ObjectDisposedException">Is thrown if the instance has been disposed.</exception>
        public override void Flush()
        {
            // Flush only checks disposal and writes nothing, so callers can flush a read-only
            // manager without an exception.
            this.ThrowIfDisposed();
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
        /// <exception cref="InvalidOperationException">Is always thrown in the current implementation.</exception>
        public override T Merge<T>(T entity)
        {
            this.ThrowIfDisposed();
            // ThrowInvalidOperation always throws; the return below only satisfies the compiler.
            ThrowInvalidOperation();
            return default(T);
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
        /// <exception cref="InvalidOperationException">Is always thrown in the current implementation.</exception>
        public override void Persist<T>(T entity, bool overwrite = false)
        {
            // The disposal check comes first, so a disposed manager reports
            // ObjectDisposedException rather than the read-only error.
            this.ThrowIfDisposed();
            ThrowInvalidOperation();
        }

        /// <summary>
        /// Removes the specified <paramref name="entity"/>.
        /// </summary>
        /// <typeparam name="T">Defines the type of the entity to be removed.</typeparam>
        /// <param name="entity">The entity instance to remove.</param>
        /// <exception cref="ObjectDisposedException">Is thrown if the instance has been disposed.</exception>
        /// <exception cref="InvalidOperationException">Is always thrown in the current implementation.</exception>
        public override void Remove<T>(T entity)
        {
            this.ThrowIfDisposed();
            ThrowInvalidOperation();
        }

        /// <summary>
        /// Removes a specific entity.
        /// </summary>
        /// <param name="entityType">The type of the entity.</param>
        /// <param name="key">The key of the entity instance to remove.</param>
        /// <exception cref="ObjectDisposedException">Is thrown if the instance has been disposed.</exception>
        /// <exception cref="InvalidOperationException">Is always thrown in the current implementation.</exception>
        public override void Remove(Type entityType, object key)
        {
            this.ThrowIfDisposed();
            ThrowInvalidOperation();
        }

        /// <summary>
        /// Removes an entity of the specified identified type.
        /// </summary>
        /// <typeparam name="T">Defines the type of entity to remove.</typeparam>
        /// <typeparam name="TKey">Defines the type of key to identify the entity instance to remove.</typeparam>
        /// <param name="key">Defines the key of the entity instance to remove.</param>
        /// <exception cref="ObjectDisposedException">Is thrown if the instance has been disposed.</exception>
        /// <exception cref="InvalidOperationException">Is always thrown in the current implementation.</exception>
        public override void Remove<T, TKey>(TKey key)
        {
            this.ThrowIfDisposed();
            ThrowInvalidOperation();
        }

        /// <summary>
        /// One helper keeps every rejected write reporting the same InvalidOperationException and
        /// message.
        /// </summary>
        private static void ThrowInvalidOperation()
        {
            throw new InvalidOperationException(Strings.NotSupportedReadOnlyEntityManager);
        }
    }
}
