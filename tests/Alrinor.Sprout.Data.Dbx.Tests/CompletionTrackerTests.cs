/*
 * Checks the trackers that mark an import or export result as done by watching catalog traffic.
 * Each test opens a catalog over a key-value store in its own temporary folder, with two minimal
 * entity types. It then attaches a tracker method as the catalog's gatherer and shows which reads
 * or writes set the result's flag.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Persistence.Contracts;
using Converters;
using Xunit;
using KeyValueFactory = Alrinor.Sprout.Persistence.KeyValue.EntityManagerFactory;
using StoreFactory = Cyvovan.Persistence.EntityManagerFactory;

namespace Alrinor.Sprout.Data.Dbx.Tests
{
    [Serializable]
    public sealed class Station : Entity
    {
        public Station(string id)
        {
            this.Id = id;
        }
    }

    [Serializable]
    public sealed class Note : Entity
    {
        public Note(string id)
        {
            this.Id = id;
        }
    }

    /// <summary>
    /// A catalog rooted at the same namespace as the store configuration in Open, using the
    /// injected factory. Two providers count as equal only when they are the same instance.
    /// </summary>
    sealed class Catalog : CatalogOperationUnitProvider
    {
        public Catalog(IEntityManagerFactory factory)
            : base("/projects/p1")
        {
            this.EntityManagerFactory = factory;
        }

        public override bool Equals(ICatalogOperationUnitProvider other) => ReferenceEquals(this, other);
    }

    // The importers and exporters hang these trackers on the catalog as its gatherer while they run.
    public sealed class CompletionTrackerTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so each test gets a fresh folder and never
        /// sees another test's stored entities. Dispose removes the folder recursively.
        /// </summary>
        readonly string store = Path.Combine(Path.GetTempPath(), "dbx-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(this.store))
            {
                Directory.Delete(this.store, true);
            }
        }

        /// <summary>
        /// Only Station and Note are registered with the key-value factory.
        /// </summary>
        Catalog Open() => new Catalog(new KeyValueFactory(
            StoreFactory.CreateEntityManagerFactory(this.store, new Cyvovan.Persistence.PersistenceConfiguration { RootNamespace = "/projects/p1" }),
            new HashSet<Type> { typeof(Station), typeof(Note) }));

        [Fact]
        public void ImportCountsAsDoneOnlyOnceAnEntityIsPut()
        {
            var result = new ImportResult();
            using (var catalog = this.Open())
            {
                catalog.Gatherer = new ImportCompletionTracker(result).TrackImportedEntities;
                using (var unit = catalog.BeginReadWrite())
                {
                    // A read on its own leaves the import not done.
                    unit.Get<Station>();
                    Assert.False(result.HasDataImported);
                    unit.Put(new Station("s1"));
                    unit.Flush();
                }
            }

            // The flag is checked only after the unit and the catalog are closed, so this test
            // does not settle whether Put or Flush is the call that sets it.
            Assert.True(result.HasDataImported);
        }

        [Fact]
        public void ExportCountsAsDoneOnlyWhenAnEntityOfAnExportedTypeIsRead()
        {
            var result = new ExportResult("job.xcf");
            using (var catalog = this.Open())
            {
                // These entities are written before any tracker is attached, so the writes cannot
                // count toward the export.
                using (var unit = catalog.BeginReadWrite())
                {
                    unit.Put(new Station("s1"));
                    unit.Put(new Note("n1"));
                    unit.Flush();
                }

                catalog.Gatherer = new ExportCompletionTracker(result, new[] { typeof(Station) }).TrackExportedEntities;
                using (var unit = catalog.BeginRead())
                {
                    // Note is not among the exported types, so reading it does not count.
                    unit.Get<Note>();
                    Assert.False(result.HasDataExported);
                    unit.Get<Station>();
                }
            }

            Assert.True(result.HasDataExported);
        }
    }
}
