using Alrinor.Sprout.Model;

using Alrinor.Sprout.Utility.Events;

using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Persistence.Contracts
{
    /// <summary>
    /// Represents the interface of an operation unit on a catalog.
    /// </summary>
    public interface ICatalogOperationUnit : IDisposable, ICloneable
    {
        /// <summary>
        /// Instructs the underlying catalog to commit all write operations and the subsequent event gathering.
        /// Otherwise the catalog will be committed when this catalog instance gets disposed.
        /// </summary>
        void Flush();

        /// <summary>
        /// Determines if an entity of a particular type is present in the catalog.
        /// </summary>
        /// <typeparam name="TEntity">The type of entity to be evaluated.</typeparam>
        /// <returns><see langword="true"/>, if any entity exists; otherwise, <see langword="false"/>.</returns>
        bool Any<TEntity>()
            where TEntity : class, IEntity;

        /// <summary>
        /// Determines if an entity of a particular type is present in the catalog.
        /// </summary>
        /// <param name="type">The type of entity to be evaluated.</param>
        /// <returns><see langword="true"/>, if any entity exists; otherwise, <see langword="false"/>.</returns>
        bool Any(Type type);

        /// <summary>
        /// Determines if an entity of any of the given types is present in the catalog. With an
        /// empty array there is no type to match, so callers should not rely on a result for that
        /// case without checking the implementation.
        /// </summary>
        bool Any(params Type[] types);

        /// <summary>
        /// Generates a Sequential Guid.
        /// </summary>
        /// <returns>The implementation specific guid as <see cref="string"/>.</returns>
        string GenerateId();

        /// <summary>
        /// Retrieves all entities of a particular type.
        /// </summary>
        /// <typeparam name="TEntity">The type of entity to be retrieved.</typeparam>
        /// <returns>The collection of entities.</returns>
        ICollection<TEntity> Get<TEntity>()
            where TEntity : class, IEntity;

        /// <summary>
        /// Retrieves all entities of multiple types.
        /// </summary>
        /// <param name="queryTypes">The pool of types where the entities should be retrieved from. If an entity has multiple matches, only the first one is returned.</param>
        /// <typeparam name="TEntity">The common type of all entities.</typeparam>
        /// <returns>The collection of entities.</returns>
        ICollection<TEntity> Get<TEntity>(IEnumerable<Type> queryTypes)
            where TEntity : class, IEntity;

        /// <summary>
        /// Streams the entities of the given types to entitySink one at a time instead of building
        /// a collection, which avoids holding every match in memory. As with the collection
        /// overloads, an entity matching several query types is expected to be delivered only once.
        /// </summary>
        void Get<TEntity>(IEnumerable<Type> queryTypes, Action<TEntity> entitySink)
            where TEntity : class, IEntity;

        /// <summary>
        /// Retrieves all entities of multiple types.
        /// </summary>
        /// <param name="queryTypes">The pool of types where the entities should be retrieved from. If an entity has multiple matches, only the first one is returned.</param>
        /// <typeparam name="TEntity">The common type of all entities.</typeparam>
        /// <returns>The collection of entities.</returns>
        ICollection<TEntity> Get<TEntity>(params Type[] queryTypes)
            where TEntity : class, IEntity;


        /// <summary>
        /// Retrieves an entity by using another instance of the same type as its key, so the
        /// argument only needs its key fields filled in. The result is the stored instance, which
        /// may differ from the one passed in, or null if nothing matches.
        /// </summary>
        TEntity Get<TEntity>(TEntity key)
            where TEntity : class, IEntity;

        /// <summary>
        /// Retrieves an entity by its unique key.
        /// If multiple matches exist, only the first one is returned.
        /// </summary>
        /// <param name="entityType">The entity type.</param>
        /// <param name="key">The unique key.</param>
        /// <returns>The entity which matches the unique key. If no entity is found, is <see langword="null" />.</returns>
        object Get(Type entityType, string key);

        /// <summary>
        /// Retrieves an entity by its unique key.
        /// If multiple matches exist, only the first one is returned.
        /// </summary>
        /// <typeparam name="TEntity">The entity type.</typeparam>
        /// <typeparam name="TKey">The key type.</typeparam>
        /// <param name="key">The unique key.</param>
        /// <returns>The entity which matches the unique key. If no entity is found, is <see langword="null" />.</returns>
        TEntity Get<TEntity, TKey>(TKey key)
            where TEntity : class, IEntity;

        /// <summary>
        /// Retrieves the entities matching each key instance in keys. The result is lazy, so the
        /// catalog is read while it is enumerated, and that must happen before the unit is
        /// disposed.
        /// </summary>
        IEnumerable<TEntity> GetMany<TEntity>(IEnumerable<TEntity> keys)
            where TEntity : class, IEntity;

        /// <summary>
        /// Retrieves the entities whose unique keys are given as TKey values. Like the other
        /// GetMany, it is enumerated lazily and must be consumed while the unit is still open.
        /// </summary>
        IEnumerable<TEntity> GetMany<TEntity, TKey>(IEnumerable<TKey> keys)
            where TEntity : class, IEntity;

        /// <summary>
        /// Checks if the type/entity is in DataModel or not
        /// </summary>
        bool IsDeclared(Type type);

        /// <summary>
        /// Retrieves the IDs of all Entities of type <typeparamref name="TEntity"/>
        /// </summary>
        IEnumerable<string> Ids<TEntity>()
            where TEntity : class, IEntity;

        /// <summary>
        /// Inserts a collection of entities into the underlying catalog.
        /// </summary>
        /// <param name="entities">The collection of entities to be inserted.</param>
        /// <param name="overwrite">Whether or not replace existent entities. Default is <see langword="false"/>.</param>
        void Put<TEntity>(IEnumerable<TEntity> entities, bool overwrite = false)
            where TEntity : class, IEntity;

        /// <summary>
        /// Inserts an entity into the underlying catalog.
        /// </summary>
        /// <param name="entity">The entity to be inserted.</param>
        /// <param name="overwrite">Whether or not replace existent entities. Default is <see langword="false"/>.</param>
        void Put<TEntity>(TEntity entity, bool overwrite = false)
            where TEntity : class, IEntity;

        /// <summary>
        /// Removes a given entity from the underlying catalog.
        /// </summary>
        /// <param name="entity">The entity to remove.</param>
        void Remove<TEntity>(TEntity entity)
            where TEntity : class, IEntity;

        /// <summary>
        /// Removes an entity from the underlying catalog, looked up by its unique key.
        /// </summary>
        /// <param name="entityType">The type of the entity being removed.</param>
        /// <param name="key">The unique key of the entity.</param>
        void Remove(Type entityType, string key);

        /// <summary>
        /// Updates an entity in the underlying catalog. The update is persisted
        /// when <see cref="ICatalogOperationUnit.Flush" /> is called or this instance is disposed.
        /// </summary>
        /// <typeparam name="TEntity">The type of the entity.</typeparam>
        /// <param name="entity">The corresponding entity.</param>
        void Update<TEntity>(TEntity entity)
            where TEntity : class, IEntity;

        /// <summary>
        /// Bridge that allow developers to trigger additional events or operations
        /// </summary>
        Action<ICatalogOperationUnit, CatalogOperation, object> Gatherer { get; set; }

        /// <summary>
        /// The provider that created this unit. Disposing the provider raises its own Disposing
        /// event, which is separate from the one on this unit.
        /// </summary>
        ICatalogOperationUnitProvider OperationUnitProvider { get; }

        /// <summary>
        /// Gets the <see cref="WeakEvent{T}">disposing</see> event that is raised when this catalog operation unit is about to be disposed.
        /// </summary>
        /// <value>The event that is raised when this catalog operation unit is about to be disposed.</value>
        WeakEvent<EventArgs> Disposing { get; }
    }


    /// <summary>
    /// Describes <see cref="ICatalogOperationUnit"/>'s operation
    /// </summary>
    public enum CatalogOperation
    {
        /// <summary>
        /// Undefined operation.
        /// </summary>
        Undefined,

        /// <summary>
        /// Get operation
        /// </summary>
        Get,

        /// <summary>
        /// Put operation
        /// </summary>
        Put,

        /// <summary>
        /// Put Overwritten
        /// </summary>
        PutOverwrite,

        /// <summary>
        /// Update
        /// </summary>
        Update,

        /// <summary>
        /// Remove
        /// </summary>
        Remove,
        // Names that 122 (Alrinor.Sprout.Windows.Components.Tools) uses.
        Created,
        Deleted,
        Commit,
        Reset
    }
}
