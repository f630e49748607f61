using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Persistence.Contracts;
using System;
 
namespace Alrinor.Sprout.Workspace
{
    /// <summary>
    /// Implements the operation catalog of the Workspace management module.
    /// </summary>
    public sealed class GlobalCatalog : PersistenceCatalog, IGlobalCatalog
    {
        // Catalog identifier.
        private readonly string id;
 
        /// <summary>
        /// Initializes a new instance of the <see cref="GlobalCatalog"/> class with the specified parameters.
        /// </summary>
        /// <param name="id">Catalog identifier</param>
        /// <param name="storage">Container where database resides</param>
        /// <param name="nameSpace">Namespace name</param>
        /// <exception cref="ArgumentNullException">Thrown when <paramref name="id"/> is <c>null</c> or empty.</exception>
        public GlobalCatalog(string id, IStorageReference storage, string nameSpace)
            : base(storage, nameSpace)
        {
            // The base constructor has already run with storage and nameSpace before this check,
            // so an invalid id is rejected only after the base has initialized. Empty strings are
            // refused as well as null, yet both surface as ArgumentNullException.
            if (string.IsNullOrEmpty(id))
                throw new ArgumentNullException(GlobalCatalogResources.ID_NULL);
 
            this.id = id;
 
            // Runs after the base constructor, so Storage, Namespace and PersistenceProvider are
            // already set; the factory is always the universal kind.
            this.EntityManagerFactory = this.PersistenceProvider.GetFactory(EntityManagerFactoryKind.Universal, this.Storage.ConnectionString, this.Namespace);
        }

        /// <inheritdoc />
        public string Id => this.id;
    }
}
