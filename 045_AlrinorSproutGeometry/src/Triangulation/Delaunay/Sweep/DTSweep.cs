/*
 * Builds a constrained Delaunay triangulation in one shared list of triangles. Every triangle
 * keeps three parallel arrays (Points, Neighbors, EdgeIsConstrained) where slot i describes the
 * edge opposite point i. Neighbor i is the triangle across that edge. Set, Relink and Flip rewrite
 * these arrays together so that both sides of every edge keep pointing at each other. Triangulate
 * inserts points through Locate and Insert, forces constraints through InsertConstraint, and then
 * flips until the free edges are Delaunay. It returns only the triangles that keep clear of the
 * super triangle and, in Polygon mode, lie inside the point polygon.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Geometry.Shapes;

namespace Alrinor.Sprout.Geometry.Triangulation.Delaunay.Sweep
{
    /// <summary>
    /// Constrained Delaunay triangulation: the points are inserted in X order into a large
    /// enclosing triangle (each located by a walk from the last one and made Delaunay by edge
    /// flips), then every constrained edge is forced in by flipping the edges it crosses, and the
    /// remaining free edges are flipped until they are Delaunay again.
    /// </summary>
    internal static class DTSweep
    {
        public static List<DelaunayTriangle> Triangulate(TriangulationContext tcx, TriangulationMode mode)
        {
            var points = tcx.Points;
            var result = new List<DelaunayTriangle>();
            // Fewer than three points cannot form a triangle, so the result is an empty list.
            if (points.Count < 3)
            {
                return result;
            }

            double minX = points.Min(p => p.X), maxX = points.Max(p => p.X), minY = points.Min(p => p.Y), maxY = points.Max(p => p.Y);
            // d is the larger of the two extents; the negated test also rejects NaN, so identical
            // or NaN coordinates yield an empty result.
            var d = System.Math.Max(maxX - minX, maxY - minY);
            if (!(d > 0))
            {
                return result;
            }

            double midX = (minX + maxX) / 2, midY = (minY + maxY) / 2;
            // The corners run counter-clockwise, as InCircle requires, and lie far outside the
            // bounding box; with d = 2 and the middle at (0, 0) they are (-40, -20), (40, -20) and
            // (0, 40).
            var super = new[]
            {
                new TriangulationPoint(new Point2(midX - 20 * d, midY - 10 * d)) { Index = -1 },
                new TriangulationPoint(new Point2(midX + 20 * d, midY - 10 * d)) { Index = -1 },
                new TriangulationPoint(new Point2(midX, midY + 20 * d)) { Index = -1 }
            };
            var all = new List<DelaunayTriangle> { new DelaunayTriangle(super[0], super[1], super[2]) };
            var last = all[0];
            // Sorting by X then Y keeps each point close to the previous one, so the walk in
            // Locate that starts from last stays short; a skipped point returns null and leaves
            // last unchanged.
            foreach (var p in points.OrderBy(p => p.X).ThenBy(p => p.Y))
            {
                last = Insert(all, last, p) ?? last;
            }

            // Constraints come after all points are inserted, because InsertConstraint looks up
            // their endpoints as existing vertices.
            foreach (var c in tcx.Constraints)
            {
                InsertConstraint(all, c.P, c.Q);
            }

            // Restore the Delaunay property on the free edges.
            bool flipped;
            do
            {
                flipped = false;
                foreach (var t in all.ToList())
                {
                    for (var i = 0; i < 3; i++)
                    {
                        if (!t.EdgeIsConstrained[i] && t.Neighbors[i] != null && InCircle(t, Opposite(t, i)))
                        {
                            // After a flip, t's slots describe new edges, so the loop breaks out
                            // and later passes recheck t; the do-while stops after a pass that
                            // flips nothing.
                            Flip(t, i);
                            flipped = true;
                            break;
                        }
                    }
                }
            }
            while (flipped);

            foreach (var t in all)
            {
                // Triangles that touch a super-triangle corner are dropped; in Polygon mode the
                // centroid must also lie inside the polygon formed by the points in their stored
                // order.
                if (t.Points.Any(super.Contains) || (mode == TriangulationMode.Polygon && !InPolygon(points, t.Centroid().X, t.Centroid().Y)))
                {
                    continue;
                }

                result.Add(t);
            }

            // Links to dropped triangles are cleared so that no returned triangle refers to a
            // triangle outside the result.
            var kept = new HashSet<DelaunayTriangle>(result);
            foreach (var t in result)
            {
                for (var i = 0; i < 3; i++)
                {
                    if (t.Neighbors[i] != null && !kept.Contains(t.Neighbors[i]))
                    {
                        t.Neighbors[i] = null;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Twice the signed area: positive when c lies left of a→b. For a (0,0), b (1,0), c (0,1)
        /// it gives 1·1 − 0·0 = 1.
        /// </summary>
        private static double Orient(TriangulationPoint a, TriangulationPoint b, TriangulationPoint c)
        {
            return (b.X - a.X) * (c.Y - a.Y) - (c.X - a.X) * (b.Y - a.Y);
        }

        /// <summary>Whether q lies strictly inside the circumcircle of the counter-clockwise triangle t.</summary>
        private static bool InCircle(DelaunayTriangle t, TriangulationPoint q)
        {
            // Moving q to the origin reduces the circumcircle test to a 3×3 determinant, which is
            // positive for a point inside a counter-clockwise triangle.
            double ax = t.Points[0].X - q.X, ay = t.Points[0].Y - q.Y;
            double bx = t.Points[1].X - q.X, by = t.Points[1].Y - q.Y;
            double cx = t.Points[2].X - q.X, cy = t.Points[2].Y - q.Y;
            return (ax * ax + ay * ay) * (bx * cy - cx * by) - (bx * bx + by * by) * (ax * cy - cx * ay) + (cx * cx + cy * cy) * (ax * by - bx * ay) > 0;
        }

        /// <summary>The point of the neighbor across edge i of t.</summary>
        private static TriangulationPoint Opposite(DelaunayTriangle t, int i)
        {
            var n = t.Neighbors[i];
            // The neighbor lists t at the same index as its vertex opposite the shared edge, so
            // that index gives the far point.
            return n.Points[System.Array.IndexOf(n.Neighbors, t)];
        }

        /// <summary>
        /// Overwrites all nine slots at once; callers must pass each neighbor and flag in the slot
        /// of the point opposite its edge.
        /// </summary>
        private static void Set(DelaunayTriangle t, TriangulationPoint a, TriangulationPoint b, TriangulationPoint c, DelaunayTriangle na, DelaunayTriangle nb, DelaunayTriangle nc, bool ca, bool cb, bool cc)
        {
            t.Points[0] = a;
            t.Points[1] = b;
            t.Points[2] = c;
            t.Neighbors[0] = na;
            t.Neighbors[1] = nb;
            t.Neighbors[2] = nc;
            t.EdgeIsConstrained[0] = ca;
            t.EdgeIsConstrained[1] = cb;
            t.EdgeIsConstrained[2] = cc;
        }

        private static void Relink(DelaunayTriangle neighbor, DelaunayTriangle from, DelaunayTriangle to)
        {
            // Hull edges have no neighbor; otherwise the neighbor's back-link to from is
            // redirected to to.
            if (neighbor != null)
            {
                neighbor.Neighbors[System.Array.IndexOf(neighbor.Neighbors, from)] = to;
            }
        }

        /// <summary>
        /// Flips the edge opposite point i of t: t (p, a, b) and its neighbor (q, b, a) become
        /// t (p, a, q) and the neighbor (q, b, p).
        /// </summary>
        private static void Flip(DelaunayTriangle t, int i)
        {
            var n = t.Neighbors[i];
            var j = System.Array.IndexOf(n.Neighbors, t);
            TriangulationPoint p = t.Points[i], a = t.Points[(i + 1) % 3], b = t.Points[(i + 2) % 3], q = n.Points[j];
            DelaunayTriangle tb = t.Neighbors[(i + 1) % 3], ta = t.Neighbors[(i + 2) % 3], na = n.Neighbors[(j + 1) % 3], nb = n.Neighbors[(j + 2) % 3];
            bool ctb = t.EdgeIsConstrained[(i + 1) % 3], cta = t.EdgeIsConstrained[(i + 2) % 3], cna = n.EdgeIsConstrained[(j + 1) % 3], cnb = n.EdgeIsConstrained[(j + 2) % 3];
            // The new diagonal p-q is never constrained; every outer edge keeps its flag. ta stays
            // with t and nb stays with n, so only na and tb change owner and need relinking.
            Set(t, p, a, q, na, n, ta, cna, false, cta);
            Set(n, q, b, p, tb, t, nb, ctb, false, cnb);
            Relink(na, n, t);
            Relink(tb, t, n);
        }

        private static void Legalize(DelaunayTriangle t, int i)
        {
            // Recursion stops at constrained edges, hull edges and edges that already pass the
            // circle test.
            if (t.EdgeIsConstrained[i] || t.Neighbors[i] == null || !InCircle(t, Opposite(t, i)))
            {
                return;
            }

            // The new point moves to index 0 of t and index 2 of the neighbor.
            var n = t.Neighbors[i];
            Flip(t, i);
            Legalize(t, 0);
            Legalize(n, 2);
        }

        private static DelaunayTriangle Locate(List<DelaunayTriangle> all, DelaunayTriangle start, TriangulationPoint p)
        {
            var t = start;
            // The walk is limited to all.Count + 1 steps, so a cycle cannot loop forever. It
            // crosses edge i when p lies strictly right of it, which is outside the
            // counter-clockwise triangle; a point on an edge counts as inside.
            for (var steps = 0; steps <= all.Count; steps++)
            {
                var next = -1;
                for (var i = 0; i < 3 && next < 0; i++)
                {
                    if (Orient(t.Points[(i + 1) % 3], t.Points[(i + 2) % 3], p) < 0)
                    {
                        next = i;
                    }
                }

                if (next < 0)
                {
                    return t;
                }

                t = t.Neighbors[next];
                // Walking off the hull or running out of steps falls through to a full scan.
                if (t == null)
                {
                    break;
                }
            }

            // This linear scan uses non-strict tests so that points on edges match; it returns
            // null if no triangle holds p.
            return all.FirstOrDefault(c => Orient(c.Points[0], c.Points[1], p) >= 0 && Orient(c.Points[1], c.Points[2], p) >= 0 && Orient(c.Points[2], c.Points[0], p) >= 0);
        }

        /// <summary>Splits the triangle holding p into three and flips until Delaunay; a repeated point is skipped.</summary>
        private static DelaunayTriangle Insert(List<DelaunayTriangle> all, DelaunayTriangle start, TriangulationPoint p)
        {
            var t = Locate(all, start, p);
            // A vertex with exactly the same coordinates marks a repeat, and the point is skipped.
            if (t == null || t.Points.Any(v => v.X == p.X && v.Y == p.Y))
            {
                return null;
            }

            TriangulationPoint a = t.Points[0], b = t.Points[1], c = t.Points[2];
            DelaunayTriangle na = t.Neighbors[0], nb = t.Neighbors[1], nc = t.Neighbors[2];
            bool ca = t.EdgeIsConstrained[0], cb = t.EdgeIsConstrained[1], cc = t.EdgeIsConstrained[2];
            var t2 = new DelaunayTriangle(b, c, p);
            var t3 = new DelaunayTriangle(c, a, p);
            // All three pieces keep p at index 2, so edge 2 is always the old outer edge with its
            // old neighbor and constraint flag; nc stays with t, while na and nb are relinked to
            // t2 and t3.
            Set(t, a, b, p, t2, t3, nc, false, false, cc);
            Set(t2, b, c, p, t3, t, na, false, false, ca);
            Set(t3, c, a, p, t, t2, nb, false, false, cb);
            Relink(na, t, t2);
            Relink(nb, t, t3);
            all.Add(t2);
            all.Add(t3);
            // Index 2 is the outer edge opposite p, the only edge of each piece that can be
            // illegal.
            Legalize(t, 2);
            Legalize(t2, 2);
            Legalize(t3, 2);
            return t;
        }

        /// <summary>Finds the triangle holding the edge a-b and the index of the edge in it.</summary>
        private static DelaunayTriangle FindEdge(List<DelaunayTriangle> all, TriangulationPoint a, TriangulationPoint b, out int edge)
        {
            foreach (var t in all)
            {
                var ia = System.Array.IndexOf(t.Points, a);
                var ib = System.Array.IndexOf(t.Points, b);
                if (ia >= 0 && ib >= 0)
                {
                    // The three indices add up to 3, so the remaining one is the opposite point;
                    // for example, ia = 0 and ib = 2 give edge 1.
                    edge = 3 - ia - ib;
                    return t;
                }
            }

            edge = -1;
            return null;
        }

        private static bool Crosses(TriangulationPoint a, TriangulationPoint b, TriangulationPoint u, TriangulationPoint v)
        {
            // Both tests are strict, so segments that touch at an endpoint or lie collinear do not
            // count as crossing.
            return Orient(a, b, u) * Orient(a, b, v) < 0 && Orient(u, v, a) * Orient(u, v, b) < 0;
        }

        private static void InsertConstraint(List<DelaunayTriangle> all, TriangulationPoint a, TriangulationPoint b)
        {
            // A constraint from a point to itself adds nothing.
            if (a == b)
            {
                return;
            }

            // A point lying on the edge splits it in two.
            var on = all.SelectMany(t => t.Points).Distinct().FirstOrDefault(v => v != a && v != b && Orient(a, b, v) == 0 &&
                (v.X - a.X) * (b.X - v.X) + (v.Y - a.Y) * (b.Y - v.Y) > 0);
            if (on != null)
            {
                InsertConstraint(all, a, on);
                InsertConstraint(all, on, b);
                return;
            }

            // Flip the crossing edges away (Sloan): an edge whose quadrilateral is not convex, or
            // whose flipped diagonal still crosses, goes back into the queue.
            var queue = new Queue<TriangulationPoint[]>();
            foreach (var c in all)
            {
                for (var i = 0; i < 3; i++)
                {
                    TriangulationPoint u = c.Points[(i + 1) % 3], v = c.Points[(i + 2) % 3];
                    // A shared edge shows up in both of its triangles with u and v swapped;
                    // requiring u to lie left of a→b queues it only once.
                    if (c.Neighbors[i] != null && Crosses(a, b, u, v) && Orient(a, b, u) > 0)
                    {
                        queue.Enqueue(new[] { u, v });
                    }
                }
            }

            // The guard limits how many queue entries are handled.
            for (var guard = 0; queue.Count > 0 && guard < 100000; guard++)
            {
                var e = queue.Dequeue();
                var c = FindEdge(all, e[0], e[1], out var i);
                // An entry goes stale when an earlier flip removed the edge or moved it off a-b.
                if (c == null || !Crosses(a, b, e[0], e[1]))
                {
                    continue;
                }

                TriangulationPoint p = c.Points[i], u = c.Points[(i + 1) % 3], v = c.Points[(i + 2) % 3], q = Opposite(c, i);
                // The flip goes ahead only when p and q sit on opposite sides of both outer lines,
                // which means the quadrilateral is convex and p-q lies inside it.
                if (Orient(p, u, q) > 0 && Orient(q, v, p) > 0)
                {
                    Flip(c, i);
                    if (Crosses(a, b, p, q))
                    {
                        queue.Enqueue(new[] { p, q });
                    }
                }
                else
                {
                    // A non-convex edge goes back to the end of the queue to be retried after
                    // other flips have reshaped its surroundings.
                    queue.Enqueue(e);
                }
            }

            var t = FindEdge(all, a, b, out var edge);
            if (t != null)
            {
                // Both triangles sharing a-b are flagged, so flips on either side leave the edge
                // in place.
                t.EdgeIsConstrained[edge] = true;
                t.Neighbors[edge].EdgeIsConstrained[System.Array.IndexOf(t.Neighbors[edge].Neighbors, t)] = true;
            }
        }

        private static bool InPolygon(IList<TriangulationPoint> polygon, double x, double y)
        {
            var inside = false;
            // Even-odd ray cast toward +X, where j trails i so that the last vertex closes the
            // polygon; the first test ensures the edge spans y, so the division never has a zero
            // denominator.
            for (int i = 0, j = polygon.Count - 1; i < polygon.Count; j = i++)
            {
                if ((polygon[i].Y > y) != (polygon[j].Y > y) &&
                    x < (polygon[j].X - polygon[i].X) * (y - polygon[i].Y) / (polygon[j].Y - polygon[i].Y) + polygon[i].X)
                {
                    inside = !inside;
                }
            }

            return inside;
        }
    }
}
