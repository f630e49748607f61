using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Persistence
{
    /// <summary>
    /// Represents a transactional context to modify and persist objects of one or more 'Catalogs'. This interface is intentionally not thread-safe.
    /// </summary>
    public interface IEntityManager : IDisposable
    {
        /// <summary>
        /// Returns whether or not entities of the specified type exist.
        /// </summary>
        /// <typeparam name="T">Entity type to search</typeparam>
        bool Any<T>()
            where T : class;

        /// <summary>
        /// Returns whether or not entities of the specified type exist.
        /// </summary>
        /// <param name="type">Entity type to search</param>
        bool Any(Type type);

        /// <summary>
        /// Returns whether or not entities of the specified types exist.
        /// </summary>
        /// <param name="types">Entity types to search</param>
        bool Any(params Type[] types);

        /// <summary>
        /// Closes the entity manger and relases any acquired resource.
        /// </summary>
        void Close();

        /// <summary>
        /// Copies all the records of an entity type into the target entity manager.
        /// </summary>
        /// <param name="target">The target entity manager where the copied records are put.</param>
        /// <typeparam name="T">the entity type to be copied</typeparam>
        /// <returns>the number of records copied</returns>
        long Copy<T>(IEntityManager target) where T : class;

        /// <summary>
        /// Retrieves all the records of an entity from the db based on the keys provided as parameters.
        /// These qureied records may or may not include records associated with the project.
        /// If the entity type is not recorded in the catalog configuration, an empty IEnumerable is returned.
        /// </summary>
        /// <typeparam name="T">the entity type to be retrieved</typeparam>
        /// <returns>an enumerable set of entities</returns>
        IEnumerable<T> Fetch<T>() where T : class;

        /// <summary>
        /// Retrieves all the records of an entity from the db based on the keys provided as parameters.
        /// These qureied records may or may not include records associated with the project.
        /// If the entity type is not recorded in the catalog configuration, an empty IEnumerable is returned.
        /// </summary>
        /// <typeparam name="T">the entity type to be retrieved</typeparam>
        /// <returns>an enumerable set of entities</returns>
        IEnumerable<T> Fetch<T>(IEnumerable<Type> queryTypes) where T : class;

        /// <summary>
        /// Retrieves all the records of an entity from the db based on the keys provided as parameters.
        /// These qureied records may or may not include records associated with the project.
        /// If the entity type is not recorded in the catalog configuration, an empty IEnumerable is returned.
        /// </summary>
        /// <typeparam name="T">the entity type to be retrieved</typeparam>
        /// <returns>an enumerable set of entities</returns>
        IEnumerable<T> Fetch<T>(params Type[] queryTypes) where T : class;

        /// <summary>
        /// Retrieves the entity associated with the given id, or null if none exist.
        /// If the entity type is not recorded in the catalog configuration, null is returned.
        /// </summary>
        /// <typeparam name="T">the entity</typeparam>
        /// <param name="key">the entity id</param>
        /// <returns>a unique entity or null</returns>
        T Find<T>(T key) where T : class;

        /// <summary>
        /// Retrieves a unique entity based on the identifier auto-generated key (e.g. Guid, String); otherwise this property should not be used.
        /// If the entity type is not recorded in the catalog configuration, null is returned.
        /// </summary>
        /// <typeparam name="T">The entity type</typeparam>
        /// <typeparam name="TKey">A key associated with the entity</typeparam>
        /// <param name="key">the object id</param>
        /// <returns>an entity or null</returns>
        T Find<T, TKey>(TKey key) where T : class;

        /// <summary>
        /// Retrieves an entity based on type and identifier.
        /// If the entity type is not recorded in the catalog configuration, null is returned.
        /// </summary>
        /// <param name="entityType">the entity type</param>
        /// <param name="key">the entity identifier</param>
        /// <returns>the entity or null</returns>
        object Find(Type entityType, object key);

        /// <summary>
        /// Retrieves an enumerable set of entities based on the collection of available keys.
        /// If no keys are specified or the entity type is not recorded in the catalog configuration, an empty collection is returned.
        /// </summary>
        /// <typeparam name="T">the entity type</typeparam>
        /// <param name="keys">the collection of keys to query</param>
        /// <returns>an enumerable set of entities</returns>
        IEnumerable<T> FindMany<T>(IEnumerable<T> keys)
            where T : class;

        /// <summary>
        /// Retrieves an enumerable set of entities based on the collection of available keys
        /// If no keys are specified or the entity type is not recorded in the catalog configuration, an empty collection is returned.
        /// </summary>
        /// <typeparam name="T">the entity type</typeparam>
        /// <typeparam name="TKey">the key type</typeparam>
        /// <param name="keys">the collection of keys to query</param>
        /// <returns>an enumerable set of entities</returns>
        IEnumerable<T> FindMany<T, TKey>(IEnumerable<TKey> keys) where T : class;

        /// <summary>
        /// Synchronizes the persistence context to the underlying database.
        /// </summary>
        void Flush();

        /// <summary>
        ///     Adds or updates an entity's state within this entity manager. Can be called to re-persists a previously seen entity
        ///     to refresh its state. Will persist, based on the setting Catalog.AllowOverwrite, to true or false.
        /// </summary>
        /// <typeparam name="T">the entity type</typeparam>
        /// <param name="entity">the entity to persist</param>
        /// <returns>a copy of the given entity that is managed within this entity manager.</returns>
        T Merge<T>(T entity) where T : class;

        /// <summary>
        /// Persists the given entity as new instance. This methods should not begin or commit a new transaction.
        /// Instead it assumes to be executed within the context of a caller's transaction.
        /// In case an entitiy with the same ID already exists all changes must be merged to the existing instance.
        /// After invocation to this method, any modifications to the corresponding dependency object graphs become managed to the entity manager.
        /// This method doesn't flush to the underlying database.
        /// </summary>
        /// <typeparam name="T">the entity type</typeparam>
        /// <param name="entity">the entity to persist</param>
        /// <param name="overwrite">a flag indicating whether any existing instances shall be overwritten</param>
        void Persist<T>(T entity, bool overwrite = false) where T : class;

        /// <summary>
        /// Refresh the state of an entity being managed by the entity manager to it's previous state. If the entity does not exist an exception is thrown.
        /// </summary>
        /// <param name="entity">the entity to refresh</param>
        /// <typeparam name="T">the entity type</typeparam>
        void Refresh<T>(T entity) where T : class;

        /// <summary>
        /// Removes the state of an instance managed by the entity manager. The entity's state is reverte to the original state, or marked for deletion if the entity is new.
        /// </summary>
        /// <param name="entity">the entity instance</param>
        /// <typeparam name="T">the entity type</typeparam>
        void Remove<T>(T entity) where T : class;

        /// <summary>
        /// Removes the state of an instance managed by the entity manager. The entity's state is reverted to the original state, or marked for deletion if the entity is new.
        /// </summary>
        /// <param name="entityType">the entity type</param>
        /// <param name="key">the entity identifier</param>
        void Remove(Type entityType, object key);

        /// <summary>
        /// Removes the state of an instance managed by the entity manager. The entity's state is reverted to the original state, or marked for deletion if the entity is new.
        /// </summary>
        /// <typeparam name="T"> the entity type</typeparam>
        /// <typeparam name="TKey">the entity identifier type </typeparam>
        /// <param name="key">the entity identifier</param>
        void Remove<T, TKey>(TKey key) where T : class;
    }
}
