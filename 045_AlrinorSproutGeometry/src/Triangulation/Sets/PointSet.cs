using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.KdTree;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geometry.Triangulation.Delaunay;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility.Collections;

namespace Alrinor.Sprout.Geometry.Triangulation.Sets
{
    #region Points set

    /// <summary>
    ///     Sets of connected points to be triangulated.
    ///     Each connected point set is assumed to construct a hull.
    ///     Each set can have an arbitrary amount of holes with arbitrary many points,
    ///     but the holes may not overlap.
    /// </summary>
    public class PointSet : ITriangulatable
    {
        private readonly List<TriangulationPoint> points;
        private List<DelaunayTriangle> triangles;
        private readonly double maximumError;

        private readonly Point2KdTree<TriangulationPoint> distinctPointSet;

        /// <summary>
        ///     PointSet constructor for shared constrained points.
        /// </summary>
        /// <param name="maximumError">Maximum coincident error.</param>
        public PointSet(double maximumError = 1e-12)
        {
            points = new List<TriangulationPoint>();
            triangles = new List<DelaunayTriangle>();
            this.maximumError = maximumError;
            distinctPointSet = new Point2KdTree<TriangulationPoint>(maximumError);
        }

        /// <summary>
        ///     Gets the maximum coincident error for the shared constrained point set.
        /// </summary>
        public double MaximumError
        {
            get { return maximumError; }
        }

        public IList<TriangulationPoint> Points
        {
            get { return points; }
        }

        /// <summary>
        ///     Gets triangles constructed from the triangulatable.
        /// </summary>
        public IList<DelaunayTriangle> Triangles
        {
            get { return triangles; }
        }

        /// <summary>
        ///     The mode of construction for this set.
        /// </summary>
        public virtual TriangulationMode TriangulationMode
        {
            get { return TriangulationMode.Unconstrained; }
        }

        /// <summary>
        ///     Create indexed triangles (triples of integers) based on the specified triangulatable.
        /// </summary>
        /// <param name="triangulatable">
        ///     The triangulatable containing the triangles and points to handle.
        /// </param>
        /// <returns>An enumerable of indexed triangles representing the triangles.</returns>
        public static IEnumerable<IndexedTriangle> ToIndexedTriangles(ITriangulatable triangulatable)
        {
            if (triangulatable == null)
            {
                throw new ArgumentNullException("triangulatable");
            }

            return triangulatable.Triangles.Select(DelaunayTriangle.ToIndexedTriangle).WhereNotNull();
        }

        /// <summary>
        ///     Create triangles based on the specified triangulatable.
        /// </summary>
        /// <param name="triangulatable">
        ///     The triangulatable containing the triangles and points to handle.
        /// </param>
        /// <param name="dimension">The dimension of the output triangles.</param>
        /// <returns>An enumerable of triangles.</returns>
        public static IEnumerable<Triangle> ToTriangles(ITriangulatable triangulatable, DimensionKind dimension)
        {
            if (triangulatable == null)
            {
                throw new ArgumentNullException("triangulatable");
            }

            return triangulatable.Triangles.Select(t => DelaunayTriangle.ToTriangle(t, dimension));
        }

        /// <summary>
        ///     Appends the specified points to the triangulatable.
        /// </summary>
        /// <param name="points">
        ///     The collection of points to add to the triangulatable.
        /// </param>
        /// <param name="group">
        ///     The 32-bit integer specifying the point group, or -1 for no subgroup.
        /// </param>
        /// <exception cref="ArgumentNullException">
        ///     The specified collection of points is a null reference.
        /// </exception>
        public void AddPoints(IEnumerable<IPoint3> points, int group = -1)
        {
            if (points == null)
            {
                throw new ArgumentNullException("points");
            }

            var enumPoints = points.ToList();

            // New points are numbered from the current distinct count, so indices stay dense
            // across repeated calls.
            var index = DistinctPointSet.Count;
            // Points closer than maximumError land on one existing entry, so duplicates are merged
            // here and only the first entry per location is kept.
            DistinctPointSet.AddRange(
                enumPoints.Select(
                    point =>
                        new KeyValuePair<IPoint2, TriangulationPoint>((IPoint2)point, new TriangulationPoint((IPoint2)point)
                        {
                            Index = -1,
                            Group = group
                        })));
            foreach (var point in enumPoints)
            {
                // Looks up the shared entry, which may belong to an earlier or coincident point;
                // an Index of -1 marks an entry not yet numbered.
                var ptri = DistinctPointSet[point];

                // Assign index if it's the first time
                if (ptri.Index < 0)
                {
                    // Indices follow input order of first occurrence, e.g. three new points after
                    // five existing ones get 5, 6 and 7.
                    ptri.Index = index++;
                }
                else if (!ReferenceEquals(ptri.Point, point))
                {
                    // a constrained point already exists at this allowable (distinct) tolerance
                    if (!double.IsNaN(point.GetZ()))
                    {
                        // A coincident point with a real Z replaces one whose Z is missing or NaN,
                        // taking its group too; an existing Z value is never overwritten.
                        var oldPoint = ptri.Point as IPoint3;
                        if (oldPoint == null || double.IsNaN(oldPoint.GetZ()))
                        {
                            ptri.Point = point;
                            ptri.Group = group;
                        }
                    }
                }
            }
        }

        /// <summary>
        ///     Appends the specified triangle to the triangulatable.
        /// </summary>
        /// <param name="triangle">The delaunay triangle to add.</param>
        public void AddTriangle(DelaunayTriangle triangle)
        {
            if (triangle == null)
            {
                throw new ArgumentNullException("triangle");
            }

            triangle.IsInterior = true;
            triangles.Add(triangle);
        }

        /// <summary>
        ///     Appends the specified triangles to the Triangulatable.
        /// </summary>
        /// <param name="triangles">The collection of triangles to add.</param>
        /// <exception cref="ArgumentNullException">
        ///     The specified collection of triangles is a null reference.
        /// </exception>
        public void AddTriangles(IEnumerable<DelaunayTriangle> triangles)
        {
            if (triangles == null)
            {
                throw new ArgumentNullException("triangles");
            }

            triangles.ForEach(AddTriangle);
        }

        /// <summary>
        ///     Clears all triangles.
        ///     The point set will still have all points.
        /// </summary>
        public void ClearTriangles()
        {
            triangles.Clear();
        }

        /// <summary>
        ///     Prepare this set for the specified triangulation context.
        /// </summary>
        /// <exception cref="ArgumentNullException">
        ///     The specified triangulation context is a null reference.
        /// </exception>
        public virtual void Prepare(TriangulationContext tcx)
        {
            if (tcx == null)
            {
                throw new ArgumentNullException("tcx");
            }
            points.Clear();
            // Points are rebuilt from the distinct set on every call, so the list always matches
            // the merged, numbered points.
            points.Capacity = DistinctPointSet.Count;
            triangles.Clear();
            // Capacity is a guess of about 1.5 triangles per point, e.g. 100 points reserve 150.
            triangles.Capacity = 3 * DistinctPointSet.Count / 2;
            // Ordering by Index makes each position in the list equal to the point's index used by
            // indexed triangles.
            points.AddRange(DistinctPointSet.Values.OrderBy(p => p.Index));
            tcx.Points.AddRange(points);
        }

        /// <summary>
        ///     Trims the outside mesh given a boundary or other computation.
        /// </summary>
        public virtual void Trim()
        {
            // Triangles whose largest angle is at most this limit count as acute and set the
            // reference size for the hull.
            const double angleLimitRadians =
                1.605702911834783; // Angle limit for acute triangles has max interior angle 1.6057 rather than 2.0944

            var maxCircumRadius = 0.0;
            var maxArea = 0.0;

            foreach (var t in triangles)
            {
                // Find nominal bounding haul using acute mesh
                if (MatchTriangle(null, t, angleLimitRadians, 0.0, 0.0, 0, null))
                {
                    maxCircumRadius = System.Math.Max(maxCircumRadius, t.CircumRadius());
                    maxArea = System.Math.Max(maxArea, t.Area());
                }
            }

            // Increase limits by an arbitrary amount to cover possible violation of hull property
            maxCircumRadius *= 2.0;
            // Doubling gives headroom, e.g. a largest acute area of 4 lets hull triangles up to 8
            // pass.
            maxArea *= 2.0;

            // Only hull triangles failing the size and angle rules are removed; removal then
            // spreads inward through neighbors.
            Trim(t => t.IsHull() && !MatchTriangle(new IdentitySet<DelaunayTriangle>(), t, angleLimitRadians,
                maxCircumRadius, maxArea, 0, null));
        }

        /// <summary>
        ///     Trims the outside mesh given a boundary or other computation.
        /// </summary>
        public virtual void Trim(Polygon boundary)
        {
            if (boundary != null)
            {
                // Note: Built on Polyline instead of Polygon because we need to check each triangle against any inners and Polygon is assumes non overlapping inners
                var boundaryPolygons =
                    boundary.OuterBoundaries.Select(
                        b =>
                        {
                            var points = b.GetVertices().Cast<IPoint2>().ToList();

                            if (!Point2.AreEqual(points.First(), points.Last()))
                            {
                                points.Add(points.First());
                            }

                            // The ring is closed first by repeating the first vertex when needed.
                            return new PolygonCellGrid(points, 50);
                        }).ToList();

                // Check each triangle if inside any non-hole outer polygon.
                foreach (var t in triangles)
                {
                    var centroid = t.Centroid();

                    // If point is outside of all outer polygon boundaries then remove.
                    if (boundaryPolygons.All(g => !g.IsPointInside(centroid.X, centroid.Y)))
                    {
                        t.Remove();
                    }
                }

                // Check each triangle if inside any hole.
                if (boundary.InnerBoundaryCount > 0)
                {
                    // Each hole removes triangles whose centroid lies inside it, applied after the
                    // outer test.
                    foreach (var p in boundary.InnerBoundaries.Select(b =>
                    {
                        var points = b.GetVertices().Cast<IPoint2>().ToList();

                        if (!Point2.AreEqual(points.First(), points.Last()))
                        {
                            points.Add(points.First());
                        }

                        return new PolygonCellGrid(points, 50);
                    }))
                    {
                        foreach (var t in triangles)
                        {
                            var centroid = t.Centroid();

                            if (p.IsPointInside(centroid.X, centroid.Y))
                            {
                                t.Remove();
                            }
                        }
                    }
                }

                // Removed triangles stay in the list until here, so the loops above still visit
                // every triangle.
                FinalizeTrim();
            }
        }

        /// <summary>
        ///     Trims the outside mesh given a predicate or other computation.
        /// </summary>
        /// <param name="predicate">A delegate providing the custom trimming logic.</param>
        public virtual void Trim(Func<DelaunayTriangle, bool> predicate)
        {
            Trim(triangles, predicate);
            FinalizeTrim();
        }

        /// <summary>
        ///     Trims the outside mesh given a max triangle slope or other computation.
        /// </summary>
        /// <param name="maxTriangleSlope">The maximum triangle slope.</param>
        public virtual void TrimMaxTriangleSlope(double maxTriangleSlope)
        {
            foreach (var t in triangles)
            {
                var slope = TriangleSlope(t);
                // A NaN slope never compares greater, so such triangles are kept.
                if (slope > maxTriangleSlope)
                {
                    t.Remove();
                }
            }

            FinalizeTrim();
        }

        protected Point2KdTree<TriangulationPoint> DistinctPointSet
        {
            get { return distinctPointSet; }
        }

        protected static bool MatchTriangle(IdentitySet<DelaunayTriangle> visited, DelaunayTriangle t, double maxAngle, double maxCircumRadius = 0.0,
            double maxArea = 0.0, int maxDepth = 0, int[] groups = null, bool createInitialGroups = true)
        {
            // Find all interior triangles within various criteria.
            if (t == null || (visited != null && !visited.Add(t)))
            {
                return false;
            }

            // With groups given, every group must appear on at least one vertex of the triangle.
            if (groups != null && groups.Any(g => t.Points.All(p => p.Group != g)))
            {
                return false;
            }

            // A zero limit switches the radius test off; the area test below works the same way.
            if (maxCircumRadius > 0.0 && maxCircumRadius < t.CircumRadius())
            {
                return false;
            }

            if (maxArea > 0.0 && maxArea < t.Area())
            {
                return false;
            }

            // If all three angles are small, return true (all edges may be constrained).
            // Else check individually whether each small angle has constrained edges and the constrain is not a hull 
            // by verifying points that make the angle point to the same group.
            if (maxAngle > 0.0)
            {
                if (t.EdgeIsConstrained.Contains(true))
                {
                    // A triangle with all three edges constrained matches regardless of angle.
                    if (t.EdgeIsConstrained[0] && t.EdgeIsConstrained[1] && t.EdgeIsConstrained[2])
                    {
                        return true;
                    }

                    for (var i = 0; i < 3; i++)
                    {
                        // Edge i1 is the edge opposite vertex i1, joining vertices i and i2.
                        var i1 = (i + 1) % 3;
                        var i2 = (i1 + 1) % 3;

                        if (t.EdgeIsConstrained[i1])
                        {
                            var p0 = t.Points[i];
                            var p1 = t.Points[i2];

                            // Angle between these points is group limited (not a hull).
                            if (p0.Group == p1.Group)
                            {
                                if (t.Angle(i) <= maxAngle && t.Angle(i2) <= maxAngle)
                                {
                                    return true;
                                }
                                // Only the first constrained edge with matching groups is checked.
                                break;
                            }
                        }
                    }
                }
                else if (t.Angle0 <= maxAngle && t.Angle1 <= maxAngle && t.Angle2 <= maxAngle)
                {
                    return true;
                }
            }

            // Next smallest angle should be less than maxAngle, walk neighbors and check.
            if (maxDepth > 0)
            {
                for (var i = 0; i < 3; i++)
                {
                    var i1 = (i + 1) % 3;
                    var i2 = (i1 + 1) % 3;

                    // The walk crosses only unconstrained edges, to the neighbor across edge i1.
                    if (!t.EdgeIsConstrained[i1])
                    {
                        if (createInitialGroups && groups == null)
                        {
                            var p0 = t.Points[i];
                            var p1 = t.Points[i2];

                            // Groups are fixed from the first crossed edge and passed down, so
                            // deeper triangles must hold both groups.
                            groups = new[] {p0.Group, p1.Group};
                        }

                        if (MatchTriangle(visited, t.Neighbors[i1], maxAngle, maxCircumRadius,
                            maxArea, maxDepth - 1, groups, createInitialGroups))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        ///     Trims the specified triangulatable.
        /// </summary>
        /// <param name="triangles">
        ///     The triangulatable to trim.
        /// </param>
        /// <param name="predicate">
        ///     A delegate providing the custom trimming logic.
        /// </param>
        protected static void Trim(IEnumerable<DelaunayTriangle> triangles, Func<DelaunayTriangle, bool> predicate)
        {
            // Only interior triangles are tested, so removed ones stop the recursion into
            // neighbors.
            foreach (var t in triangles.Where(t => t != null && t.IsInterior))
            {
                if (predicate(t))
                {
                    t.Remove();
                    // Removal spreads to neighbors that also satisfy the predicate, flooding
                    // inward from each removed triangle.
                    Trim(t.Neighbors, predicate);
                }
            }
        }

        protected void FinalizeTrim()
        {
            // Drops triangles marked removed, replacing the list instance returned by Triangles.
            triangles = triangles.Where(t => t.IsInterior).ToList();
        }

        private static bool PointInPolygon(TriangulationPoint point, IList<IPoint2> points)
        {
            return ShapeUtils.PointInPolygon(points, point.X, point.Y, 1e-12);
        }

        private static double TriangleSlope(DelaunayTriangle t)
        {
            bool isValid;
            var normal = t.Normal(out isValid);
            // TriangleSlope yields a NaN slope when isValid is false, and an angle to the Z axis
            // otherwise.
            if (isValid)
            {
                return Vector3D.AbsAngleBetween(normal, Vector3D.UnitZ);
            }
            return double.NaN;
        }
    };

    #endregion
}
