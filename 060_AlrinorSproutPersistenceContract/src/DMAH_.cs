using Alrinor.Sprout.Model;

using Alrinor.Sprout.Utility.Events;

using System;

using System.Collections.Generic;

namespace Alrinor.Sprout.Persistence.Contracts
{
    /// <summary>
    /// Represents a <see cref="Entity">SPROUT</see> operation unit on a catalog that provides tracking of
    /// modifications operations.
    /// </summary>
    public interface ITrackingCatalogOperationUnit : ICatalogOperationUnit, IDisposable, ICloneable
    {
        /// <summary>
        /// Gets the set of inserted entities.
        /// </summary>
        /// <value>The set of inserted entities.</value>
        IEnumerable<Entity> NewEntities { get; }

        /// <summary>
        /// Gets the set of modified entities.
        /// </summary>
        /// <value>The set of modified entities.</value>
        IEnumerable<Entity> ModifiedEntities { get; }

        /// <summary>
        /// Gets the set of removed entities.
        /// </summary>
        /// <value>The set of removed entities.</value>
        IEnumerable<Entity> RemovedEntities { get; }

        /// <summary>
        /// Gets the set of added or modified entities.
        /// </summary>
        /// <value>The set of added or modified entities.</value>
        IEnumerable<Entity> NewOrModifiedEntities { get; }

        /// <summary>
        /// Determines if a given entity was inserted during the transaction.
        /// </summary>
        /// <returns><see langword="true"/>, if the given entity was inserted; otherwise, <see langword="false"/>.</returns>
        bool IsNewEntity(IMetadataProvider entity);

        /// <summary>
        /// Determines if a given entity was modified during the transaction.
        /// </summary>
        /// <returns><see langword="true"/>, if the given entity was modified; otherwise, <see langword="false"/>.</returns>
        bool IsModifiedEntity(IMetadataProvider entity);

        /// <summary>
        /// Determines if a given entity was removed during the transaction.
        /// </summary>
        /// <returns><see langword="true"/>, if the given entity was removed; otherwise, <see langword="false"/>.</returns>
        bool IsRemovedEntity(IMetadataProvider entity);

        /// <summary>
        /// Stores all modifications persistently in the catalog.
        /// </summary>
        void Put<TEntity>(IEnumerable<KeyValuePair<TEntity, bool>> entities) 
            where TEntity : class,IEntity;

        /// <summary>
        /// Gets the logged changes of this instance.
        /// </summary>
        /// <value>The logged changes.</value>
        byte[] Changelist { get; }

        /// <summary>
        /// Tries to retrieve the original version of a modified or removed entity.
        /// </summary>
        /// <param name="id">The unique identifier.</param>
        /// <param name="entity">The original entity.</param>
        /// <returns><see langword="true"/>, if an original version is available, otherwise <see langword="false"/>.</returns>
        bool TryGetOriginalEntity(string id, out Entity entity);

        /// <summary>
        /// Determines whether the underlying catalog contains an original version of a modified or removed entity.
        /// </summary>
        /// <param name="id">The unique identifier.</param>
        /// <returns><see langword="true"/>, if an original version is available, otherwise <see langword="false"/>.</returns>
        bool ContainsOriginalEntity(string id);

        /// <summary>
        /// Executes the changes described by a changelist to the this instance.
        /// </summary>
        /// <param name="bytes">The change list.</param>
        void ExecuteChangelist(byte[] bytes);

        /// <summary>
        /// Reverts the changes described by a changelist to the this instance.
        /// </summary>
        /// <param name="bytes">The change list.</param>
        void RevertChangelist(byte[] bytes);

        /// <summary>
        /// Gets the underlying <see cref="ICatalogOperationUnit"/> of this tracking instance.
        /// </summary>
        /// <value>The inner catalog operation unit.</value>
        ICatalogOperationUnit Inner { get; }
    }

    /// <summary>
    /// Creates entity managers over one catalog and owns the resources they share. It is closed or
    /// disposed after the managers it produced, and DropRootNamespace removes the whole root
    /// namespace, not single entities.
    /// </summary>
    public interface IEntityManagerFactory : IDisposable
    {
        /// <summary>
        /// Closes this instance.
        /// </summary>
        void Close();

        /// <summary>
        /// Creates the entity manager.
        /// </summary>
        /// <param name="behaviors">The behaviors.</param>
        /// <returns>IEntityManager.</returns>
        IEntityManager CreateEntityManager(EntityManagerFactoryBehaviors behaviors);

        /// <summary>
        /// Drops the root namespace.
        /// </summary>
        void DropRootNamespace();

        /// <summary>
        /// Generates the id.
        /// </summary>
        /// <returns>System.String.</returns>
        string GenerateId();

        /// <summary>
        /// Determines whether the specified type is declared.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns><c>true</c> if [is declared] [the specified type]; otherwise, <c>false</c>.</returns>
        bool IsDeclared(Type type);
    }

    /// <summary>
    /// Selects which catalog a factory from IPersistenceProvider.GetFactory serves. Undefined is
    /// the zero value, so it is what an uninitialized field holds.
    /// </summary>
    public enum EntityManagerFactoryKind
    {
        Undefined,

        Inventory,

        Project,

        Universal
    }

    /// <summary>
    /// Default is zero and cannot be tested with HasFlag, because HasFlag always returns true for
    /// zero. New members need explicit powers of two: the implicit numbering would give a third
    /// member the value 2 only by chance and a fourth the value 3, which equals ReadOnly combined
    /// with it.
    /// </summary>
    [Flags]
    public enum EntityManagerFactoryBehaviors
    {
        Default,

        ReadOnly
    }
}
