/*
 * Exercises PersistenceProvider against a store file in a fresh temporary folder. The tests cover
 * a save-and-reopen round trip, refused arguments, and the schema upgrade that adds a Vector
 * column family to an older EntityFragment table. The upgrade tests first create the old table
 * directly through the underlying store factory under the namespace the provider uses. They then
 * open the provider, and finally reread the table schema.
 */
using System;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Persistence.Contracts;
using Cyvovan.Xml;
using Xunit;
using StoreFactory = Cyvovan.Persistence.EntityManagerFactory;

namespace Alrinor.Sprout.Dom.Persistence.KeyValue.Tests
{
    public sealed class PersistenceProviderTests : IDisposable
    {
        /// <summary>
        /// The folder name carries a new GUID, so every test instance gets its own folder; Dispose
        /// deletes it again.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "dpkv-" + Guid.NewGuid().ToString("N"));

        public PersistenceProviderTests()
        {
            Directory.CreateDirectory(this.folder);
        }

        /// <summary>
        /// Every connection string points at the same project.db inside the folder, so successive
        /// factories in one test open the same store.
        /// </summary>
        string ConnectionString => StorageReference.CreateFromFilename(Path.Combine(this.folder, "project.db")).ConnectionString;

        public void Dispose()
        {
            Directory.Delete(this.folder, true);
        }

        [Fact]
        public void ProjectSavedThroughTheProviderOpensAgainWithItsEntities()
        {
            var point = new TechnicalPoint { Position = new Position(2600000.5, 1200000.25, 431.75, 48.5, DimensionKind.XYZ) };
            // The first factory and its manager are disposed before the read-only pair opens. That
            // way the flushed point is written before it is read back.
            using (var factory = new PersistenceProvider().GetFactory(EntityManagerFactoryKind.Project, this.ConnectionString, "p1"))
            using (var manager = factory.CreateEntityManager(EntityManagerFactoryBehaviors.Default))
            {
                manager.Persist(point);
                manager.Flush();
            }

            using (var factory = new PersistenceProvider().GetFactory(EntityManagerFactoryKind.Project, this.ConnectionString, "p1"))
            using (var manager = factory.CreateEntityManager(EntityManagerFactoryBehaviors.ReadOnly))
            {
                // The X and Z coordinates and the undulation must survive the round trip, and Ids
                // must list only the one saved point.
                var read = manager.Find<TechnicalPoint, string>(point.Id);
                Assert.Equal(2600000.5, read.Position.X);
                Assert.Equal(431.75, read.Position.Z);
                Assert.Equal(48.5, read.Position.Undulation);
                Assert.Equal(new[] { point.Id }, manager.Ids<TechnicalPoint>().ToArray());
            }
        }

        [Fact]
        public void FragmentTableOfAnOlderLayoutGetsTheVectorColumnOneGenerationUpOnce()
        {
            // The project path "p1" appended to the root project namespace is the namespace the
            // provider opens for a project factory with that path, so the table created here is
            // the one it upgrades.
            var projectNamespace = InventoryDefinition.RootProjectNamespace + "/p1";
            using (var store = StoreFactory.CreateEntityManagerFactory(this.ConnectionString, new Cyvovan.Persistence.PersistenceConfiguration { RootNamespace = projectNamespace }))
            {
                // This simulates the older layout: an EntityFragment table whose only column
                // family is Entity, at generation 7.
                store.RootNamespace.CreateTable("EntityFragment", "<Schema><AccessGroup name=\"default\"><ColumnFamily id=\"1\" generation=\"7\"><Name>Entity</Name></ColumnFamily></AccessGroup></Schema>");
            }

            // The provider is opened twice. The first open adds the column, and the second must
            // find it present and add no second Vector.
            new PersistenceProvider().GetFactory(EntityManagerFactoryKind.Project, this.ConnectionString, "p1").Dispose();
            new PersistenceProvider().GetFactory(EntityManagerFactoryKind.Project, this.ConnectionString, "p1").Dispose();

            using (var store = StoreFactory.CreateEntityManagerFactory(this.ConnectionString, new Cyvovan.Persistence.PersistenceConfiguration { RootNamespace = projectNamespace }))
            {
                var columns = TableSchema.Parse(store.RootNamespace.GetTableSchema("EntityFragment", true)).AccessGroups.SelectMany(g => g.ColumnFamilies).ToList();
                // Vector is appended after the existing family, and its generation is 7 + 1 = 8.
                Assert.Equal(new[] { "Entity", "Vector" }, columns.Select(c => c.Name).ToArray());
                Assert.Equal(8, columns.Single(c => c.Name == "Vector").Generation);
            }
        }

        [Fact]
        public void ProjectNeedsAPathAndUnknownKindsAreRefused()
        {
            var provider = new PersistenceProvider();
            // An empty project path is refused with ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => provider.GetFactory(EntityManagerFactoryKind.Project, this.ConnectionString, ""));
            // An Undefined kind is refused with NotSupportedException.
            Assert.Throws<NotSupportedException>(() => provider.GetFactory(EntityManagerFactoryKind.Undefined, this.ConnectionString, "p1"));
        }

        [Fact]
        public void UniversalFragmentTableWithTheKeyUnderId3GetsTheVectorColumnOneGenerationUp()
        {
            // Universal factories use a namespace under the plain root namespace, with "u1" as the
            // path.
            var universalNamespace = InventoryDefinition.RootNamespace + "/u1";
            using (var store = StoreFactory.CreateEntityManagerFactory(this.ConnectionString, new Cyvovan.Persistence.PersistenceConfiguration { RootNamespace = universalNamespace }))
            {
                // Here the existing family is Key, under id 3 rather than Entity under id 1. The
                // upgrade must still append Vector one generation above it.
                store.RootNamespace.CreateTable("EntityFragment", "<Schema><AccessGroup name=\"default\"><ColumnFamily id=\"3\" generation=\"7\"><Name>Key</Name></ColumnFamily></AccessGroup></Schema>");
            }

            new PersistenceProvider().GetFactory(EntityManagerFactoryKind.Universal, this.ConnectionString, "u1").Dispose();

            using (var store = StoreFactory.CreateEntityManagerFactory(this.ConnectionString, new Cyvovan.Persistence.PersistenceConfiguration { RootNamespace = universalNamespace }))
            {
                var columns = TableSchema.Parse(store.RootNamespace.GetTableSchema("EntityFragment", true)).AccessGroups.SelectMany(g => g.ColumnFamilies).ToList();
                Assert.Equal(new[] { "Key", "Vector" }, columns.Select(c => c.Name).ToArray());
                Assert.Equal(8, columns.Single(c => c.Name == "Vector").Generation);
            }
        }
    }
}
