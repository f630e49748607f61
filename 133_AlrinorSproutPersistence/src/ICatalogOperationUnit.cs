using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Events;

namespace Alrinor.Sprout.Persistence
{
    /// <summary>
    ///     A Unit of work against the Catalog.
    /// </summary>
    public interface ICatalogOperationUnit : IDisposable, ICloneable
    {
        /// <summary>
        ///     Gets the disposing event.
        /// </summary>>
        WeakEvent<EventArgs> Disposing { get; }

        /// <summary>
        ///     Operations gatherer.
        /// </summary>
        Action<ICatalogOperationUnit, CatalogOperation, object> Gatherer { get; set; }

        /// <summary>
        ///     Gets the persistence catalog.
        /// </summary>
        IPersistenceCatalog PersistenceCatalog { get; }

        /// <summary>
        ///     Returns whether or not entities of the specified type exist.
        /// </summary>
        /// <typeparam name="TEntity">Entity type to search</typeparam>
        bool Any<TEntity>()
            where TEntity : class, IEntity;

        /// <summary>
        ///     Returns whether or not entities of the specified type exist.
        /// </summary>
        /// <param name="type">Entity type to search</param>
        bool Any(Type type);

        /// <summary>
        ///     Returns whether or not entities of the specified types exist.
        /// </summary>
        /// <param name="types">Entity types to search</param>
        bool Any(params Type[] types);

        /// <summary>
        ///     Flush any modifications to the underlying store.
        /// </summary>
        void Flush();

        /// <summary>
        ///     Generate an Id based on ProjectReference and the setting 'ObjectId Generation Strategy'.
        /// </summary>
        string GenerateId();

        /// <summary>
        ///     Retrieves a collection of entities of the requested type.
        /// </summary>
        /// <typeparam name="TEntity">The type of entity to retrieve.</typeparam>
        ICollection<TEntity> Get<TEntity>()
            where TEntity : class, IEntity;

        /// <summary>
        ///     Retrieves a collection of entities of the requested type.
        /// </summary>
        /// <typeparam name="TEntity">The type of entity to retrieve.</typeparam>
        ICollection<TEntity> Get<TEntity>(IEnumerable<Type> queryTypes)
            where TEntity : class, IEntity;

        /// <summary>
        ///     Retrieves a collection of entities of the requested type.
        /// </summary>
        /// <typeparam name="TEntity">The type of entity to retrieve.</typeparam>
        ICollection<TEntity> Get<TEntity>(params Type[] queryTypes)
            where TEntity : class, IEntity;

        /// <summary>
        ///     Retrieves an entity with the specified typeof and id.
        /// </summary>
        /// <typeparam name="TEntity">type of entity to retrieve</typeparam>
        /// <param name="key">identifier of entity to retrieve</param>
        /// <returns>the entity found or null</returns>
        TEntity Get<TEntity>(TEntity key) where TEntity : class, IEntity;

        /// <summary>
        ///     Retrieves an entity with the specified typeof and id.
        /// </summary>
        /// <param name="entityType">type of entity to retrieve</param>
        /// <param name="key">identifier of entity to retrieve</param>
        /// <returns>the entity found or null</returns>
        object Get(Type entityType, string key);

        /// <summary>
        /// Retrieves the entity associated with the given key, or null if none exist.
        /// </summary>
        /// <typeparam name="TEntity">the entity type</typeparam><typeparam name="TKey">the identifier type associated with the entity</typeparam>
        /// <param name="key">the entity identifier</param>
        /// <returns>a unique entity</returns>
        TEntity Get<TEntity, TKey>(TKey key)
            where TEntity : class, IEntity;

        /// <summary>
        /// Retrieves a set of entities associated with the given keys.
        /// </summary>
        /// <typeparam name="TEntity">the entity type</typeparam>
        /// <param name="keys">the collection of keys</param>
        /// <returns>a collection of entities</returns>
        IEnumerable<TEntity> GetMany<TEntity>(IEnumerable<TEntity> keys) where TEntity : class, IEntity;

        /// <summary>
        /// Retrieves a set of entities associated with the given keys.
        /// </summary>
        /// <typeparam name="TEntity">the entity type</typeparam><typeparam name="TKey">the identifier type associated with the entities</typeparam>
        /// <param name="keys">the collection of keys</param>
        /// <returns>a collection of entities</returns>
        IEnumerable<TEntity> GetMany<TEntity, TKey>(IEnumerable<TKey> keys)
            where TEntity : class, IEntity;

        /// <summary>
        ///     Returns whether or not entities of the specified type are declared within the catalog's specification.
        /// </summary>
        /// <param name="type">Entity type to search</param>
        bool IsDeclared(Type type);

        /// <summary>
        /// Persists the given set of entities as new instances. 
        /// In case an entitiy with the same ID already exists all changes must be merged to the existing instance.
        /// After invocation, any modifications to the corresponding dependency object graphs become managed to the operation context.
        /// </summary>
        /// <param name="entities">the entities to persist</param>
        /// <param name="overwrite">a flag indicating whether any existing instances are overwritten</param>
        void Put<TEntity>(IEnumerable<TEntity> entities, bool overwrite = false)
            where TEntity : class, IEntity;

        /// <summary>
        /// Persists the given entity as new instance. 
        /// In case an entitiy with the same ID already exists all changes must be merged to the existing instance.
        /// After invocation, any modifications to the corresponding dependency object graphs become managed to the operation context.
        /// </summary>
        /// <param name="entity">the entity to persist</param>
        /// <param name="overwrite">a flag indicating whether any existing instances are overwritten</param>
        void Put<TEntity>(TEntity entity, bool overwrite = false)
            where TEntity : class, IEntity;

        /// <summary>
        /// Removes the given entity within this unit of work. The entity serves as its own key,
        /// just as in Get&lt;TEntity&gt;(TEntity key).
        /// </summary>
        void Remove<TEntity>(TEntity entity)
            where TEntity : class, IEntity;

        /// <summary>
        /// Removes by type and string key. This is for callers that know the entity type only at
        /// run time, and it matches Get(Type, string).
        /// </summary>
        void Remove(Type entityType, string key);

        /// <summary>
        ///     Updates the catalog to reflect any modifications to the entity or its dependency object graph
        ///     after invocation. Updating an entity that has not already been put via an <see cref="ICatalogOperationUnit" />
        ///     results in an Exception being thrown.
        /// </summary>
        /// <typeparam name="TEntity">The type of entity to update.</typeparam>
        /// <param name="entity">the entity to update</param>
        void Update<TEntity>(TEntity entity) where TEntity : class, IEntity;
    }
}
