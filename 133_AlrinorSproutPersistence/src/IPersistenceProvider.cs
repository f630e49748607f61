namespace Alrinor.Sprout.Persistence
{
    /// <summary>
    /// A contract for persistence providers.
    /// </summary>
    public interface IPersistenceProvider
    {
        /// <summary>
        /// Creates a browser for given connection string.
        /// </summary>
        /// <param name="connectionString">the connection string to the database</param>
        /// <returns>a storage browser</returns>
        IStorageBrowser GetBrowser(string connectionString);

        /// <summary>
        /// Creates an inventory factory.
        /// </summary>
        /// <param name="path">path to the storage</param>
        /// <returns>An inventory factory</returns>
        IEntityManagerFactory GetInventoryFactory(string connectionString, string path);

        /// <summary>
        /// Creates a project factory.
        /// </summary>
        /// <param name="path">path to the storage</param>
        /// <returns>A project factory</returns>
        IEntityManagerFactory GetProjectFactory(string connectionString, string path);

        /// <summary>
        /// Creates a persistence serializer.
        /// </summary>
        /// <returns>a persistence serializer</returns>
        IPersistenceSerializer GetSerializer();
    }
}
