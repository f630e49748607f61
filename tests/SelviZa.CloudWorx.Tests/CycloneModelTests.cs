/*
 * Exercises the geometry model: its transform against the linear algebra one, box, sphere and
 * unaligned-box queries of a k-d tree over an integer grid, a limit box after moving, layer
 * clearing, an octree's index mapping and an arc through three points. Each test builds its own
 * inputs, so none depends on another.
 */
using System;
using System.Collections.Generic;
using SelviZa.CloudWorx.Cyclone;
using SelviZa.CloudWorx.Cyclone.Com;
using SelviZa.CycloneModel.Core;
using SelviZa.CycloneModel.GeomAlgUtils;
using SelviZa.CycloneModel.Geometry;
using SelviZa.LinearAlgebra;
using Xunit;

namespace SelviZa.CloudWorx.Tests
{
    public class CycloneModelTests
    {
        [Fact]
        public void ModelTransformConvertsLikeTheLinearAlgebraTransform()
        {
            // Rotating (1,0,0) by 90° about Z gives (0,1,0), and the translation moves it to
            // (1,3,3).
            var pose = new Transform(new Quaternion(new Vector3D(0, 0, 1), Math.PI / 2), new Vector3D(1, 2, 3), 1.0);
            var model = new CmTransform(pose);
            var p = new Point3D(1, 0, 0);

            Point3D moved = model * p;
            Assert.True(moved.EqualsWithinAbsoluteTolerance(pose.ApplyTo(p), 1e-9));
            // The inverse applied to the moved point must bring back p.
            Assert.True((model.Inverse() * moved).EqualsWithinAbsoluteTolerance(p, 1e-9));
        }

        [Fact]
        public void KdTreeFindsThePointsInABoxAndASphere()
        {
            var points = new List<Point3D>();
            for (int x = 0; x < 10; x++)
                for (int y = 0; y < 10; y++)
                    for (int z = 0; z < 10; z++)
                        points.Add(new Point3D(x, y, z));
            // 1000 points with coordinates 0 to 9; in this loop order the point (x, y, z) has
            // index 100x + 10y + z.
            var tree = new CmKdTreeDouble(points.ToArray(), 8);

            var inBox = new List<int>();
            // Between 1.5 and 3.5 in x lie 2 and 3, between 1.5 and 2.5 in y only 2, between 1.5
            // and 9.5 in z the eight values 2 to 9, so 2 × 1 × 8 = 16 points.
            tree.FindPointsInBox(new CmBbox3d(new Point3D(1.5, 1.5, 1.5), new Point3D(3.5, 2.5, 9.5)), inBox);
            Assert.Equal(2 * 1 * 8, inBox.Count);
            Assert.All(inBox, i => Assert.True(points[i].X >= 2 && points[i].X <= 3 && points[i].Y == 2 && points[i].Z >= 2));

            var inSphere = new List<int>();
            var center = new Point3D(5, 5, 5);
            // The centre plus its six axis neighbours at distance exactly 1 make 7, so points on
            // the sphere count as inside; diagonal neighbours are √2 away.
            tree.FindPointsInSphere(ref center, 1.0, inSphere);
            Assert.Equal(7, inSphere.Count);
        }

        [Fact]
        public void AMovedLimitBoxClipsAtItsNewCenter()
        {
            var box = new CmLimitBox(Point3D.Origin, new Vector3D(2, 2, 2), new Quaternion());
            // The box was built around the origin with size (2,2,2) and no rotation; after
            // SetCenter, 10.5 is half a unit from the new centre and the origin is ten units away.
            box.SetCenter(new Point3D(10, 0, 0));

            Assert.True(box.Contains(new Point3D(10.5, 0, 0)));
            Assert.False(box.Contains(Point3D.Origin));
        }

        [Fact]
        public void ClearingOnlyTheLinkedViewsLayersKeepsTheMainViewsLayers()
        {
            var layers = new CmLayers(null);
            // The two layers share class and database ids and differ in mLow (1 and 2) and in name
            // ("Default" and "01_Default"); only the first is frozen.
            var main = new CmLayer(new CmDbRef(new EvraVan.S_CyDbRef { mLow = 1, mClsId = 1, mDbId = 1 }), CmDbRef.Null, 0, "Default", true, true, false, RGBA.Black) { IsFrozen = true };
            var linked = new CmLayer(new CmDbRef(new EvraVan.S_CyDbRef { mLow = 2, mClsId = 1, mDbId = 1 }), CmDbRef.Null, 0, "01_Default", true, true, false, RGBA.Black);
            layers.Insert(main);
            layers.Insert(linked);

            // Afterwards only the first layer remains, and it is the same instance, not a copy.
            layers.ClearLayers(1);

            Assert.Equal(1, layers.Count);
            Assert.Same(main, layers[0]);
        }

        [Fact]
        public void KdTreeFindsThePointsInAnUnalignedBox()
        {
            var points = new List<Point3D>();
            for (int x = 0; x < 10; x++)
                for (int y = 0; y < 10; y++)
                    for (int z = 0; z < 10; z++)
                        points.Add(new Point3D(x, y, z));
            var tree = new CmKdTreeDouble(points.ToArray(), 8);

            var inBox = new List<int>();
            var corner = new Point3D(1.5, 1.5, 1.5);
            var axes = new[] { new Vector3D(1, 0, 0), new Vector3D(0, 1, 0), new Vector3D(0, 0, 1) };
            // Unit axes along X, Y and Z with extents 2, 1 and 8 from corner (1.5,1.5,1.5) reach
            // (3.5,2.5,9.5), the aligned box of the earlier test, so the same 16 points are
            // expected.
            tree.FindPointsInUnalignedBox(ref corner, axes, new[] { 2.0, 1.0, 8.0 }, inBox);
            Assert.Equal(2 * 1 * 8, inBox.Count);
        }

        [Fact]
        public void OctreeWithoutNodeRecordsKeepsEveryPoint()
        {
            var points = new List<Point3D>();
            for (int x = 0; x < 5; x++)
                for (int y = 0; y < 5; y++)
                    for (int z = 0; z < 5; z++)
                        points.Add(new Point3D(x, y, z));
            // The octree may store the points in its own order, so each stored point is checked
            // against the input at the index GetOriginalIndex gives back.
            var octree = new CmOctreeBlock(points.ToArray(), false, 1.0);

            Assert.Equal(points.Count, octree.Points.Length);
            for (int i = 0; i < octree.Points.Length; i++)
                Assert.Equal(points[octree.GetOriginalIndex(i)], octree.Points[i]);
        }

        [Fact]
        public void ArcThroughThreePointsEndsAtTheEndPoint()
        {
            // h = √0.5 puts (h,h,0) on the unit circle at 45°, between (1,0,0) and (0,1,0).
            double h = Math.Sqrt(0.5);
            var arc = new CmArc3d(new Point3D(1, 0, 0), new Point3D(0, 1, 0), new Point3D(h, h, 0));

            Assert.Equal(Math.PI / 2, arc.SweepAngle, 9);
            Assert.True(arc.GetEndPoint().EqualsWithinAbsoluteTolerance(new Point3D(0, 1, 0), 1e-9));
            // Parameter 0.5 lands on the 45° point, halfway along the 90° sweep.
            Assert.True(arc.PointAt(0.5).EqualsWithinAbsoluteTolerance(new Point3D(h, h, 0), 1e-9));
        }
    }
}
