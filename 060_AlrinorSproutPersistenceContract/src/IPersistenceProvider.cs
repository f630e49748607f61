namespace Alrinor.Sprout.Persistence.Contracts
{
    public interface IPersistenceProvider
    {
        /// <summary>
        /// Gets an entity manager factory.
        /// </summary>
        /// <param name="factoryKind">The kind of entity manager factory to return.</param>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="path">The path.</param>
        /// <returns>The entity manager</returns>
        IEntityManagerFactory GetFactory(EntityManagerFactoryKind factoryKind, string connectionString, string path);

        /// <summary>
        /// Gets the storage browser.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        /// <returns>The browser of the underlying storage.</returns>
        IStorageBrowser GetBrowser(string connectionString);

        /// <summary>
        /// Returns the services used to copy whole catalogs between storages.
        /// </summary>
        IStorageServices GetStorageServices();

        /// <summary>
        /// Returns the serializer used for byte[] payloads, such as the change lists of tracking
        /// units.
        /// </summary>
        IPersistenceSerializer GetSerializer();

    }
}
