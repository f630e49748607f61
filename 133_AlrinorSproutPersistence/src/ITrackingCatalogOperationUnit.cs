using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Persistence
{
    /// <summary>
    ///     A CatalogOperationUnit which does change tracking. Call 'NewEntities', 'ModifiedEntities', 'RemovedEntities' or
    ///     'NewOrModifiedEntities' to get a set of changes. You can call 'ExecuteChangelist' to migrate changeset changes to
    ///     this catalog.
    /// </summary>
    public interface ITrackingCatalogOperationUnit : ICatalogOperationUnit
    {
        /// <summary>
        /// Gets a serialized version of all changes applied
        /// </summary>
        byte[] Changelist { get; }

        /// <summary>
        ///     Gets the inner catalog operation unit.
        /// </summary>
        ICatalogOperationUnit Inner { get; }

        /// <summary>
        ///     Gets all ModifiedEntities.
        /// </summary>
        IEnumerable<Entity> ModifiedEntities { get; }

        /// <summary>
        ///     Gets all NewEntities.
        /// </summary>
        IEnumerable<Entity> NewEntities { get; }

        /// <summary>
        ///     Gets all NewOrModifiedEntities.
        /// </summary>
        IEnumerable<Entity> NewOrModifiedEntities { get; }

        /// <summary>
        ///     Gets all RemovedEntities.
        /// </summary>
        IEnumerable<Entity> RemovedEntities { get; }

        /// <summary>
        /// Executes a serialized changelist against its underlying catalog
        /// </summary>
        /// <param name="bytes">changelist in the form of a byte array</param>
        void ExecuteChangelist(byte[] bytes);

        /// <summary>
        ///     Returns whether or not the provided entity is within the ModifiedEntities set.
        /// </summary>
        bool IsModifiedEntity(IMetadataProvider entity);

        /// <summary>
        ///     Returns whether or not the provided entity is within the NewEntities set.
        /// </summary>
        bool IsNewEntity(IMetadataProvider entity);

        /// <summary>
        ///     Returns whether or not the provided entity is within the RemovedEntities set.
        /// </summary>
        bool IsRemovedEntity(IMetadataProvider entity);

        /// <summary>
        /// Reverts a serialized changelist against its underlying catalog
        /// </summary>
        /// <param name="bytes">changelist in the form of a byte array</param>
        void RevertChangelist(byte[] bytes);
    }
}
