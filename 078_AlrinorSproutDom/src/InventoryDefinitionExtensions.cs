using Alrinor.Sprout.Dom.Project;
using System;

namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// Inventory definition extensions
    /// </summary>
    public static class InventoryDefinitionExtensions
    {
        /// <summary>
        /// Hostname
        /// </summary>
        /// <param name="inventoryDefinition">inventoryDefinition</param>
        /// <returns>Hostname for the given InventoryDefinition</returns>
        /// <exception cref="ArgumentNullException">inventoryDefinition is null</exception>
        public static string Hostname(this IInventoryDefinition inventoryDefinition)
        {
            // Only the definition itself is checked; a null Storage will still fail in the call
            // below.
            if (inventoryDefinition == null)
            {
                throw new ArgumentNullException("inventoryDefinition");
            }
            // Delegates to the storage, so hostname rules live there and are shared with project
            // references.
            return inventoryDefinition.Storage.Hostname();
        }

        /// <summary>
        /// Is local
        /// </summary>
        /// <param name="inventoryDefinition">inventoryDefinition</param>
        /// <returns>True if InventoryDefinition is locally stored, false otherwise</returns>
        /// <exception cref="ArgumentNullException">inventoryDefinition is null</exception>
        public static bool IsLocal(this IInventoryDefinition inventoryDefinition)
        {
            // Throws for a null definition instead of returning false, so callers cannot mistake
            // missing input for remote storage.
            if (inventoryDefinition == null)
            {
                throw new ArgumentNullException("inventoryDefinition");
            }
            // Locality is decided entirely by the storage object.
            return inventoryDefinition.Storage.IsLocal();
        }

        /// <summary>
        /// Local Database Path
        /// </summary>
        /// <param name="inventoryDefinition">inventoryDefinition</param>
        /// <returns>Local Database Path for the given InventoryDefinition</returns>
        /// <exception cref="ArgumentNullException">inventoryDefinition is null</exception>
        public static string LocalDatabasePath(this IInventoryDefinition inventoryDefinition)
        {
            if (inventoryDefinition == null)
            {
                throw new ArgumentNullException("inventoryDefinition");
            }
            // Path resolution is left to the storage; the result for non-local storage depends on
            // that method.
            return inventoryDefinition.Storage.LocalDatabasePath();
        }
    }
}
