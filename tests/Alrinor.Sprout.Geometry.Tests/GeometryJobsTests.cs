/*
 * Checks assorted geometry routines on small inputs whose results can be worked out by hand. The
 * routines are triangulation and tessellation, k-d tree and octree searches, and evaluation of
 * NURBS, parabola and key-based curves. Also covered are spacing points along a strip, shape
 * mutators that draw and extend shapes, distance and ray-plane tests, the minimum enclosing
 * circle, triangle strip edges and point cloning.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Evaluators;
using Alrinor.Sprout.Geometry.Mutators;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geometry.Triangulation;
using Alrinor.Sprout.Geometry.Triangulation.Sets;
using Alrinor.Sprout.Math;
using Xunit;

namespace Alrinor.Sprout.Geometry.Tests
{
    public class GeometryJobsTests
    {
        [Fact]
        public void TinMeshTriangulatesPointsIntoDelaunayFaces()
        {
            // A square with its centre: four triangles around the centre, duplicates merged.
            var mesh = new TinMesh(DimensionKind.XYZ);
            // (5,5,5) appears twice, which is why five vertices are expected, with the centre at
            // index 4.
            foreach (var p in new[] { new Point3(0, 0, 1), new Point3(10, 0, 2), new Point3(10, 10, 3), new Point3(0, 10, 4), new Point3(5, 5, 5), new Point3(5, 5, 5) })
            {
                mesh.Add(p);
            }

            mesh.Triangulate();

            Assert.Equal(5, mesh.Vertices.Count);
            Assert.Equal(4, mesh.Faces.Count);
            // Every face holds vertex 4, so the centre is joined to each of the four corners.
            Assert.All(mesh.Faces, f => Assert.Contains(4, new[] { f.A, f.B, f.C }));
        }

        [Fact]
        public void ConstrainedPointSetKeepsBreaklineAsEdge()
        {
            // Without the constraint the shorter diagonal 1-3 would be chosen.
            var set = new ConstrainedPointSet();
            // Points 1 and 3 are only 2 apart while the breakline from 0 to 2 is 20 long, so the
            // constraint forces the longer diagonal.
            set.AddPoints(new IPoint3[] { new Point3(0, 0, 0), new Point3(10, -1, 0), new Point3(20, 0, 0), new Point3(10, 1, 0) });
            set.AddCurve(new IPoint3[] { new Point3(0, 0, 0), new Point3(20, 0, 0) });
            Triangulator.Triangulate(set);

            Assert.Equal(2, set.Triangles.Count);
            // Both triangles hold indices 0 and 2, so they share the breakline as their common
            // edge.
            Assert.All(set.Triangles, t => Assert.Contains(t.Points, p => p.Index == 0));
            Assert.All(set.Triangles, t => Assert.Contains(t.Points, p => p.Index == 2));
        }

        [Fact]
        public void OctreeFindsOnlyShapesInsideTheBox()
        {
            var inside = new StyledShape(new LineSegment(new Point3(1, 1, 0), new Point3(2, 2, 0)), null);
            var outside = new StyledShape(new LineSegment(new Point3(8, 8, 0), new Point3(9, 9, 0)), null);
            var tree = new StyledShapeOctree(new[] { inside, outside });

            // The box spans (0,0,-1) to (5,5,1), which holds the segment from (1,1) to (2,2) and
            // none of the one from (8,8) to (9,9).
            var found = tree.Contains(new AxisAlignedBox(new Vector3D(0, 0, -1), new Vector3D(5, 5, 1)), 0).ToList();

            Assert.Equal(new[] { inside }, found);
        }

        [Fact]
        public void KdTreeFindsNearestPoint()
        {
            var points = new[] { new Point3(0, 0, 0), new Point3(5, 5, 0), new Point3(9, 1, 0), new Point3(2, 8, 0) }
                .Select((p, i) => new TriangulationPoint(p) { Index = i }).ToArray();
            var tree = TriangulationKDTree.Create(points);

            // From (8,2) the squared distances are 2 to (9,1), 18 to (5,5), 68 to (0,0) and 72 to
            // (2,8), so index 2 is nearest.
            Assert.Equal(2, tree.FindNearest(new TriangulationPoint(new Point3(8, 2, 0))));
        }

        [Fact]
        public void KdTreeFindsEveryPointWithinTheRadius()
        {
            var points = Enumerable.Range(0, 25).Select(i => new TriangulationPoint(new Point3(i % 5, i / 5, 0)) { Index = i }).ToArray();
            var tree = TriangulationKDTree.Create(points);

            // The expected result holds the four grid points exactly 1 from (3,1), so points on
            // the radius count; it does not hold index 8, the grid point at the query's own
            // position.
            var found = tree.FindNearest(new TriangulationPoint(new Point3(3, 1, 0)), 1).OrderBy(i => i);

            Assert.Equal(new[] { 3, 7, 9, 13 }, found);
        }

        [Fact]
        public void ReversedNurbsTracesTheSameCurveBackwards()
        {
            var nurbs = new NURBSpline(null, new IPoint3[] { new Point3(0, 0, 0), new Point3(1, 2, 0), new Point3(4, 0, 0) }, new[] { 1.0, 1.0, 1.0 }, null, 2, false, false);

            // The parameter 0.75 on the curve is expected to match 0.25 on the reversed curve, so
            // reversal maps a parameter t to 1 - t.
            new NURBSplineEvaluator(nurbs).Evaluate(0.75, out var expected);
            new NURBSplineEvaluator((NURBSpline)nurbs.GetReversed()).Evaluate(0.25, out var point);

            Assert.Equal(expected.X, point.X, 9);
            Assert.Equal(expected.Y, point.Y, 9);
        }

        [Fact]
        public void SphereIsClosedAtItsTopPole()
        {
            var sphere = Solid.CreateSphere(FaceKind.Solid, p => p);

            // 32 faces are expected to meet vertex 0, and no face may repeat a vertex, since that
            // would leave a degenerate triangle at the pole.
            Assert.Equal(32, sphere.Faces.Count(f => f.A == 0 || f.B == 0 || f.C == 0));
            Assert.DoesNotContain(sphere.Faces, f => f.A == f.B || f.B == f.C || f.A == f.C);
        }

        [Fact]
        public void PointsOnCurveAreSpacedAcrossSegmentJoints()
        {
            var strip = new LineSegmentStrip(new IPoint3[] { new Point3(0, 0, 0), new Point3(25, 0, 0), new Point3(25, 10, 0) });

            // The strip is 25 long and then 10 long. Points fall every 10 from the start, at 10,
            // 20 and 30, the last of them 5 up the second segment, and neither end of the strip is
            // returned.
            var points = CurveUtils.GetPointsOnCurve(strip, 10).ToList();

            Assert.Equal(new[] { 10.0, 20.0, 25.0 }, points.Select(p => p.GetX()));
            Assert.Equal(new[] { 0.0, 0.0, 5.0 }, points.Select(p => p.GetY()));
        }

        [Fact]
        public void PointsOnCurveKeepTheirSpacingWhereASegmentEndsBetweenThem()
        {
            var strip = new LineSegmentStrip(new IPoint3[] { new Point3(0, 0, 0), new Point3(23, 0, 0), new Point3(23, 20, 0) });

            // The strip is 23 long and then 20 long, so arc lengths 30 and 40 land 7 and 17 up the
            // second segment.
            var points = CurveUtils.GetPointsOnCurve(strip, 10).ToList();

            Assert.Equal(new[] { 0.0, 0.0, 7.0, 17.0 }, points.Select(p => p.GetY()));
        }

        [Fact]
        public void WeightedNurbsIsEvaluatedInsideItsKnotRange()
        {
            var nurbs = new NURBSpline(null, new IPoint3[] { new Point3(0, 0, 0), new Point3(1, 2, 0), new Point3(2, 0, 0) }, new[] { 1.0, 1.0, 1.0 }, null, 2, false, false);

            // For three control points with unit weights at degree 2, the expected (1,1) is the
            // quadratic Bezier value 0.25 * (0,0) + 0.5 * (1,2) + 0.25 * (2,0).
            new NURBSplineEvaluator(nurbs).Evaluate(0.5, out var point);

            Assert.Equal(1, point.X, 9);
            Assert.Equal(1, point.Y, 9);
        }

        [Fact]
        public void ParabolaDrawnBackwardsEndsWithAPositiveSmoothness()
        {
            var evaluator = new ParabolaEvaluator(new Parabola(Vector3D.UnitZ, new Point3(0, 0, 0), -10, 0.01, 0.001)) { Smoothness = 1 };

            // Take(100) bounds the enumeration, so a sequence that never ends would give 100
            // instead of the expected 11.
            Assert.Equal(11, evaluator.Evaluate().Take(100).Count());
        }

        [Fact]
        public void EvaluaterFindsTheSegmentAfterKeysAreRemoved()
        {
            var evaluater = new CurveEvaluater();
            for (var i = 0; i < 5; i++)
            {
                evaluater.Keys.PushBack(new CurveFitPoint(i, i));
            }

            // The evaluation before two keys are removed and the one after must both agree with
            // the keys on y = x, so 4.0 still gives 4 once the list has shrunk.
            evaluater.Evaluate(3.5);
            evaluater.Keys.RemoveAt(0);
            evaluater.Keys.RemoveAt(0);

            Assert.Equal(4, evaluater.Evaluate(4.0), 9);
        }

        [Fact]
        public void AreaIsDrawnPointByPoint()
        {
            ShapeMutator mutator = new AreaMutator(DimensionKind.XYZ);
            foreach (var p in new[] { new Point3(0, 0, 0), new Point3(10, 0, 0), new Point3(10, 10, 0) })
            {
                // AppendPoint returns the mutator to use next, so the variable is reassigned on
                // each point.
                mutator = mutator.AppendPoint(p);
            }

            Assert.IsType<Polygon>(mutator.Shape);
            Assert.True(mutator.CanFinish);
        }

        [Fact]
        public void PrependingToACompoundLineExtendsItsFirstSpline()
        {
            var line = new Polyline(new ICurve[]
            {
                new Spline(InterpolationKind.Hermite, new IPoint3[] { new Point3(0, 0, 0), new Point3(1, 1, 0), new Point3(2, 0, 0) }),
                new LineSegment(new Point3(2, 0, 0), new Point3(3, 0, 0)),
                new Spline(InterpolationKind.Hermite, new IPoint3[] { new Point3(3, 0, 0), new Point3(4, 1, 0), new Point3(5, 0, 0) }),
            });

            // Prepending (-1,0,0) to the compound line is expected to extend its first spline,
            // whose fit points start at x 0.
            var first = (Spline)((Polyline)ShapeMutator.FromExisting(line).PrependPoint(new Point3(-1, 0, 0)).Shape).Curves.First();

            Assert.Equal(new[] { -1.0, 0.0, 1.0, 2.0 }, first.FitPoints.Select(p => p.GetX()));
        }

        [Fact]
        public void AppendingToAnExistingSplineKeepsItsInterpolationKind()
        {
            var spline = new Spline(InterpolationKind.CatmullRom, new IPoint3[] { new Point3(0, 0, 0), new Point3(1, 1, 0), new Point3(2, 0, 0) });

            var extended = (Spline)ShapeMutator.FromExisting(spline).AppendPoint(new Point3(3, 1, 0)).Shape;

            Assert.Equal(InterpolationKind.CatmullRom, extended.InterpolationKind);
        }

        [Fact]
        public void DistanceToASegmentIsMeasuredToItsNearestEnd()
        {
            var segment2 = new Segment2(new Vector2D(0, 0), new Vector2D(10, 0));
            var point2 = new Vector2D(13, 4);
            var segment3 = new Segment3(new Vector3D(0, 0, 0), new Vector3D(10, 0, 0));
            var point3 = new Vector3D(13, 4, 0);

            // (13,4) lies past the end (10,0), so the distance is sqrt(3^2 + 4^2) = 5 to that end,
            // not the 4 to the infinite line.
            Assert.Equal(5, Segment2.Distance(ref segment2, ref point2), 9);
            Assert.Equal(5, Segment3.Distance(ref segment3, ref point3), 9);
        }

        [Fact]
        public void RayMissesAPlaneThatCrossesItsLineBehindTheOrigin()
        {
            var ray = new Ray3(new Vector3D(0, 0, 0), new Vector3D(1, 0, 0));
            var normal = new Vector3D(1, 0, 1);

            // The plane x + z = -5 through (10,0,-15) crosses the x axis at x = -5, behind the
            // ray's origin, so no distance is given.
            ray.IntersectsPlane(ref normal, new Point3(10, 0, -15), out var distance);

            Assert.Null(distance);
        }

        [Fact]
        public void MinimumEnclosingCircleTouchesTheExtremePoints()
        {
            var circle = Circle.CreateMinimumEnclosingCircle(new IPoint2[] { new Point2(-3, 0), new Point2(3, 0), new Point2(0, 1), new Point2(1, -1) });

            // The circle on the diameter from (-3,0) to (3,0) already encloses (0,1) and (1,-1),
            // which lie 1 and sqrt(2) from the origin.
            Assert.Equal(3, circle.Radius, 9);
            Assert.Equal(0, circle.Center.GetX(), 9);
            Assert.Equal(0, circle.Center.GetY(), 9);
        }

        [Fact]
        public void TriangleStripGivesEachEdgeOfItsTrianglesOnce()
        {
            var strip = new TriangleStrip(new IPoint3[] { new Point3(0, 0, 0), new Point3(0, 1, 0), new Point3(1, 0, 0), new Point3(1, 1, 0) });

            var segments = strip.GetLineSegments().ToList();

            // Four points make two triangles that share edge 1-2, so five of their six edges are
            // distinct and each is expected once.
            Assert.Equal(5, segments.Count);
            Assert.Equal(5, segments.Distinct(LineSegmentComparer.Instance).Count());
        }

        [Fact]
        public void ColoredPointWithNormalClonesWithItsNormalAndColor()
        {
            IPoint3 point = new ColoredPoint3N(1, 2, 3, new Vector3D(0, 0, 1), Alrinor.Sprout.Media.Color.FromRgb(255, 0, 0));

            var clone = point.Clone(4, 5, 6, DimensionKind.XYZ);

            var colored = Assert.IsType<ColoredPoint3N>(clone);
            Assert.Equal(1, colored.Normal.Z, 9);
            Assert.Equal(Alrinor.Sprout.Media.Color.FromRgb(255, 0, 0), colored.Color);
        }

        [Fact]
        public void PolygonIsTessellatedIntoTrianglesAroundItsHole()
        {
            var outer = new IPoint3[] { new Point3(0, 0, 0), new Point3(10, 0, 0), new Point3(10, 10, 0), new Point3(0, 10, 0) };
            var hole = new IPoint3[] { new Point3(4, 4, 0), new Point3(4, 6, 0), new Point3(6, 6, 0), new Point3(6, 4, 0) };
            Assert.True(Polygon.TryTessellate(outer, new IList<IPoint3>[] { hole }, DimensionKind.XY, out var points, out var triangles));

            // The triangles cover the square less the hole.
            var area = triangles.Sum(t => System.Math.Abs(
                (points[t.B].GetX() - points[t.A].GetX()) * (points[t.C].GetY() - points[t.A].GetY()) -
                (points[t.C].GetX() - points[t.A].GetX()) * (points[t.B].GetY() - points[t.A].GetY())) / 2);
            // The 10 by 10 square less the 2 by 2 hole leaves 100 - 4 = 96.
            Assert.Equal(96, area, 9);
        }
    }
}
