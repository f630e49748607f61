/*
 * Tests the key-value entity manager factory on the underlying store, using a plain Station class
 * with Id, Name and Height fields. Each test opens a factory over a temporary directory made for
 * that test instance, under a chosen root namespace. It saves stations through a manager and reads
 * them back. The tests cover reopening, overwrite and merge, removal, read-only and closed
 * managers, copying between namespaces, and dropping or cleaning a namespace. Removals are pending
 * until Flush; only then do reads stop seeing them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Persistence.Contracts;
using Xunit;
using KeyValueFactory = Alrinor.Sprout.Persistence.KeyValue.EntityManagerFactory;
using StoreFactory = Cyvovan.Persistence.EntityManagerFactory;

namespace Alrinor.Sprout.Persistence.KeyValue.Tests
{
    /// <summary>
    /// Id is the key given to Find and Remove and listed by Ids; Height is 0 when not set.
    /// </summary>
    public class Station
    {
        public string Id;
        public string Name;
        public double Height;
    }

    public sealed class EntityManagerTests : IDisposable
    {
        /// <summary>
        /// A new GUID per instance keeps tests apart; Dispose deletes the directory recursively if
        /// it exists.
        /// </summary>
        readonly string store = Path.Combine(Path.GetTempPath(), "kv-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(this.store))
            {
                Directory.Delete(this.store, true);
            }
        }

        KeyValueFactory Open(string rootNamespace = "/projects/p1")
        {
            // Factories with different root namespaces can share one directory, as the copy test
            // does with p1 and p2.
            var emf = StoreFactory.CreateEntityManagerFactory(this.store, new Cyvovan.Persistence.PersistenceConfiguration { RootNamespace = rootNamespace });
            return new KeyValueFactory(emf, new HashSet<Type> { typeof(Station) });
        }

        /// <summary>
        /// Persists each station without the overwrite flag and flushes before the manager is
        /// disposed.
        /// </summary>
        void Save(KeyValueFactory factory, params Station[] stations)
        {
            using (var manager = factory.CreateEntityManager())
            {
                foreach (var station in stations)
                {
                    manager.Persist(station);
                }

                manager.Flush();
            }
        }

        [Fact]
        public void SavedEntitiesAreReadAgainAfterTheStoreIsClosedAndOpened()
        {
            var factory = this.Open();
            Save(factory, new Station { Id = "s1", Name = "North", Height = 412.5 }, new Station { Id = "s2", Name = "South" });
            // The first factory is closed before a second factory is opened on the same directory.
            factory.Close();

            using (var reopened = this.Open())
            using (var manager = reopened.CreateEntityManager(EntityManagerFactoryBehaviors.ReadOnly))
            {
                var found = manager.Find<Station, string>("s1");
                Assert.Equal("North", found.Name);
                Assert.Equal(412.5, found.Height);
                // Ids lists both keys, s1 before s2.
                Assert.Equal(new[] { "s1", "s2" }, manager.Ids<Station>().ToArray());
                Assert.Equal(2, manager.Fetch<Station>().Count());
                Assert.True(manager.Any<Station>());
                Assert.True(reopened.IsDeclared(typeof(Station)));
                // IsDeclared is true only for the types passed to the factory.
                Assert.False(reopened.IsDeclared(typeof(string)));
            }
        }

        [Fact]
        public void PersistOverwritesOnlyWhenAskedAndMergeInserts()
        {
            using (var factory = this.Open())
            {
                Save(factory, new Station { Id = "s1", Name = "Old" });
                using (var manager = factory.CreateEntityManager())
                {
                    // Without the overwrite flag, Persist leaves an existing entry alone, so the
                    // name stays Old.
                    manager.Persist(new Station { Id = "s1", Name = "Kept?" });
                    manager.Flush();
                    Assert.Equal("Old", manager.Find<Station, string>("s1").Name);

                    // With true, Persist replaces s1, and Merge inserts s9, which did not exist
                    // before.
                    manager.Persist(new Station { Id = "s1", Name = "New" }, true);
                    manager.Merge(new Station { Id = "s9", Name = "Merged" });
                    manager.Flush();
                    Assert.Equal("New", manager.Find<Station, string>("s1").Name);
                    Assert.Equal("Merged", manager.Find<Station, string>("s9").Name);
                }
            }
        }

        [Fact]
        public void RemovedEntitiesAreGoneAfterFlush()
        {
            using (var factory = this.Open())
            {
                Save(factory, new Station { Id = "s1" }, new Station { Id = "s2" });
                using (var manager = factory.CreateEntityManager())
                {
                    manager.Remove<Station, string>("s1");
                    // Removal by key is pending until Flush, so Find still returns s1.
                    Assert.NotNull(manager.Find<Station, string>("s1"));
                    manager.Remove(manager.Find<Station, string>("s2"));
                    manager.Flush();
                    // After the flush both removals apply and no Station remains.
                    Assert.False(manager.Any(typeof(Station)));
                }
            }
        }

        [Fact]
        public void ReadOnlyManagerRefusesWritesAndClosedManagerRefusesAll()
        {
            using (var factory = this.Open())
            {
                var manager = factory.CreateEntityManager(EntityManagerFactoryBehaviors.ReadOnly);
                // A read-only manager throws InvalidOperationException on Persist and Remove, yet
                // Flush is allowed.
                Assert.Throws<InvalidOperationException>(() => manager.Persist(new Station { Id = "s1" }));
                Assert.Throws<InvalidOperationException>(() => manager.Remove<Station, string>("s1"));
                manager.Flush();
                manager.Close();
                // After Close, every call, a second Close included, throws
                // ObjectDisposedException.
                Assert.Throws<ObjectDisposedException>(() => manager.Persist(new Station { Id = "s1" }));
                Assert.Throws<ObjectDisposedException>(() => manager.Close());
            }
        }

        [Fact]
        public void CopyWritesTheIncludedCellsToTheTarget()
        {
            using (var source = this.Open("/projects/p1"))
            using (var target = this.Open("/projects/p2"))
            {
                Save(source, new Station { Id = "a1", Name = "A" }, new Station { Id = "b1", Name = "B" });
                using (var from = source.CreateEntityManager())
                using (var to = target.CreateEntityManager())
                {
                    // Rows matching the first predicate but not the second are copied: a1 and b1
                    // match, b1 is excluded, leaving a count of 1.
                    long count = from.Copy<Station>(to, row => row.StartsWith("a") || row.StartsWith("b"), row => row == "b1");
                    Assert.Equal(1, count);
                    Assert.Equal("A", to.Find<Station, string>("a1").Name);
                    Assert.Null(to.Find<Station, string>("b1"));
                    // A null target throws ArgumentNullException.
                    Assert.Throws<ArgumentNullException>(() => from.Copy<Station>(null, null, null));
                }
            }
        }

        [Fact]
        public void DropRootNamespaceRemovesTheProjectButNeverTheSystemRoot()
        {
            using (var system = this.Open("/"))
            {
                // The root namespace / cannot be dropped.
                Assert.Throws<InvalidOperationException>(() => system.DropRootNamespace());
            }

            using (var factory = this.Open("/projects/p1"))
            using (var browser = new StorageBrowser(this.store))
            {
                Save(factory, new Station { Id = "s1" });
                // After the save, the projects namespace has the child p1.
                Assert.Equal(new[] { "p1" }, browser.GetChildNamespaces("projects"));
                factory.DropRootNamespace();
                Assert.Empty(browser.GetChildNamespaces("projects"));
                // An unknown namespace gives an empty list rather than an exception.
                Assert.Empty(browser.GetChildNamespaces("missing"));
                // CombineNamespaces joins with a single slash even when the first part already
                // ends with one.
                Assert.Equal("a/b", browser.CombineNamespaces("a/", "b"));
            }
        }

        [Fact]
        public void CleanRootNamespaceEmptiesTheTables()
        {
            using (var factory = this.Open())
            {
                Save(factory, new Station { Id = "s1" });
                // Cleaning empties the tables but leaves the factory usable for a new manager.
                factory.CleanRootNamespace();
                using (var manager = factory.CreateEntityManager())
                {
                    Assert.False(manager.Any<Station>());
                }
            }
        }
    }
}
