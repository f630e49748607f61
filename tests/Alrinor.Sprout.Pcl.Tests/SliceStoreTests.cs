/*
 * Runs point-cloud persistence against a real key-value store in a temporary directory made for
 * each test instance. The store is opened through ProjectCatalog, a catalog provider rooted at
 * /projects/p1. One test persists a slice, loads it back into a cloud's revision, and shows that a
 * slice never stored cannot load. The other stores HSPC tree nodes by path, reads them back and
 * updates one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Pcl.Shapes;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Persistence.Contracts;
using Xunit;
using KeyValueFactory = Alrinor.Sprout.Persistence.KeyValue.EntityManagerFactory;
using StoreFactory = Cyvovan.Persistence.EntityManagerFactory;

namespace Alrinor.Sprout.Pcl.Tests
{
    sealed class ProjectCatalog : CatalogOperationUnitProvider
    {
        public ProjectCatalog(IEntityManagerFactory factory)
            : base("/projects/p1")
        {
            this.EntityManagerFactory = factory;
        }

        /// <summary>
        /// Equality is by reference, so two catalogs opened over the same directory are never
        /// equal.
        /// </summary>
        public override bool Equals(ICatalogOperationUnitProvider other) => ReferenceEquals(this, other);
    }

    public sealed class SliceStoreTests : IDisposable
    {
        /// <summary>
        /// A new GUID per instance keeps runs apart; Dispose deletes the directory recursively if
        /// it was created.
        /// </summary>
        readonly string store = Path.Combine(Path.GetTempPath(), "pcl-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(this.store))
                Directory.Delete(this.store, true);
        }

        /// <summary>
        /// Only Blob is declared to the key-value factory; persisted slice ids start with
        /// Blob.IdPrefix.
        /// </summary>
        ProjectCatalog Open() => new ProjectCatalog(new KeyValueFactory(
            StoreFactory.CreateEntityManagerFactory(this.store, new Cyvovan.Persistence.PersistenceConfiguration { RootNamespace = "/projects/p1" }),
            new HashSet<Type> { typeof(Blob) }));

        [Fact]
        public void SlicesStoredInACatalogAreLoadedBackIntoTheirRevision()
        {
            var data = new byte[] { 9, 8, 7 };
            var box = new AxisAlignedBox(new Vector3D(0, 0, 0), new Vector3D(1, 2, 3));
            using (var catalog = this.Open())
            using (var unit = catalog.BeginReadWrite())
            {
                PointCloudSlice slice = PointCloudSlice.Persist(unit, 3, box, data);
                unit.Flush();
                // Once persisted and flushed, the slice does not report itself loaded until
                // LoadSlices reads its bytes back.
                Assert.False(slice.IsLoaded);
                Assert.Equal(Blob.IdPrefix, slice.Id[0]);

                PointCloud cloud = PointCloud.Create(new PointCloudCreationData(), new[] { slice });
                byte[] loaded = null;
                cloud.LoadSlices(unit, false, (revision, s) => loaded = s.Detach());

                Assert.Equal(data, loaded);
                // TotalMemory now counts the 3 loaded bytes.
                Assert.Equal(3, cloud.TotalMemory);

                // A slice that was never stored has no key to load from.
                var transient = PointCloudSlice.Create(1, box, data);
                Assert.Throws<InvalidOperationException>(() => transient.Load(unit));
            }
        }

        [Fact]
        public void TreeNodesAreStoredUnderTheTreePrefixAndAnUpdateReplacesTheCachedNode()
        {
            var tree = new HSPCTree(0);
            using (var catalog = this.Open())
            using (var unit = catalog.BeginReadWrite())
            {
                tree.Persist(unit, "/R/0.bin", new byte[] { 1, 2 });
                tree.Persist(unit, "/tree.hspc", new byte[] { 5 });
                unit.Flush();

                // The node was stored as /R/0.bin but is read as /r/0.bin, so the path lookup does
                // not depend on case.
                Assert.Equal(new byte[] { 1, 2 }, tree.Load(unit, "/r/0.bin"));
                Assert.Equal(new byte[] { 5 }, tree.Load(unit, "/tree.hspc"));
                // GetKeys lists only the node under the prefix, in lowercase; /tree.hspc is not
                // among the keys.
                Assert.Equal(new[] { tree.BlobKeyPrefix + "/r/0.bin" }, tree.GetKeys(unit));
                Assert.Equal(HSPCTree.ToFilename(tree.BlobKeyPrefix + "/r/0.bin"), tree.GetFileName("/r/0.bin"));

                // TryUpdate reports success, and after the flush Load returns the new bytes rather
                // than the ones cached before.
                Assert.True(tree.TryUpdate(unit, "/r/0.bin", new byte[] { 3 }));
                unit.Flush();
                Assert.Equal(new byte[] { 3 }, tree.Load(unit, "/r/0.bin"));
            }
        }
    }
}
