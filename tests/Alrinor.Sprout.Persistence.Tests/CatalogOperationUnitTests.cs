/*
 * Opens a project catalog over a file store in a temporary folder and checks that entities written
 * in one unit survive closing and reopening. It also checks that a change-tracking unit's
 * changelist can be reverted and then executed again. Each catalog wraps the key-value
 * EntityManagerFactory around the store factory, together with the set of entity types it may
 * hold. The change-tracking class first installs a service locator whose only persistence provider
 * supplies the serializer. Every test uses its own folder, which Dispose deletes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Xunit;
using KeyValueFactory = Alrinor.Sprout.Persistence.KeyValue.EntityManagerFactory;
using StoreFactory = Cyvovan.Persistence.EntityManagerFactory;

namespace Alrinor.Sprout.Persistence.Tests
{
    [Serializable]
    public sealed class Note : Entity
    {
        /// <summary>
        /// Minimal entity keyed by the string given here; Get&lt;Note, string&gt; finds it by that
        /// key.
        /// </summary>
        public Note(string id)
        {
            this.Id = id;
        }

        public string Text { get; set; }
    }

    // The project catalog of the workspace derives from the provider in the same way.
    sealed class Catalog : CatalogOperationUnitProvider
    {
        /// <summary>
        /// Passes the same root namespace that the store's PersistenceConfiguration uses, and sets
        /// the factory once the base constructor has run.
        /// </summary>
        public Catalog(IEntityManagerFactory factory)
            : base("/projects/p1")
        {
            this.EntityManagerFactory = factory;
        }

        /// <summary>
        /// Two catalogs are equal only when they are the same object.
        /// </summary>
        public override bool Equals(ICatalogOperationUnitProvider other) => ReferenceEquals(this, other);
    }

    public sealed class CatalogOperationUnitTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets its own GUID-named store
        /// folder.
        /// </summary>
        readonly string store = Path.Combine(Path.GetTempPath(), "cou-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Runs after each test and removes the store folder with all its contents; the check
        /// covers tests that never created it.
        /// </summary>
        public void Dispose()
        {
            if (Directory.Exists(this.store))
            {
                Directory.Delete(this.store, true);
            }
        }

        /// <summary>
        /// Each call builds a new factory over the same folder, so a second Open reads what the
        /// first one wrote to disk.
        /// </summary>
        Catalog Open() => new Catalog(new KeyValueFactory(
            StoreFactory.CreateEntityManagerFactory(this.store, new Cyvovan.Persistence.PersistenceConfiguration { RootNamespace = "/projects/p1" }),
            new HashSet<Type> { typeof(Note) }));

        [Fact]
        public void EntitiesPutInAProjectCatalogAreReadAfterItIsClosedAndOpened()
        {
            var gathered = new List<CatalogOperation>();
            using (var catalog = this.Open())
            {
                // The gatherer is called for each operation, and only the operation kind is kept
                // for the assertion after the catalog closes.
                catalog.Gatherer = (unit, operation, entity) => gathered.Add(operation);
                using (var unit = catalog.BeginReadWrite())
                {
                    unit.Put(new Note("n1") { Text = "benchmark" });
                    // Passing true overwrites the existing n1, which the gatherer reports as
                    // PutOverwrite instead of Put.
                    unit.Put(new Note("n1") { Text = "moved" }, true);
                    // Writes the unit's changes out before the unit and the catalog are disposed.
                    unit.Flush();
                }
            }

            // The two Put calls give exactly two gathered operations, in call order.
            Assert.Equal(new[] { CatalogOperation.Put, CatalogOperation.PutOverwrite }, gathered.ToArray());
            using (var catalog = this.Open())
            using (var unit = catalog.BeginRead())
            {
                // A new catalog reads the stored data, and the overwrite won: the text is "moved",
                // not "benchmark".
                Assert.Equal("moved", unit.Get<Note, string>("n1").Text);
                Assert.True(unit.Any<Note>());
            }
        }
    }
}

namespace Alrinor.Sprout.Persistence.Tests
{
    using System.ComponentModel.Composition;
    using System.ComponentModel.Composition.Hosting;
    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Persistence.KeyValue;

    // The serializer is all that the changelist asks of the provider.
    sealed class SerializerOnlyProvider : PersistenceProviderBase
    {
        /// <summary>
        /// Any request for a factory or for storage services throws, so a test that reaches them
        /// fails at once.
        /// </summary>
        public override IEntityManagerFactory GetFactory(EntityManagerFactoryKind factoryKind, string connectionString, string path) => throw new NotSupportedException();

        public override IStorageServices GetStorageServices() => throw new NotSupportedException();
    }

    public sealed class ChangeTrackingTests : IDisposable
    {
        readonly string store = Path.Combine(Path.GetTempPath(), "ctu-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Runs before each test and replaces the global provider with a locator whose only
        /// IPersistenceProvider export is the serializer-only provider.
        /// </summary>
        public ChangeTrackingTests()
        {
            var container = new CompositionContainer();
            container.ComposeExportedValue<IPersistenceProvider>(new SerializerOnlyProvider());
            var locator = new ServiceLocator(container);
            ServiceProvider.SetProvider(() => locator);
        }

        public void Dispose()
        {
            if (Directory.Exists(this.store))
            {
                Directory.Delete(this.store, true);
            }
        }

        [Fact]
        public void ATrackedChangelistIsUndoneAndRedone()
        {
            byte[] changes;
            using (var catalog = new Catalog(new KeyValueFactory(
                StoreFactory.CreateEntityManagerFactory(this.store, new Cyvovan.Persistence.PersistenceConfiguration { RootNamespace = "/projects/p1" }),
                new HashSet<Type> { typeof(Note) })))
            {
                using (var unit = catalog.BeginChangeTracking())
                {
                    var note = new Note("n1") { Text = "benchmark" };
                    unit.Put(note);
                    // The note was not stored before this unit, so the unit counts it as new.
                    Assert.True(unit.IsNewEntity(note));
                    // The changelist bytes are taken before Flush and are kept after the unit is
                    // disposed, so later units can replay them.
                    changes = unit.Changelist;
                    unit.Flush();
                }

                using (var unit = catalog.BeginChangeTracking())
                {
                    // Reverting undoes the Put, so the read unit afterwards finds no Note.
                    unit.RevertChangelist(changes);
                    unit.Flush();
                }

                using (var unit = catalog.BeginRead())
                {
                    Assert.False(unit.Any<Note>());
                }

                using (var unit = catalog.BeginChangeTracking())
                {
                    // Executing the same bytes again restores the note with its original text.
                    unit.ExecuteChangelist(changes);
                    unit.Flush();
                }

                using (var unit = catalog.BeginRead())
                {
                    Assert.Equal("benchmark", unit.Get<Note, string>("n1").Text);
                }
            }
        }
    }
}
