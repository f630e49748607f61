using System.Collections.Generic;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Geometry.Triangulation.Delaunay
{
    /// <summary>
    /// A triangle of a Delaunay triangulation. Points are counter-clockwise in XY; neighbor i and
    /// constrained flag i belong to the edge opposite point i.
    /// </summary>
    public class DelaunayTriangle
    {
        public DelaunayTriangle(TriangulationPoint a, TriangulationPoint b, TriangulationPoint c)
        {
            Points = new[] { a, b, c };
        }

        public TriangulationPoint[] Points { get; }

        public DelaunayTriangle[] Neighbors { get; } = new DelaunayTriangle[3];

        public bool[] EdgeIsConstrained { get; } = new bool[3];

        /// <summary>Whether the triangle belongs to the result; cleared by <see cref="Remove"/>.</summary>
        public bool IsInterior { get; set; }

        public double Angle0 => Angle(0);

        public double Angle1 => Angle(1);

        public double Angle2 => Angle(2);

        public static IndexedTriangle ToIndexedTriangle(DelaunayTriangle triangle)
        {
            var p = triangle.Points;
            return p[0].Index < 0 || p[1].Index < 0 || p[2].Index < 0 ? null : new IndexedTriangle(p[0].Index, p[1].Index, p[2].Index);
        }

        public static Triangle ToTriangle(DelaunayTriangle triangle, DimensionKind dimension)
        {
            return new Triangle(ToPoint3(triangle.Points[0]), ToPoint3(triangle.Points[1]), ToPoint3(triangle.Points[2]), dimension);
        }

        /// <summary>Takes the triangle out of the result; its neighbors keep their links.</summary>
        public void Remove()
        {
            IsInterior = false;
        }

        /// <summary>Whether an edge lies on the outside of the remaining triangles.</summary>
        public bool IsHull()
        {
            for (var i = 0; i < 3; i++)
            {
                if (IsHullEdge(i))
                {
                    return true;
                }
            }

            return false;
        }

        public IEnumerable<IndexedLineSegment> GetHullEdges()
        {
            for (var i = 0; i < 3; i++)
            {
                if (IsHullEdge(i))
                {
                    yield return new IndexedLineSegment(Points[(i + 1) % 3].Index, Points[(i + 2) % 3].Index);
                }
            }
        }

        /// <summary>The interior angle at point i, in radians, in XY.</summary>
        public double Angle(int i)
        {
            var p = Points[i];
            var a = Points[(i + 1) % 3];
            var b = Points[(i + 2) % 3];
            double ax = a.X - p.X, ay = a.Y - p.Y, bx = b.X - p.X, by = b.Y - p.Y;
            return System.Math.Abs(System.Math.Atan2(ax * by - ay * bx, ax * bx + ay * by));
        }

        public double Area()
        {
            return System.Math.Abs(SignedArea(Points[0], Points[1], Points[2]));
        }

        public double CircumRadius()
        {
            var a = Points[0].DistanceTo(Points[1]);
            var b = Points[1].DistanceTo(Points[2]);
            var c = Points[2].DistanceTo(Points[0]);
            return a * b * c / (4 * Area());
        }

        public Vector2D Centroid()
        {
            return new Vector2D((Points[0].X + Points[1].X + Points[2].X) / 3, (Points[0].Y + Points[1].Y + Points[2].Y) / 3);
        }

        /// <summary>The unit normal from the 3D points; isValid is false when it can't be formed.</summary>
        public Vector3D Normal(out bool isValid)
        {
            var p0 = new Vector3D(Points[0].X, Points[0].Y, Points[0].Z);
            var normal = Vector3D.Cross(new Vector3D(Points[1].X, Points[1].Y, Points[1].Z) - p0, new Vector3D(Points[2].X, Points[2].Y, Points[2].Z) - p0);
            var length = System.Math.Sqrt(normal.X * normal.X + normal.Y * normal.Y + normal.Z * normal.Z);
            isValid = length > 0;
            return isValid ? new Vector3D(normal.X / length, normal.Y / length, normal.Z / length) : normal;
        }

        internal static double SignedArea(TriangulationPoint a, TriangulationPoint b, TriangulationPoint c)
        {
            return ((b.X - a.X) * (c.Y - a.Y) - (c.X - a.X) * (b.Y - a.Y)) / 2;
        }

        private bool IsHullEdge(int i)
        {
            return Neighbors[i] == null || !Neighbors[i].IsInterior;
        }

        private static IPoint3 ToPoint3(TriangulationPoint point)
        {
            return point.Point as IPoint3 ?? new Point3(point.Point);
        }
    }
}
