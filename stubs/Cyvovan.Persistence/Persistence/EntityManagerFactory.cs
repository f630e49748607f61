// Stand-in for the Cyvovan.Persistence entity manager factory: opens a store folder and its root namespace.
using System;

namespace Cyvovan.Persistence
{
    public class EntityManagerFactory : IDisposable
    {
        readonly Namespace rootNamespace;

        EntityManagerFactory(string connectionString, PersistenceConfiguration configuration)
        {
            this.Client = new Client(connectionString);
            this.Configuration = configuration ?? new PersistenceConfiguration();
            this.rootNamespace = new Namespace(this.Client, this.Configuration.RootNamespace);
            System.IO.Directory.CreateDirectory(this.rootNamespace.Directory);
        }

        /// <summary>The schema of a table of entities: one access group with one column family.</summary>
        public static string BaseEntitySchema
        {
            get { return "<Schema><AccessGroup name=\"default\"><ColumnFamily id=\"1\"><Name>Entity</Name></ColumnFamily></AccessGroup></Schema>"; }
        }

        public Client Client { get; }

        public PersistenceConfiguration Configuration { get; }

        public INamespace RootNamespace
        {
            get { return this.rootNamespace; }
        }

        internal bool IsDisposed { get; private set; }

        public static EntityManagerFactory CreateEntityManagerFactory(string connectionString)
        {
            return new EntityManagerFactory(connectionString, null);
        }

        public static EntityManagerFactory CreateEntityManagerFactory(string connectionString, PersistenceConfiguration configuration)
        {
            return new EntityManagerFactory(connectionString, configuration);
        }

        public EntityManager CreateEntityManager()
        {
            if (this.IsDisposed)
            {
                throw new ObjectDisposedException(this.GetType().ToString());
            }

            return new EntityManager(this.rootNamespace, this.Configuration);
        }

        /// <summary>
        /// Clears cached state. The stand-in reads and writes the table files directly and holds no
        /// cache, so there is nothing to drop.
        /// </summary>
        public void Clear()
        {
        }

        public void Dispose()
        {
            this.IsDisposed = true;
        }
    }
}
