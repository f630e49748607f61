/*
 * Checks ray, box and frustum queries of BoundingVolumeHierarchy on a regular sloped TIN placed at
 * large coordinates. CreateSlope builds the mesh. The first test runs every query on both the
 * TinMesh and its OptimizedMesh form, and the second crosses the plain mesh with a frustum. Each
 * hierarchy is disposed when its using block ends.
 */
using System.Linq;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Gpc;
using Alrinor.Sprout.Geometry.Gpc.Shapes;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Xunit;

namespace Alrinor.Sprout.Geometry.Gpc.Tests
{
    public class BoundingVolumeHierarchyTests
    {
        private const double X0 = 2600000, Y0 = 1200000;

        // A 10 x 10 grid of unit cells, two triangles each, on the slope z = 400 + x / 2, far from the origin.
        private static TinMesh CreateSlope()
        {
            var mesh = new TinMesh();
            for (var j = 0; j <= 10; j++)
            {
                for (var i = 0; i <= 10; i++)
                {
                    // The vertex in row j, column i gets index j * 11 + i, which the face loop
                    // below relies on.
                    mesh.Add(new Point3(X0 + i, Y0 + j, 400 + i / 2.0));
                }
            }

            for (var j = 0; j < 10; j++)
            {
                for (var i = 0; i < 10; i++)
                {
                    // k is the lower-left vertex of cell (i, j); k + 1 lies right of it, k + 11
                    // above it and k + 12 diagonally above right. The first triangle lies below
                    // the diagonal from k to k + 12 and the second above it, giving 200 faces in
                    // all.
                    var k = j * 11 + i;
                    mesh.Add(new IndexedTriangle(k, k + 1, k + 12));
                    mesh.Add(new IndexedTriangle(k, k + 12, k + 11));
                }
            }

            return mesh;
        }

        [Fact]
        public void RayAndBoxQueriesFindTheFacesOfTinAndOptimizedMeshes()
        {
            var tin = CreateSlope();
            Assert.True(OptimizedMesh.TryCreate(tin, out var optimized));

            foreach (var mesh in new TinMeshBase[] { tin, optimized })
            {
                using (var bvh = BoundingVolumeHierarchy.Create(mesh))
                {
                    var down = new Ray3(new Vector3D(X0 + 4.25, Y0 + 7.5, 1000), new Vector3D(0, 0, -1));
                    // At offset x = 4.25 the slope is 400 + 4.25 / 2 = 402.125, so the downward
                    // ray from z 1000 hits after 597.875.
                    Assert.Equal(1000 - 402.125, bvh.Intersects(ref down, 0, out var toRay).Value, 3);
                    Assert.Equal(0, toRay);

                    var beside = new Ray3(new Vector3D(X0 - 1, Y0 + 5, 1000), new Vector3D(0, 0, -1));
                    // One unit west of the grid the ray hits nothing, and the distance is null.
                    Assert.Null(bvh.Intersects(ref beside, 0, out _));

                    // Through the octree item: a small box inside the lower triangle of cell (6, 1), touching none of its
                    // vertices or edges.
                    var item = new OctTreeItemBoundingVolumeHierarchy<TinMesh> { Item = bvh };
                    // Within cell (6, 1) the box spans offsets 0.6–0.8 in x and 0.1–0.3 in y, with
                    // x always above y. It therefore lies in the lower triangle (6,1)-(7,1)-(7,2),
                    // whose largest x is X0 + 7.
                    var box = new AxisAlignedBox(new Vector3D(X0 + 6.6, Y0 + 1.1, 0), new Vector3D(X0 + 6.8, Y0 + 1.3, 1000));
                    Assert.True(item.TryIntersect(ref box, 0, false, out var hits));
                    var hit = Assert.IsType<Triangle>(Assert.Single(hits));
                    Assert.Equal(X0 + 7, hit.GetVertices().Max(v => v.GetX()), 3);

                    Assert.True(item.TryIntersect(ref box, 0, true, out var others));
                    // With the flag true the query returns 199: every face of the 200 except the
                    // one the box hits.
                    Assert.Equal(199, others.Count);
                }
            }
        }

        [Fact]
        public void FrustumQueryFindsTheFacesItCrosses()
        {
            using (var bvh = BoundingVolumeHierarchy.Create(CreateSlope()))
            {
                // A square prism straight down around the grid point (2, 2): the six faces that share it.
                var near = new[] { new Vector3D(X0 + 1.9, Y0 + 1.9, 1000), new Vector3D(X0 + 1.9, Y0 + 2.1, 1000), new Vector3D(X0 + 2.1, Y0 + 2.1, 1000), new Vector3D(X0 + 2.1, Y0 + 1.9, 1000) };
                // The prism runs from z 1000 down to 0, so it crosses the surface, which lies near
                // z 401 at x offset 2.
                var far = near.Select(v => new Vector3D(v.X, v.Y, 0)).ToArray();
                Assert.True(bvh.TryIntersect(new Frustum(near, far), false, out var hits));
                Assert.Equal(6, hits.Count);
            }
        }
    }
}
