/*
 * Stores one scan, runs scan operations on it through the project's history and checks the stored
 * revisions afterwards: an exclusion by frustum writes a new revision, while cleaning, reducing,
 * exploding and texturing end with NotSupportedException and leave the store as it was.
 */
using System;
using System.Linq;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Pcl;
using Alrinor.Sprout.Pcl.Codec.Native;
using Alrinor.Sprout.Pcl.Contracts;
using Alrinor.Sprout.Pcl.Shapes;
using Xunit;

namespace Alrinor.Sprout.Operations.Pcl.Tests
{
    using Workspace = Alrinor.Sprout.Operations.Tests.Workspace;

    /// <summary>
    /// Scan clean, reduce, explode, exclusion and texturing through the project's history, with the point-cloud engine's filter
    /// exported as its assembly declares it. A scan holds two slices of 100 and 40 points far apart.
    /// </summary>
    public sealed class ScanFilterOperationTests : IDisposable
    {
        readonly Workspace workspace;

        public ScanFilterOperationTests()
        {
            // Scan is added to the persisted-type set before the workspace is built, so the
            // workspace's store can keep scans; the set is a HashSet, so adding it again is
            // harmless.
            SurfaceOperationTests.PersistedTypes.Add(typeof(Scan));
            this.workspace = new Workspace();
            // The filter registered here is what the operations resolve as ICloudFilter.
            ServiceProvider.Current.RegisterExport<ICloudFilter>(new CloudFilter());
        }

        public void Dispose() => this.workspace.Dispose();

        Exception Do(IOperation operation)
        {
            IOperation done = null;
            this.workspace.Project.Catalog.History.DoSync(operation, o => done = o, OperationNotificationOptions.Always);
            // A null result also comes back if the callback never ran.
            return done?.Exception;
        }

        Scan[] StoredScans()
        {
            using (var unit = this.workspace.Project.Catalog.BeginRead())
            {
                return unit.Get<Scan>().ToArray();
            }
        }

        Scan StoredScan()
        {
            // The first slice spans x and y from 0 to 1, the second from 50 to 51; both span z
            // from 0 to 1.
            var slices = new[]
            {
                PointCloudSlice.Create(100, new AxisAlignedBox(new Vector3D(0, 0, 0), new Vector3D(1, 1, 1)), new byte[16]),
                PointCloudSlice.Create(40, new AxisAlignedBox(new Vector3D(50, 50, 0), new Vector3D(51, 51, 1)), new byte[16]),
            };
            var scan = new Scan { FeatureId = "Scan 1", Shape = PointCloud.Create(new PointCloudCreationData(), slices) };
            using (var unit = this.workspace.Project.Catalog.BeginReadWrite())
            {
                unit.Put(scan);
            }

            // Reading back returns the stored copy that the operations work on.
            return this.StoredScans().Single();
        }

        static PointCloud Cloud(Scan scan) => (PointCloud)scan.Shape;

        [Fact]
        public void ExclusionRemovesTheSlicesInsideTheFrustumAndStoresTheRestAsTheCurrentRevision()
        {
            var scan = this.StoredScan();
            // The square from (-1,-1) to (2,2) covers the first slice's x,y extent and misses the
            // second.
            var square = new[] { new Vector2D(-1, -1), new Vector2D(2, -1), new Vector2D(2, 2), new Vector2D(-1, 2) };
            var filter = new RegionFilter
            {
                Frustum = Frustum.CreateFromPolygon(square, (v, far) => new Vector3D(v.X, v.Y, far ? -10 : 10)),
                FrustumFilterKind = RegionFilterKind.Inside,
            };

            // Inside removes what the frustum holds: the 100-point slice goes and the 40-point
            // slice stays.
            var exception = this.Do(new RemoveFromScanOperation(scan, filter));

            Assert.Null(exception);
            var cloud = Cloud(this.StoredScans().Single());
            // The cut adds a revision rather than replacing the first: 2 revisions, the current
            // one holding 40 points.
            Assert.Equal(2, cloud.Revisions.Count);
            Assert.Equal(40, cloud.CurrentRevision.PointCount);
        }

        [Fact]
        public void CleaningNeedsTheCodecAndLeavesTheScanUnchanged()
        {
            var exception = this.Do(new CleanScanOperation(this.StoredScan()));

            Assert.IsType<NotSupportedException>(exception);
            // A single revision means the failed clean stored nothing.
            Assert.Single(Cloud(this.StoredScans().Single()).Revisions);
        }

        [Fact]
        public void ReducingByPercentageNeedsTheCodecAndLeavesTheScanUnchanged()
        {
            var exception = this.Do(new ReduceScanOperation(this.StoredScan(), 50, false));

            Assert.IsType<NotSupportedException>(exception);
            Assert.Single(Cloud(this.StoredScans().Single()).Revisions);
        }

        [Fact]
        public void ExplodingNeedsTheCodecAndStoresNoNewScans()
        {
            var exception = this.Do(new ExplodeScanOperation(this.StoredScan(), 0.5f, 10));

            Assert.IsType<NotSupportedException>(exception);
            Assert.Single(this.StoredScans());
        }

        [Fact]
        public void TexturingNeedsTheEngineAndLeavesTheScanUnchanged()
        {
            var exception = this.Do(new TextureScanOperation(this.StoredScan(), new Panorama()));

            Assert.IsType<NotSupportedException>(exception);
            Assert.Single(Cloud(this.StoredScans().Single()).Revisions);
        }
    }
}
