using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Persistence.KeyValue
{
    /// <summary>
	/// Implements a persistence provider based on Cyvovan.
	/// </summary>
	/// <remarks>
	/// Naming conventions.
	///   Sprout repository: Cyvovan root namespace
	///   Sprout object type: Cyvovan table
	///   Sprout object instance: Cyvovan entity
	///   Sprout object property: Cyvovan cell
	/// </remarks>
	public abstract class PersistenceProviderBase : IPersistenceProvider
	{
        /// <summary>
        /// Constructs a new instance of this type.
        /// </summary>
        protected PersistenceProviderBase()
        {
        }

        /// <summary>
		/// Gets an entity manager factory for accessing persistence repositories.
		/// </summary>
		/// <param name="factoryKind">The factory kind.</param>
		/// <param name="connectionString">Additional resource specification.</param>
		/// <param name="path">The on-disk path for locating a Sprout metadata file.</param>
		/// <returns>An entity manager factory for accessing persistence repositories.</returns>
		/// <exception cref="CommunicationException">Cannot establish a connection to persistent storage.</exception>
		public abstract IEntityManagerFactory GetFactory(EntityManagerFactoryKind factoryKind, string connectionString, string path);

        /// <summary>
        /// Gets a storage service provider instance.
        /// </summary>
        /// <returns>A storage service provider instance.</returns>
        public abstract IStorageServices GetStorageServices();

        /// <summary>
        /// Gets a storage service object capable of retrieving storage usage statistics.
        /// </summary>
        /// <param name="connectionString">A provider-specific storage connection string.</param>
        /// <returns>A storage service object capable of retrieving storage usage statistics.</returns>
        public IStorageBrowser GetBrowser(string connectionString)
        {
            // Each call builds a new browser from the given connection string, and nothing is
            // cached between calls.
            return new StorageBrowser(connectionString);
        }

        /// <summary>
        /// Gets a provider-agnostic for serializing and deserializing (serdes) blob properties.
        /// </summary>
        /// <returns>A provider-agnostic for serializing and deserializing (serdes) blob properties.</returns>
        public IPersistenceSerializer GetSerializer()
        {
            // Each call returns a new serializer that takes no connection or path, so it does not
            // depend on any open factory.
            return new PersistenceSerializer();
        }
    }
}
