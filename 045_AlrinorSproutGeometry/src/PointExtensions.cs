/*
 * Thin extension helpers that turn points and segments into vectors, list triangle corners, and
 * test which coordinates a point carries. HasXY, HasZ and IsNaN treat NaN as a missing coordinate,
 * and Point3Comparer uses them to decide which coordinates to compare. ToVector3, AlmostEqual and
 * GetVector hand the real work to Point3.
 */
using System.Collections.Generic;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Geometry
{
    /// <summary>
    /// Conversions and tests on points, segments and indexed faces.
    /// </summary>
    public static class PointExtensions
    {
        public static Vector2D ToVector2(this IPoint2 point)
        {
            return new Vector2D(point.GetX(), point.GetY());
        }

        public static Vector3D ToVector3(this IPoint3 point)
        {
            return Point3.ToVector3(point);
        }

        /// <summary>Whether X and Y are numbers.</summary>
        public static bool HasXY(this IPoint2 point)
        {
            return !double.IsNaN(point.GetX()) && !double.IsNaN(point.GetY());
        }

        /// <summary>Whether Z is a number.</summary>
        public static bool HasZ(this IPoint3 point)
        {
            return !double.IsNaN(point.GetZ());
        }

        /// <summary>Whether every coordinate is NaN.</summary>
        public static bool IsNaN(this IPoint2 point)
        {
            // A 2D-only point counts as NaN when X and Y are NaN, while a 3D point also needs a
            // NaN Z, so (NaN, NaN, 5) is not NaN. This is not the opposite of HasXY: (1, NaN)
            // fails both.
            return double.IsNaN(point.GetX()) && double.IsNaN(point.GetY()) && !(point is IPoint3 point3 && point3.HasZ());
        }

        public static bool AlmostEqual(this IPoint3 a, IPoint3 b, double maximumError)
        {
            return Point3.AlmostEqual(a, b, maximumError);
        }

        /// <summary>The vector from start to end.</summary>
        public static Vector3D GetVector(this LineSegment lineSegment)
        {
            // End minus start, so start (1, 2, 3) and end (4, 6, 3) give (3, 4, 0).
            return Point3.ToVector3(lineSegment.End) - Point3.ToVector3(lineSegment.Start);
        }

        public static IEnumerable<int> GetVertices(this IndexedTriangle triangle)
        {
            // Builds a new three-element array on each call, in the order A, B, C.
            return new[] { triangle.A, triangle.B, triangle.C };
        }
    }
}
