using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Project;

namespace Alrinor.Sprout.Persistence
{
    /// <summary>
    /// The interface for accessing persisted inventory data.
    /// </summary>
    public sealed partial class InventoryCatalog : PersistenceCatalog, IInventoryCatalog
    {
        private readonly IPersistenceProvider provider;

        #region Public Methods

        /// <summary>
        /// Creates a new inventory catalog object
        /// </summary>
        /// <param name="storage">The storage reference.</param>
        public static IInventoryCatalog Create(IStorageReference storage)
        {
            // The provider is always created as an inventory DAO provider for the given storage,
            // with no inventory definition attached.
            return new InventoryCatalog(PersistenceProviderFactory.Create(storage, PersistenceProviderType.InventoryDaoProvider));
        }

        /// <summary>
        /// Creates a instance of <see cref="IInventoryCatalog"/>.
        /// </summary>
        /// <param name="inventoryDefinition">A reference to where the peripheral data is physically stored.</param>
        /// <returns>An instance of <see cref="IInventoryCatalog"/>.</returns>
        public static IInventoryCatalog Create(IInventoryDefinition inventoryDefinition)
        {
            // The definition's Storage supplies the provider's location, so inventoryDefinition
            // must not be null.
            return new InventoryCatalog(inventoryDefinition, PersistenceProviderFactory.Create(inventoryDefinition.Storage, PersistenceProviderType.InventoryDaoProvider));
        }
        #endregion
    }
}
