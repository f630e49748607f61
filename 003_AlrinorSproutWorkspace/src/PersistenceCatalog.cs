using System;
using System.Linq;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Workspace
{
   /// <summary>
   /// Persistence catalog is common for all persistence enabled catalogs. It
   /// establishes the base for the operation unit access to persist the data.
   /// </summary>
   public abstract class PersistenceCatalog
      : CatalogOperationUnitProvider, IPersistenceCatalog
   {
      #region Construction
      /// <summary>
      /// Construction of an instance is only possible for inherited classes.
      /// </summary>
      /// <param name="storage">The storage reference to be set. Must not be
      /// null.</param>
      /// <param name="nameSpace">The namespace of the catalog.</param>
      protected PersistenceCatalog(IStorageReference storage, string nameSpace)
         : base(nameSpace)
      {
         // The constructor does not check for null; the public factories are the place that
         // rejects a null storage before reaching this line.
         Storage = storage;

         // Deferred so the history provider is only looked up on first access of History, after
         // the derived constructor has finished and the instance is complete.
         history = new Lazy<IOperationHistory>(CreateHistory);

      // The provider export is resolved once on first use and then cached by the Lazy for the
      // lifetime of the catalog.
      persistenceProvider = new Lazy<IPersistenceProvider>(
         () => { return ServiceProvider.Current.GetExport<IPersistenceProvider>().Value; }
      );
      }
      #endregion



      #region History
      /// <summary>
      /// Gets the local history of this catalog.
      /// </summary>
      public IOperationHistory History
      {
         get
         {
            return history.Value;
         }
      }

      private IOperationHistory CreateHistory()
      {
         // First() throws InvalidOperationException when no history provider is exported; with
         // several exports only the first one is used.
         return ServiceProvider.Current
            .GetExports<IOperationHistoryProvider>().First().Value
               .CreateHistory(this as ICatalogOperationUnitProvider);
      }
      #endregion

      #region Storage
      /// <summary>
      /// Gets the container that is associated with this catalog.
      /// </summary>
      public IStorageReference Storage
      {
         get
         {
            return storageReference;
         }

         protected set
         {
            storageReference = value;
         }
      }

      private IStorageReference storageReference;
      #endregion

      /// <summary>
      /// Gets the object to read/write from/to the persistence layer.
      /// </summary>
      protected IPersistenceProvider PersistenceProvider
      {
         get
         {
            return persistenceProvider.Value;
         }
      }

      private readonly Lazy<IPersistenceProvider> persistenceProvider;
      private readonly Lazy<IOperationHistory> history;

      /// <summary>
      /// Determines if the considered object (argument <paramref name="other"/>) 
      /// is equal to this object. An IPersistenceCatalog is equal if it has an
      /// equal storage reference. Any other object is only equal if it is
      /// exactly the same object.
      /// </summary>
      /// <param name="other">The other object to be check the equality with.
      /// </param>
      /// <returns>True if both objects are equal, false otherwise.</returns>
      public override bool Equals(ICatalogOperationUnitProvider other)
      {
         // Catalogs are compared by storage, so two instances pointing at the same storage count
         // as equal even if they are different objects.
         var inv = other as IPersistenceCatalog;

         #region Asserting
         if (inv == null)
         {
            // Any non-persistence provider, including null, falls back to reference identity, so
            // null always yields false here.
            return ReferenceEquals(this, other);
         }
         #endregion

         return StorageReferenceMetadata.AreEqual(Storage, inv.Storage);
      }
   }
}
