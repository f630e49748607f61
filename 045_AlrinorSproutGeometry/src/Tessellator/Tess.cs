/*
 * Contours accumulate in one vertex list across calls. Tessellate reads that list and writes
 * Vertices, Elements and ElementCount, but leaves its inputs in place, so a second call
 * triangulates every contour added so far.
 */
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Geometry.Tessellator
{
    /// <summary>
    /// Splits polygons with holes into triangles. Contours added counter-clockwise are outlines,
    /// contours added clockwise are holes of the outline holding them (even-odd filling). The
    /// contours are projected onto the plane of <see cref="Normal"/>, every hole is joined to its
    /// outline by a bridge edge, and the outline is cut into triangles by clipping ears.
    /// </summary>
    public class Tess
    {
        private readonly List<ContourVertex> vertices = new List<ContourVertex>();
        /// <summary>
        /// One entry per contour: its global vertex indices, and true for an outline. Any
        /// orientation other than Clockwise counts as an outline.
        /// </summary>
        private readonly List<KeyValuePair<int[], bool>> contours = new List<KeyValuePair<int[], bool>>();
        /// <summary>
        /// The in-plane basis set by SetUpProjection; X and Y need it, so SetUpProjection must run
        /// before them.
        /// </summary>
        private double[] u;
        private double[] v;

        /// <summary>The projection normal; a zero vector lets the tessellator estimate it.</summary>
        public Vec3 Normal { get; set; }

        public ContourVertex[] Vertices { get; private set; } = new ContourVertex[0];

        public int[] Elements { get; private set; } = new int[0];

        public int ElementCount { get; private set; }

        public void AddContour(ContourVertex[] contour, ContourOrientation orientation)
        {
            var indices = new int[contour.Length];
            for (var i = 0; i < contour.Length; i++)
            {
                // Indices continue across contours: a four-vertex contour added after a
                // three-vertex one gets 3, 4, 5 and 6.
                indices[i] = vertices.Count;
                vertices.Add(contour[i]);
            }

            contours.Add(new KeyValuePair<int[], bool>(indices, orientation != ContourOrientation.Clockwise));
        }

        /// <summary>Triangulates the contours; only <see cref="ElementType.Polygons"/> of size 3 are made.</summary>
        public void Tessellate(WindingRule windingRule, ElementType elementType, int polySize)
        {
            SetUpProjection();
            var elements = new List<int>();
            // Contours with fewer than three vertices are dropped. Outlines are forced
            // counter-clockwise and holes clockwise in the plane, whatever orientation was
            // declared.
            var outlines = contours.Where(c => c.Value && c.Key.Length > 2).Select(c => Oriented(c.Key.ToList(), true)).ToList();
            var holes = contours.Where(c => !c.Value && c.Key.Length > 2).Select(c => Oriented(c.Key.ToList(), false)).ToList();
            foreach (var outline in outlines)
            {
                // A hole belongs to an outline when its first vertex lies inside it. Holes are
                // bridged rightmost first, and each is removed once used, so it joins only the
                // first outline containing it.
                var own = holes.Where(h => Inside(outline, h[0])).OrderByDescending(h => h.Max(i => X(i))).ToList();
                foreach (var hole in own)
                {
                    Bridge(outline, hole);
                    holes.Remove(hole);
                }

                ClipEars(outline, elements);
            }

            Vertices = vertices.ToArray();
            Elements = elements.ToArray();
            // Three indices per triangle: a square with no holes gives six elements and an
            // ElementCount of 2.
            ElementCount = elements.Count / 3;
        }

        private void SetUpProjection()
        {
            double nx = Normal.X, ny = Normal.Y, nz = Normal.Z;
            if (nx == 0 && ny == 0 && nz == 0)
            {
                // Newell's normal of the outlines.
                foreach (var contour in contours.Where(c => c.Value))
                {
                    for (var i = 0; i < contour.Key.Length; i++)
                    {
                        var a = vertices[contour.Key[i]].Position;
                        var b = vertices[contour.Key[(i + 1) % contour.Key.Length]].Position;
                        nx += (a.Y - b.Y) * (a.Z + b.Z);
                        ny += (a.Z - b.Z) * (a.X + b.X);
                        nz += (a.X - b.X) * (a.Y + b.Y);
                    }
                }

                // Still zero when the outlines have no area, for example when all points are
                // collinear; the plane then falls back to +Z.
                if (nx == 0 && ny == 0 && nz == 0)
                {
                    nz = 1;
                }
            }

            var length = System.Math.Sqrt(nx * nx + ny * ny + nz * nz);
            var n = new[] { nx / length, ny / length, nz / length };

            // u and v span the plane with u x v = n, so counter-clockwise about n stays counter-clockwise.
            var axis = System.Math.Abs(n[0]) < 0.9 ? new[] { 1.0, 0, 0 } : new[] { 0, 1.0, 0 };
            var w = Cross(axis, n);
            length = System.Math.Sqrt(w[0] * w[0] + w[1] * w[1] + w[2] * w[2]);
            u = new[] { -w[0] / length, -w[1] / length, -w[2] / length };
            v = Cross(n, u);
        }

        private static double[] Cross(double[] a, double[] b)
        {
            return new[] { a[1] * b[2] - a[2] * b[1], a[2] * b[0] - a[0] * b[2], a[0] * b[1] - a[1] * b[0] };
        }

        private double X(int i)
        {
            var p = vertices[i].Position;
            return p.X * u[0] + p.Y * u[1] + p.Z * u[2];
        }

        private double Y(int i)
        {
            var p = vertices[i].Position;
            return p.X * v[0] + p.Y * v[1] + p.Z * v[2];
        }

        private double Orient(int a, int b, int c)
        {
            // Twice the signed area of a, b, c in the plane: positive when they turn
            // counter-clockwise, zero when collinear.
            return (X(b) - X(a)) * (Y(c) - Y(a)) - (X(c) - X(a)) * (Y(b) - Y(a));
        }

        private List<int> Oriented(List<int> contour, bool counterClockwise)
        {
            var area = 0.0;
            for (var i = 0; i < contour.Count; i++)
            {
                var j = (i + 1) % contour.Count;
                area += X(contour[i]) * Y(contour[j]) - X(contour[j]) * Y(contour[i]);
            }

            // Shoelace sum, where positive means counter-clockwise. Zero area counts as clockwise,
            // so a degenerate outline is reversed.
            if (area > 0 != counterClockwise)
            {
                contour.Reverse();
            }

            return contour;
        }

        private bool Inside(List<int> polygon, int point)
        {
            double x = X(point), y = Y(point);
            var inside = false;
            for (int i = 0, j = polygon.Count - 1; i < polygon.Count; j = i++)
            {
                double xi = X(polygon[i]), yi = Y(polygon[i]), xj = X(polygon[j]), yj = Y(polygon[j]);
                // Even-odd ray cast toward +X. The straddle test ensures yi != yj before the
                // division.
                if ((yi > y) != (yj > y) && x < (xj - xi) * (y - yi) / (yj - yi) + xi)
                {
                    inside = !inside;
                }
            }

            return inside;
        }

        private bool SegmentsCross(int a, int b, int c, int d)
        {
            // Strict: segments that only touch at an end, or are collinear, do not count as
            // crossing.
            return Orient(a, b, c) * Orient(a, b, d) < 0 && Orient(c, d, a) * Orient(c, d, b) < 0;
        }

        /// <summary>Joins the hole into the outline through its rightmost vertex and the nearest outline vertex it sees.</summary>
        private void Bridge(List<int> outline, List<int> hole)
        {
            // The first hole vertex with the largest X; on a tie the earlier one is kept.
            var m = hole.OrderByDescending(X).First();
            var edges = new List<int[]>();
            foreach (var ring in new[] { outline, hole })
            {
                for (var i = 0; i < ring.Count; i++)
                {
                    edges.Add(new[] { ring[i], ring[(i + 1) % ring.Count] });
                }
            }

            var best = -1;
            var bestDistance = double.MaxValue;
            for (var i = 0; i < outline.Count; i++)
            {
                var p = outline[i];
                var distance = (X(p) - X(m)) * (X(p) - X(m)) + (Y(p) - Y(m)) * (Y(p) - Y(m));
                if (distance < bestDistance && !edges.Any(e => SegmentsCross(m, p, e[0], e[1])))
                {
                    best = i;
                    bestDistance = distance;
                }
            }

            if (best < 0)
            {
                // No outline vertex is visible, so the hole is not cut out of the outline.
                return;
            }

            var start = hole.IndexOf(m);
            var splice = new List<int>();
            // Walks the whole hole from m back to m, then returns to the outline vertex. Outline
            // [o0,o1,o2,o3], best 1 and hole [h0,h1,h2] with m = h1 give
            // [o0,o1,h1,h2,h0,h1,o1,o2,o3].
            for (var i = 0; i <= hole.Count; i++)
            {
                splice.Add(hole[(start + i) % hole.Count]);
            }

            splice.Add(outline[best]);
            outline.InsertRange(best + 1, splice);
        }

        private bool InTriangle(int a, int b, int c, int p)
        {
            return Orient(a, b, p) >= 0 && Orient(b, c, p) >= 0 && Orient(c, a, p) >= 0;
        }

        private bool SamePosition(int a, int b)
        {
            // Exact equality of projected coordinates, so the duplicated bridge vertices match
            // their originals.
            return X(a) == X(b) && Y(a) == Y(b);
        }

        private void ClipEars(List<int> polygon, List<int> elements)
        {
            var ring = new List<int>(polygon);
            var guard = 0;
            // guard counts vertices tested in a row without finding an ear. A full round without
            // one ends the loop and leaves the rest of the ring untriangulated.
            for (var i = 0; ring.Count > 3 && guard < ring.Count; i = (i + 1) % ring.Count)
            {
                int a = ring[(i + ring.Count - 1) % ring.Count], b = ring[i], c = ring[(i + 1) % ring.Count];
                // An ear is a convex corner with no other ring vertex inside or on its triangle.
                // Vertices at a corner's position are ignored, so bridge duplicates do not block
                // it.
                var isEar = Orient(a, b, c) > 0 && !ring.Any(p => !SamePosition(p, a) && !SamePosition(p, b) && !SamePosition(p, c) && InTriangle(a, b, c, p));
                if (!isEar)
                {
                    guard++;
                    continue;
                }

                elements.Add(a);
                elements.Add(b);
                elements.Add(c);
                ring.RemoveAt(i);
                // Steps back one, so the loop's increment lands on the vertex after the removed
                // one.
                i = (i + ring.Count - 1) % ring.Count;
                guard = 0;
            }

            // The last three vertices are added only if they turn counter-clockwise; a degenerate
            // remainder adds nothing.
            if (ring.Count == 3 && Orient(ring[0], ring[1], ring[2]) > 0)
            {
                elements.AddRange(ring);
            }
        }
    }
}
