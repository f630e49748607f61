using System;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Workspace
{
   /// <summary>
   /// Class representing an inventory specification for the persistence catalog
   /// that can be used as content for the inventory file.
   /// </summary>
   public sealed class InventoryCatalog : PersistenceCatalog, IInventoryCatalog
   {
      #region Factory
      /// <summary>
      /// Creates an instance for the given <paramref name="storage" /> without
      /// a namespace.
      /// </summary>
      /// <param name="storage">The storage reference to be used. Must not be
      /// null.</param>
      /// <returns>The initialized instance.</returns>
      static public IInventoryCatalog Create(IStorageReference storage)
      {
         // Checked here because the base constructor stores the reference without validation and
         // the constructor body dereferences Storage.
         if (storage == null)
         {
            throw new ArgumentNullException(Properties.Resources.Parameter0_Cannot_Be_Null);
         }

         // A null namespace is passed on unchanged to the base and then to the factory lookup
         // below.
         return new InventoryCatalog(storage, null);
      }

      /// <summary>
      /// Creates an instance from the <paramref name="inventoryDefinition" />.
      /// </summary>
      /// <param name="inventoryDefinition">The inventory definition to be used.
      /// Must not be null.</param>
      /// <returns>An instance of this class.</returns>
      static public IInventoryCatalog Create(IInventoryDefinition inventoryDefinition)
      {
         if (inventoryDefinition == null)
         {
            throw new ArgumentNullException(Properties.Resources.Parameter0_Cannot_Be_Null);
         }

         // The definition's Storage is not checked here; a null storage fails later in the
         // constructor when ConnectionString is read.
         return new InventoryCatalog(inventoryDefinition.Storage, inventoryDefinition.Namespace);
      }
      #endregion

      #region Construction
      private InventoryCatalog(IStorageReference storage, string inventoryNamespace)
         : base(storage, inventoryNamespace)
      {
#region OperationCatalog
         // Reading PersistenceProvider forces the lazy service lookup inside the constructor, so
         // creating a catalog needs the provider export to be available.
         EntityManagerFactory = PersistenceProvider.GetFactory(
            EntityManagerFactoryKind.Inventory, Storage.ConnectionString, Namespace);
#endregion
      }
      #endregion

   }
}
